using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Principal;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Users;

namespace PPS8Wizards.ViewModel
{
    /// <summary>
    /// Outcome of a wizard step: whether it succeeded and the message to show when it did not.
    /// </summary>
    public class Result
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// The accounts and users the wizard pages queue for registration on this workstation, and
    /// their commit to the installed users of the application settings.
    /// </summary>
    public class UserAccountContext : INotifyPropertyChanged
    {
        public enum CommitChangeType
        {
            /// <summary>Accounts and users queued.</summary>
            Default,
            /// <summary>Only the queued accounts that are not registered yet (their shared data folders).</summary>
            OnlyNewAccounts
        }

        private static readonly UserAccountContext instance = new UserAccountContext();
        private ObservableCollection<EAccount> accountsToBeRegistered = new ObservableCollection<EAccount>();

        public static UserAccountContext Instance => instance;

        public event PropertyChangedEventHandler PropertyChanged;

        public string SharedDataFolder { get; set; }

        public bool HasCommittedChanges { get; set; }

        public EUser LastUserAddedToBeRegistered { get; set; }

        public Dictionary<string, EUser> UsersToBeRegistered { get; } = new Dictionary<string, EUser>();

        public ObservableCollection<EAccount> AccountsToBeRegistered
        {
            get => accountsToBeRegistered;
            set
            {
                accountsToBeRegistered = value;
                RaisePropertyChanged(nameof(AccountsToBeRegistered));
            }
        }

        private static SelnoTix.Domain.ASInterfaces.SettingsInterfaces.IDomainSettings Settings => ASConfiguration.EApplication.GenericInstance.ApplicationSettings;

        public bool IsUserAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        public string GetRegisteredSharedFolder()
        {
            return Settings.SharedDataPath.Path;
        }

        public ICollection<IAccount> GetRegisteredAccounts()
        {
            return Settings.GetInstalledAccounts();
        }

        /// <summary>The installed users by id.</summary>
        public Dictionary<long, EUser> GetRegisteredUsers()
        {
            return Settings.GetAllInstalledUsers().OfType<EUser>().GroupBy(u => u.Id).ToDictionary(g => g.Key, g => g.First());
        }

        /// <summary>The registered accounts, then the queued ones not registered yet.</summary>
        public ObservableCollection<EAccount> GetAllAccounts()
        {
            var accounts = GetRegisteredAccounts().OfType<EAccount>().ToList();
            accounts.AddRange(AccountsToBeRegistered.Where(a => accounts.All(r => r.Name != a.Name)));
            return new ObservableCollection<EAccount>(accounts);
        }

        /// <summary>The accounts that have no installed and no queued user.</summary>
        public ObservableCollection<EAccount> GetAccountsWithNoUsers()
        {
            var users = Settings.GetAllInstalledUsers().Concat(UsersToBeRegistered.Values).Where(u => u.CurrentAccount != null).ToList();
            return new ObservableCollection<EAccount>(GetAllAccounts().Where(a => users.All(u => u.CurrentAccount.Name != a.Name)));
        }

        public void AddAccountToBeRegistered(EAccount account)
        {
            if (!AccountsToBeRegistered.Contains(account))
            {
                AccountsToBeRegistered.Add(account);
                RaisePropertyChanged(nameof(AccountsToBeRegistered));
            }
        }

        public void AddUserToBeRegistered(EUser user)
        {
            UsersToBeRegistered[user.UserName.ToString().ToUpper()] = user;
            RaisePropertyChanged(nameof(UsersToBeRegistered));
        }

        public void RemoveUserToBeRegistered(EUser user)
        {
            if (UsersToBeRegistered.Remove(user.UserName.ToString().ToUpper()))
            {
                RaisePropertyChanged(nameof(UsersToBeRegistered));
            }
        }

        /// <summary>Drops everything queued.</summary>
        public void ResetUserAccountContext()
        {
            UsersToBeRegistered.Clear();
            LastUserAddedToBeRegistered = null;
            AccountsToBeRegistered = new ObservableCollection<EAccount>();
            RaisePropertyChanged(nameof(UsersToBeRegistered));
        }

        /// <summary>
        /// Creates the shared data folder of each queued account not registered yet; with Default
        /// also adds the queued users (with their accounts) to the installed users and saves them.
        /// </summary>
        public Result CommitChanges(CommitChangeType type)
        {
            try
            {
                var registered = GetRegisteredAccounts();
                foreach (var account in AccountsToBeRegistered.Where(a => registered.All(r => r.Name != a.Name)))
                {
                    Directory.CreateDirectory(account.Path.Path);
                }

                if (type == CommitChangeType.Default)
                {
                    var installed = Settings.GetAllInstalledUsers();
                    foreach (var user in UsersToBeRegistered.Values.Where(u => installed.All(i => !i.UserName.ToString().Equals(u.UserName.ToString(), StringComparison.OrdinalIgnoreCase))))
                    {
                        Settings.AddUser(user);
                    }

                    Settings.UpdateRegistryUsers();
                }

                return new Result { Status = true, Message = string.Empty };
            }
            catch (Exception e)
            {
                return new Result { Status = false, Message = e.Message };
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
