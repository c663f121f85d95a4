/*
 * Message box kinds: two confirmation variants plus information, error and warning.
 */
namespace SelnoTix.UIUtilities.ASMessageBox
{
    public enum MessageBoxType
    {
        ConfirmationWithYesNo,
        ConfirmationWithYesNoCancel,
        Information,
        Error,
        Warning
    }
}
