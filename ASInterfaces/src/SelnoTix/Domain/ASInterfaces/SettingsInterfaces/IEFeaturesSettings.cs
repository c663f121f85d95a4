/*
 * Every member can be read and written. The settings cover FIR and country avoidance, fuel field
 * visibility, editability and aliases, and limits for loading routes automatically. They also
 * cover adequate-airport choices, ATC flight plan contents, contingency and RCF fuel figures,
 * custom type-of-flight strings and procedure handling. Data-editor CSV access is set per key.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IEFeaturesSettings
    {
        /// <summary>
        /// Each avoid list is held as one comma-separated string, not as a collection.
        /// </summary>
        string AvoidFIRCommaSeparated { get; set; }
        string AvoidCountryCommaSeparated { get; set; }
        int PPSConsoleTimeoutSeconds { get; set; }
        bool OptimumFlDefaultOn { get; set; }
        SignatureSettings SignatureSetting { get; set; }
        bool PerformGridMoraCheck { get; set; }
        bool PerformTerrainAnalysisCheck { get; set; }
        bool UseEasaFuelScheme { get; set; }
        bool EnableCustomContingencyFuel { get; set; }
        bool MelServiceEnabled { get; set; }
        bool RouteDatabaseLocking { get; set; }
        bool LocalTimeOn { get; set; }
        /// <summary>
        /// MiniMapLayers is a HashSet, so each layer appears at most once.
        /// </summary>
        HashSet<MiniMapLayers> MiniMapLayers { get; set; }
        /// <summary>
        /// Company fuel and holding fuel each have a visible flag, an editable flag and an alias
        /// string; extra fuel has only an alias here.
        /// </summary>
        bool CompanyFuelVisible { get; set; }
        bool CompanyFuelEditable { get; set; }
        string CompanyFuelAlias { get; set; }
        bool HoldingFuelVisible { get; set; }
        bool HoldingFuelEditable { get; set; }
        string HoldingFuelAlias { get; set; }
        string ExtraFuelAlias { get; set; }
        bool DisableAutomaticETOPSAddFuel { get; set; }
        bool ExtraFuelTimeOn { get; set; }
        bool UseNewWebservice { get; set; }
        bool AutomaticLoadingOfCompanyRoutes { get; set; }
        /// <summary>
        /// Each automatic route-loading switch has its own maximum count, and custom auto routes
        /// have a separate maximum.
        /// </summary>
        int MaxNumberOfCompanyRoutes { get; set; }
        bool AutomaticLoadingOfRouteServiceRoutes { get; set; }
        int MaxNumberOfRouteServiceRoutes { get; set; }
        int MaxNumberOfCustomAutoRoutes { get; set; }
        bool CanSelectRouteDuringRouteCompare { get; set; }
        string SelectedRouteViewColumnName { get; set; }
        bool ShouldAddETOPSAirportsAsAdequates { get; set; }
        bool ShouldAddADEPAirportAsAdequate { get; set; }
        bool ShouldAddDESTAirportAsAdequate { get; set; }
        bool ShouldAllowFilterAdequates { get; set; }
        bool ShouldIncludeRifInAtcFpl { get; set; }
        bool ShouldIncludeTaxiInAtcFpl { get; set; }
        bool ShouldIncludeTOWInAtcFpl { get; set; }
        AutoLogInSettings AutoLogInSettings { get; set; }
        TypeOfOperationSettings TypeOfOperation { get; set; }
        bool IncludeContingencyFuelInRcfHeader { get; set; }
        bool IncludeTimeForContingencyFuel { get; set; }
        /// <summary>
        /// The contingency figures are ints: a departure-destination value, a value used when ERA
        /// is enabled, a flag requiring an ERA airport, and a destination-alternate value. The RCF
        /// block below repeats this layout.
        /// </summary>
        int ContingencyFuelDepDest { get; set; }
        int ContingencyFuelDepDestIfERAEnabled { get; set; }
        bool IsERAAirportRequired { get; set; }
        int ContingencyFuelDESTALTN { get; set; }
        int RCFFuelDPDest { get; set; }
        int RCFFuelDepRCFDest2 { get; set; }
        int RCFFuelDepDest2IfERAEnabled { get; set; }
        bool IsRCFERAAirportRequired { get; set; }
        int RCFFuelDEST2ALTN { get; set; }
        /// <summary>
        /// There are five custom type-of-flight strings, one for each letter S, N, M, G and X in
        /// the property names.
        /// </summary>
        string CustomTypeOfFlightS { get; set; }
        string CustomTypeOfFlightN { get; set; }
        string CustomTypeOfFlightM { get; set; }
        string CustomTypeOfFlightG { get; set; }
        string CustomTypeOfFlightX { get; set; }
        bool DisableETOPS_EENT_EEXT { get; set; }
        bool DisableETPPoints { get; set; }
        /// <summary>
        /// SelectedFuelCheck is a method that returns a string. It sits beside the TypeOfFuelCheck
        /// choice of Distance or Time and the int SelectedValueToFuelCheck.
        /// </summary>
        string SelectedFuelCheck();
        TypeOfFuelCheckSettings TypeOfFuelCheck { get; set; }
        int SelectedValueToFuelCheck { get; set; }
        bool FuelAndSpeedBiasVisible { get; set; }
        bool FuelAndSpeedBiasEditable { get; set; }
        bool ShouldUseMissedApproachForAlternateRoutes { get; set; }
        bool AllowUsingEnrouteTransitionApproachesInsteadOfSTARs { get; set; }
        bool ShouldAlwaysConnectApproachesToStars { get; set; }
        bool IsolatedAerodromePNRVisible { get; set; }
        bool AirportBelowMinReqRwyLengthVisible { get; set; }
        bool ClimbDescendSpeedsHide { get; set; }
        bool CollapseMainRouteSID { get; set; }
        bool CollapseMainRouteSTAR { get; set; }
        bool CollapseAlternateRouteSID { get; set; }
        bool CollapseAlternateRouteSTAR { get; set; }
        bool TaxiFuelTimeVisible { get; set; }
        bool TaxiFuelTimeEditable { get; set; }
        bool CommercialFlightNoVisible { get; set; }
        bool CommercialFlightNoEditable { get; set; }
        bool IsDryOperatingMassVisible { get; set; }
        bool IsDryOperatingMassEditable { get; set; }
        /// <summary>
        /// CSV visibility and editability in the data editor are read and set per string key
        /// through pairs of methods, not through properties.
        /// </summary>
        bool IsDataEditorCsvVisible(string iCsvKey);
        void SetDataEditorCsvVisible(string iCsvKey, bool iVisible);
        bool IsDataEditorCsvEditable(string iCsvKey);
        void SetDataEditorCsvEditable(string iCsvKey, bool iEditable);
        bool URFMilitaryIdVisible { get; set; }
        bool URFMilitaryIdEditable { get; set; }
        bool URFIdVisible { get; set; }
        bool URFIdEditable { get; set; }
        string URFIdFieldName { get; set; }
        bool EnableAutomaticRouteCompareCalculations { get; set; }
        bool SaveSIDIdentInRouteDatabase { get; set; }
        bool SaveSTARIdentInRouteDatabase { get; set; }
    }
}
