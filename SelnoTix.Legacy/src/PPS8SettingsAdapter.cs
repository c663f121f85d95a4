/*
 * Implements ISettingsAdapter from two sources. Generic settings live in a current-user registry
 * tree under a fixed base path, nested as application, section and key. Users, accounts and border
 * connection strings come from EApplicationAccessor.GenericInstance.ApplicationSettings. Lookups
 * scan the installed accounts or users and compare upper-cased names, returning null or an empty
 * string when nothing matches. The registry object used for reads is created on the first read and
 * cached, while each save opens a fresh one scoped to its own section. Many setters throw
 * NotSupportedException, and SaveAccount and ClearUser do nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using ASInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.ConfigurationsFoundation;

namespace SelnoTix.Legacy
{
    public class PPS8SettingsAdapter : ISettingsAdapter
    {
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(PPS8SettingsAdapter));
        
        /// <summary>
        /// GetSetting searches below this root as App\Section\Key, and SaveSetting opens
        /// Root\App\Section directly.
        /// </summary>
        private string m_RegistryBasePath = "Software\\SELNOTIX\\Legacy";
        /// <summary>
        /// Created by the first GetSetting call and reused afterwards. If the constructor throws,
        /// the field stays null, that call returns Default, and the next call tries again.
        /// </summary>
        private FCurrentUserRegistrySettings m_CurrentUserRegistrySettings;


        public PPS8SettingsAdapter()
        { }

        #region Generic settings
        /// <summary>
        /// Walks down from the root: first the application node, then the section node, then the
        /// key's leaf. The first missing level returns Default. For example, GetSetting("AS",
        /// "AppVars", "X", "d") returns the value of AS\AppVars\X, or "d" when AppVars does not
        /// exist.
        /// </summary>
        public virtual object GetSetting(string AppName, string Section, string Key, string Default = "")
        {
            if (this.m_CurrentUserRegistrySettings == null)
            {
                try
                {
                    this.m_CurrentUserRegistrySettings = new FCurrentUserRegistrySettings(this.m_RegistryBasePath, true);
                }
                catch
                {
                    // Initialization failed, just return the default.
                }
            }

            if (this.m_CurrentUserRegistrySettings == null)
            {
                return Default;
            }

            // The cast expects the root to be an FSettingsTree; any other type throws
            // InvalidCastException out of this method.
            FSettingsTree settingsTree = (FSettingsTree)this.m_CurrentUserRegistrySettings.GetAllSettings();

            if (settingsTree == null)
            {
                return Default;
            }

            FSettingsTree appSettingTree = settingsTree.FindNode(AppName, true);

            if (appSettingTree == null)
            {
                return Default;
            }

            FSettingsTree sectionSettingTree = appSettingTree.FindNode(Section, true);

            if (sectionSettingTree == null)
            {
                return Default;
            }

            FSettingsLeaf settingLeaf = (FSettingsLeaf)sectionSettingTree.FindData(Key, true);

            if (settingLeaf == null)
            {
                return Default;
            }

            // The stored value is returned as an object, not converted to a string.
            return settingLeaf.Value;
        }

        /// <summary>
        /// The registry object is opened at Root\App\Section, so the key is searched only among
        /// that section's direct entries. An existing leaf has its value updated; a missing one is
        /// created.
        /// </summary>
        public void SaveSetting(string AppName, string Section, string Key, string Setting)
        {
            FCurrentUserRegistrySettings databaseUserRegistry = new FCurrentUserRegistrySettings($"{this.m_RegistryBasePath}\\{AppName}\\{Section}", true, true);

            if (databaseUserRegistry == null)
            {
                return;
            }

            FSettingsTree settingsTree = (FSettingsTree)(databaseUserRegistry.GetAllSettings());

            FSettingsLeaf settingLeaf = (FSettingsLeaf)settingsTree.FindData(Key, true);

            if (settingLeaf == null)
            {
                // The new leaf is attached to the section tree and then written through the same
                // registry object.
                settingLeaf = new FSettingsLeaf(Key, Setting, settingsTree);
                settingsTree.AddItem(settingLeaf);
                databaseUserRegistry.WriteSettings(settingLeaf);
            }
            else
            {
                databaseUserRegistry.UpdateValue(settingLeaf, Setting);
            }
        }

        /// <summary>
        /// The application and section names are fixed, so only the key varies between app-var
        /// settings.
        /// </summary>
        public object GetCurrentUserAppVarSetting(string Key, string Default = "")
        {
            return GetSetting("AS", "AppVars", Key, Default);
        }

        public void SaveCurrentUserAppVarSetting(string Key, string Setting)
        {
            SaveSetting("AS", "AppVars", Key, Setting);
        }

        public object GetLocalMachineAppVarSetting(string Key, string Default = "")
        {
            // Only this one key is answered, and Default is ignored. Every other key throws
            // NotSupportedException instead of returning Default.
            switch (Key)
            {
                case "USESERVERNAVCONNECT":
                    return "FALSE";
                default:
                    throw new NotSupportedException();
            }
        }

        public void SaveLocalMachineAppVarSetting(string Key, string Setting)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Finds the installed data set whose name equals BorderCycle.Name, treating a null name as
        /// empty so two null names match. The connection string is taken from the installed data
        /// set, not from the one passed in, and the result is empty when no name matches. A null
        /// BorderCycle throws.
        /// </summary>
        public string GetBorderConnectionString(IBorderDataSet BorderCycle)
        {
            foreach (IBorderDataSet borderdataset in EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledBorderData().GetAllBorderDataSets())
            {
                if ((borderdataset.Name ?? "") == (BorderCycle.Name ?? ""))
                {
                    return EApplicationAccessor.GenericInstance.ApplicationSettings.GetBorderConnectionString(borderdataset);
                }
            }

            return string.Empty;
        }

        public void SaveBorderConnectionString(string ConnectionString)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Users & Accounts
        public IUser GetCurrentUser()
        {
            return EApplicationAccessor.GenericInstance.ApplicationSettings.GetCurrentUser();
        }

        /// <summary>
        /// Scans each installed account and, within it, the users tied to that account through
        /// GetUsers. It returns the first user whose name matches ignoring case under invariant
        /// upper-casing, for example "pilot" matches "PILOT". A null Username throws in the log
        /// call before the search starts.
        /// </summary>
        public IUser GetUserByUsername(string Username)
        {
            s_Log.DebugFormat("Looking for username {0} which in ToUpper is: {1}", Username, Username.ToUpper());

            IUser user = null;

            // Loop through all accounts and all the users attached to each...
            foreach (IAccount account in EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledAccounts())
            {
                IEnumerable<IUser> users = GetUsers(account);

                if (users != null)
                {
                    foreach (IUser item in users)
                    {
                        // When we find a match, return...
                        if ((item.UserName.UserName.ToUpperInvariant() ?? "") == (Username.ToUpperInvariant() ?? ""))
                        {
                            return item;
                        }
                    }
                }
            }

            // Reached only when no account holds a matching user; the method then returns null.
            s_Log.Warning("Unable to find the specified user");

            return user;
        }

        public IAccount GetCurrentAccount()
        {
            // Takes the account from the current user, so a null current user throws here.
            return EApplicationAccessor.GenericInstance.ApplicationSettings.GetCurrentUser().CurrentAccount;
        }

        public void SetCurrentAccount(IAccount Account)
        {
            EApplicationAccessor.GenericInstance.ApplicationSettings.GetCurrentUser().CurrentAccount = Account;
        }

        public IAccount GetAccountByPPSName(string PPSName)
        {
            IAccount account = null;

            foreach (IAccount ac in EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledAccounts())
            {
                // The first account whose name matches ignoring case wins; a null account name or
                // a null PPSName throws.
                if ((ac.Name.ToUpper(CultureInfo.InvariantCulture) ?? "") == (PPSName.ToUpper(CultureInfo.InvariantCulture) ?? ""))
                {
                    account = ac;
                    break;
                }
            }

            return account;
        }

        public IAccount GetAccountByICAOId(string AccountICAOId)
        {
            IAccount account = null;

            foreach (IAccount ac in EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledAccounts())
            {
                // Same search as by name, but compares ICAO_ID; the result is null when nothing
                // matches.
                if ((ac.ICAO_ID.ToUpper(CultureInfo.InvariantCulture) ?? "") == (AccountICAOId.ToUpper(CultureInfo.InvariantCulture) ?? ""))
                {
                    account = ac;
                    break;
                }
            }

            return account;
        }

        public IUser GetUser(IAccount Account, bool notMasterUser = false)
        {
            return GetUserByAccountId(Account.AccountId, notMasterUser);
        }

        public IEnumerable<IUser> GetUsers(IAccount Account)
        {
            return GetUsersByAccountId(Account.AccountId);
        }

        /// <summary>
        /// Returns the first installed user whose current account has this id. With notMasterUser
        /// true, users whose upper-cased name contains MASTERUSER are passed over. For example,
        /// with MasterUser1 listed before Pilot on the same account, false returns MasterUser1 and
        /// true returns Pilot. The result is null if no user fits.
        /// </summary>
        private IUser GetUserByAccountId(long AccountId, bool notMasterUser = false)
        {
            IUser user = null;

            foreach (IUser u in EApplicationAccessor.GenericInstance.ApplicationSettings.GetAllInstalledUsers())
            {
                if (u.CurrentAccount.AccountId == AccountId)
                {
                    if (!notMasterUser || !u.UserName.UserName.ToUpper().Contains("MASTERUSER"))
                    {
                        user = u;
                        break;
                    }
                }
            }

            return user;
        }

        /// <summary>
        /// Collects every installed user on the account, in installed order; the result is an empty
        /// list, never null, when none match.
        /// </summary>
        private IEnumerable<IUser> GetUsersByAccountId(long AccountId)
        {
            List<IUser> users = new List<IUser>();

            foreach (IUser u in EApplicationAccessor.GenericInstance.ApplicationSettings.GetAllInstalledUsers())
            {
                if (u.CurrentAccount.AccountId == AccountId)
                {
                    users.Add(u);
                }
            }

            return users;
        }

        /// <summary>
        /// A null Account falls back to the current account. The password comes from the first user
        /// on that account, which may be a master user, and is empty when the account has no user.
        /// </summary>
        public string get_Password(IAccount Account)
        {
            string Password = string.Empty;

            if (Account == null)
            {
                Account = GetCurrentAccount();
            }

            IUser user = GetUserByAccountId(Account.AccountId);

            if (user != null)
            {
                Password = user.Password;
            }

            return Password;
        }

        public void set_Password(IAccount Account, string value)
        {
            throw new NotSupportedException();
        }

        public string get_PPSDir(IAccount Account)
        {
            throw new NotSupportedException();
        }

        public void set_PPSDir(IAccount Account, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the path by casting Account.Path to ASPath, so any other path type throws
        /// InvalidCastException. The result is empty when Account is null.
        /// </summary>
        public string get_AssetsDir(IAccount Account)
        {
            string PPSAssetsPath = string.Empty;

            if (Account != null)
            {
                PPSAssetsPath = ((ASPath)Account.Path).Path;
            }

            return PPSAssetsPath;
        }
        public void set_AssetsDir(IAccount Account, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Kept in PPS\PPS32\MyGuid. The getter turns any read or conversion error into an empty
        /// string, while the setter lets errors through.
        /// </summary>
        public string TrayGuid
        {
            get
            {
                string strTempValue = "";

                try
                {
                    strTempValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(GetSetting("PPS", "PPS32", "MyGuid", ""));
                }
                catch { }

                return strTempValue;
            }

            set
            {
                SaveSetting("PPS", "PPS32", "MyGuid", value);
            }
        }

        /// <summary>
        /// The account's Name serves as its PPS name; a null account gives an empty string.
        /// </summary>
        public string get_PPSName(IAccount Account)
        {
            string PPSName = string.Empty;

            if (Account != null)
            {
                PPSName = Account.Name;
            }

            return PPSName;
        }

        public void set_PPSName(IAccount Account, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the account's first user, master users included. The result is empty when the
        /// account is null, has no user, or that user has no UserName.
        /// </summary>
        public string get_Username(IAccount Account)
        {
            string Username = string.Empty;

            if (Account != null)
            {
                IUser user = GetUserByAccountId(Account.AccountId);

                if (user != null && user.UserName != null)
                {
                    Username = user.UserName.UserName;
                }
            }

            return Username;
        }

        public void set_Username(IAccount Account, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Intentionally empty, so saving an account has no effect through this adapter.
        /// </summary>
        public void SaveAccount(IAccount Account)
        {
        }

        /// <summary>
        /// Replaces NewUser's account with the installed account matched by ICAO_ID before
        /// updating, so the caller's NewUser object is changed as well.
        /// </summary>
        public void UpdateUser(IUser User, IUser NewUser)
        {
            IAccount Account = EApplicationAccessor.GenericInstance.ApplicationSettings.GetAccountFromICAOName(NewUser.CurrentAccount.ICAO_ID);

            NewUser.CurrentAccount = Account;
            EApplicationAccessor.GenericInstance.ApplicationSettings.UpdateUser(User, NewUser);
        }

        /// <summary>
        /// Links NewUser to the installed account in the same way as UpdateUser, then refreshes the
        /// registry's user list once the user has been added.
        /// </summary>
        public void AddUser(IUser NewUser)
        {
            IAccount Account = EApplicationAccessor.GenericInstance.ApplicationSettings.GetAccountFromICAOName(NewUser.CurrentAccount.ICAO_ID);

            NewUser.CurrentAccount = Account;
            EApplicationAccessor.GenericInstance.ApplicationSettings.AddUser(NewUser);
            EApplicationAccessor.GenericInstance.ApplicationSettings.UpdateRegistryUsers();
        }

        public void ClearUser(IAccount Account)
        {
        }

        /// <summary>
        /// Returns the first installed account; with no accounts installed, the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IAccount GetDefaultAccount()
        {
            List<IAccount> accounts = new List<IAccount>(EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledAccounts());

            return accounts[0];
        }

        /// <summary>
        /// Index is compared with AccountId, not with the position in the list. The loop does not
        /// stop at a match, so if several accounts share the id, the last one wins.
        /// </summary>
        public IAccount GetAccountByIndex(int Index)
        {
            IAccount account = null;

            foreach (IAccount ac in EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledAccounts())
            {
                if (ac.AccountId == Index)
                {
                    account = ac;
                }
            }

            return account;
        }

        /// <summary>
        /// Unlike GetUserByUsername, this searches every installed user whatever their account, and
        /// skips null entries. The name comparison ignores case the same way.
        /// </summary>
        public IUser GetInstalledUserByUsername(string Username)
        {
            s_Log.DebugFormat("Looking for username {0} which in ToUpper is: {1}", Username, Username.ToUpper());

            IUser user = null;

            // Loop through all installed users...
            IUser item;
            foreach (IUser installedUser in EApplicationAccessor.GenericInstance.ApplicationSettings.GetAllInstalledUsers())
            {
                item = installedUser;

                if (item != null)
                {

                    // When we find a match, return...
                    if ((item.UserName.UserName.ToUpperInvariant() ?? "") == (Username.ToUpperInvariant() ?? ""))
                    {
                        return item;
                    }
                }
            }

            s_Log.Warning("Unable to find the specified user");
            return user;
        }
        #endregion
    }
}
