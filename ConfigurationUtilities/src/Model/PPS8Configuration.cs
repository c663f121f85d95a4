/*
 * The account configuration model. PPS8Configuration groups the sections, and the classes below
 * are either plain sections or subclasses of entity setting types. The subclasses only add
 * read-only properties that forward to inherited members under other names. They keep no state, so
 * every read reflects the base value at that moment.
 */
using System;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.Configurations.Entity.Settings;

namespace SelnoTix.Business.Configuration.Model
{
    /// <summary>The sections of an account's configuration (ConfigurationUtilities.ConfigurationHelper.GetConfiguration).</summary>
    public class PPS8Configuration
    {
        /// <summary>
        /// Every section stays null until assigned; nothing in this class creates them.
        /// </summary>
        public FeaturesSettings Features { get; set; }
        public EFlightAgendaSettings FlightAgenda { get; set; }
        public ERiskAssessmentSettings RiskAssessment { get; set; }
        public FuelPricesSettings FuelPrices { get; set; }
        public DocumentLayoutsSettings DocumentLayouts { get; set; }
        public StamDataSettings StamData { get; set; }
        public PrintingSettings Printing { get; set; }
        public ScheduledFlightPlanningSettings ScheduledFlightPlanning { get; set; }
    }

    /// <summary>The page layout of the flight log printouts (portrait, landscape) and of the price offer.</summary>
    public class PrintingSettings
    {
        /// <summary>
        /// The three page settings are created together with the object, so a new PrintingSettings
        /// never has a null page.
        /// </summary>
        public PrinterPageSettings Portrait { get; set; } = new PrinterPageSettings();
        public PrinterPageSettings Landscape { get; set; } = new PrinterPageSettings();
        public PrinterPageSettings PriceOffer { get; set; } = new PrinterPageSettings();
    }

    public class PrinterPageSettings
    {
        /// <summary>
        /// All four numbers start at 0, and nothing here checks their range.
        /// </summary>
        public int PageWidthChar { get; set; }
        public int PageLengthLines { get; set; }
        public int FontSize { get; set; }
        public int MarginLeft { get; set; }
    }

    /// <summary>The account's base (stam) data flags a new flight starts from.</summary>
    public class StamDataSettings
    {
        /// <summary>
        /// Both flags start as false.
        /// </summary>
        public bool IncludeSIDSTARInATC { get; set; }
        public bool UseEuroAsDefaultCurrency { get; set; }
    }

    /// <summary>The feature settings with the flags under the *Bool names the callers read.</summary>
    public class FeaturesSettings : EFeaturesSettings
    {
        /// <summary>
        /// Returns the inherited timeout unchanged.
        /// </summary>
        public int PPSConsoleTimeoutSecondsVer2 => PPSConsoleTimeoutSeconds;
        /// <summary>
        /// Each property ending in Bool returns the inherited member of the same name without that
        /// suffix. Changing the base member therefore changes what it returns, and none of these
        /// properties has a setter.
        /// </summary>
        public bool AirportBelowMinReqRwyLengthVisibleBool => AirportBelowMinReqRwyLengthVisible;
        public bool AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool => AllowUsingEnrouteTransitionApproachesInsteadOfSTARs;
        public bool CanSelectRouteDuringRouteCompareBool => CanSelectRouteDuringRouteCompare;
        public bool ClimbDescendSpeedsHideBool => ClimbDescendSpeedsHide;
        public bool CollapseAlternateRouteSIDBool => CollapseAlternateRouteSID;
        public bool CollapseAlternateRouteSTARBool => CollapseAlternateRouteSTAR;
        public bool CollapseMainRouteSIDBool => CollapseMainRouteSID;
        public bool CollapseMainRouteSTARBool => CollapseMainRouteSTAR;
        public bool CommercialFlightNoEditableBool => CommercialFlightNoEditable;
        public bool CommercialFlightNoVisibleBool => CommercialFlightNoVisible;
        public bool CompanyFuelEditableBool => CompanyFuelEditable;
        public bool CompanyFuelVisibleBool => CompanyFuelVisible;
        public bool DisableAutomaticETOPSAddFuelBool => DisableAutomaticETOPSAddFuel;
        public bool EnableCustomContingencyFuelBool => EnableCustomContingencyFuel;
        public bool HoldingFuelVisibleBool => HoldingFuelVisible;
        public bool IncludeContingencyFuelInRcfHeaderBool => IncludeContingencyFuelInRcfHeader;
        public bool IncludeTimeForContingencyFuelBool => IncludeTimeForContingencyFuel;
        public bool IsERAAirportRequiredBool => IsERAAirportRequired;
        public bool IsRCFERAAirportRequiredBool => IsRCFERAAirportRequired;
        public bool IsolatedAerodromePNRVisibleBool => IsolatedAerodromePNRVisible;
        public bool LocalTimeOnBool => LocalTimeOn;
        public bool OptimumFlDefaultOnBool => OptimumFlDefaultOn;
        public bool PerformTerrainAnalysisCheckBool => PerformTerrainAnalysisCheck;
        public bool SaveSIDIdentInRouteDatabaseBool => SaveSIDIdentInRouteDatabase;
        public bool SaveSTARIdentInRouteDatabaseBool => SaveSTARIdentInRouteDatabase;
        public bool ShouldAddADEPAirportAsAdequateBool => ShouldAddADEPAirportAsAdequate;
        public bool ShouldAddDESTAirportAsAdequateBool => ShouldAddDESTAirportAsAdequate;
        public bool ShouldAddETOPSAirportsAsAdequatesBool => ShouldAddETOPSAirportsAsAdequates;
        public bool ShouldAllowFilterAdequatesBool => ShouldAllowFilterAdequates;
        public bool ShouldAlwaysConnectApproachesToStarsBool => ShouldAlwaysConnectApproachesToStars;
        public bool ShouldIncludeRifInAtcFplBool => ShouldIncludeRifInAtcFpl;
        public bool ShouldIncludeTOWInAtcFplBool => ShouldIncludeTOWInAtcFpl;
        public bool ShouldIncludeTaxiInAtcFplBool => ShouldIncludeTaxiInAtcFpl;
        public bool ShouldUseMissedApproachForAlternateRoutesBool => ShouldUseMissedApproachForAlternateRoutes;
        public bool UseEasaFuelSchemeBool => UseEasaFuelScheme;
        public bool UseNewWebserviceBool => UseNewWebservice;
        public bool URFMilitaryIdVisibleBool => URFMilitaryIdVisible;
        public bool URFMilitaryIdEditableBool => URFMilitaryIdEditable;
        public bool URFIdVisibleBool => URFIdVisible;
        public bool URFIdEditableBool => URFIdEditable;
    }

    public class FuelPricesSettings : EFuelPriceSettings
    {
        /// <summary>
        /// Forwards the inherited ShouldUseGlobalFuelPriceForRouteCompare in the same way as the
        /// feature flags.
        /// </summary>
        public bool ShouldUseGlobalFuelPriceForRouteCompareBool => ShouldUseGlobalFuelPriceForRouteCompare;
    }

    public class DocumentLayoutsSettings : EDocumentLayoutSettings
    {
        /// <summary>
        /// Differs from the inherited LoadsheetLayoutVersion only by the capital S, and reads the
        /// same value.
        /// </summary>
        public string LoadSheetLayoutVersion => LoadsheetLayoutVersion;
    }
}
