/*
 * Builds a user's preferences by filling its public properties once, in the constructor, from a
 * JSON file in the company settings directory of the user's account. Properties named in the file
 * take its values, and all others keep their defaults. The FMS provider wrappers and the output
 * directory are then derived from those values on demand, both through the application's global
 * settings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using Newtonsoft.Json;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.Configurations
{
    /// <summary>
    /// The preferences of a user, read from the base (stam) data settings of the user's account
    /// (StamDataSettings.json in the company settings directory, the file the account configuration
    /// reads its stam data from). Settings the file does not hold are off (zero); the FMS providers
    /// are listed by type name.
    /// </summary>
    public class MUserSettings : IUserSettings
    {
        /// <summary>
        /// Kept only to find the user's account when the output directory falls back.
        /// </summary>
        private readonly IUser m_User;

        public MUserSettings(IUser user)
        {
            m_User = user;
            // The user's CurrentAccount must be set, since its shared data directory locates the
            // file; the path comes from the application's global settings instance.
            var dir = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.CompanySettings, user.CurrentAccount).Path;
            var path = Path.Combine(dir, "StamDataSettings.json");
            if (File.Exists(path))
            {
                // PopulateObject sets only the members present in the JSON and ignores unknown
                // keys by default; a malformed file throws out of the constructor.
                JsonConvert.PopulateObject(File.ReadAllText(path), this);
            }
        }

        public bool AutoPax { get; set; }
        public bool SecondALT { get; set; }
        public bool DisableAdditionalFuel { get; set; }
        public bool UseDYNA { get; set; }
        public bool UseDYNB { get; set; }
        public bool UseDYNC { get; set; }
        public bool GainLossValuesInEUR { get; set; }
        public bool IncludeEETInRemarks { get; set; }
        public bool UseFixedFlightlevel { get; set; }
        public bool IsITX { get; set; }
        public bool UseIATAAirportIdentifiers { get; set; }
        public bool ShowFuelValuesInThousandsOfPounds { get; set; }
        public bool DoNotPrintFirstLine { get; set; }
        public bool UseThreeLinesForNavLog { get; set; }
        public bool DoNotShowAdditionalInfoOnATCFlightplan { get; set; }
        public bool DoNotShowHorisontalLines { get; set; }
        public bool DoNotShowTwoHorisontalLines { get; set; }
        public bool DoNotShowClimbCruiseDescentOnFlightlog { get; set; }
        public bool DoNotPrintLinesOnFlightlog { get; set; }
        public bool DoNotPrintAnyLinesOnFlightlog { get; set; }
        public bool DoNotPrintNavLog { get; set; }
        public bool PerformNewWindShearFactorCalculation { get; set; }
        public bool UseOpeningHoursPlus2OnEtops { get; set; }
        public bool IsOPTFL { get; set; }
        public bool PrintOFP2Times { get; set; }
        public bool PrintOFP3Times { get; set; }
        public bool ShouldPrintAdequatesOnCharts { get; set; }
        public bool ShouldPrintATCFlightplan { get; set; }
        public bool PrintLatLonList { get; set; }
        public bool PrintAdequateList { get; set; }
        public bool PrintDiversionRoutings { get; set; }
        public bool ShouldRasterSecondLine { get; set; }
        public bool PrintRCFNavLog { get; set; }
        public bool PrintRVSMCheck { get; set; }
        public bool UseAdequateAirportsFromOwnFile { get; set; }
        public bool UsePaxTBNOnATCFlightplan { get; set; }
        public bool PrintTOCAndTODOnFlightlog { get; set; }
        public bool ShowFuelValuesInTonnes { get; set; }
        public bool ExtraFuelSetting { get; set; }
        public bool EndOfPageOnNextPage { get; set; }
        public bool EndOfPage2TimesOnNextPage { get; set; }
        public bool EndOfPage3TimesOnNextPage { get; set; }
        public bool IncludeSIDSTARInATC { get; set; }
        public bool UseEnRouteAlternate { get; set; }
        public bool UseTESTCFMU { get; set; }
        public bool UseEuroAsDefaultCurrency { get; set; }
        public double JetFuelPrice { get; set; }
        public double AvGasPrice { get; set; }
        public int GroundTimeMinutes { get; set; }
        /// <summary>
        /// Json.NET reuses an existing list when populating, so entries from the file are added to
        /// this initially empty list.
        /// </summary>
        public List<FMSProviderType> FMSProviders { get; set; } = new List<FMSProviderType>();
        public string UserFriendlyOutputDir { get; set; }

        /// <summary>
        /// Builds a new list on each access, so later changes to FMSProviders are reflected.
        /// </summary>
        public IEnumerable<IFMSProvider> GetFMSProviders => FMSProviders.Select(t => (IFMSProvider)new EFMSProvider(t)).ToList();

        /// <summary>The output directory the settings name, else the user data directory of the user's account.</summary>
        public ASDirectory GetUserFriendlyOutputDir()
        {
            // A null or empty setting falls back to the UserData shared directory of the user's
            // account, looked up at call time.
            return string.IsNullOrEmpty(UserFriendlyOutputDir)
                ? ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.UserData, m_User.CurrentAccount)
                : new ASDirectory(UserFriendlyOutputDir);
        }

        /// <summary>
        /// Minimal provider that carries only its type.
        /// </summary>
        private class EFMSProvider : IFMSProvider
        {
            public EFMSProvider(FMSProviderType type)
            {
                FMSType = type;
            }

            public FMSProviderType FMSType { get; }
        }
    }
}
