/*
 * Filter choice for custom settings: all of them, or enabled only.
 */
namespace SelnoTix.UIUtilities.CustomSettingsSelector
{
    public enum CustomSettingsFilterOptions
    {
        All,
        Enabled
    }
}
