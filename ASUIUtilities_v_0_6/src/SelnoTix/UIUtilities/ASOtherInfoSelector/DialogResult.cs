/*
 * Dialog outcome with fixed values Cancel 0 and Ok 1, so default is Cancel.
 */
namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public enum DialogResult
    {
        Cancel = 0,
        Ok = 1
    }
}
