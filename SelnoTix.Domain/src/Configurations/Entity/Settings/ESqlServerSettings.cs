/*
 * Holds the SQL Server role, server name, user name, password and a connection string as separate
 * settable strings.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class ESqlServerSettings : ISqlServerSettings
    {
        public string Role
        {
            get;
            set;
        }

        public string Servername
        {
            get;
            set;
        }

        public string Username
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Kept on its own. Nothing in this class builds it from Servername, Username or Password,
        /// or keeps them in step.
        /// </summary>
        public string ConnectionString
        {
            get;
            set;
        }
    }
}
