using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.FlightPlanning.ViewModel.SIDSTAR;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Holds three lists (SIDs, STARs, approaches), each with a selected item; an item's IsSelected
    /// flag is kept apart from the Selected* property, and the Chosen* properties read the flag
    /// rather than the property.
    /// </summary>
    public class SelectProcedureViewModel : ASViewModelBase
    {
        #region Private fields

        #region Sid

        /// <summary>
        /// Placeholders are {0} for the procedure name ("SID", "STAR" or "Missed Approach
        /// Procedure"), {1} for a line break and {2} for the item's remarks, so an unavailable STAR
        /// with remarks R yields the fixed sentence, a new line, then R.
        /// </summary>
        private const string procedureAvailabilityWarningText = "The selected {0} has been marked as unavailable with the remark: {1}{2}";

        private ObservableCollection<SIDDisplayItem> m_AvailableSIDs; // Available SIDs
        private SIDDisplayItem m_SelectedSID; // Selected SID
        /// <summary>
        /// Written by AfterSelectingSID through UpdateSIDAvailabilityWarningText; it stays null
        /// while the selected SID is available or nothing is selected.
        /// </summary>
        private string m_SIDAvailabilityWarningText;
        /// <summary>
        /// Empty or null outside alternate routes; see GetMissedApproachLimitedSelectionText for
        /// the case that fills it.
        /// </summary>
        private string m_MissedApproachLimitedSelectionText;

        #endregion

        #region Star

        private ObservableCollection<STARDisplayItem> m_AvailableSTARs; // Available STARs
        private STARDisplayItem m_SelectedSTAR; // Selected STAR
        /// <summary>
        /// Written by AfterSelectingSTAR; it stays null while the selected STAR is available.
        /// </summary>
        private string m_STARAvailabilityWarningText;
        /// <summary>
        /// Backing field for SelectedApproach; assignments go through the property so that STAR
        /// items are re-paired with approaches.
        /// </summary>
        private ApproachDisplayItem m_SelectedApproach;
        private ObservableCollection<ApproachDisplayItem> m_AvailableApproaches;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Takes the route data controller from the parent; with a null parent the controller stays
        /// null, and the null-guarded members then return empty values.
        /// </summary>
        public SelectProcedureViewModel(SpecificRouteTypeModel parent)
        {
            // Stored before the null check, so Parent is set even when the rest of construction is
            // skipped.
            Parent = parent;

            if (parent == null)
            {
                return;
            }

            RouteDataController = parent.RouteDataController;

            // The navigation manager and handler are only created for an EFlightSpecification,
            // using the controller's departure time; for any other specification both fields stay
            // null, and every procedure query in this class goes through them.
            if (RouteDataController.FlightSpecification is Domain.ASFlight.FlightSpecification.EFlightSpecification eFlightSpecification)
            {
                m_NavManager = NavigationDataManagerAccessor.Instance(RouteDataController.DepartureTime, false);
                m_NavHandler = m_NavManager.NavigationHandler;
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Backing field for Route; procedures are only listed when this route has a non-empty ATC
        /// route.
        /// </summary>
        private EFlightRoute m_Route;

		/// <summary>
		/// Cached by RefreshSIDSTARAvailability and filtered by GetAirportProcedureAvailability.
		/// </summary>
		private IEnumerable<IESIDSTARAvailability> m_SIDSTARAvailabilityList;

		// Navigation manager
		private NavigationManager m_NavManager;

        /// <summary>
        /// Taken from m_NavManager; builds the procedure specifier key for a departure/destination
        /// pair and hands out the specifier that lists SIDs, STARs and approaches.
        /// </summary>
        private NavigationHandler m_NavHandler;

        // Airport weather manager
		private AirportWeatherManager m_AirportWeatherManagerInstance;

        #endregion

        #region Private properties

        /// <summary>
        /// Supplies the SID/STAR calculation specification for the current runways and the specific
        /// route type written onto the route.
        /// </summary>
        private SpecificRouteTypeModel Parent { get; set; }

        /// <summary>
        /// Flight route
        /// </summary>
        public EFlightRoute Route
        {
            get => m_Route;
            set => Set(() => Route, ref m_Route, value);
        }

        #endregion

        #region Public properties

        #region Sid

        /// <summary>
        /// Avaiilable SIDs including airport defaultSID and NoSID
        /// </summary>
        public ObservableCollection<SIDDisplayItem> AvailableSIDs
        {
            get => m_AvailableSIDs;
            set
            {
                // RefreshSIDs replaces the whole collection instead of filling it in place, so
                // this setter's notification is what tells the view about a new list.
                m_AvailableSIDs = value;
                RaisePropertyChanged(() => AvailableSIDs);
            }
        }

        /// <summary>
        /// Issue #11050// Changed "SID" text to "SID/Missed Approach" when Alternate1 / Alternate2 edit control of flightplan is clicked.
        /// All other routes show just the "SID" text.
        /// </summary>
        public string SIDSelectionHeaderText => RouteDataController is CAlternate1RouteDataController||RouteDataController is CAlternate2RouteDataController ? "SID/Missed approach" : "SID";

        /// <summary>
        /// Refresh available airport SIDs
        /// </summary>
        public void RefreshSIDs()
        {
            // Makes sure a collection exists and empties it first, so each early return below
            // leaves an empty list rather than stale items.
            if (AvailableSIDs == null)
            {
                AvailableSIDs = new ObservableCollection<SIDDisplayItem>();
            }

            AvailableSIDs.Clear();

            // Both airports are required, and GetAvailableSIDs reads the destination airport for
            // the no-use STAR list.
            if (RouteDataController == null || RouteDataController.DepartureAirport == null || RouteDataController.DestinationAirport == null)
            {
                return;
            }

            if (Route == null || string.IsNullOrEmpty(Route.ATCRoute))
            {
                return;
            }

            // GetAvailableSIDs performs the navigation query, the runway and no-use filtering, and
            // the availability marking.
            var sidList = GetAvailableSIDs(RouteDataController.DepartureAirport, Route).ToList();
            // On alternate routes the SID slot can also hold a missed approach that belongs to the
            // destination's approach, so those items are appended after the regular SIDs.
            if (RouteDataController is CAlternate1RouteDataController || RouteDataController is CAlternate2RouteDataController)
            {
                // GetMissedApproaches also writes the parent's specific route type onto Route, and
                // the check on the next line reads that value.
                var missedApproachList = GetMissedApproaches(Route);
                sidList.AddRange(missedApproachList);

                // When the route already flies the missed approach that matches the destination
                // approach, the list is published without a No SID item, so no-departure-procedure
                // cannot be chosen.
                if (Route.SID != null && Route.SID is MissedApproachWrapper missedApproachWrapper && DoesDestinationApproachMatchAlternateMissedApproach(Route.SpecificRuteType))
                {
                    AvailableSIDs = new ObservableCollection<SIDDisplayItem>(sidList);
                    return;
                }
            }

            // Add No SID at the front
			var noSidItem = CreateNoSidSelectedSid();
            // No SID sits at index 0; SetSelectedSid falls back to it when the route has no SID or
            // its SID is not in the list.
            sidList.Insert(0, noSidItem);

            AvailableSIDs = new ObservableCollection<SIDDisplayItem>(sidList);
        }

        /// <summary>
        /// Reset SID selection
        /// </summary>
        public void ResetSIDSelection()
        {
            // The order matters: flags on the old items are cleared, the list is rebuilt with
            // fresh items, and only then is the route's SID matched and flagged in the new list.
            UnselectAllSIDs();
            RefreshSIDs();

            SetSelectedSid();

            // Re-announces the list by name after the selection flags have changed.
            RaisePropertyChanged("AvailableSIDs");
        }

        /// <summary>
        /// Reset STAR selection
        /// </summary>
        public void ResetSTARSelection()
        {
            // Same sequence as ResetSIDSelection: clear flags, rebuild the list, then match the
            // route's STAR.
            UnselectAllSTARs();
            RefreshSTARs();

            SetSelectedStar();

            RaisePropertyChanged("AvailableSTARs");
        }

        /// <summary>
        /// Callback function that is used to determine if the destination approach procedure matches with the approach after perfoming a full calculation
        /// </summary>
        /// <param name="specificRouteType">Specific route type</param>
        /// <returns>True if the destination approach matches with the approach for specified flight specification</returns>
        private bool DoesDestinationApproachMatchAlternateMissedApproach(SpecificRouteType specificRouteType)
        {
            // Retrieve Destination route
            if (RouteDataController == null || RouteDataController.FlightSpecification == null)
            {
                // Without a flight specification there is no destination approach to compare, so
                // the limited missed-approach list is not used.
                return false;
            }

            // Only an EFlightSpecification exposes the destination and alternate routes needed
            // below.
            var flightSpec = RouteDataController.FlightSpecification as Domain.ASFlight.FlightSpecification.EFlightSpecification;

            if (flightSpec == null || flightSpec.FlightRoute == null || flightSpec.FlightRoute.Approach == null)
            {
                return false;
            }

            // The destination route's approach is the reference. For example, destination approach
            // X with an Alternate1 SID that is missed approach X gives true; any other specific
            // route type leaves eFlightRoute null and gives false.
            var approachWrapper = flightSpec.FlightRoute.Approach;

            // Retrieve the alt route
            EFlightRoute eFlightRoute = null;
            if (specificRouteType == SpecificRouteType.Alternate1FlightRoute) 
            {
                eFlightRoute = flightSpec.ALT1Route;
            }

            if (specificRouteType == SpecificRouteType.Alternate2FlightRoute) 
            {
                eFlightRoute = flightSpec.ALT2Route;
            }

            if (eFlightRoute == null) 
            {
                return false;
            }

            // Only a missed-approach wrapper counts; an ordinary SID on the alternate route gives
            // false.
            if (eFlightRoute.SID is MissedApproachWrapper == false) 
            {
                return false;
            }

            var altApproachWrapper = eFlightRoute.SID;
            // Only identifiers are compared; runway and transition play no part in the match.
            return approachWrapper.Identifier == altApproachWrapper.Identifier;
        }

        private IEnumerable<SIDDisplayItem> GetAvailableSIDs(IAirport departureAirport, EFlightRoute selectedRoute)
        {
            // Collects display items for the departure airport's SIDs that the navigation handler
            // finds for the converted route; the result is empty when none pass the filters.
            var result = new List<SIDDisplayItem>();

            // Missing runways become empty strings; the specification accepts them, and an empty
            // departure runway disables the runway filter below.
            var departureRunwayIdentifier = RouteDataController.DepartureRunway == null ? string.Empty : RouteDataController.DepartureRunway.Identifier;
            var destinationRunwayIdentifier = RouteDataController.DestinationRunway == null ? string.Empty : RouteDataController.DestinationRunway.Identifier;

            // The old standard to be used configuration without proper setup
            var sidCalcSpec = Parent.GetSidStarCalculationSpecification(departureRunwayIdentifier, destinationRunwayIdentifier);

            // Trick or treat so we can get the standard (knowing how the computation works) to be used
            var noUseSids = RouteDataController.User.GetNoUseSidsForAirport(departureAirport.Identifier);
            // No-use STARs are fetched as well, because the route conversion takes both lists.
            var noUseStars = RouteDataController.User.GetNoUseStarsForAirport(RouteDataController.DestinationAirport.Identifier);

            // Conversion for the new standard
            var navigationRoute = NewNavConversionMethods.ConvertRoute(m_NavManager, selectedRoute, noUseSids, noUseStars, sidCalcSpec);

            // Populate available SIDs based on selected departure airport
            var specifierKey = m_NavHandler.GetProcedureSpecifierkey(departureAirport.Identifier, selectedRoute?.DestinationAirport?.Airport?.Identifier);

            // Get the sids from the new standard
            var eList = m_NavHandler.GetProcedureSpecifier(specifierKey).AvailableSids(navigationRoute, "", new Dictionary<string, List<string>>(), true);

            // Check if should only show Sid based on the selected runway, only do it for departure and if the 
            if (ShouldOnlyShowAirportProceduresForSelectedRunway || !(RouteDataController is CDestinationRouteDataController))
            {
                // The runway filter applies when the setting asks for it and, regardless of the
                // setting, on every controller other than the destination one; in both cases it
                // only narrows the list when a departure runway is known.
                if (!string.IsNullOrEmpty(departureRunwayIdentifier))
                {
                    eList = eList.Where(s => s.RunwayIdentifier == departureRunwayIdentifier);
                }
            }

            // Drops SIDs the user marked as no-use. The lookup key is the SID's runway identifier
            // without its first two characters, and a SID is dropped only when that key exists and
            // its list names the SID's identifier.
            eList = eList.Where(s => !noUseSids.ContainsKey(s.RunwayIdentifier.Substring(2)) || !noUseSids[s.RunwayIdentifier.Substring(2)].Contains(s.Identifier));

            // eList is a deferred LINQ chain, so the Any call and the loop below each run the
            // filters again.
            if (eList != null && eList.Any())
            {
                // Availability records come from the flight data controller's flight spec and are
                // fetched once for all SIDs.
                var sidstarAvailabilities = FlightDataController.GetSIDSTARAvailability(FlightDataController.FlightSpec).ToList();
                foreach (var sid in eList)
                {
                    // Each SID is passed to the user's UpdateAdditionalProcedureDistance before it
                    // is wrapped, and the display item keeps that same wrapper.
                    RouteDataController.User.UpdateAdditionalProcedureDistance(sid);
                    var sidItem = GetSidDisplayItem(sid, sidstarAvailabilities);
                    result.Add(sidItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Set selected SID based on selected route
        /// </summary>
        public void SetSelectedSid()
        {
            // Needs a route and a non-empty list, which RefreshSIDs supplies; otherwise the
            // current selection is left untouched.
            if (Route == null)
            {
                return;
            }

            if (AvailableSIDs == null)
            {
                return;
            }

            if (!AvailableSIDs.Any())
            {
                return;
            }

            // A route without a SID selects the No SID item; otherwise an item must match
            // identifier, runway and enroute point. Each assignment runs AfterSelectingSID.
            SelectedSID = Route.SID == null
                ? AvailableSIDs.FirstOrDefault(s => s is NoSIDDisplayItem) 
                : AvailableSIDs.FirstOrDefault(s => !(s is NoSIDDisplayItem) && s.DepartureProcedure != null && 
                                           s.DepartureProcedure.Identifier == Route.SID.Identifier &&
                                           s.DepartureProcedure.RunwayIdentifier == Route.SID.RunwayIdentifier &&
                                           s.DepartureProcedure.EnroutePointIdentifier == Route.SID.EnroutePointIdentifier);

            // With no match, for example a SID removed by the runway filter, the list's No SID
            // item is used, or a new one outside the list when the list has none, as in the
            // alternate missed-approach case.
            if (SelectedSID == null)
            {
                SelectedSID = GetNoSIDDisplayItem();
            }

            // All flags are cleared and then only the chosen item is flagged, because the setter
            // clears the other items only when the new value was already flagged.
            UnselectAllSIDs();
            SelectedSID.IsSelected = true;
        }

        /// <summary>
        /// Get SIDDisplayItem from ISidStarWrapper
        /// </summary>
        /// <param name="sid">SID</param>
        /// <param name="csvAvailabilities">Computed availabilities based on providers contribution</param>
        /// <returns>SIDDisplayItem</returns>
        private SIDDisplayItem GetSidDisplayItem(ISidStarWrapper sid, IEnumerable<IESIDSTARAvailability> csvAvailabilities)
        {
            // Each SID starts out available; the checks below can only switch IsAvailable off and
            // append remarks.
            var sidDisplayItem = new SIDDisplayItem {DepartureProcedure = sid, IsAvailable = true};
            var filterHelper = new Controller.FlightDataController.SidStarAvailabilityHelper();

            // A no-use SID is unavailable in both branches; the CSV availability record only
            // decides which remark explains it.
            if (IsNoUseSid(sid))
            {
                var availability = filterHelper.FilterByCSVAvailabilities(sid, csvAvailabilities, FlightDataController.FlightSpec);
                if (availability != null && !availability.IsAvailable)
                {
                    sidDisplayItem.IsAvailable = false;
                    sidDisplayItem.Remarks = AppendAvailabilityRemarks(sidDisplayItem.Remarks, "SID has been marked as NoUse via the CSV-configuration");
                    logger.DebugFormat("SID: {0} has been marked as NoUse via the CSV-configuration", sidDisplayItem.ProcedureIdentifier);
                }
                else
                {
                    sidDisplayItem.IsAvailable = false;
                    sidDisplayItem.Remarks = AppendAvailabilityRemarks(sidDisplayItem.Remarks, "SID has been marked as NoUse in the Web Preferred Runway Settings");
                    logger.DebugFormat("Sid: {0} has been marked as NoUse in the Web Preferred Runway Settings", sidDisplayItem.ProcedureIdentifier);
                }
            }

            // ATC-only SIDs are made unavailable as well; a SID that is also no-use carries both
            // remarks on separate lines.
            if (sid.ATCOnly == ByATCType.ByATCOnly)
            {
                sidDisplayItem.IsAvailable = false;
                sidDisplayItem.Remarks = AppendAvailabilityRemarks(sidDisplayItem.Remarks, "SID availability is ByATCOnly - the procedure should normally not be used for flight planning");
                logger.DebugFormat("Sid: {0} availability is ByATCOnly - the procedure should normally not be used for flight planning", sidDisplayItem.ProcedureIdentifier);
            }

            // Empty or blank remarks become null, so an available SID shows no remark.
            if (string.IsNullOrWhiteSpace(sidDisplayItem.Remarks))
            {
                sidDisplayItem.Remarks = null;
            }

            return sidDisplayItem;
        }

        private bool IsNoUseSid(ISidStarWrapper sid)
        {
            // A null SID counts as usable.
            if (sid == null)
            {
                return false;
            }

            if (FlightDataController == null || RouteDataController.FlightSpecification == null)
            {
                return false;
            }

            var flightSpec = RouteDataController.FlightSpecification;
            var airportIdentifier = sid.AirportIdentifier;
            // Unlike the filter in GetAvailableSIDs, this lookup uses the full runway identifier
            // as key and takes the no-use list from MSIDSTARAvailabilityManager for the flight
            // spec's user.
            var conflictedNoUseSid = MSIDSTARAvailabilityManager.GetNoUseSids(flightSpec.User, airportIdentifier);

            return conflictedNoUseSid.ContainsKey(sid.RunwayIdentifier) && conflictedNoUseSid[sid.RunwayIdentifier].Any(s => s == sid.Identifier);
        }

        /// <summary>
        /// Selected SID
        /// </summary>
        public SIDDisplayItem SelectedSID
        {
            get => m_SelectedSID;
            set
            {
                // Only an item that is already flagged clears the flags on the other items; an
                // unflagged value leaves the other flags as they are.
                if (value?.IsSelected == true)
                {
                    UnselectAllSIDs(value);
                }

                Set(() => SelectedSID, ref m_SelectedSID, value);

                // Runs on every assignment, including null and the same item again, so the texts
                // are always recomputed.
                AfterSelectingSID();
            }
        }

        /// <summary>
        /// To be done after the SID is selected
        /// </summary>
        private void AfterSelectingSID()
        {
            // Both texts are reset first, so clearing the selection also clears the messages.
            SIDAvailabilityWarningText = null;
            MissedApproachLimitedSelectionText = null;

            if (m_SelectedSID != null)
            {
                UpdateSIDAvailabilityWarningText();
                MissedApproachLimitedSelectionText = GetMissedApproachLimitedSelectionText();
            }

            // Announces Route and, through RaiseAllSidStarPropertyChanged, every computed
            // selection property.
            RaisePropertyChanged(() => Route);

            RaiseAllSidStarPropertyChanged();
        }

        /// <summary>
        /// Update SID availability warning text based on selection item
        /// </summary>
        private void UpdateSIDAvailabilityWarningText()
        {
            // Available items produce no warning, and the text stays at the null set by
            // AfterSelectingSID.
            if (m_SelectedSID.IsAvailable)
            {
                return;
            }

            // Missed approaches appear in the SID list, so the warning names them separately.
            var procedureName = "SID";
            if (m_SelectedSID is MissedApproachDisplayItem)
            {
                procedureName = "Missed Approach Procedure";
            }

            // For an unavailable missed approach with remarks R, the text reads the fixed sentence
            // with "Missed Approach Procedure", then a line break, then R.
            SIDAvailabilityWarningText = 
                string.Format(procedureAvailabilityWarningText, procedureName, Environment.NewLine, m_SelectedSID.Remarks);
        }

        /// <summary>
        /// Returns the localized limiting message only on alternate routes whose destination route
        /// has an approach, the case in which GetMissedApproaches narrows missed approaches to that
        /// approach's identifier.
        /// </summary>
        private string GetMissedApproachLimitedSelectionText()
        {
            // // Defensive check
            if (RouteDataController == null || RouteDataController.FlightSpecification == null)
            {
                // Empty string here rather than null; AfterSelectingSID stores whatever this
                // returns.
                return string.Empty;
            }

            // Verify if Alternate1 or / and Alternate 2
            if (!(RouteDataController is CAlternate1RouteDataController) && !(RouteDataController is CAlternate2RouteDataController))
            {
                return string.Empty;
            }

            // // Defensive check
            var flightSpec = RouteDataController.FlightSpecification;
            if (flightSpec == null || flightSpec.FlightRoute == null || flightSpec.FlightRoute.Approach == null)
            {
                return string.Empty;
            }

            // return text
            return Strings.SelectProcedureView_MissedApproachLimitedSelectionText;
        }

        /// <summary>
        /// Is SID selected
        /// </summary>
        public bool IsSIDSelected => SelectedSID != null;

        /// <summary>
        /// Is no SID selected
        /// </summary>
        public bool IsNOSIDSelected => SelectedSID is NoSIDDisplayItem;

        /// <summary>
        /// Returns the availability warning text for the selected sid
        /// </summary>
        public string SIDAvailabilityWarningText
        {
            get => m_SIDAvailabilityWarningText;
            set
            {
                // Notifies on every assignment, including when the value is unchanged.
                m_SIDAvailabilityWarningText = value;
                RaisePropertyChanged(() => SIDAvailabilityWarningText);
            }
        }

        /// <summary>
        /// Limited SID selection text / message based on cases 
        /// </summary>
        public string MissedApproachLimitedSelectionText
        {
            get => m_MissedApproachLimitedSelectionText;
            set
            {
               // Notifies on every assignment, including when the value is unchanged.
               m_MissedApproachLimitedSelectionText = value;
                RaisePropertyChanged(() => MissedApproachLimitedSelectionText);
            }
        }

        /// <summary>
        /// Defines if the SID is selectable or not
        /// </summary>
        public bool ShouldSIDTabBeEnabled => IsViewmodelValid() && (!RouteDataController.FlightSpecification.IsReclearenceFlight && !RouteDataController.FlightSpecification.IsPDPPlanningFlight);

        /// <summary>
        /// Always empty; it is still announced by RaiseAllSidStarPropertyChanged.
        /// </summary>
        public string AdditionalSIDDistanceText => string.Empty;

        /// <summary>
        /// True when the SID slot holds a missed approach, which RefreshSIDs offers only on
        /// alternate routes.
        /// </summary>
        public bool IsSelectedProcedureMissedApproach => SelectedSID != null && SelectedSID is MissedApproachDisplayItem;

        /// <summary>
        /// Created available, so selecting it produces no availability warning.
        /// </summary>
        private NoSIDDisplayItem CreateNoSidSelectedSid()
        {
            return new NoSIDDisplayItem {IsAvailable = true};
        }

        /// <summary>
        /// The weather texts look up the airport by identifier through the shared weather manager
        /// and return an empty string when it has no data for that airport.
        /// </summary>
        public string DepartureAirportWXText
        {
            get
            {
                if (RouteDataController == null)
                {
                    return string.Empty;
                }

                if (RouteDataController.DepartureAirport == null)
                {
                    return string.Empty;
                }

                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DepartureAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.WXText;
            }
        }

        public string DepartureMETARText
        {
            get
            {
                // Requires a controller with a departure airport; of the four departure texts,
                // only DepartureAirportWXText checks for their absence.
                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DepartureAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.MetarText;
            }
        }

        public string DepartureTAFText
        {
            get
            {
                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DepartureAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.TafText;
            }
        }

        public string DepartureLTAText
        {
            get
            {
                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DepartureAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.LtaText;
            }
        }

        /// <summary>
        /// Builds missed-approach items for the SID list of an alternate route; the list is empty
        /// when the flight spec is not an EFlightSpecification.
        /// </summary>
        private List<MissedApproachDisplayItem> GetMissedApproaches(EFlightRoute selectedRoute)
        {
            var missedApproachList = new List<MissedApproachDisplayItem>();
            // Side effect: the route's specific route type is overwritten with the parent's value,
            // and RefreshSIDs reads it right after this call.
            selectedRoute.SpecificRuteType = Parent.GetSpecificRoutetype();
            if (!(RouteDataController.FlightSpecification is Domain.ASFlight.FlightSpecification.EFlightSpecification flightSpec))
            {
                return missedApproachList;
            }

            // The flight spec's extension method supplies the missed approaches for this route.
            var missedApproaches = flightSpec.GetAllMissedApproaches(selectedRoute).ToList();
            var departureRunwayIdentifier = RouteDataController.DepartureRunway == null ? string.Empty : RouteDataController.DepartureRunway.Identifier;
            // Same departure-runway filter as for SIDs, but applied regardless of the
            // configuration setting.
            if (!string.IsNullOrEmpty(departureRunwayIdentifier))
            {
                missedApproaches = missedApproaches.Where(ma => ma.RunwayIdentifier == departureRunwayIdentifier).ToList();
            }

            if (missedApproaches.Any())
            {
                #region Check if Alternate1 or Alternate 2 and build on Approach destination

                // Keeps only missed approaches whose identifier equals that of the destination
                // route's approach; without such an approach, every runway-matching one stays.
                if (RouteDataController is CAlternate1RouteDataController || RouteDataController is CAlternate2RouteDataController)
                {
                    if (flightSpec.FlightRoute != null && flightSpec.FlightRoute.Approach != null)
                    {
                        missedApproaches = missedApproaches.Where(m => m.Identifier == flightSpec.FlightRoute.Approach.Identifier).ToList();
                    }
                }

                #endregion

                foreach (var missedApproach in missedApproaches)
                {
                    var items = new MissedApproachDisplayItem()
                    {
                        DepartureProcedure = missedApproach,
                        IsAvailable = true
                    };

                    // The first matching availability record, if any, overrides both availability
                    // and remarks; with no record the item stays available and has no remarks.
                    var availabilityData = GetAirportProcedureAvailability(missedApproach);
                    if (availabilityData != null)
                    {
                        items.IsAvailable = availabilityData.IsAvailable;
                        items.Remarks = availabilityData.Remarks;
                    }
                    missedApproachList.Add(items);
                }
            }

            return missedApproachList;
        }
        #endregion

        #region Star

        /// <summary>
        /// Available STARs
        /// </summary>
        public ObservableCollection<STARDisplayItem> AvailableSTARs
        {
            get => m_AvailableSTARs;
            set
            {
                // The rest of this setter only logs whether the current SelectedSTAR, compared by
                // Guid, is in the new list; it does not change the selection.
                m_AvailableSTARs = value;

                if (value != null)
                {
                    logger.DebugFormat("SelectedSTAR is: {0}", SelectedSTAR == null ? "none" : SelectedSTAR.ProcedureIdentifier + " (" + SelectedSTAR.Guid + ")");

                    var found = false;
                    if (SelectedSTAR != null)
                    {
                        found = value.ToList().Any(s => s.Guid == SelectedSTAR.Guid);
                    }

                    logger.DebugFormat("SelectedSTAR is included in available star list: {0}", found);
                }

                RaisePropertyChanged(() => AvailableSTARs);
            }
        }

        /// <summary>
        /// Retrieves the STAR header 
        /// </summary>
        public string STARSelectionHeaderText => "STAR";

        /// <summary>
        /// Selected STAR
        /// </summary>
        public STARDisplayItem SelectedSTAR
        {
            get => m_SelectedSTAR;
            set
            {
                // Only an item that is already flagged clears the flags on the other STAR items.
                if (value?.IsSelected == true)
                {
                    UnselectAllSTARs(value);
                }

                Set(() => SelectedSTAR, ref m_SelectedSTAR, value);

                // Runs on every assignment; see AfterSelectingSTAR for the approach chain it can
                // start.
                AfterSelectingSTAR();
            }
        }

        private void AfterSelectingSTAR()
        {
            // The warning is reset first, so clearing the selection also clears it.
            STARAvailabilityWarningText = null;

            // Approaches are rebuilt only when the new STAR is flagged IsSelected; assigning an
            // unflagged item, as SetSelectedStar does before it sets the flag, only updates the
            // warning.
            var isStarSelected = false;
            if (m_SelectedSTAR != null)
            {
                UpdateSTARAvailabilityWarningText();
                if (m_SelectedSTAR.IsSelected)
                {
                    isStarSelected = true;
                }
            }

            if (isStarSelected)
            {
                // Clearing the approach first runs AfterSelectingApproach with null, which strips
                // approaches from the STAR items, and only then is the approach list rebuilt for
                // this STAR.
                SelectedApproach = null;

                // RefreshApproaches does not set SelectedApproach, so after the clearing above the
                // default pick below runs whenever the rebuilt list is non-empty.
                RefreshApproaches();
                if (SelectedApproach == null || SelectedApproach is NoApproachDisplayItem)
                {
                    if (AvailableApproaches != null && AvailableApproaches.Any())
                    {
                        // GetApproach sorts the whole list, including the leading No approach
                        // item, by category and distance; it returns null when the specification
                        // is missing or asks for none of longest, full or shortest.
                        var defaultSelectedApproach = GetApproach(AvailableApproaches, GetSidStarCalculationSpecification());

                        if (defaultSelectedApproach != null)
                        {
                            // The pick is flagged before assignment so that the setter clears the
                            // flags on the other approaches.
                            defaultSelectedApproach.IsSelected = true;
                        }

                        SelectedApproach = defaultSelectedApproach;
                    }
                }
            }

            RaisePropertyChanged(() => Route);

            RaiseAllSidStarPropertyChanged();
        }

        /// <summary>
        /// Update STAR availability warning text based on selection item
        /// </summary>
        private void UpdateSTARAvailabilityWarningText()
        {
            // Available STARs keep the null warning set by AfterSelectingSTAR.
            if (m_SelectedSTAR.IsAvailable)
            {
                return;
            }

            var procedureName = "STAR";
            STARAvailabilityWarningText = string.Format(procedureAvailabilityWarningText, procedureName, Environment.NewLine, m_SelectedSTAR.Remarks);
        }

        /// <summary>
        /// Is STAR selected
        /// </summary>
        public bool IsSTARSelected => SelectedSTAR != null;

        /// <summary>
        /// Is no STAR selected
        /// </summary>
        public bool IsNOSTARSelected => SelectedSTAR is NoSTARDisplayItem;

        /// <summary>
        /// Returns the availability warning text for the selected star
        /// </summary>
        public string STARAvailabilityWarningText
        {
            get => m_STARAvailabilityWarningText;
            set
            {
                m_STARAvailabilityWarningText = value;
                RaisePropertyChanged(() => STARAvailabilityWarningText);
            }
        }

        /// <summary>
        /// Refresh available airport STARs
        /// </summary>
        public void RefreshSTARs()
        {
            if (AvailableSTARs == null)
            {
                AvailableSTARs = new ObservableCollection<STARDisplayItem>();
            }

            AvailableSTARs.Clear();

            // Unlike SIDs, only the destination airport is required here.
            if (RouteDataController == null || RouteDataController.DestinationAirport == null)
            {
                return;
            }

            if (Route == null || string.IsNullOrEmpty(Route.ATCRoute))
            {
                return;
            }

            // Under IFR-then-VFR flight rules the list stays empty, without even a No STAR item.
            if (RouteDataController.FlightSpecification.FlightRules is IFRThenVFRFlightRule)
			{
				return;
			}

			// GetAvailableSTARs handles the query, filtering, approach pairing and availability
			// marking.
			var starList = GetAvailableSTARs(RouteDataController.DestinationAirport, Route).ToList();

            // Add No STAR at the front
            var noSTARItem = CreateNoStarSelectedStar();
            // No STAR sits at index 0, where SetSelectedStar finds it through
            // GetNoSTARDisplayItem.
            starList.Insert(0, noSTARItem);

            AvailableSTARs = new ObservableCollection<STARDisplayItem>(starList);
        }

        /// <summary>
        /// Create No STAR selected STAR
        /// </summary>
        /// <returns>NoSTARDisplayItem</returns>
        private NoSTARDisplayItem CreateNoStarSelectedStar()
        {
            return new NoSTARDisplayItem {IsAvailable = true};
        }

        private IEnumerable<STARDisplayItem> GetAvailableSTARs(IAirport destinationAirport, EFlightRoute selectedRoute)
        {
            // Fill local variables
            var result = new List<STARDisplayItem>();
            // Empty result without an airport or a route.
            if (destinationAirport == null || selectedRoute == null)
            {
                return result;
            }

            var departureRunwayIdentifier = RouteDataController.DepartureRunway == null ? string.Empty : RouteDataController.DepartureRunway.Identifier;
            var destinationRunway = RouteDataController.DestinationRunway == null ? string.Empty : RouteDataController.DestinationRunway.Identifier;

            // The old standard to be used configuration without proper setup
            var sidCalcSpec = Parent.GetSidStarCalculationSpecification(departureRunwayIdentifier, destinationRunway);

            // Trick or treat so we can get the standard (knowing how the computation works) to be used
            var noUseSids = RouteDataController.User.GetNoUseSidsForAirport(RouteDataController.DepartureAirport.Identifier);
            var noUseStars = RouteDataController.User.GetNoUseStarsForAirport(destinationAirport.Identifier);

            // The two feature flags from the user's configuration are written onto the
            // specification object before the route conversion, so the conversion and the approach
            // lookups below use them.
            if (sidCalcSpec != null)
            {
                sidCalcSpec.ShouldAddApproachEnrouteTransitionsToSTARList = ConfigurationUtilities.ConfigurationHelper
                    .GetConfiguration(RouteDataController.User).Features.AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;
                sidCalcSpec.ShouldAlwaysConnectApproachesToStars = ConfigurationUtilities.ConfigurationHelper
                    .GetConfiguration(RouteDataController.User).Features.ShouldAlwaysConnectApproachesToStarsBool;
            }

            // Conversion for the new standard
            var navigationRoute = NewNavConversionMethods.ConvertRoute(m_NavManager, selectedRoute, noUseSids, noUseStars, sidCalcSpec);

            // Populate available STARS based on selected destination airport
            // Get the stars from the new standard
            var specifierKey= m_NavHandler.GetProcedureSpecifierkey(selectedRoute?.DepartureAirport?.Airport?.Identifier, destinationAirport.Identifier);
            // STAR points are requested only when the route already names a STAR.
            var namedStar = selectedRoute.STAR != null;
            var includePointsForNamedStar = namedStar;
            var eList = m_NavHandler.GetProcedureSpecifier(specifierKey).PossibleStars(navigationRoute, "", new Dictionary<string, List<string>>(), includePointsForNamedStar);

            // Was part of the SIDSTAR sub findings
            if (ShouldOnlyShowAirportProceduresForSelectedRunway && !string.IsNullOrEmpty(destinationRunway))
            {
                // Unlike the SID filter, STAR runway filtering depends only on the setting and a
                // known destination runway.
                eList = eList.Where(s => s.RunwayIdentifier == destinationRunway);
            }
            // Same no-use rule as for SIDs: the runway identifier without its first two characters
            // keys the user's no-use STAR list.
            eList = eList.Where(s => !noUseStars.ContainsKey(s.RunwayIdentifier.Substring(2)) || !noUseStars[s.RunwayIdentifier.Substring(2)].Contains(s.Identifier));

            // Availability records are fetched once and shared by all STAR items.
            var availabilityList = FlightDataController.GetSIDSTARAvailability(FlightDataController.FlightSpec);
            foreach (var starWrapper in eList)
            {
                // For each STAR, approaches come from the same specifier but are limited to the
                // STAR's own runway; the connect-approaches flag comes from the specification or,
                // without one, from the user's configuration.
                var availableApproaches = m_NavHandler.GetProcedureSpecifier(specifierKey).AvailableApproaches(navigationRoute, "", starWrapper, sidCalcSpec?.ShouldAlwaysConnectApproachesToStars ?? ConfigurationUtilities.ConfigurationHelper.GetConfiguration(RouteDataController.User).Features.ShouldAlwaysConnectApproachesToStarsBool).Where(a => a.RunwayIdentifier == starWrapper.RunwayIdentifier);

                RouteDataController.User.UpdateAdditionalProcedureDistance(starWrapper);
                // GetStarDisplayItem picks a single approach for the item from these.
                var starItem = GetStarDisplayItem(starWrapper, availableApproaches.ToList(), availabilityList);

                result.Add(starItem);
            }

            // ForceUseNamedStar fix for available stars (to get all)
            if (!result.Any() && selectedRoute.STAR != null)
            {
                // Fallback when filtering left nothing but the route names a STAR: the route is
                // converted again with ForceUseNamedStar set and the extra false argument, and the
                // first STAR found that way supplies the runway for the approaches.
                if (sidCalcSpec != null)
                {
                    sidCalcSpec.ForceUseNamedStar = true;
                }
                var navigationRouteForDefaultValues = NewNavConversionMethods.ConvertRoute(m_NavManager, selectedRoute, noUseSids, noUseStars, sidCalcSpec, false);
                var starWrapper = m_NavHandler.GetProcedureSpecifier(specifierKey).PossibleStars(navigationRouteForDefaultValues, "", new Dictionary<string, List<string>>(), true).FirstOrDefault();

                if (starWrapper != null)
                {
                    var availableApproaches = m_NavHandler.GetProcedureSpecifier(specifierKey).AvailableApproaches(navigationRouteForDefaultValues, "", starWrapper, sidCalcSpec?.ShouldAlwaysConnectApproachesToStars ?? ConfigurationUtilities.ConfigurationHelper.GetConfiguration(RouteDataController.User).Features.ShouldAlwaysConnectApproachesToStarsBool).Where(a => a.RunwayIdentifier == starWrapper.RunwayIdentifier);

                    // The item wraps the route's own STAR rather than the wrapper found above, so
                    // SetSelectedStar still matches it by identifier, runway and enroute point.
                    var starItem = GetStarDisplayItem(selectedRoute.STAR, availableApproaches.ToList(), availabilityList);
                    result.Add(starItem);
                }

            }

            return result;
        }

        /// <summary>
        /// Set selected STAR
        /// </summary>
        public void SetSelectedStar()
        {
            // Needs a route and a non-empty list from RefreshSTARs; otherwise the selection is
            // left untouched.
            if (Route == null)
            {
                return;
            }

            if (AvailableSTARs == null)
            {
                return;
            }

            if (!AvailableSTARs.Any())
            {
                return;
            }

            // A route without a STAR selects No STAR; otherwise an item must match identifier,
            // runway and enroute point. Each assignment runs AfterSelectingSTAR.
            SelectedSTAR = Route.STAR == null
                ? AvailableSTARs.FirstOrDefault(s => s is NoSTARDisplayItem)
                : AvailableSTARs.FirstOrDefault(s => !(s is NoSTARDisplayItem) && s.STAR != null &&
                                           s.STAR.Identifier == Route.STAR.Identifier &&
                                           s.STAR.RunwayIdentifier == Route.STAR.RunwayIdentifier &&
                                           s.STAR.EnroutePointIdentifier == Route.STAR.EnroutePointIdentifier);

            // With no match, the list's No STAR item is used, or a new detached one when the list
            // has none.
            if (SelectedSTAR == null)
            {
                SelectedSTAR = GetNoSTARDisplayItem();
            }

            // All flags are cleared and then only the chosen item is flagged; as the item was
            // unflagged when assigned, AfterSelectingSTAR did not rebuild approaches for it.
            UnselectAllSTARs();
            SelectedSTAR.IsSelected = true;
        }

        /// <summary>
        /// Set selected Approach
        /// </summary>
        public void SetSelectedApproach()
        {
            if (Route == null)
            {
                return;
            }

            if (AvailableApproaches == null)
            {
                return;
            }

            if (!AvailableApproaches.Any())
            {
                return;
            }

            // A route without an approach selects the No approach item.
            if (Route.Approach == null)
            {
                SelectedApproach = GetNoApproachDisplayItem();
            }
            else
            {
                // First tries an exact match that also compares the approach path identifier, so
                // Route.Approach.Path must be non-null here.
                SelectedApproach = AvailableApproaches.FirstOrDefault(s => !(s is NoApproachDisplayItem) && s.Approach != null &&
                                                                  s.Approach.Identifier == Route.Approach.Identifier &&
                                                                  s.Approach.RunwayIdentifier == Route.Approach.RunwayIdentifier &&
                                                                  s.Approach.EnroutePointIdentifier == Route.Approach.EnroutePointIdentifier &&
                                                                  s.Approach.Path.Identifier == Route.Approach.Path.Identifier);

                // Then relaxes the match to identifier and runway only, so another path of the
                // same approach still counts.
                if (SelectedApproach == null)
                {
                    SelectedApproach = AvailableApproaches.FirstOrDefault(s => !(s is NoApproachDisplayItem) && s.Approach != null &&
                                                                      s.Approach.Identifier == Route.Approach.Identifier &&
                                                                      s.Approach.RunwayIdentifier == Route.Approach.RunwayIdentifier);
                }
            }

            // With neither match, the list's No approach item is used, or a new detached one.
            if (SelectedApproach == null)
            {
                SelectedApproach = GetNoApproachDisplayItem();
            }

            // Each assignment above goes through the setter and re-pairs the STAR items'
            // approaches; the flag is set afterwards and the others are cleared with this item
            // excepted.
            SelectedApproach.IsSelected = true;

            UnselectAllApproaches(SelectedApproach);
        }

        private void UnselectAllSIDs(SIDDisplayItem except = null)
        {
            // Works on a copy of the list, so the loop is unaffected if the collection changes
            // while flags are cleared; items are compared to except by reference.
            var availableSIDs = AvailableSIDs == null ? null : new List<SIDDisplayItem>(AvailableSIDs);
            if ((availableSIDs == null) || !availableSIDs.Any())
            {
                return;
            }

            var notUnselectedSIDs = availableSIDs.Where(sid => except == null || sid != except);
            foreach (var notUnselectedSID in notUnselectedSIDs)
            {
                notUnselectedSID.IsSelected = false;
            }
        }

        private void UnselectAllSTARs(STARDisplayItem except = null)
        {
            // Same copy-then-clear pattern as UnselectAllSIDs, for STAR items.
            var availableSTARs = AvailableSTARs == null ? null : new List<STARDisplayItem>(AvailableSTARs);
            if ((availableSTARs == null) || !availableSTARs.Any())
            {
                return;
            }

            var notUnselectedSTARs = availableSTARs.Where(star => except == null || star != except);
            foreach (var notUnselectedSTAR in notUnselectedSTARs)
            {
                notUnselectedSTAR.IsSelected = false;
            }
        }

        private void UnselectAllApproaches(ApproachDisplayItem except = null)
        {
            // Same copy-then-clear pattern as UnselectAllSIDs, for approach items.
            var availableApproaches = AvailableApproaches == null ? null : new List<ApproachDisplayItem>(AvailableApproaches);
            if ((availableApproaches == null) || !availableApproaches.Any())
            {
                return;
            }

            var notUnselectedApproaches = availableApproaches.Where(approach => except == null || approach != except);
            foreach (var notUnselectedApproach in notUnselectedApproaches)
            {
                notUnselectedApproach.IsSelected = false;
            }
        }

        private SIDDisplayItem GetNoSIDDisplayItem()
        {
            // Returns the No SID item already in the list so it can be flagged there; a new
            // instance is created only when the list has none, and ChosenSid will not find that
            // instance.
            return AvailableSIDs?.FirstOrDefault(a => a is NoSIDDisplayItem) ?? new NoSIDDisplayItem();
        }

        private STARDisplayItem GetNoSTARDisplayItem()
        {
            // Same lookup-or-create rule as GetNoSIDDisplayItem, for STARs.
            return AvailableSTARs?.FirstOrDefault(a => a is NoSTARDisplayItem) ?? new NoSTARDisplayItem();
        }

        private ApproachDisplayItem GetNoApproachDisplayItem()
        {
            // Same lookup-or-create rule as GetNoSIDDisplayItem, for approaches.
            return AvailableApproaches?.FirstOrDefault(a => a is NoApproachDisplayItem) ?? new NoApproachDisplayItem();
        }

        /// <summary>
        /// Get STARDisplayItem from ISidStarWrapper
        /// </summary>
        /// <param name="star">STAR</param>
        /// <param name="availableApproaches">Available approaches</param>
        /// <param name="csvAvailabilities">Computed availabilities based on providers contribution</param>
        /// <returns>STARDisplayItem</returns>
        private STARDisplayItem GetStarDisplayItem(ISidStarWrapper star, IEnumerable<ISidStarWrapper> availableApproaches, IEnumerable<IESIDSTARAvailability> csvAvailabilities)
        {
            // The approach attached to the STAR is the single one the navigation handler picks
            // among the runway-matched approaches, using the identifier of the STAR path's first
            // point.
            ISidStarWrapper approach = null;
            if (availableApproaches != null && availableApproaches.Any())
            {
                approach = GetSingleApproach(availableApproaches, star.Path.FirstPoint().Identifier);
            }

            var starDisplayItem = new STARDisplayItem { STAR = star, Approach = approach, IsAvailable = true };
            var filterHelper = new Controller.FlightDataController.SidStarAvailabilityHelper();

            // Unlike SIDs, the CSV availability record is applied to every STAR and overrides
            // availability and remarks before the no-use and ATC checks append to them.
            var availability = filterHelper.FilterByCSVAvailabilities(star, csvAvailabilities, FlightDataController.FlightSpec);
            if (availability != null)
            {
                starDisplayItem.IsAvailable = availability.IsAvailable;
                starDisplayItem.Remarks = availability.Remarks;
            }

            // A no-use STAR is unavailable in both branches, and the CSV record only chooses the
            // remark; remarks already taken from the record are kept, and the new remark goes on a
            // new line.
            if (IsNoUseStar(star))
            {
                var starCsvAvailability = filterHelper.FilterByCSVAvailabilities(star, csvAvailabilities, FlightDataController.FlightSpec);
                if (starCsvAvailability != null && !starCsvAvailability.IsAvailable)
                {
                    starDisplayItem.IsAvailable = false;
                    starDisplayItem.Remarks = AppendAvailabilityRemarks(starDisplayItem.Remarks, "STAR has been marked as NoUse via the CSV-configuration");
                    logger.DebugFormat("STAR: {0} has been marked as NoUse via the CSV-configuration", starDisplayItem.ProcedureIdentifier);
                }
                else
                {
                    starDisplayItem.IsAvailable = false;
                    starDisplayItem.Remarks = AppendAvailabilityRemarks(starDisplayItem.Remarks, "STAR has been marked as NoUse in the Web Preferred Runway Settings");
                    logger.DebugFormat("STAR: {0} has been marked as NoUse in the Web Preferred Runway Settings", starDisplayItem.ProcedureIdentifier);
                }
            }

            // ATC-only STARs are made unavailable as well, adding one more remark line.
            if (star.ATCOnly == ByATCType.ByATCOnly)
            {
                starDisplayItem.IsAvailable = false;
                starDisplayItem.Remarks = AppendAvailabilityRemarks(starDisplayItem.Remarks, "STAR availability is ByATCOnly - the procedure should normally not be used for flight planning");
                logger.DebugFormat("STAR: {0} availability is ByATCOnly - the procedure should normally not be used for flight planning", starDisplayItem.ProcedureIdentifier);
            }

            // Empty or blank remarks become null, so an available STAR shows no remark.
            if (string.IsNullOrWhiteSpace(starDisplayItem.Remarks))
            {
                starDisplayItem.Remarks = null;
            }

            return starDisplayItem;
        }

        private bool IsNoUseStar(ISidStarWrapper star)
        {
            if (star == null)
            {
                return false;
            }

            if (FlightDataController == null || RouteDataController.FlightSpecification == null)
            {
                return false;
            }

            var flightSpec = RouteDataController.FlightSpecification;
            var airportIdentifier = star.AirportIdentifier;
            // Keyed by the full runway identifier, as in IsNoUseSid.
            var conflictedNoUseStar = MSIDSTARAvailabilityManager.GetNoUseStars(flightSpec.User, airportIdentifier);

            return conflictedNoUseStar.ContainsKey(star.RunwayIdentifier) && conflictedNoUseStar[star.RunwayIdentifier].Any(s => s == star.Identifier);
        }

        /// <summary>
        /// Resolves a display item's STAR again from the navigation repository for a given date;
        /// the result is null when the item, its airport or any possible STAR is missing.
        /// </summary>
        private SidStarWrapper GetStarWrapper(STARDisplayItem star,  DateTime dateTime, bool shouldUseLongest = true)
        {
            if (star == null || star.STAR == null)
            {
                return null;
            }

            // The airport is found by the identifier stored on the item's STAR.
            var airport = m_NavManager.Repository.Airports.FirstOrDefault(a => a.Identifier == star.STAR.AirportIdentifier);

            if (airport == null)
            {
                return null;
            }

            IRunway runway = null;
            // A runway is looked up only when the item names one; otherwise GetPossibleStars
            // receives a null runway.
            if (!string.IsNullOrEmpty(star.Runway))
            {
                runway = airport.Runways.FirstOrDefault(r => r.Identifier == star.Runway);
            }

            var possibleStars = Domain.ASRoute.Entity.Converters.Converter.GetPossibleStars(airport, star.STAR.Identifier, runway, dateTime);
            if (possibleStars == null || !possibleStars.Any())
            {
                return null;
            }

            // Keeps only STARs whose runway identifier equals the item's Runway exactly, so the
            // list can end up empty and the result null.
            possibleStars = possibleStars.Where(s => s.RunwayIdentifier == star.Runway).ToList();

            // Longest by distance unless shouldUseLongest is false: for distances 30 and 42, the
            // default returns the 42 one and false returns the 30 one.
            var ret = possibleStars.OrderByDescending(s => s.Distance).FirstOrDefault();

            if (!shouldUseLongest)
            {
                ret = possibleStars.OrderBy(s => s.Distance).FirstOrDefault();
            }

            return ret;
        }

        /// <summary>
        /// True only when the selected STAR also carries the IsSelected flag.
        /// </summary>
        private bool IsSelectedSTARChosen => SelectedSTAR != null && SelectedSTAR.IsSelected;

        /// <summary>
        /// Text for the selected STAR together with the selected approach, in the "**N NM**" form.
        /// </summary>
        private string SelectedSTARDistance => GetSTARDistanceText(SelectedSTAR, SelectedApproach);

        /// <summary>
        /// Returns a string like: "**46 NM**"
        /// </summary>
        /// <param name="star">STAR</param>
        /// <param name="approach">Approach</param>
        /// <returns>STAR distance to base point text.</returns>
        private string GetSTARDistanceText(STARDisplayItem star, ApproachDisplayItem approach)
        {
            // No STAR gives an empty string rather than "**0 NM**".
            if (star == null)
            {
                return string.Empty;
            }

            double rndDistance = 0;
            // Without an approach, the STAR's own distance is shown.
            if (approach == null)
            {
                rndDistance = star.Distance;
            }
            else if (IsStarConnectedToApproach(star, approach))
            {
                // Calculate the rount distance by calculating
                var lastPoint = star.STAR.Path.LastPoint();
                // For a connected pair the total is the distance from the STAR's last point to the
                // approach fix plus the whole approach, both in nautical miles: 12.4 + 33.7 = 46.1
                // gives "**46 NM**".
                rndDistance = star.STAR.DistanceToApproachFix(lastPoint).In(new NauticalMile()) + approach.Approach.Distance.In(new NauticalMile());
            }
            else
            {
                // Otherwise the STAR wrapper computes the total for a non-connected pair.
                rndDistance = CalculateNonConnectedStarApproachDistance(star, approach);
            }

            // Math.Round rounds halves to even by default, so 46.5 shows as 46 and 47.5 as 48.
            return string.Format("**{0} NM**", (int)Math.Round(rndDistance, 0));
        }

        public string SelectedSTARDistanceViaText
        {
            get
            {
                // Empty when no STAR is selected.
                if (SelectedSTAR == null)
                {
                    return "";
                }

                // For a STAR that is selected but not flagged, the text uses that STAR and the
                // best approach found for it, not SelectedApproach.
                if (SelectedSTAR.IsSelected == false)
                {
                    return GetSTARDistanceViaText(SelectedSTAR);
                }

                // Otherwise the text uses ChosenStar, the flagged list item, together with the
                // current SelectedApproach.
                return GetChosenSTARDistanceViaText();
            }
        }

        private string GetChosenSTARDistanceViaText()
        {
            // Produces, for example, "Distance from P: **46 NM** (via A)", where P is the STAR's
            // first point and A the selected approach.
            var starToApproachDistViaText = GetDistanceFromPointText(ChosenStar);
            starToApproachDistViaText += GetSTARDistanceText(ChosenStar, SelectedApproach);

            // IsApproachSelected is also true for the No approach item, and the suffix then names
            // that item's ProcedureIdentifier.
            if (IsApproachSelected)
            {
                starToApproachDistViaText += " (via " + SelectedApproach.ProcedureIdentifier + ")";
            }

            return starToApproachDistViaText;
        }

        private string GetSTARDistanceViaText(STARDisplayItem star)
        {
            var starToApproachDistViaText = GetDistanceFromPointText(star);
            
            // The approach list for this STAR is recomputed, with navigation queries, on every
            // read of the property.
            var availableApproaches = GetAvailableApproaches(RouteDataController.DestinationAirport, Route, star);

			// GetApproach can return null, which leads to the "(via No Approach)" suffix below.
			var selectedApproach = GetApproach(availableApproaches, GetSidStarCalculationSpecification());

			starToApproachDistViaText += GetSTARDistanceText(star, selectedApproach);

			if (selectedApproach == null)
			{
				starToApproachDistViaText += " (via No Approach)";
			}
			else
			{
				starToApproachDistViaText += " (via " + selectedApproach.ProcedureIdentifier + ")";
			}

            return starToApproachDistViaText;
        }

        private string GetDistanceFromPointText(STARDisplayItem star)
        {
            // Empty when the item or its FirstPoint is null; FirstPoint is inserted through its
            // string form.
            if (star?.FirstPoint != null)
            {
                return "Distance from " + star.FirstPoint + ": ";
            }

            return "";
        }

        public string AdditionalSTARDistanceText
        {
            get
            {
                if (SelectedSTAR == null)
                {
                    return string.Empty;
                }

                // AdditionalDistance is nullable; null, zero or negative show nothing, and 7.6
                // shows "Additional distance: 8 NM".
                var additionalDistance = SelectedSTAR.STAR?.AdditionalDistance;
                if (additionalDistance == null || additionalDistance <= 0)
                {
                    return string.Empty;
                }

                return string.Format("Additional distance: {0} NM", (int)Math.Round((double)additionalDistance, 0));
            }
        }

        /// <summary>
        /// Whether the star is connected to approach
        /// </summary>
        /// <param name="starItem">The star item</param>
        /// <param name="approachItem">The approach item</param>
        /// <returns>True if star matches with approach and might be connected, false otherwise</returns>
        private bool IsStarConnectedToApproach(STARDisplayItem starItem, ApproachDisplayItem approachItem)
        {
            // Both items and their wrapped procedures must exist; the connection test itself is
            // done by the STAR wrapper.
            if (starItem == null || approachItem == null)
            {
                return false;
            }

            if (starItem.STAR == null || approachItem.Approach == null)
            {
                return false;
            }

            return starItem.STAR.IsStarConnectedToApproach(approachItem.Approach);
        }

        /// <summary>
        /// Calculate the non connected star-approach distance
        /// </summary>
        /// <param name="starItem">The star item</param>
        /// <param name="approachItem">The approach item</param>
        /// <returns>The distance in NM</returns>
        private double CalculateNonConnectedStarApproachDistance(STARDisplayItem starItem, ApproachDisplayItem approachItem)
        {
            // Returns 0 without a STAR and the STAR's own distance without an approach, matching
            // the plain STAR case in GetSTARDistanceText.
            if (starItem == null || starItem.STAR == null)
            {
                return 0.0;
            }

            if (approachItem == null || approachItem.Approach == null)
            {
                return starItem.Distance;
            }

            // The STAR wrapper computes the combined distance, which is converted to nautical
            // miles.
            return starItem.STAR.CalculateNonConnectedStarApproachDistance(approachItem.Approach).In(new NauticalMile());
        }

        #region Dsestionation Airport: METAR



        public string DestinationAirportWXText
        {
            get
            {
                // Same lookup as the departure texts, keyed by the destination airport identifier.
                if (RouteDataController == null || RouteDataController.DestinationAirport == null)
                {
                    return string.Empty;
                }

                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DestinationAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.WXText;
            }
        }

        public string DestinationMETARText
        {
            get
            {
                // Requires a controller with a destination airport; of the four destination texts,
                // only DestinationAirportWXText checks for their absence.
                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DestinationAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.MetarText;
            }
        }

        public string DestinationTAFText
        {
            get
            {
                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DestinationAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.TafText;
            }
        }

        public string DestinationLTAText
        {
            get
            {
                var airportWX = AirportWeatherManagerInstance.GetWXForAirportICAO(RouteDataController.DestinationAirport.Identifier);
                if (airportWX == null)
                {
                    return "";
                }

                return airportWX.LtaText;
            }
        }
        #endregion
        #endregion

        #endregion

        #region Approaches

        /// <summary>
        /// Retrieves the approach header 
        /// </summary>
        public string ApproachSelectionHeaderText => "Approach";

        /// <summary>
        /// Selected approach
        /// </summary>
        public ApproachDisplayItem SelectedApproach
        {
            get => m_SelectedApproach;
            set
            {
                // Only an item that is already flagged clears the flags on the other approach
                // items.
                if (value?.IsSelected == true)
                {
                    UnselectAllApproaches(value);
                }

                Set(() => SelectedApproach, ref m_SelectedApproach, value);

                // Runs on every assignment, including null, which strips approaches from the STAR
                // items.
                AfterSelectingApproach();
            }
        }

        /// <summary>
        ///  To be called after selecting an approach.
        ///  Updates the approach for all available stars that have no approach selected.
        /// </summary>
        private void AfterSelectingApproach()
        {
            // Re-pairs the STAR items with approaches first, then announces the computed
            // properties so distances reflect the new pairing.
            UpdateApproachForAvailableStars(SelectedApproach);
            RaiseAllSidStarPropertyChanged();
        }

        /// <summary>
        ///  Updates the approaches for the available stars that have no selected approaches.
        /// </summary>
        /// <param name="selectedApproachItem"> The selected approach item.Maybe null</param>
        private void UpdateApproachForAvailableStars(ApproachDisplayItem selectedApproachItem)
        {
            try
            {
                // Iterates over a copy of AvailableSTARs; the copy needs a non-null list, and any
                // exception is written to the console and rethrown unchanged.
                var starDisplayItems = new ObservableCollection<STARDisplayItem>(AvailableSTARs);
                // The wrapped procedure, not the display item, is what gets attached to STAR items
                // and compared by reference in the loop filter, which also skips No STAR items.
                var selectedApproach = selectedApproachItem?.Approach;

                // get available stars with no selected approach.
                foreach (var starsItem in starDisplayItems.Where(s => s != null && !(s is NoSTARDisplayItem) && s.Approach != selectedApproach))
                {
                    // NoApproachDisplayItem 
                    if (selectedApproachItem is NoApproachDisplayItem || selectedApproach == null)
                    {
                        // if the old star approach is not
                        if (starsItem.Approach != null)
                        {
                            // With no approach selected, a STAR that still holds one loses it;
                            // STARs without an approach never reach this point, because the loop
                            // filter excludes them when the selection is null.
                            starsItem.Approach = null;
                            starsItem.ApproachSelectionRemarks = "No approach selected for this STAR.";
                            continue;
                        }
                    }

                    // The star and approach are ok if definitions are matching.
                    if (starsItem.STAR.RunwayIdentifier == selectedApproach?.RunwayIdentifier)
                    {
                        // Same runway: the selected approach is attached to this STAR directly.
                        starsItem.Approach = selectedApproach;
                        starsItem.ApproachSelectionRemarks = "The runway for the selected approach match the runway for this STAR.";
                        continue;
                    }

                    // Get the approach
                    var approaches = GetAvailableApproaches(RouteDataController.DestinationAirport, Route, starsItem);
                    var adjustedApproach = GetApproach(approaches, GetSidStarCalculationSpecification());
                    if (adjustedApproach == null)
                    {
                        starsItem.Approach = null;
                        starsItem.ApproachSelectionRemarks = "No approach selected for this STAR.";
                    }
                    else
                    {
                        starsItem.Approach = adjustedApproach.Approach;
                        starsItem.ApproachSelectionRemarks = "The runway for the selected approach does NOT match the runway for this STAR.";
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Available Approaches
        /// </summary>
        public ObservableCollection<ApproachDisplayItem> AvailableApproaches
        {
            get => m_AvailableApproaches;
            set
            {
                // Replacing the list also announces every computed selection property.
                m_AvailableApproaches = value;
                RaisePropertyChanged(() => AvailableApproaches);
                RaiseAllSidStarPropertyChanged();
            }
        }

        /// <summary>
        /// Is approach selected
        /// </summary>
        public bool IsApproachSelected => SelectedApproach != null;

        /// <summary>
        /// Is no approach selected
        /// </summary>
        public bool IsNOAPPROACHSelected => SelectedApproach is NoApproachDisplayItem;

        /// <summary>
        /// Get best Approach
        /// </summary>
        /// <param name="availableApproaches">Available approaches</param>
        /// <param name="sidstarCalculationOptions">SID/STAR calculation options</param>
        /// <returns>Approach</returns>
        public ApproachDisplayItem GetApproach
            (IEnumerable<ApproachDisplayItem> availableApproaches, IESIDSTARCalculationSpecification sidstarCalculationOptions)
        {
            // Null for a null or empty list or a missing specification.
            ApproachDisplayItem ret = null;
            if (availableApproaches == null || !availableApproaches.Any() || sidstarCalculationOptions == null)
            {
                return ret;
            }

            // Longest or full calculation: lowest ApproachCategory first, then the longest
            // distance.
            if (sidstarCalculationOptions.UseLongestSIDSTAR || sidstarCalculationOptions.FullSIDSTARCalculation)
            {
                ret = availableApproaches.OrderBy(a => a.ApproachCategory).ThenByDescending(a => a.Distance).FirstOrDefault();
            }

            // Shortest is checked last, so it wins when the specification sets both; two
            // same-category approaches of distance 10 and 14 give 14 for longest and 10 for
            // shortest, and with none of the three flags set the result stays null.
            if (sidstarCalculationOptions.UseShortestSIDSTAR)
            {
                ret = availableApproaches.OrderBy(a => a.ApproachCategory).ThenBy(a => a.Distance).FirstOrDefault();
            }
            return ret;
        }

        /// <summary>
        /// Modify GetAvailableApproaches based on selection for STARs.
        /// For STARs only first point needs to match, for the last one, there is an option to add 
        /// procedure point to the star.
        /// </summary>
        public void RefreshApproaches()
        {
            // Same clear-then-rebuild pattern as RefreshSIDs, using approaches for the current
            // SelectedSTAR, or for the route's last part when that STAR cannot be resolved.
            if (AvailableApproaches == null)
            {
                AvailableApproaches = new ObservableCollection<ApproachDisplayItem>();
            }

            AvailableApproaches.Clear();

            if (RouteDataController == null || RouteDataController.DestinationAirport == null)
            {
                return;
            }

            if (Route == null || string.IsNullOrEmpty(Route.ATCRoute))
            {
                return;
            }

            // The STAR passed here decides both the lookup method and the runway filter in
            // GetAvailableApproaches.
            var approachesList = GetAvailableApproaches(RouteDataController.DestinationAirport, Route, SelectedSTAR).ToList();

            // Add No approach at the front
            var noStarApproachItem = CreateNoApproachSelectedApproach();
            // No approach sits at index 0, where GetNoApproachDisplayItem finds it.
            approachesList.Insert(0, noStarApproachItem);

            AvailableApproaches = new ObservableCollection<ApproachDisplayItem>(approachesList);

            RaiseAllSidStarPropertyChanged();
        }

        /// <summary>
        /// Create No approach selected APPROACH
        /// </summary>
        /// <returns>NoApproachDisplayItem</returns>
        private NoApproachDisplayItem CreateNoApproachSelectedApproach()
        {
            return new NoApproachDisplayItem {IsAvailable = true};
        }

        /// <summary>
        /// Fills the available approaches for the destinationAirport.
        /// </summary>
        /// <returns>The available approaches.</returns>
        public IEnumerable<ApproachDisplayItem> GetAvailableApproaches(IAirport destinationAirport, EFlightRoute selectedRoute, STARDisplayItem star)
        {
            var result = new List<ApproachDisplayItem>();
            // Empty result without an airport or a route.
            if (destinationAirport == null || selectedRoute == null)
            {
                return result;
            }

            // The departure time decides which STAR data GetStarWrapper resolves.
            var departureTime = RouteDataController.DepartureTime;
            var departureRunwayIdentifier = RouteDataController.DepartureRunway == null ? string.Empty : RouteDataController.DepartureRunway.Identifier;
            var destinationRunwayIdentifier = RouteDataController.DestinationRunway == null ? string.Empty : RouteDataController.DestinationRunway.Identifier;

            // The old standard to be used configuration without proper setup
            var sidCalcSpec = Parent.GetSidStarCalculationSpecification(departureRunwayIdentifier, destinationRunwayIdentifier);

            // Trick or treat so we can get the standard (knowing how the computation works) to be used
            var noUseSids = RouteDataController.User.GetNoUseSidsForAirport(RouteDataController.DepartureAirport.Identifier);
            var noUseStars = RouteDataController.User.GetNoUseStarsForAirport(destinationAirport.Identifier);

            // The same two feature flags as in GetAvailableSTARs are written onto the
            // specification before the route conversion.
            if (sidCalcSpec != null)
            {
                var featureSettings = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(RouteDataController.User).Features;

                sidCalcSpec.ShouldAddApproachEnrouteTransitionsToSTARList = featureSettings.
                    AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;
                sidCalcSpec.ShouldAlwaysConnectApproachesToStars = featureSettings.
                    ShouldAlwaysConnectApproachesToStarsBool;
            }

            // Conversion for the new standard
            var navigationRoute = NewNavConversionMethods.ConvertRoute(m_NavManager, selectedRoute, noUseSids, noUseStars, sidCalcSpec);

            var specifierKey = m_NavHandler.GetProcedureSpecifierkey(selectedRoute?.DepartureAirport?.Airport?.Identifier, destinationAirport.Identifier);
            // Null when the item or its STAR is null or the STAR cannot be resolved from the
            // repository.
            var starWrapper = GetStarWrapper(star, departureTime);

            // Need to get the star route wrapper
            IEnumerable<ISidStarWrapper> wrappers = null;
            if (starWrapper == null)
            {
                // Without a STAR, approaches are looked up from the last part of the converted
                // route.
                var lastPart = navigationRoute.LastPart;
                wrappers = m_NavHandler.GetProcedureSpecifier(specifierKey).AvailableApproachesFromEnroutePoint(navigationRoute, "", lastPart);
            }
            else
            {
                // With a STAR, the destination runway is replaced by the STAR's runway, so the
                // filter below keeps only approaches for that runway even when the setting is off.
                destinationRunwayIdentifier = starWrapper.RunwayIdentifier;
                wrappers = m_NavHandler.GetProcedureSpecifier(specifierKey).AvailableApproaches(navigationRoute, destinationRunwayIdentifier, starWrapper, sidCalcSpec?.ShouldAlwaysConnectApproachesToStars ?? ConfigurationUtilities.ConfigurationHelper.GetConfiguration(RouteDataController.User).Features.ShouldAlwaysConnectApproachesToStarsBool);
            }

            // Without a STAR, the runway filter applies only when the setting is on and a
            // destination runway is known.
            if (starWrapper != null || (ShouldOnlyShowAirportProceduresForSelectedRunway && !string.IsNullOrEmpty(destinationRunwayIdentifier)))
            {
                wrappers = wrappers.Where(a => a.RunwayIdentifier == destinationRunwayIdentifier);
            }

            if (wrappers == null || !wrappers.Any())
            {
                return result;
            }

            // Every approach item is created available; no availability records are applied to
            // approaches here.
            foreach (var wrapper in wrappers)
            {
                var approachDisplayItem = new ApproachDisplayItem()
                {
                    Approach = wrapper,
                    IsAvailable = true
                };

                result.Add(approachDisplayItem);
            }

            return result;
        }

        private ISidStarWrapper GetSingleApproach(IEnumerable<ISidStarWrapper> availableApproaches, string lastRoutePointId = "", bool shouldTakeLongest = true)
        {

            // Passes lastRoutePointId and shouldTakeLongest through to the navigation handler
            // unchanged.
            return m_NavHandler.GetSingleApproach(availableApproaches, lastRoutePointId, shouldTakeLongest);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Refresh SIDSTAR availability list
        /// </summary>
        private void RefreshSIDSTARAvailability()
        {
            // Without a flight data controller the cached list is left as it was; the records are
            // requested for the route data controller's flight specification.
            if (FlightDataController != null)
            {
                m_SIDSTARAvailabilityList = FlightDataController.GetSIDSTARAvailability(RouteDataController.FlightSpecification);
            }
        }

        #endregion

        public bool ShouldOnlyShowAirportProceduresForSelectedRunway
        {
            get
            {
                // Read from the application settings on every access; a missing or unparsable
                // value gives false, and parsing ignores case, so "True" and "true" both enable
                // it.
                bool.TryParse(ConfigurationManager.AppSettings["ShouldOnlyShowAirportProceduresForSelectedRunway"], out var ret);
                return ret;
            }
        }

        /// <summary>
        /// Get-only, so it is assigned once in the constructor and stays null when the parent was
        /// null.
        /// </summary>
        private CRouteDataController RouteDataController { get; }

        /// <summary>
        /// Null whenever the route data controller is null.
        /// </summary>
        public Controller.FlightDataController.CFlightDataController FlightDataController => RouteDataController?.FlightDataController;

        /// <summary>
        /// The Chosen* properties return the first item whose IsSelected flag is set, which can
        /// differ from the matching Selected* property while the flags and the selection are out of
        /// step.
        /// </summary>
        public SIDSTAR.SIDDisplayItem ChosenSid => AvailableSIDs?.FirstOrDefault(s => s != null && s.IsSelected);

        public SIDSTAR.STARDisplayItem ChosenStar => AvailableSTARs?.FirstOrDefault(s => s != null && s.IsSelected);

        public ApproachDisplayItem ChosenApproach => AvailableApproaches?.FirstOrDefault(a => a != null && a.IsSelected);

        #region Private methods

        private IESIDSTARAvailability GetAirportProcedureAvailability(ISidStarWrapper procedure)
        {
            // Reloads the availability list on every call, so GetMissedApproaches fetches it once
            // per missed approach; of the records that pass the filter below, the first in list
            // order wins.
            RefreshSIDSTARAvailability();

            return m_SIDSTARAvailabilityList
                .Where(a =>
                {
                    // A record applies only to the procedure's airport and must name a procedure,
                    // a point or both; an empty procedure or point field matches any value.
                    if (a.Airport == null || a.Airport.Identifier != procedure.AirportIdentifier)
                    {
                        return false;
                    }

                    if (string.IsNullOrEmpty(a.PointId) && string.IsNullOrEmpty(a.ProcedureIdent))
                    {
                        return false;
                    }

                    if (!string.IsNullOrEmpty(a.ProcedureIdent) && a.ProcedureIdent != procedure.Identifier)
                    {
                        return false;
                    }

                    if (!string.IsNullOrEmpty(a.PointId) && a.PointId != procedure.EnroutePointIdentifier)
                    {
                        return false;
                    }

                    // An aircraft type, when set, must equal the flight specification's aircraft.
                    if (a.TypeOfAircraft != null && !a.TypeOfAircraft.Equals(RouteDataController.FlightSpecification.Aircraft))
                    {
                        return false;
                    }

                    // An optional time window, inclusive at both ends: a record from 10:00 to
                    // 12:00 matches departures at 10:00, 12:00 and any time between.
                    if (a.FromTime != null && !(a.FromTime <= RouteDataController.FlightSpecification.DepartureTime))
                    {
                        return false;
                    }

                    if (a.ToTime != null && a.ToTime < RouteDataController.FlightSpecification.DepartureTime)
                    {
                        return false;
                    }

                    // A from/to airport, when set, must be the flight specification's destination
                    // airport, compared with the != operator.
                    if (a.FromToAirport != null && a.FromToAirport != RouteDataController.FlightSpecification.DestinationAirport)
                    {
                        return false;
                    }

                    return true;
                })
                .ToList()
                .FirstOrDefault();
        }

        private bool IsViewmodelValid()
        {
            // ShouldSIDTabBeEnabled reads the flight specification only after this check passes,
            // through short-circuit evaluation.
            return RouteDataController != null && RouteDataController.FlightSpecification != null && RouteDataController.DestinationAirport != null;
        }

        private string AppendAvailabilityRemarks(string remarks, string remarksToAppend)
        {
            if (string.IsNullOrEmpty(remarks))
            {
                return remarksToAppend;
            }

            // Remarks "A" plus "B" give "A", a line break, then "B"; null or empty remarks give
            // just "B".
            return $"{remarks}{Environment.NewLine}{remarksToAppend}";
        }

        /// <summary>
        /// Retrieves a sid star calculation specification.
        /// </summary>
        /// <returns>the calculation specification or null</returns>
		private IESIDSTARCalculationSpecification GetSidStarCalculationSpecification()
		{
			// The old standard to be used configuration without proper setup
			var departureRunway = RouteDataController.DepartureRunway == null ? string.Empty : RouteDataController.DepartureRunway.Identifier;
			var destinationRunway = RouteDataController.DestinationRunway == null ? string.Empty : RouteDataController.DestinationRunway.Identifier;

			// The same specification the Get* methods request from Parent, built from the current
			// runways or empty strings.
			return Parent.GetSidStarCalculationSpecification(departureRunway, destinationRunway);
		}

		#region Additional Timestamp Helpers

		/// <summary>
		/// Raise all departure, arrival flag and extend routing properties.
		/// </summary>
		public void RaiseAllSidStarPropertyChanged()
		{
			// Announces every computed SID, STAR and approach property; these have no setters of
			// their own and change whenever the lists or selections change.
			RaisePropertyChanged(() => SelectedSID);
			RaisePropertyChanged(() => AdditionalSIDDistanceText);
			RaisePropertyChanged(() => IsSIDSelected);
			RaisePropertyChanged(() => IsNOSIDSelected);
            RaisePropertyChanged(() => IsSelectedProcedureMissedApproach);

            RaisePropertyChanged(() => SelectedSTAR);
			RaisePropertyChanged(() => SelectedSTARDistance);
			RaisePropertyChanged(() => SelectedSTARDistanceViaText);
			RaisePropertyChanged(() => AdditionalSTARDistanceText);
			RaisePropertyChanged(() => IsSTARSelected);
			RaisePropertyChanged(() => IsNOSTARSelected);

			RaisePropertyChanged(() => SelectedApproach);
			RaisePropertyChanged(() => IsApproachSelected);
			RaisePropertyChanged(() => IsNOAPPROACHSelected);

			// Private property, announced together with the public ones.
			RaisePropertyChanged(() => IsSelectedSTARChosen);
		}

		#endregion

        public override void Cleanup()
        {
            // Clears and drops the SID and STAR lists; the Refresh methods create new collections
            // if the view model is used again.
            if (m_AvailableSIDs != null)
            {
                m_AvailableSIDs.Clear();
                m_AvailableSIDs = null;
            }

            if (m_AvailableSTARs != null)
            {
                m_AvailableSTARs.Clear();
                m_AvailableSTARs = null;
            }
        }

        /// <summary>
        /// Refresh UI not tridata dependant values (SIDS, STARS, Approaches et al.)
        /// </summary>
        public void RefreshAll()
        {
            // Availability is cached first, then SIDs, STARs and approaches are rebuilt in that
            // order, the approaches for whatever SelectedSTAR holds at that moment; selections are
            // not re-matched here, which is left to the Set* methods.
            RefreshSIDSTARAvailability();

            RefreshSIDs();
            RefreshSTARs();
            RefreshApproaches();
        }

        /// <summary>
        /// Created lazily through AirportWeatherManager.GetInstance on the first weather read and
        /// kept for later reads.
        /// </summary>
        protected AirportWeatherManager AirportWeatherManagerInstance =>
            m_AirportWeatherManagerInstance ??
            (m_AirportWeatherManagerInstance = AirportWeatherManager.GetInstance());

        public int ToolTipShowDuration => 60000;

        /// <summary>
        /// Shared by all instances; used for debug logging of no-use and ATC-only decisions and of
        /// STAR list changes.
        /// </summary>
        private static ASLog logger = ASLogManager.Instance.GetLogger(typeof(SelectProcedureViewModel));

        #endregion
    }
}
