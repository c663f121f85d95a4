/*
 * Gives one entry point for application settings, user and account lookups, and per-account
 * values. Settings are addressed either by application, section and key, or by key alone in a
 * current-user or local-machine scope, and each getter takes a default. Accounts are fetched by
 * name, identifier, index, or as the current or default one. Per-account values come as get_/set_
 * method pairs keyed by the account.
 */
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace ASInterfaces
{
    public interface ISettingsAdapter
    {
        /// <summary>
        /// The result is typed as object rather than string, so callers must convert it themselves.
        /// </summary>
        object GetSetting(string AppName, string Section, string Key, string Default = "");
        void SaveSetting(string AppName, string Section, string Key, string Setting);
        object GetCurrentUserAppVarSetting(string Key, string Default = "");
        void SaveCurrentUserAppVarSetting(string Key, string Setting);
        object GetLocalMachineAppVarSetting(string Key, string Default = "");
        void SaveLocalMachineAppVarSetting(string Key, string Setting);
        string GetBorderConnectionString(IBorderDataSet BorderCycle);
        void SaveBorderConnectionString(string ConnectionString);
        IUser GetCurrentUser();
        IUser GetUserByUsername(string Username);
        IAccount GetCurrentAccount();
        void SetCurrentAccount(IAccount Account);
        IAccount GetAccountByPPSName(string PPSName);
        IAccount GetAccountByICAOId(string AccountICAOId);
        IUser GetUser(IAccount Account, bool notMasterUser = false);
        IEnumerable<IUser> GetUsers(IAccount Account);
        /// <summary>
        /// Each get_/set_ pair stands in for an account-indexed property, and the setter takes the
        /// new value as its last argument.
        /// </summary>
        string get_Password(IAccount Account);
        void set_Password(IAccount Account, string value);
        string get_PPSDir(IAccount Account);
        void set_PPSDir(IAccount Account, string value);
        string get_AssetsDir(IAccount Account);
        void set_AssetsDir(IAccount Account, string value);
        string TrayGuid { get; set; }
        string get_PPSName(IAccount Account);
        void set_PPSName(IAccount Account, string value);
        string get_Username(IAccount Account);
        void set_Username(IAccount Account, string value);
        void SaveAccount(IAccount Account);
        void UpdateUser(IUser User, IUser NewUser);
        void AddUser(IUser NewUser);
        void ClearUser(IAccount Account);
        IAccount GetDefaultAccount();
        IAccount GetAccountByIndex(int Index);
        IUser GetInstalledUserByUsername(string Username);
    }
}
