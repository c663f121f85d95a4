/*
 * No member can be set through this interface. Most members are independent flags for printing the
 * flight log, nav log and ATC flight plan and for how fuel is shown. Prices are doubles, ground
 * time is in whole minutes, and the output directory comes from a method.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    /// <summary>
    /// The preferences of one user: flight log print options, fuel prices, ground time and FMS providers.
    /// </summary>
    public interface IUserSettings
    {
        bool AutoPax { get; }
        bool SecondALT { get; }
        bool DisableAdditionalFuel { get; }
        bool UseDYNA { get; }
        /// <summary>
        /// UseDYNA, UseDYNB and UseDYNC are separate flags, not one enum, so more than one can be
        /// true at once.
        /// </summary>
        bool UseDYNB { get; }
        bool UseDYNC { get; }
        bool GainLossValuesInEUR { get; }
        bool IncludeEETInRemarks { get; }
        bool UseFixedFlightlevel { get; }
        bool IsITX { get; }
        bool UseIATAAirportIdentifiers { get; }
        /// <summary>
        /// ShowFuelValuesInThousandsOfPounds and ShowFuelValuesInTonnes are independent booleans,
        /// and nothing in this interface stops both from being true.
        /// </summary>
        bool ShowFuelValuesInThousandsOfPounds { get; }
        bool DoNotPrintFirstLine { get; }
        bool UseThreeLinesForNavLog { get; }
        bool DoNotShowAdditionalInfoOnATCFlightplan { get; }
        bool DoNotShowHorisontalLines { get; }
        bool DoNotShowTwoHorisontalLines { get; }
        bool DoNotShowClimbCruiseDescentOnFlightlog { get; }
        bool DoNotPrintLinesOnFlightlog { get; }
        bool DoNotPrintAnyLinesOnFlightlog { get; }
        bool DoNotPrintNavLog { get; }
        bool PerformNewWindShearFactorCalculation { get; }
        bool UseOpeningHoursPlus2OnEtops { get; }
        bool IsOPTFL { get; }
        /// <summary>
        /// PrintOFP2Times and PrintOFP3Times are separate flags, and so are the matching EndOfPage
        /// variants below.
        /// </summary>
        bool PrintOFP2Times { get; }
        bool PrintOFP3Times { get; }
        bool ShouldPrintAdequatesOnCharts { get; }
        bool ShouldPrintATCFlightplan { get; }
        bool PrintLatLonList { get; }
        bool PrintAdequateList { get; }
        bool PrintDiversionRoutings { get; }
        bool ShouldRasterSecondLine { get; }
        bool PrintRCFNavLog { get; }
        bool PrintRVSMCheck { get; }
        bool UseAdequateAirportsFromOwnFile { get; }
        bool UsePaxTBNOnATCFlightplan { get; }
        bool PrintTOCAndTODOnFlightlog { get; }
        bool ShowFuelValuesInTonnes { get; }
        bool ExtraFuelSetting { get; }
        bool EndOfPageOnNextPage { get; }
        bool EndOfPage2TimesOnNextPage { get; }
        bool EndOfPage3TimesOnNextPage { get; }
        bool IncludeSIDSTARInATC { get; }
        bool UseEnRouteAlternate { get; }
        bool UseTESTCFMU { get; }
        bool UseEuroAsDefaultCurrency { get; }
        double JetFuelPrice { get; }
        double AvGasPrice { get; }
        int GroundTimeMinutes { get; }
        /// <summary>
        /// GetFMSProviders is a property despite its Get prefix, while GetUserFriendlyOutputDir is
        /// a method.
        /// </summary>
        IEnumerable<IFMSProvider> GetFMSProviders { get; }
        ASDirectory GetUserFriendlyOutputDir();
    }
}
