/*
 * Lazily creates one shared instance that forwards its settings, user and account calls to an
 * ISettingsAdapter. The adapter is chosen once, in the private constructor, on the first
 * Instance() call: the ISettingsAdapter registered in ASServiceLocator if there is one, otherwise
 * a new PPS8SettingsAdapter. Because the adapter field is static and only that constructor sets
 * it, callers must go through Instance(). GetSettingsLegacyType picks its ISettingsSelector in the
 * same registered-or-default way, but resolves it again on each call instead of caching it.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using ASInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using Unity;

namespace SelnoTix.Legacy
{
    public class MSettingsManager
    {
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(MSettingsManager));
        /// <summary>
        /// Built by the first Instance() call and returned unchanged by every later call.
        /// </summary>
        private static MSettingsManager m_Instance;
        /// <summary>
        /// Static and written only by the constructor, so it keeps whichever adapter was chosen
        /// when the single instance was built.
        /// </summary>
        private static ISettingsAdapter m_Adapter;
        
        private MSettingsManager()
        {
            m_Adapter = GetSettingsAdapter();
        }

        /// <summary>
        /// The first call builds the instance and so fixes the adapter. A registration made in
        /// ASServiceLocator after that point has no effect on this manager.
        /// </summary>
        public static MSettingsManager Instance()
        {
            if (m_Instance == null)
            {
                m_Instance =new MSettingsManager();
            }

            return m_Instance;
        }

        /// <summary>
        /// The get_/set_ pairs below act as properties indexed by account, and the adapter alone
        /// decides the result. With the default PPS8SettingsAdapter, only the getters for password,
        /// name, assets directory and username return values; their setters, and get_PPSDir, throw
        /// NotSupportedException.
        /// </summary>
        public string get_Username(IAccount Account)
        {
            return m_Adapter.get_Username(Account);
        }

        public void set_Username(IAccount Account, string value)
        {
            m_Adapter.set_Username(Account, value);
        }

        public string get_Password(IAccount Account)
        {
            return m_Adapter.get_Password(Account);
        }

        public void set_Password(IAccount Account, string value)
        {
            m_Adapter.set_Password(Account, value);
        }

        public string get_PPSName(IAccount Account)
        {
            return m_Adapter.get_PPSName(Account);
        }

        public void set_PPSName(IAccount Account, string value)
        {
            m_Adapter.set_PPSName(Account, value);
        }

        public string get_PPSDir(IAccount Account)
        {
            return m_Adapter.get_PPSDir(Account);
        }

        public void set_PPSDir(IAccount Account, string value)
        {
            m_Adapter.set_PPSDir(Account, value);
        }

        public string get_AssetsDir(IAccount Account)
        {
            return m_Adapter.get_AssetsDir(Account);
        }

        public void set_AssetsDir(IAccount Account, string value)
        {
            m_Adapter.set_AssetsDir(Account, value);
        }

        /// <summary>
        /// Where the GUID is stored is left to the adapter; the default adapter keeps it under
        /// PPS\PPS32\MyGuid.
        /// </summary>
        public string TrayGuid
        {
            get {
                return m_Adapter.TrayGuid;
            }
            set {
                m_Adapter.TrayGuid = value;
            }
        }

        /// <summary>
        /// Returns object rather than string, so callers convert the result themselves. With the
        /// default adapter, Default comes back whenever the application, the section or the key is
        /// missing.
        /// </summary>
        public object GetSetting(string AppName, string Section, string Key, string Default = "")
        {
            return m_Adapter.GetSetting(AppName, Section, Key, Default);
        }

        public void SaveSetting(string AppName, string Section, string Key, string Setting)
        {
            m_Adapter.SaveSetting(AppName, Section, Key, Setting);
        }

        /// <summary>
        /// With the default adapter these app-var calls read and write the AS application's AppVars
        /// section.
        /// </summary>
        public object GetCurrentUserAppVarSetting(string Key, string Default = "")
        {
            return m_Adapter.GetCurrentUserAppVarSetting(Key, Default);
        }

        public void SaveCurrentUserAppVarSetting(string Key, string Setting)
        {
            m_Adapter.SaveCurrentUserAppVarSetting(Key, Setting);
        }

        /// <summary>
        /// With the default adapter only the key USESERVERNAVCONNECT is answered, always with
        /// "FALSE". Any other key, and any save, throws NotSupportedException.
        /// </summary>
        public object GetLocalMachineAppVarSetting(string Key, string Default = "")
        {
            return m_Adapter.GetLocalMachineAppVarSetting(Key, Default);
        }

        public void SaveLocalMachineAppVarSetting(string Key, string Setting)
        {
            m_Adapter.SaveLocalMachineAppVarSetting(Key, Setting);
        }

        public string GetBorderConnectionString(IBorderDataSet BorderCycle)
        {
            return m_Adapter.GetBorderConnectionString(BorderCycle);
        }

        public void SaveBorderConnectionString(string ConnectionString)
        {
            m_Adapter.SaveBorderConnectionString(ConnectionString);
        }
        
        private static bool hasWrittenSettingsType = false;
        /// <summary>
        /// Only the constructor calls this, so the registered-or-default choice is made exactly
        /// once for the whole process.
        /// </summary>
        private ISettingsAdapter GetSettingsAdapter()
        {
            if (ASServiceLocator.Services.IsRegistered<ISettingsAdapter>())
            {
                return ASServiceLocator.Services.Resolve<ISettingsAdapter>();
            }     
            else
            {
                return new PPS8SettingsAdapter();
            }           
        }

        public IUser GetCurrentUser()
        {
            return m_Adapter.GetCurrentUser();
        }

        public IUser GetUserByUsername(string Username)
        {
            return m_Adapter.GetUserByUsername(Username);
        }

        public IUser GetInstalledUserByUsername(string Username)
        {
            return m_Adapter.GetInstalledUserByUsername(Username);
        }

        /// <summary>
        /// With the default adapter, passing notMasterUser as true skips users whose name contains
        /// MASTERUSER in any case.
        /// </summary>
        public IUser GetUser(IAccount Account, bool notMasterUser = false)
        {
            return m_Adapter.GetUser(Account, notMasterUser);
        }

        public void UpdateUser(IUser User, IUser NewUser)
        {
            m_Adapter.UpdateUser(User, NewUser);
        }

        public void AddUser(IUser NewUser)
        {
            m_Adapter.AddUser(NewUser);
        }

        public void ClearUser(IAccount Account)
        {
            m_Adapter.ClearUser(Account);
        }

        public IAccount GetAccountByPPSName(string PPSName)
        {
            return m_Adapter.GetAccountByPPSName(PPSName);
        }

        public IAccount GetAccountByICAOId(string AccountICAOId)
        {
            return m_Adapter.GetAccountByICAOId(AccountICAOId);
        }

        public IAccount GetCurrentAccount()
        {
            return m_Adapter.GetCurrentAccount();
        }

        public void SetCurrentAccount(IAccount Account)
        {
            m_Adapter.SetCurrentAccount(Account);
        }

        public void SaveAccount(IAccount Account)
        {
            m_Adapter.SaveAccount(Account);
        }

        public IAccount GetDefaultAccount()
        {
            return m_Adapter.GetDefaultAccount();
        }

        public IAccount GetAccountByIndex(int Index)
        {
            return m_Adapter.GetAccountByIndex(Index);
        }
        /// <summary>
        /// Unlike the adapter, the selector is resolved again on every call, so a registration made
        /// later is still honoured. RegistrySettingsSelector is the fallback when none is
        /// registered.
        /// </summary>
        public SettingsLegacyTypes GetSettingsLegacyType()
        {
            ISettingsSelector settingsSelector;

            if (ASServiceLocator.Services.IsRegistered<ISettingsSelector>())
            {
                settingsSelector = ASServiceLocator.Services.Resolve<ISettingsSelector>();
            }
            else
            {
                settingsSelector = new RegistrySettingsSelector();
            }

            return settingsSelector.GetSettingsType();
        }
    }
}
