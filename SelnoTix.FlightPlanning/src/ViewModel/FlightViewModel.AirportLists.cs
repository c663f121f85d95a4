/*
 * Builds the airport pick lists that the flight-planning screen binds to: departure (ADEP),
 * destination (DEST) and the DALT list. Each list getter follows the same steps. It fetches
 * candidate airports for the field's search text, removes airports already chosen in the other
 * fields, sorts what is left, and turns it into display items through
 * ConvertAirportListToAirportDisplayItems. The resulting collections are kept in m_ fields so that
 * updateAirportWeatherData can later refresh their weather in place. Shared static helpers handle
 * runway-length filtering, additional airport information and the departure runway binding.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.Airport.Validation;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.Length;
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight.Messaging;
using System.Collections;
 
namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpcc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.IObserver, IGuideEnabledViewModel
    {
        #region Lazy Loaded Lists
 
        #region DALT
 
        /// <summary>
        /// Every read returns a new Lazy, so the DALT list is rebuilt once per Lazy instance the
        /// first time its Value is read, never at the moment of the property read itself.
        /// </summary>
        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyDALTAirports
        {
            get
            {
                return new Lazy<ObservableCollection<NewAirportDisplayItem>>(() => { return DALTAirports; });
            }
        }
 
        /// <summary>
        /// Rebuilds the DALT list on every read and caches it in m_daltairports for later weather
        /// refreshes; the departure airport, when set, is both excluded from the list and used as
        /// the point to sort by distance.
        /// </summary>
        public ObservableCollection<NewAirportDisplayItem> DALTAirports
        {
            get
            {
                EAirport refAirport = null;
                if (DepartureAirport != null)
                {
                    refAirport = DepartureAirport.Airport;
                }
 
                m_log.Debug("PPS-4252 - Start getting ALT2 airports from AirportController");
                // Only the fetch is timed; the filtering, sorting and conversion below are not
                // included in the logged milliseconds.
                var fetchStart = DateTime.UtcNow;
                var airports = GetDALTAirport(DALTSearchString, refAirport, ShouldIncludeVFRAirportsInDALTList);
                var fetchEnd = DateTime.UtcNow.Subtract(fetchStart);
                m_log.DebugFormat("PPS-4252 - Finished getting ALT2 airports from AirportController in {0} milliseconds", fetchEnd.TotalMilliseconds);
 
                // Null entries are dropped before filtering because filterAirports dereferences
                // each item's Airport without a null check.
                var refPriorityList = new List<NewAirportDisplayItem> { DepartureAirport };
                refPriorityList = refPriorityList.Where(disp => disp != null).ToList();
                filterAirports(airports, refPriorityList);
 
                // With no departure airport, refAirport is null and the list falls back to plain
                // identifier order.
                IEnumerable<IAirport> sortedAirports = sortRefAirports(DALTSearchString, airports.Values, refAirport, null);
 
                var minReqRunwayLength = GetMinimumRunwayLength(Aircraft?.Type);
                // PPS - 4746 - Modified for Decision Point and ALT2
                if (DestinationAirport == null)
                {
                    // No reference point is passed here, so the display items get no distance
                    // delegate and show no distance.
                    m_daltairports = ConvertAirportListToAirportDisplayItems(user, Aircraft, sortedAirports, null, null, minReqRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }
                else
                {
                    // With a destination set, distances are measured from the departure airport's
                    // position, or none if there is no departure airport.
                    m_daltairports = ConvertAirportListToAirportDisplayItems(user, Aircraft, sortedAirports, null, refAirport?.Position, minReqRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }
                return m_daltairports;
            }
 
        }
        #endregion DALT
 
        #region ADEP
 
        /// <summary>
        /// Same per-read Lazy pattern as LazyDALTAirports: each new instance triggers its own
        /// rebuild of ADEPAirports on first Value access.
        /// </summary>
        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyADEPAirports
        {
            get
            {
                return new Lazy<ObservableCollection<NewAirportDisplayItem>>(() => { return ADEPAirports; });
            }
        }
 
        /// <summary>
        /// Version for ADEP list, we want to filter out all airprots in other lists
        /// </summary>
        public ObservableCollection<NewAirportDisplayItem> ADEPAirports
        {
            // Rebuilds the ADEP list on every read: fetch by search text, drop airports used as
            // ALT1, destination, ALT2 or DALT, sort via the airport manager, then mark recent
            // departures as priority.
            get
            {
                m_log.Debug("PPS-4252 - Start getting ADEP airports from AirportController");
                var fetchStart = DateTime.UtcNow;
                var airports = GetAirports(ADEPSearchString, ShouldIncludeVFRAirportsInADEPList);
                var fetchEnd = DateTime.UtcNow.Subtract(fetchStart);
                m_log.DebugFormat("PPS-4252 - Finished getting ADEP airports from AirportController in {0} milliseconds", fetchEnd.TotalMilliseconds);
 
                var refPriorityList = new List<NewAirportDisplayItem> { ALT1, DestinationAirport , ALT2, DALT };
                refPriorityList = refPriorityList.Where(disp => disp != null).ToList();
                // Removal works on the dictionary returned by GetAirports, matching entries by
                // airport identifier.
                filterAirports(airports, refPriorityList);
 
                // Only EAirport entries reach the manager's sort; other IAirport implementations
                // are dropped here.
                IEnumerable<IAirport> sortedAirports = AirportManagerInstance.SortAirports(ADEPSearchString, airports.Values.OfType<EAirport>());
 
                var faverites = FlightDataController.GetResentDepartureAirports();
                var minReqRunwayLength = GetMinimumRunwayLength(Aircraft?.Type);
                // The reference point is null, so ADEP display items carry no distance.
                m_adepairports = ConvertAirportListToAirportDisplayItems(
                    user, Aircraft, sortedAirports, faverites, null, minReqRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                return m_adepairports;
            }
        }
 
        // Handle Include VFR Airports checkbox
        private IDictionary<string, IAirport> GetAirports(string searchCriteria, bool shouldIncludeVFRAirports)
        {
            // The VFR flag comes from the list-specific checkbox property, so ADEP and DEST can
            // differ in whether VFR airports are offered.
            return AirportManagerInstance.GetAirports(searchCriteria, shouldIncludeVFRAirports);
        }
 
 
        // This is a reference to the airport manager, which houses the cache
        // of airperts our program has been operating with since it started. 
        private AirportManager m_AirportManagerInstance;
        /// <summary>
        /// Created on first access from the flight's departure time and user; later changes to the
        /// departure time do not replace the cached instance.
        /// </summary>
        public AirportManager AirportManagerInstance
        {
            get
            {
                if (m_AirportManagerInstance == null)
                {
                    // Modified User parameter as nullable changes, for PPS-4334
                    m_AirportManagerInstance = AirportManager.GetInstance(Flight.DepartureTime, user);
                }
                return m_AirportManagerInstance;
            }
        }
 
        private AirportWeatherManager m_AirportWeatherManagerInstance;
        /// <summary>
        /// Lazily cached accessor used by updateAirportWeatherData;
        /// ConvertAirportListToAirportDisplayItems, being static, calls
        /// AirportWeatherManager.GetInstance directly instead.
        /// </summary>
        public AirportWeatherManager AirportWeatherManagerInstance
        {
            get
            {
                if (m_AirportWeatherManagerInstance == null)
                {
                    m_AirportWeatherManagerInstance = AirportWeatherManager.GetInstance();
                }
                return m_AirportWeatherManagerInstance;
            }
        }
 
        #endregion ADEP
 
        #region DEST
 
        /// <summary>
        /// Same per-read Lazy pattern as the other lists, wrapping DESTAirports.
        /// </summary>
        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyDESTAirports
        {
            get
            {
                return new Lazy<ObservableCollection<NewAirportDisplayItem>>(() => { return DESTAirports; });
            }
        }
 
 
        /// <summary>
        /// Rebuilds the DEST list on every read, excluding ALT1, ALT2 and DALT; in a reclearance
        /// flight with a selected decision point, sorting and distances are relative to that point
        /// rather than the departure airport.
        /// </summary>
        public ObservableCollection<NewAirportDisplayItem> DESTAirports
        {
            get
            {
                m_log.Debug("PPS-4252 - Start getting DEST airports from AirportController");
                var fetchStart = DateTime.UtcNow;
                var airports = GetAirports(DESTSearchString, ShouldIncludeVFRAirportsInDESTList);
                var fetchEnd = DateTime.UtcNow.Subtract(fetchStart);
                m_log.DebugFormat("PPS-4252 - Finished getting DEST airports from AirportController in {0} milliseconds", fetchEnd.TotalMilliseconds);
                
                var refPriorityList = new List<NewAirportDisplayItem> { ALT1, ALT2, DALT };
                refPriorityList = refPriorityList.Where(disp => disp != null).ToList();
                filterAirports(airports, refPriorityList);
 
                IEnumerable<IAirport> sortedAirports = null;
                if (Flight.IsReclearenceFlight && Flight.ReclearanceInFlightSelectedDecisionPoint != null)
                {
                    // Distance sort from the decision point, followed by search-text match weight
                    // and identifier as tie-breakers.
                    sortedAirports = sortRefAirports(DESTSearchString, airports.Values.OfType<EAirport>(), Flight.ReclearanceInFlightSelectedDecisionPoint.Position.SpherePos2D, null);                    
                }
                else
                {
                    sortedAirports = AirportManagerInstance.SortAirports(DESTSearchString, airports.Values.OfType<EAirport>());
                }
                
 
                var faverites = FlightDataController.GetResentDestinationAirports();
 
                // Reference point precedence: decision point in a reclearance flight, else the
                // departure airport's position, else none.
                ISphericalCoordinate referencePoint = null;
                if (Flight.IsReclearenceFlight && Flight.ReclearanceInFlightSelectedDecisionPoint != null)
                {
                    referencePoint = Flight.ReclearanceInFlightSelectedDecisionPoint.Position.SpherePos2D;
                }
                else if (DepartureAirport != null)
                {
                    referencePoint = DepartureAirport.Airport.Position;
                }                    
 
                var minReqRunwayLength = GetMinimumRunwayLength(Aircraft?.Type);
                if (referencePoint == null)
                {
                    // Without a reference point the favourites are narrowed to EAirport instances
                    // and no distance delegate is set on the items.
                    m_destairports = ConvertAirportListToAirportDisplayItems(user, Aircraft, sortedAirports, faverites.OfType<EAirport>(), null, minReqRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }
                else
                {
                    m_destairports = ConvertAirportListToAirportDisplayItems(user, Aircraft, sortedAirports, faverites, referencePoint, minReqRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }
 
                return m_destairports;
            }
        }
        #endregion DEST
 
        /// <summary>
        /// Removes, by airport identifier, every airport already chosen in another field from the
        /// candidate dictionary, changing that dictionary in place; identifiers that are absent are
        /// skipped. Items must be non-null, which the callers ensure by filtering first.
        /// </summary>
        private void filterAirports(IDictionary<string, IAirport> airportDictionary, List<NewAirportDisplayItem> airportsToFilterOut)
        {
            foreach (var airport in airportsToFilterOut)
            {
                if (airportDictionary.ContainsKey(airport.Airport.Identifier))
                {
                    airportDictionary.Remove(airport.Airport.Identifier);
                }
            }
        }
 
 
        /// <summary>
        /// Updates the weather information for the airports.
        /// </summary>
        private void updateAirportWeatherData()
        {
            // Refreshes weather on the cached ADEP, DEST, ALT1, ALT2 and DALT display items;
            // Adjust turns a list that was never built (null) into an empty one so the Concat
            // chain does not receive null.
            foreach (var displayItem in Adjust(m_adepairports).Concat(Adjust(m_destairports)).Concat(Adjust(m_alt1Airports)).Concat(Adjust(m_alt2airports)).Concat(Adjust(m_daltairports)))
            {
                displayItem.WeatherData = AirportWeatherManagerInstance.GetWXForAirportICAO(displayItem.Airport.Identifier);
            }
        }
 
        /// <summary>
        /// Returns the given collection unchanged unless it is null or empty, in which case a new
        /// empty collection is returned; both cases contribute no items to the caller's loop.
        /// </summary>
        private ObservableCollection<NewAirportDisplayItem> Adjust(ObservableCollection<NewAirportDisplayItem> airports)
        {
            if (airports == null || airports.Count == 0)
            {
                return new ObservableCollection<NewAirportDisplayItem>();
            }
            return airports;
        }
 
        /// <summary>
        /// Sorts the airports by distance from airport and levenstein distance from search text
        /// </summary>
        private IEnumerable<EAirport> sortRefAirports(string searchString, IEnumerable<IAirport> airports, IAirport referenceAirport, ASLength maxDistance = null)
        {
            // Delegates to the coordinate overload using the airport's position; a null reference
            // airport gives a null point and therefore identifier-only ordering.
            return sortRefAirports(searchString, airports, referenceAirport?.Position, maxDistance);
        }
 
        /// <summary>
        /// Sorts the airports by distance from airport and levenstein distance from search text
        /// </summary>
        private IEnumerable<EAirport> sortRefAirports(string searchString, IEnumerable<IAirport> airports, ISphericalCoordinate referencePoint, ASLength maxDistance = null)
        {
            // Normalises a null search string to an empty one before it is handed to
            // SearchStringMatchWeight in the sort below.
            if (string.IsNullOrEmpty(searchString))
            {
                searchString = "";
            }
            if (referencePoint != null)
            {
                // Example: with A at 40 and B at 25 from the reference point, B comes first; if
                // both were at 25, the lower match weight wins, then the identifier. Non-EAirport
                // entries are dropped by OfType.
                IEnumerable<EAirport> sortedAirports =
                airports.OfType<EAirport>().OrderBy(airport =>
                    airport.Position.CalcDistanceTo(referencePoint, true))    // Distance to reference airport
                    .ThenBy(airport => airport.SearchStringMatchWeight(searchString)) // Weight based on levenstein distance to search text
                    .ThenBy(airport => airport.Identifier); // Lastly by name...         
 
                return sortedAirports;
            }
            else
            {
                // Without a reference point only identifier order is used and the search string is
                // ignored; the as-cast yields null for any entry that is not an EAirport rather
                // than dropping it.
                return airports.OrderBy(airport => airport.Identifier).Select(airport => airport as EAirport);
            }
        }
 
        #region Airport Display Item
        /// <summary>
        /// Wraps one airport in a display item and returns null for a null airport; the true
        /// argument keeps it even when its runways are below the aircraft's minimum. FirstOrDefault
        /// returns null if the airport is not an EAirport, since the list conversion skips such
        /// entries.
        /// </summary>
        public static NewAirportDisplayItem ConvertSingleAirportToAirportDisplayItem(IUser user, IAirport airport, EAircraft aircraft)
        {
            if (airport == null)
            {
                return null;
            }
 
            var airports = new List<IAirport>() { airport};
            var minReqRunwayLength = GetMinimumRunwayLength(aircraft?.Type);
            return ConvertAirportListToAirportDisplayItems(user, aircraft, airports, null, null, minReqRunwayLength, true).FirstOrDefault();
        }
 
        /// <summary>
        /// Converts a list of airports to a list of displayed airports.
        /// </summary>
        public static ObservableCollection<NewAirportDisplayItem> ConvertAirportListToAirportDisplayItems(
            IUser user,
            IEAircraft aircraft,
            IEnumerable<IAirport> airports,
            IEnumerable<IAirport> priorityList,
            ICoordinate referencePoint,
            ASLength minRunwayLength,
            bool shouldIncludeBelowMinReqRwyLengthAirports = false)
        {
            // Non-EAirport entries are skipped. One additional-information manager is created per
            // call and shared by the category and important-info delegates of every item.
            var displayAirports = new ObservableCollection<NewAirportDisplayItem>();
 
            // Thid was created as a fix for this PPS-4633
            var additionalAirportInformationManager = MAdditionalAirportInformationManager.CreateManagerInstance(user);
 
            foreach (var airport in airports.OfType<EAirport>())
            {
                var nonReassignAirport = airport;
                var displayItem = new NewAirportDisplayItem();
                displayItem.Airport = airport;
                displayItem.SetSelectabilityStatus(minRunwayLength);
                // An airport whose selectability is not Selectable is left out unless the caller
                // asks to include below-minimum airports.
                if (displayItem.SelectabilityStatus == AirportSelectabilityStatus.Selectable || shouldIncludeBelowMinReqRwyLengthAirports)
                {
                    // Priority marks airports found in the favourites list passed in, such as
                    // recent departures or destinations.
                    if (priorityList != null && priorityList.Contains(airport))
                    {
                        displayItem.IsPriority = true;
                    }
                    if (referencePoint != null)
                    {
                        // Distance is computed lazily in nautical miles, and only when a reference
                        // point was supplied.
                        displayItem.setDistanceCalculationDelegate(() => ASLength.Create<NauticalMile>(nonReassignAirport.Position.CalcDistanceTo(referencePoint, false)));
                    }
                    displayItem.setLongestRunwayLengthDelegate(() => airport.LongestRunwayLength());
                    // Weather is fetched at once for each item, while NOTAMs, longest runway,
                    // category and important info are left to delegates evaluated when read.
                    displayItem.WeatherData = AirportWeatherManager.GetInstance().GetWXForAirportICAO(airport.Identifier);
                    displayItem.setNotamDelegate(() => AirportWeatherManager.GetInstance().GetNotamForAirport(user, nonReassignAirport.Identifier));
                    // The category and important-info delegates read displayItem.Airport when
                    // invoked, so they follow any later reassignment of the item's Airport.
                    displayItem.setAirportCategoryDelegate(() => GetAirportCategoryForAirport(displayItem.Airport, aircraft, additionalAirportInformationManager));
                    displayItem.setImportantInfoDelegate(() => GetImportantInfoForAirport(displayItem.Airport, aircraft, additionalAirportInformationManager));
                    displayAirports.Add(displayItem);
                }
            }
 
            return displayAirports;
        }
 
        /// <summary>
        /// Returns an empty string for a null airport, missing additional information or a null
        /// category. The lookup always uses the DALT information type, and a null aircraft passes
        /// null type and tail number.
        /// </summary>
        public static string GetAirportCategoryForAirport(EAirport airport, IEAircraft aircraft, IMAdditionalAirportInformationManager additionalAirportInformationManager)
        {
            if (airport == null)
            {
                return string.Empty;
            }
 
            // This was created as a fix for this PPS-4633
            var additionalInfo = additionalAirportInformationManager.GetAdditionalAirportInfoByAirportICAOCode(airport.Identifier, aircraft?.Type.ICAOId, aircraft?.TailNumber, AdditionalAirportInformationType.DALT);
            if (additionalInfo == null)
                return string.Empty;
 
            return additionalInfo.AirportCategory ?? string.Empty;
        }
 
        /// <summary>
        /// Mirrors GetAirportCategoryForAirport but returns the important-information text, with
        /// the same empty-string fallbacks and DALT lookup type.
        /// </summary>
        public static string GetImportantInfoForAirport(EAirport airport, IEAircraft aircraft, IMAdditionalAirportInformationManager additionalAirportInformationManager)
        {
            if (airport == null)
            {
                return string.Empty;
            }
 
            // This was created as a fix for this PPS-4633
            var additionalInfo = additionalAirportInformationManager.GetAdditionalAirportInfoByAirportICAOCode(airport.Identifier, aircraft?.Type.ICAOId, aircraft?.TailNumber, AdditionalAirportInformationType.DALT);
            if (additionalInfo == null)
                return string.Empty;
 
            return additionalInfo.ImportantInformation ?? string.Empty;
        }
        #endregion
 
        /// <summary>
        /// Get the minimum runway length.
        /// </summary>
        public static ASLength GetMinimumRunwayLength(IEAircraftType aircraftType)
        {
            // A null aircraft type gives a zero length, which is then passed to
            // SetSelectabilityStatus as the required minimum.
            return aircraftType != null ? aircraftType.MinRunwayLength : ASLength.Zero;
        }
 
        #region Departure Runway
        /// <summary>
        /// The getter builds a new display item from FlightDataController on each read; the setter
        /// writes back the underlying runway, or null when cleared, and raises no property change
        /// itself.
        /// </summary>
        public RunwayDisplayItem DepartureRunway
        {
            get
            {
                return singleRunwayToDisplayItem(user, FlightDataController.DepartureTime, FlightDataController.DepartureRunway, false);
            }
            set
            {
                if (DepartureRunway != value)
                {
                    if (value == null)
                    {
                        FlightDataController.DepartureRunway = null;
                    }
                    else
                    {
                        FlightDataController.DepartureRunway = value.Runway;
                    }
                }
            }
        }
        #endregion
        #region ADEP Runway
 
        /// <summary>
        /// Handles the search text for the airport field.
        /// </summary>
        public string ADEPRunwaySearchString
        {
            get
            {
                return m_ADEPRunwaySearchString;
            }
            set
            {
                // Setting the same text again does nothing; a change raises LazyADEPRunways only
                // when the text has at least two characters, so "E" refreshes only the text while
                // "ES" also refreshes the runway list.
                if (value != m_ADEPRunwaySearchString)
                {
                    m_ADEPRunwaySearchString = value;
                    RaisePropertyChanged(() => ADEPRunwaySearchString);
                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyADEPRunways);
                    }
                }
            }
        }
 
        /// <summary>
        /// Same per-read Lazy pattern as the airport lists, wrapping ADEPRunways.
        /// </summary>
        public Lazy<ObservableCollection<RunwayDisplayItem>> LazyADEPRunways
        {
            get
            {
                return new Lazy<ObservableCollection<RunwayDisplayItem>>(() => { return ADEPRunways; });
            }
        }
 
        #endregion ADEP Runway

        #endregion Lazy Loaded Lists
       
    }
}
