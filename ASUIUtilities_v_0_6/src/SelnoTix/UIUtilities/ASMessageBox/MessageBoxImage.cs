/*
 * Message box icon kinds; Exclamation shares Warning's value, so both compare equal.
 */
namespace SelnoTix.UIUtilities.ASMessageBox
{
    public enum MessageBoxImage
    {
        Warning,
        Exclamation = Warning,
        Question,
        Information,
        Error,
        None
    }
}
