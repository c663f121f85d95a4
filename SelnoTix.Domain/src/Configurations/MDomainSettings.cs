/*
 * Supplies application-wide settings from three sources. Directory locations and connection string
 * formats come from legacy settings, with built-in defaults. The installed NAV2 and border data
 * sets are re-read from one XML file on each request. Installed accounts and users come from
 * another XML file. Accounts and users are loaded lazily into lists guarded by m_Lock, and AddUser
 * and UpdateUser change only those lists. The lists reach disk through UpdateOnlyUsers, which then
 * drops them so the next read reloads the file. The current user is resolved by name from per-user
 * legacy settings, and every assignment raises CurrentUserChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ASInterfaces.UserInterfaces;
using Newtonsoft.Json;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Domain.Configurations.Exceptions;
using SelnoTix.Domain.Users;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.Configurations
{
    /// <summary>
    /// The application settings (EApplication.GenericInstance.ApplicationSettings).
    /// Directories and connection string formats are the legacy settings PPS\PPS8\* (MSettingsManager).
    /// The program data configuration directory holds the installed accounts and users (Users.xml)
    /// and the installed NAV2 and border data sets (InstalledData.xml).
    /// </summary>
    public partial class MDomainSettings : IDomainSettings
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(MDomainSettings));
        private const string UsersFileName = "Users.xml";
        private const string InstalledDataFileName = "InstalledData.xml";

        /// <summary>
        /// Guards the lazy load and every read or change of m_Accounts and m_Users.
        /// </summary>
        private readonly object m_Lock = new object();
        /// <summary>
        /// Both lists are null until LoadUsers runs and again after UpdateOnlyUsers saves; a null
        /// m_Users is the not-loaded marker.
        /// </summary>
        private List<IAccount> m_Accounts;
        private List<IUser> m_Users;
        /// <summary>
        /// Caches the result of the name lookup in CurrentUser; null means the lookup runs again on
        /// the next get.
        /// </summary>
        private IUser m_CurrentUser;

        public event EventHandler CurrentUserChanged;

        #region Legacy settings

        /// <summary>
        /// Convert.ToString turns a null setting into an empty string, which, like an empty value,
        /// falls back to defaultValue, so a setting can never be set to empty.
        /// </summary>
        private static string Setting(string key, string defaultValue)
        {
            var value = Convert.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS8", key, defaultValue), CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        private static string Folder(Environment.SpecialFolder folder, string sub) => Path.Combine(Environment.GetFolderPath(folder), sub);

        /// <summary>
        /// Relative sub-path used under the special folders and, with backslashes replaced, as the
        /// temp folder name.
        /// </summary>
        public string AppVersionPath => Setting("AppVersionPath", @"SELNOTIX\PPS8");
        public string CurrentAppName => AppDomain.CurrentDomain.FriendlyName;
        public ASDirectory ProgramFilesPath => new ASDirectory(Setting("ProgramFilesPath", Folder(Environment.SpecialFolder.ProgramFiles, AppVersionPath)));
        public ASDirectory ProgramDataPath => new ASDirectory(Setting("ProgramDataPath", Folder(Environment.SpecialFolder.CommonApplicationData, AppVersionPath)));
        /// <summary>
        /// Defaults build on each other: SharedDataPath defaults under ProgramDataPath, and WX and
        /// MET default under SharedDataPath. Overriding ProgramDataPath alone therefore moves all
        /// of them unless they are set themselves.
        /// </summary>
        public ASDirectory SharedDataPath => new ASDirectory(Setting("SharedDataPath", Path.Combine(ProgramDataPath.Path, "SharedData")));
        public ASDirectory WXDataPath => new ASDirectory(Setting("WXDataPath", Path.Combine(SharedDataPath.Path, "WX")));
        public ASDirectory METDataPath => new ASDirectory(Setting("METDataPath", Path.Combine(SharedDataPath.Path, "MET")));
        public ASDirectory TempCommunicationsFolder => new ASDirectory(ProgramDataPath, "TempCommunications", true);
        public ASDirectory TempPPSCommunicationsFolder => new ASDirectory(TempCommunicationsFolder, "PPS", true);
        /// <summary>
        /// Only the text TRUE, in any letter case, turns this on; any other value, such as 1 or
        /// yes, leaves it off.
        /// </summary>
        public bool ShouldCheckIfFlightsWereDownloadedBeforeUpload => string.Equals(Setting("CheckFlightsDownloadedBeforeUpload", "FALSE"), "TRUE", StringComparison.OrdinalIgnoreCase);
        public bool OfflineModeEnabled { get; set; }

        /// <summary>
        /// Liters per US gallon; the densities below are in pounds per US gallon, so 1000 L of jet
        /// fuel is 1000 / 3.785411784 × 6.7 ≈ 1770 lbs.
        /// </summary>
        public double GallonLiterFactor => 3.785411784;
        public double JetFuelDensityLbsPerUsGallon => 6.7;
        public double AvGasDensityLbsPerUsGallon => 6.0;
        /// <summary>
        /// Icing percentage runs from 0 to 100 with a default of 0.
        /// </summary>
        public int DefaultIcingPercentage => 0;
        public int MinIcingPercentage => 0;
        public int MaxIcingPercentage => 100;

        #endregion

        #region Directories

        /// <summary>
        /// Uses account.Path as is when it already is an ASDirectory, otherwise wraps it; the
        /// PPSDataType overloads nest a subdirectory named by the enum value.
        /// </summary>
        public ASDirectory GetSharedDataDir(IAccount account) => account.Path as ASDirectory ?? new ASDirectory(account.Path);
        public ASDirectory GetSharedDataDir(PPSDataType dataType, IAccount account) => new ASDirectory(GetSharedDataDir(account).Path, dataType.ToString());
        /// <summary>
        /// Per-account local data sits under local application data, as AppVersionPath followed by
        /// the account name.
        /// </summary>
        public ASDirectory GetLocalProfileDataDir(IAccount account) => new ASDirectory(Path.Combine(Folder(Environment.SpecialFolder.LocalApplicationData, AppVersionPath), account.Name));
        public ASDirectory GetLocalProfileDataDir(PPSDataType dataType, IAccount account) => new ASDirectory(GetLocalProfileDataDir(account).Path, dataType.ToString());
        public ASDirectory GetProgramDataDir(PPSDataType dataType) => new ASDirectory(ProgramDataPath.Path, dataType.ToString());
        /// <summary>
        /// Replacing backslashes keeps this a single folder under the temp path: SELNOTIX\PPS8
        /// becomes SELNOTIX_PPS8.
        /// </summary>
        public ASDirectory GetUserTempDir() => new ASDirectory(Path.GetTempPath(), AppVersionPath.Replace('\\', '_'), true);

        /// <summary>The library holds the default (template) data files.</summary>
        public ASDirectory GetProgramFilesDir(PPSPrograms program) =>
            program == PPSPrograms.Library
                ? new ASDirectory(Path.Combine(ProgramFilesPath.Path, "System", "PPS Default Config"))
                : new ASDirectory(ProgramFilesPath.Path, program.ToString());

        /// <summary>The newest upper wind file in the WX directory, DateTime.MinValue with none.</summary>
        public DateTime GetLatestUpperWindIssueDate()
        {
            var dir = new DirectoryInfo(WXDataPath.Path);
            // Takes the newest LastWriteTimeUtc of any top-level file in the WX directory, with no
            // name filter and without reading the files; a missing or empty directory gives
            // DateTime.MinValue.
            return dir.Exists ? dir.GetFiles().Select(f => f.LastWriteTimeUtc).DefaultIfEmpty(DateTime.MinValue).Max() : DateTime.MinValue;
        }

        /// <summary>
        /// Fails with a message for a missing directory, or with the exception's message on any
        /// error; otherwise it proves write access by creating and deleting an empty file.
        /// </summary>
        public ISharedDataDirCheckResult PerformSharedDataDirCheck(IUser user)
        {
            try
            {
                var dir = GetSharedDataDir(user.CurrentAccount).Path;
                if (!Directory.Exists(dir))
                {
                    return new ESharedDataDirCheckResult(false, string.Format("The data directory '{0}' of account {1} does not exist", dir, user.CurrentAccount.Name));
                }
                // The random GUID name avoids touching existing files; if the write succeeds but
                // the delete throws, the check still reports failure.
                var probe = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return new ESharedDataDirCheckResult(true, null);
            }
            catch (Exception e)
            {
                return new ESharedDataDirCheckResult(false, e.Message);
            }
        }

        #endregion

        #region Installed data sets

        /// <summary>
        /// Reads InstalledData.xml on every call; a missing file acts as an empty root, so both
        /// data set queries then give empty sets.
        /// </summary>
        private XElement ReadInstalledData()
        {
            var file = Path.Combine(GetProgramDataDir(PPSDataType.Configuration).Path, InstalledDataFileName);
            return File.Exists(file) ? XElement.Load(file) : new XElement("InstalledData");
        }

        /// <summary>
        /// Parses with invariant culture, treats values without an offset as UTC and returns UTC; a
        /// missing attribute makes DateTime.Parse throw.
        /// </summary>
        private static DateTime Date(XElement e, string name) => DateTime.Parse((string)e.Attribute(name), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);

        public INAVDataSets GetInstalledNAV2Data()
        {
            // Only direct children named NAV2 count, and the sets are built fresh from the file on
            // each call.
            return new ENAVDataSets(ReadInstalledData().Elements("NAV2").Select(e => new ENAVDataSet((string)e.Attribute("Name"),
                Date(e, "ValidFrom"), Date(e, "ValidTo"), Date(e, "Created"), (string)e.Attribute("LegacyPath"), (string)e.Attribute("Database"))));
        }

        public IBorderDataSets GetInstalledBorderData()
        {
            // Border sets store a finished connection string: the BorderConnectionString format
            // with the Database attribute in place of {0}. A missing Database gives an empty
            // catalog name.
            return new EBorderDataSets(ReadInstalledData().Elements("Border").Select(e => new EBorderDataSet((string)e.Attribute("Name"),
                Date(e, "ValidFrom"), Date(e, "ValidTo"), Date(e, "Created"), (string)e.Attribute("LegacyPath"),
                string.Format(Setting("BorderConnectionString", @"Data Source=.\PPSClient;Initial Catalog={0};Integrated Security=True"), (string)e.Attribute("Database")))));
        }

        public string GetNAV2ConnectionString(INAVDataSet navDataSet) => GetConnectionStringFromDataset(navDataSet);

        /// <summary>
        /// Without a data set the most recent one valid at dateTime is taken; when there is none this
        /// throws if failIfNoneExists, else gives "".
        /// </summary>
        public string GetNAV2ConnectionString(INAVDataSet navDataSet, DateTime dateTime, bool failIfNoneExists)
        {
            // An explicit data set takes precedence; dateTime is only used to pick one when
            // navDataSet is null.
            navDataSet = navDataSet ?? GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(dateTime);
            if (navDataSet == null)
            {
                if (failIfNoneExists)
                {
                    throw new EApplicationException(string.Format("No NAV2 data set valid at {0:u} is installed.", dateTime), SeverityLevel.Exception);
                }
                return "";
            }
            return GetConnectionStringFromDataset(navDataSet);
        }

        public string GetConnectionStringFromDataset(INAVDataSet navDataSet)
        {
            // An ENAVDataSet names its database through Database, falling back to Name when that
            // is null; other INAVDataSet types always use Name. Database NAVDB with the default
            // format gives Data Source=.\PPSClient;Initial Catalog=NAVDB;Integrated Security=True.
            var database = (navDataSet as ENAVDataSet)?.Database ?? navDataSet.Name;
            return string.Format(Setting("NAV2ConnectionString", @"Data Source=.\PPSClient;Initial Catalog={0};Integrated Security=True"), database);
        }

        public string GetBorderConnectionString(IBorderDataSet borderDataSet) => borderDataSet.ConnectionString;

        #endregion

        #region Accounts and users

        private string UsersFile => Path.Combine(GetProgramDataDir(PPSDataType.Configuration).Path, UsersFileName);

        /// <summary>
        /// Does nothing once loaded; otherwise it starts from empty lists, so a missing file means
        /// no accounts and no users. Callers hold m_Lock.
        /// </summary>
        private void LoadUsers()
        {
            if (m_Users != null)
            {
                return;
            }
            m_Accounts = new List<IAccount>();
            m_Users = new List<IUser>();
            if (!File.Exists(UsersFile))
            {
                return;
            }
            foreach (var a in XElement.Load(UsersFile).Elements("Account"))
            {
                var name = (string)a.Attribute("Name");
                // A missing Id throws on the long cast. A missing Path defaults to SharedDataPath
                // joined with the name, and a missing AutoUpload defaults to false.
                var account = new EAccount((long)a.Attribute("Id"), (string)a.Attribute("ICAO"), name,
                    new ASDirectory((string)a.Attribute("Path") ?? Path.Combine(SharedDataPath.Path, name)), (bool?)a.Attribute("AutoUpload") ?? false);
                m_Accounts.Add(account);
                foreach (var u in a.Elements("User"))
                {
                    // Each user references the account object it is nested under, so users of one
                    // account share that instance.
                    m_Users.Add(new EUser((long)u.Attribute("Id"), new EUserName((string)u.Attribute("Name")), DecodePassword((string)u.Attribute("Password")), account));
                }
            }
        }

        /// <summary>Passwords are stored in the encoded form of EUser.EncodedPassword ("#" + Base64).</summary>
        private static string DecodePassword(string stored) =>
            stored != null && stored.StartsWith("#") ? Encoding.UTF8.GetString(Convert.FromBase64String(stored.Substring(1))) : stored;

        public ICollection<IAccount> GetInstalledAccounts()
        {
            // Returns a copy, so callers can enumerate or change it without holding m_Lock or
            // altering the cache.
            lock (m_Lock) { LoadUsers(); return m_Accounts.ToList(); }
        }

        public ICollection<IUser> GetAllInstalledUsers()
        {
            lock (m_Lock) { LoadUsers(); return m_Users.ToList(); }
        }

        public ICollection<IUser> GetInstalledUsers(IAccount account)
        {
            // Matches by AccountId rather than by reference, and skips users with no account.
            return GetAllInstalledUsers().Where(u => u.CurrentAccount != null && u.CurrentAccount.AccountId == account.AccountId).ToList();
        }

        public IAccount GetAccountFromICAOName(string icaoName)
        {
            // Matches ICAO_ID case-insensitively; the first account wins on duplicates, and null
            // means no match.
            return GetInstalledAccounts().FirstOrDefault(a => string.Equals(a.ICAO_ID, icaoName, StringComparison.OrdinalIgnoreCase));
        }

        public void AddUser(IUser newUser)
        {
            // Changes only the in-memory list, without checking for an existing Id; Users.xml is
            // written only by UpdateOnlyUsers.
            lock (m_Lock) { LoadUsers(); m_Users.Add(newUser); }
        }

        public void UpdateUser(IUser user, IUser newUser)
        {
            lock (m_Lock)
            {
                LoadUsers();
                // Replaces the entry with the same Id, or appends when that Id is absent.
                var index = m_Users.FindIndex(u => u.Id == user.Id);
                if (index >= 0) { m_Users[index] = newUser; } else { m_Users.Add(newUser); }
            }
            // Runs outside the lock, because reading CurrentUser can load users through
            // GetAllInstalledUsers, which takes the lock itself; the assignment saves the name and
            // raises CurrentUserChanged.
            if (CurrentUser != null && CurrentUser.Id == user.Id)
            {
                CurrentUser = newUser;
            }
        }

        /// <summary>Writes the installed accounts and users to Users.xml.</summary>
        public void UpdateOnlyUsers()
        {
            lock (m_Lock)
            {
                LoadUsers();
                // Adds accounts known only through a user's CurrentAccount, then keeps one account
                // per AccountId, the first seen, with loaded accounts ahead of users' accounts.
                var accounts = m_Accounts.Union(m_Users.Select(u => u.CurrentAccount).Where(a => a != null)).GroupBy(a => a.AccountId).Select(g => g.First());
                // Null ICAO, Name or Path are written as empty strings; an empty Path attribute
                // reloads as an empty path, because only a missing attribute falls back to the
                // SharedDataPath default. Passwords are written in EncodedPassword form for
                // DecodePassword to read back.
                var root = new XElement("Users", accounts.Select(a => new XElement("Account",
                    new XAttribute("Id", a.AccountId), new XAttribute("ICAO", a.ICAO_ID ?? ""), new XAttribute("Name", a.Name ?? ""),
                    new XAttribute("Path", a.Path?.Path ?? ""), new XAttribute("AutoUpload", a.IsActiveAutoUploadAccount),
                    m_Users.Where(u => u.CurrentAccount != null && u.CurrentAccount.AccountId == a.AccountId).Select(u => new XElement("User",
                        new XAttribute("Id", u.Id), new XAttribute("Name", u.UserName.UserName), new XAttribute("Password", u.EncodedPassword))))));
                // Creates the configuration directory on the first save.
                Directory.CreateDirectory(Path.GetDirectoryName(UsersFile));
                root.Save(UsersFile);
                // Dropping the cache makes the next access reload both lists from the file just
                // written, so callers then get freshly built objects.
                m_Users = null;
            }
        }

        /// <summary>Saves the users and hands each account's first user to the legacy settings.</summary>
        public void UpdateRegistryUsers()
        {
            // Saving first makes the loop read the reloaded file. Each account's first user name,
            // or empty when it has none, is stored under PPS\Users keyed by ICAO_ID.
            UpdateOnlyUsers();
            foreach (var account in GetInstalledAccounts())
            {
                var user = GetInstalledUsers(account).FirstOrDefault();
                MSettingsManager.Instance().SaveSetting("PPS", "Users", account.ICAO_ID, user == null ? "" : user.UserName.UserName);
            }
        }

        /// <summary>The current user is kept by user name in the legacy current-user settings.</summary>
        public IUser CurrentUser
        {
            get
            {
                // Looks the user up by case-insensitive name; when no installed user matches, null
                // stays cached and the lookup repeats on the next get.
                if (m_CurrentUser == null)
                {
                    var name = Convert.ToString(MSettingsManager.Instance().GetCurrentUserAppVarSetting("CurrentUser", ""));
                    m_CurrentUser = GetAllInstalledUsers().FirstOrDefault(u => string.Equals(u.UserName.UserName, name, StringComparison.OrdinalIgnoreCase));
                }
                return m_CurrentUser;
            }
            set
            {
                // Setting null stores an empty name; the event fires on every set, including
                // reassigning the same user.
                m_CurrentUser = value;
                MSettingsManager.Instance().SaveCurrentUserAppVarSetting("CurrentUser", value == null ? "" : value.UserName.UserName);
                CurrentUserChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IUser GetCurrentUser() => CurrentUser;

        /// <summary>
        /// Checks the user against the user database (CB login); a valid login is cached locally. When
        /// offline, or when the database cannot be reached, the local cache (at most 30 days old) decides.
        /// </summary>
        public UserValidity CheckUserValidity(IUser user, string password)
        {
            // When online, the user database decides: a status other than VALID is returned
            // directly without consulting the cache. Only offline mode or an exception from the
            // online check reaches the local cache, where a null or empty error means valid.
            if (user == null || user.UserName == null)
            {
                return new UserValidity(false, "No user given");
            }
            var cache = new UserCaching();
            if (!OfflineModeEnabled)
            {
                try
                {
                    var status = new CBUser(user.UserName.UserName).Validate(password);
                    if (status != CBUser.UserStatus.VALID)
                    {
                        return new UserValidity(false, status.ToString());
                    }
                    // A successful online check refreshes the local cache entry for later offline
                    // checks.
                    cache.CacheUserLocally(user);
                    return new UserValidity(true, null);
                }
                catch (Exception e)
                {
                    s_Log.Warning("User database not reachable, checking the local user cache", e);
                }
            }
            var error = cache.CheckUsernamePasswordValidFromLocalCache(user.UserName.UserName, password);
            return new UserValidity(string.IsNullOrEmpty(error), error);
        }

        #endregion

        public string ExecuteIntegrityCheck(IUser user) => IntegrityChecker.Instance.ExecuteIntegrityCheck(user);
        public string ExecuteIntegrityRepairing(IUser user) => IntegrityChecker.Instance.ExecuteIntegrityRepairing(user);

        /// <summary>
        /// Builds a new ECorporateSettings on each access; it holds only a reference to these
        /// settings.
        /// </summary>
        public ICorporateSettings CorporateSettings => new ECorporateSettings(this);
    }

    /// <summary>
    /// Immutable check result; ErrorMessage is null when the check succeeded.
    /// </summary>
    public class ESharedDataDirCheckResult : ISharedDataDirCheckResult
    {
        public ESharedDataDirCheckResult(bool succeeded, string errorMessage)
        {
            SharedDataDirCheckSucceeded = succeeded;
            ErrorMessage = errorMessage;
        }

        public bool SharedDataDirCheckSucceeded { get; }
        public string ErrorMessage { get; }
    }

    /// <summary>
    /// The settings of an account, kept as JSON in its company settings directory.
    /// </summary>
    public class ECorporateSettings : ICorporateSettings
    {
        private readonly IDomainSettings m_Settings;

        public ECorporateSettings(IDomainSettings settings)
        {
            m_Settings = settings;
        }

        public void SaveFeaturesSettings(IAccount account, IEFeaturesSettings featuresSettings)
        {
            // Creates the account's CompanySettings directory if needed and overwrites
            // FeaturesSettings.json with the indented JSON.
            var dir = m_Settings.GetSharedDataDir(PPSDataType.CompanySettings, account).Path;
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "FeaturesSettings.json"), JsonConvert.SerializeObject(featuresSettings, Formatting.Indented));
        }
    }
}
