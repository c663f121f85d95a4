/*
 * Gives static, typed access to the entries of the embedded resource set with base name
 * SelnoTix.FlightPlanning.Strings. Every property calls GetString with its own name as the key and
 * the current Culture at each read, so nothing but the ResourceManager itself is cached. Changing
 * Culture therefore affects every read that follows.
 */
namespace SelnoTix.FlightPlanning
{
    /// <summary>
    /// The module's localized texts (Strings.resx).
    /// </summary>
    internal class Strings
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused from then on.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the embedded resource name in this assembly. If no
                    // such resources exist, GetString throws MissingManifestResourceException
                    // rather than returning a value.
                    resourceMan = new global::System.Resources.ResourceManager("SelnoTix.FlightPlanning.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// When Culture is null, ResourceManager uses the thread's CurrentUICulture. Setting it
        /// forces one language for all lookups.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property passes a literal key identical to its own name. A key missing from the
        /// resource file makes GetString return null, so callers receive null rather than an error.
        /// </summary>
        internal static string BorderIntersection_PleaseSelectRoute => ResourceManager.GetString("BorderIntersection_PleaseSelectRoute", Culture);

        internal static string BorderIntersection_WaitingForFlightCalculationToFinish => ResourceManager.GetString("BorderIntersection_WaitingForFlightCalculationToFinish", Culture);

        /// <summary>
        /// The DispatchViewModel and DispatchView entries come in header and content pairs or
        /// single lines. Each pair is two separate lookups, which could resolve against different
        /// Culture values if Culture changes between the reads.
        /// </summary>
        internal static string DispatchViewModel_EditATCManually_WarningContent => ResourceManager.GetString("DispatchViewModel_EditATCManually_WarningContent", Culture);

        internal static string DispatchViewModel_EditATCManually_WarningHeader => ResourceManager.GetString("DispatchViewModel_EditATCManually_WarningHeader", Culture);

        internal static string DispatchView_ETPAdditionalFuelRequire_WarningBox => ResourceManager.GetString("DispatchView_ETPAdditionalFuelRequire_WarningBox", Culture);

        /// <summary>
        /// DefaultStar follows the same lookup; its key carries no view prefix.
        /// </summary>
        internal static string DefaultStar => ResourceManager.GetString("DefaultStar", Culture);

        internal static string DraftFlightModule_OpenDialogTitle => ResourceManager.GetString("DraftFlightModule_OpenDialogTitle", Culture);

        /// <summary>
        /// Caption and text are separate keys, so each is translated and looked up independently.
        /// </summary>
        internal static string Error_creating_next_leg_caption => ResourceManager.GetString("Error_creating_next_leg_caption", Culture);

        internal static string Error_creating_next_leg_text => ResourceManager.GetString("Error_creating_next_leg_text", Culture);

        /// <summary>
        /// The shortcut text is a resource entry like the others, so it can differ per culture.
        /// </summary>
        internal static string FetchRoutesCommand_Shortcut => ResourceManager.GetString("FetchRoutesCommand_Shortcut", Culture);

        internal static string FetchRoutesCommand_Tooltip => ResourceManager.GetString("FetchRoutesCommand_Tooltip", Culture);

        internal static string FlightCalculation_RouteDistanceNotValid => ResourceManager.GetString("FlightCalculation_RouteDistanceNotValid", Culture);

        /// <summary>
        /// The FlightView_ItemHeader_ keys form one group, one key per header name in this list.
        /// </summary>
        internal static string FlightView_ItemHeader_BorderIntersection => ResourceManager.GetString("FlightView_ItemHeader_BorderIntersection", Culture);

        internal static string FlightView_ItemHeader_Crew => ResourceManager.GetString("FlightView_ItemHeader_Crew", Culture);

        internal static string FlightView_ItemHeader_Dispatch => ResourceManager.GetString("FlightView_ItemHeader_Dispatch", Culture);

        internal static string FlightView_ItemHeader_Flight => ResourceManager.GetString("FlightView_ItemHeader_Flight", Culture);

        internal static string FlightView_ItemHeader_Fuel => ResourceManager.GetString("FlightView_ItemHeader_Fuel", Culture);

        internal static string FlightView_ItemHeader_MassAndBalance => ResourceManager.GetString("FlightView_ItemHeader_MassAndBalance", Culture);

        internal static string FlightView_ItemHeader_RouteData => ResourceManager.GetString("FlightView_ItemHeader_RouteData", Culture);

        /// <summary>
        /// These keys carry the FlightgViewModel prefix exactly as written. Renaming a property
        /// means changing its key string too, or the lookup returns null.
        /// </summary>
        internal static string FlightgViewModel_ManuallySetFlightLevelNotPossible => ResourceManager.GetString("FlightgViewModel_ManuallySetFlightLevelNotPossible", Culture);

        internal static string FlightgViewModel_NoOptimalFlightLevelCouldBeFoundWithinCompanyRouteRestrictions => ResourceManager.GetString("FlightgViewModel_NoOptimalFlightLevelCouldBeFoundWithinCompanyRouteRestrictions", Culture);

        internal static string FlightgViewModel_RouteSetFlightLevelNotPossible => ResourceManager.GetString("FlightgViewModel_RouteSetFlightLevelNotPossible", Culture);

        internal static string FlightgViewModel_SelectedOptFLSetByAlreadyFiledData => ResourceManager.GetString("FlightgViewModel_SelectedOptFLSetByAlreadyFiledData", Culture);

        internal static string FlightgViewModel_SelectedOptFLSetByDefaulting => ResourceManager.GetString("FlightgViewModel_SelectedOptFLSetByDefaulting", Culture);

        internal static string FlightgViewModel_SelectedOptFLSetByOptimal => ResourceManager.GetString("FlightgViewModel_SelectedOptFLSetByOptimal", Culture);

        internal static string FlightgViewModel_SelectedOptFLSetByOptimalWithinCompanyRouteRestrictions => ResourceManager.GetString("FlightgViewModel_SelectedOptFLSetByOptimalWithinCompanyRouteRestrictions", Culture);

        internal static string FlightgViewModel_SelectedOptFLSetByRouteSelection => ResourceManager.GetString("FlightgViewModel_SelectedOptFLSetByRouteSelection", Culture);

        internal static string FuelView_ChangesNotAppliedMessage => ResourceManager.GetString("FuelView_ChangesNotAppliedMessage", Culture);

        internal static string RouteCompareCommand_Title => ResourceManager.GetString("RouteCompareCommand_Title", Culture);

        internal static string RouteCompareCommand_Tooltip => ResourceManager.GetString("RouteCompareCommand_Tooltip", Culture);

        /// <summary>
        /// The PDP entries here and in the WhyCantIDispatch group are separate keys with no shared
        /// text.
        /// </summary>
        internal static string RouteViewGrid_PDPError_RouteHasChanged => ResourceManager.GetString("RouteViewGrid_PDPError_RouteHasChanged", Culture);

        internal static string SelectProcedureView_MissedApproachLimitedSelectionText => ResourceManager.GetString("SelectProcedureView_MissedApproachLimitedSelectionText", Culture);

        internal static string SpecificRouteTypeViewModel_ROUTE_COMPARE_RUNNING => ResourceManager.GetString("SpecificRouteTypeViewModel_ROUTE_COMPARE_RUNNING", Culture);

        /// <summary>
        /// The WhyCantIDispatch_ entries run to the end of the class. Each is fetched on demand
        /// through the same ResourceManager and Culture as every other entry.
        /// </summary>
        internal static string WhyCantIDispatch_ATCTypeOfFlightNotSet => ResourceManager.GetString("WhyCantIDispatch_ATCTypeOfFlightNotSet", Culture);

        internal static string WhyCantIDispatch_AircraftNotConfigured => ResourceManager.GetString("WhyCantIDispatch_AircraftNotConfigured", Culture);

        internal static string WhyCantIDispatch_CenterOfGravityIsOutsideEnvelope => ResourceManager.GetString("WhyCantIDispatch_CenterOfGravityIsOutsideEnvelope", Culture);

        internal static string WhyCantIDispatch_DestinationRouteDistanceInvalid => ResourceManager.GetString("WhyCantIDispatch_DestinationRouteDistanceInvalid", Culture);

        internal static string WhyCantIDispatch_EnrouteTerrainAnalysisWarning => ResourceManager.GetString("WhyCantIDispatch_EnrouteTerrainAnalysisWarning", Culture);

        internal static string WhyCantIDispatch_FLTNumberNotSet => ResourceManager.GetString("WhyCantIDispatch_FLTNumberNotSet", Culture);

        internal static string WhyCantIDispatch_FlightIsInvalid => ResourceManager.GetString("WhyCantIDispatch_FlightIsInvalid", Culture);

        internal static string WhyCantIDispatch_FlightRouteNotSet => ResourceManager.GetString("WhyCantIDispatch_FlightRouteNotSet", Culture);

        internal static string WhyCantIDispatch_FlightSpecificationIsInvalid => ResourceManager.GetString("WhyCantIDispatch_FlightSpecificationIsInvalid", Culture);

        internal static string WhyCantIDispatch_GridMoraWarning => ResourceManager.GetString("WhyCantIDispatch_GridMoraWarning", Culture);

        internal static string WhyCantIDispatch_IsAwaitingFlightCalculation => ResourceManager.GetString("WhyCantIDispatch_IsAwaitingFlightCalculation", Culture);

        internal static string WhyCantIDispatch_IsAwaitingGridMoraCalculation => ResourceManager.GetString("WhyCantIDispatch_IsAwaitingGridMoraCalculation", Culture);

        internal static string WhyCantIDispatch_IsAwaitingPDPPointCalculation => ResourceManager.GetString("WhyCantIDispatch_IsAwaitingPDPPointCalculation", Culture);

        internal static string WhyCantIDispatch_IsOfflineMode => ResourceManager.GetString("WhyCantIDispatch_IsOfflineMode", Culture);

        internal static string WhyCantIDispatch_IsReclearanceFlight => ResourceManager.GetString("WhyCantIDispatch_IsReclearanceFlight", Culture);

        internal static string WhyCantIDispatch_MelWarning => ResourceManager.GetString("WhyCantIDispatch_MelWarning", Culture);

        internal static string WhyCantIDispatch_MinimumRequiredFuelNotMet => ResourceManager.GetString("WhyCantIDispatch_MinimumRequiredFuelNotMet", Culture);

        internal static string WhyCantIDispatch_NoFlightlog => ResourceManager.GetString("WhyCantIDispatch_NoFlightlog", Culture);

        internal static string WhyCantIDispatch_NotSet => ResourceManager.GetString("WhyCantIDispatch_NotSet", Culture);

        internal static string WhyCantIDispatch_OutsideAirTemperatureWarning => ResourceManager.GetString("WhyCantIDispatch_OutsideAirTemperatureWarning", Culture);

        internal static string WhyCantIDispatch_PDPFuelPackageNotSet => ResourceManager.GetString("WhyCantIDispatch_PDPFuelPackageNotSet", Culture);

        internal static string WhyCantIDispatch_PDPPointNotSet => ResourceManager.GetString("WhyCantIDispatch_PDPPointNotSet", Culture);

        internal static string WhyCantIDispatch_PDPRouteNotSet => ResourceManager.GetString("WhyCantIDispatch_PDPRouteNotSet", Culture);

        internal static string WhyCantIDispatch_PDPTimePackageNotSet => ResourceManager.GetString("WhyCantIDispatch_PDPTimePackageNotSet", Culture);

        internal static string WhyCantIDispatch_PilotNotSet => ResourceManager.GetString("WhyCantIDispatch_PilotNotSet", Culture);

        internal static string WhyCantIDispatch_RequiredAdditionalFuelWarning => ResourceManager.GetString("WhyCantIDispatch_RequiredAdditionalFuelWarning", Culture);

        internal static string WhyCantIDispatch_RunwayAnalysisWarning => ResourceManager.GetString("WhyCantIDispatch_RunwayAnalysisWarning", Culture);
    }
}
