using System;
using System.Linq;
using SelnoTix.Business.Configuration.Model;

namespace SelnoTix.Business.Configuration
{
    /// <summary>An account, named by its ICAO id.</summary>
    public class Account
    {
        public Account(string icaoId)
        {
            ICAO_ID = icaoId;
        }

        public string ICAO_ID { get; }
    }

    /// <summary>A user of an account with the credentials the configuration is asked with.</summary>
    public class User
    {
        public User(string userName, string password, Account account)
        {
            UserName = userName;
            Password = password;
            Account = account;
        }

        public string UserName { get; }
        public string Password { get; }
        public Account Account { get; }
    }

    public static class Config
    {
        /// <summary>
        /// The configuration of the installed user with this account, name and password (the account's
        /// company settings); an unknown user or a wrong password gets none.
        /// </summary>
        public static PPS8Configuration GetConfiguration(User user)
        {
            var installedUser = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers()
                .FirstOrDefault(u => u.CurrentAccount.ICAO_ID == user.Account.ICAO_ID && u.UserNameString == user.UserName && u.Password == user.Password);
            if (installedUser == null)
            {
                throw new UnauthorizedAccessException(string.Format("No user {0} with that password in account {1}", user.UserName, user.Account.ICAO_ID));
            }
            return ConfigurationUtilities.ConfigurationHelper.GetConfiguration(installedUser);
        }
    }
}
