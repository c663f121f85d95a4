namespace SelnoTix.Legacy
{
    /// <summary>
    /// Decides which settings layout (SettingsLegacyTypes) the program runs under.
    /// </summary>
    public interface ISettingsSelector
    {
        SettingsLegacyTypes GetSettingsType();
    }
}
