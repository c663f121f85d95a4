/*
 * Combines user handling with settings lookups. A settable CurrentUser has a change event, and
 * there are validity, shared data directory and integrity calls per user. The rest are read-only
 * fuel and icing constants, directory lookups that return ASDirectory, and connection strings for
 * installed NAV2 and border data sets.
 */
using System;
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    /// <summary>
    /// The application settings: directories, installed data sets, users and accounts.
    /// </summary>
    public interface IDomainSettings
    {
        IUser CurrentUser { get; set; }
        /// <summary>
        /// CurrentUserChanged uses the plain EventHandler signature, so handlers get no user in the
        /// event arguments and must read CurrentUser themselves.
        /// </summary>
        event EventHandler CurrentUserChanged;
        IUser GetCurrentUser();
        ICollection<IUser> GetAllInstalledUsers();
        ICollection<IUser> GetInstalledUsers(IAccount account);
        ICollection<IAccount> GetInstalledAccounts();
        IAccount GetAccountFromICAOName(string icaoName);
        void AddUser(IUser newUser);
        /// <summary>
        /// UpdateUser receives both the stored user and the user that replaces it.
        /// </summary>
        void UpdateUser(IUser user, IUser newUser);
        void UpdateRegistryUsers();
        void UpdateOnlyUsers();
        UserValidity CheckUserValidity(IUser user, string password);
        ISharedDataDirCheckResult PerformSharedDataDirCheck(IUser user);
        /// <summary>
        /// The integrity check and the repair both take a user and return a string.
        /// </summary>
        string ExecuteIntegrityCheck(IUser user);
        string ExecuteIntegrityRepairing(IUser user);
        bool OfflineModeEnabled { get; set; }
        string AvoidFIR(IUser user);
        ICorporateSettings CorporateSettings { get; }
        string CurrentAppName { get; }
        string AppVersionPath { get; }
        bool ShouldCheckIfFlightsWereDownloadedBeforeUpload { get; }

        double GallonLiterFactor { get; }
        /// <summary>
        /// Both densities are in pounds per US gallon, so a volume in US gallons multiplied by one
        /// of them gives pounds.
        /// </summary>
        double JetFuelDensityLbsPerUsGallon { get; }
        double AvGasDensityLbsPerUsGallon { get; }
        int DefaultIcingPercentage { get; }
        int MinIcingPercentage { get; }
        /// <summary>
        /// Icing percentages come as an integer default with integer lower and upper bounds.
        /// </summary>
        int MaxIcingPercentage { get; }

        ASDirectory GetSharedDataDir(IAccount account);
        /// <summary>
        /// Shared and local-profile directories each have an overload with a PPSDataType and one
        /// without, and both take an account.
        /// </summary>
        ASDirectory GetSharedDataDir(PPSDataType dataType, IAccount account);
        ASDirectory GetLocalProfileDataDir(IAccount account);
        ASDirectory GetLocalProfileDataDir(PPSDataType dataType, IAccount account);
        ASDirectory GetProgramDataDir(PPSDataType dataType);
        ASDirectory GetProgramFilesDir(PPSPrograms program);
        ASDirectory GetUserTempDir();
        ASDirectory SharedDataPath { get; }
        ASDirectory ProgramFilesPath { get; }
        ASDirectory WXDataPath { get; }
        ASDirectory METDataPath { get; }
        ASDirectory TempCommunicationsFolder { get; }
        ASDirectory TempPPSCommunicationsFolder { get; }
        DateTime GetLatestUpperWindIssueDate();

        INAVDataSets GetInstalledNAV2Data();
        string GetNAV2ConnectionString(INAVDataSet navDataSet);
        /// <summary>
        /// Adds a DateTime and a failIfNoneExists flag to the overload above, which takes only the
        /// data set.
        /// </summary>
        string GetNAV2ConnectionString(INAVDataSet navDataSet, DateTime dateTime, bool failIfNoneExists);
        string GetConnectionStringFromDataset(INAVDataSet navDataSet);
        IBorderDataSets GetInstalledBorderData();
        string GetBorderConnectionString(IBorderDataSet borderDataSet);
    }
}
