/*
 * Holds a user name and password for risk assessment as two plain settable strings.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class ERiskAssessmentSettings : IRiskAssessmentSettings
    {
        public string User { get; set; }
        public string Password { get; set; }
    }
}
