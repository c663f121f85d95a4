/*
 * Carries the loadsheet layout version as one plain settable string for IEDocumentLayoutSettings.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class EDocumentLayoutSettings : IEDocumentLayoutSettings
    {
        public string LoadsheetLayoutVersion
        {
            get; set;
        }
    }
}
