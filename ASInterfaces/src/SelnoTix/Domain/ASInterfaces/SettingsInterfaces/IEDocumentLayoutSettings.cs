/*
 * Holds the loadsheet layout version as a settable string.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IEDocumentLayoutSettings
    {
        string LoadsheetLayoutVersion { get; set; }
    }
}
