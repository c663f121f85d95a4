/*
 * Holds a user name and password for flight agenda access as two plain settable strings.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class EFlightAgendaSettings : IFlightAgendaSettings
    {
        public string User
        {
            get; set;
        }

        public string Password
        {
            get; set;
        }
    }
}
