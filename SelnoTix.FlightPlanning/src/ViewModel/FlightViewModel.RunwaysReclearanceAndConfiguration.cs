/*
 * Exposes to the view the runway choices for the departure, the destination, two alternates and a
 * departure alternate, plus the in-flight reclearance decision point workflow and the aircraft
 * configuration and compartment flags. Each runway list is rebuilt on every read. It queries the
 * airport manager with the airport, that slot's search text and a minimum runway length derived
 * from the aircraft type, then wraps the results through ToRunwayDisplayItems, which attaches
 * deferred SID or STAR lookups. Selected runways are stored on FlightDataController, and changing
 * one asks RouteViewModel to rebuild the matching route. Choosing a decision point, or creating
 * one through the waypoint dialog, rebuilds the flight route toward that point and hands the point
 * to FlightDataController as a temporary item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ASConfiguration;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.Airport.Validation;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using GalaSoft.MvvmLight.Command;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.Route;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.UIUtilities.ReclearanceInFlightUserDefinedRouteWaypoints;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Domain.Aircraft;
using IUser = ASInterfaces.UserInterfaces.IUser;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, IObserver, IGuideEnabledViewModel
    {

        #region RunwaySelection

        /// <summary>
        /// Rebuilt on every read. While no departure airport is selected it is an empty collection;
        /// otherwise it holds the departure airport's runways, filtered by ADEPRunwaySearchString
        /// and by the minimum length for the aircraft type (null is passed as the type when no
        /// aircraft is set). Items are built with isLandingAirport false, so their procedure lists
        /// are SIDs. The departure airport is cast to AirportValidator to reach the underlying
        /// airport.
        /// </summary>
        public ObservableCollection<RunwayDisplayItem> ADEPRunways
        {
            get
            {
                if (!IsDepartureSelected)
                {
                    return new ObservableCollection<RunwayDisplayItem>();
                }

                ASLength minimumRunwayLenth = GetMinimumRunwayLength(Aircraft?.Type);
                IEnumerable<IRunway> result = AirportManagerInstance.GetRunways(((AirportValidator)DepartureAirport).Airport, ADEPRunwaySearchString, minimumRunwayLenth);

                return ToRunwayDisplayItems(user, FlightDataController.DepartureTime, result, false);
            }
        }
        /// <summary>
        /// Enabled exactly when ADEPRunways can return anything other than its empty fallback.
        /// </summary>
        public bool IsADEPRunwaySelectionEnabled
        {
            get
            {
                return IsDepartureSelected;
            }
        }

        /// <summary>
        /// The getter wraps the runway stored on FlightDataController in a fresh display item with
        /// STAR lookups, or returns null when no runway is stored, using the flight's departure
        /// time as the reference time. The setter stores only the inner runway, or null, and then
        /// rebuilds the primary route. When the value compares equal to the current one, nothing is
        /// written and no route update runs.
        /// </summary>
        public RunwayDisplayItem DestinationRunway
        {
            get
            {
                return singleRunwayToDisplayItem(user, FlightDataController.DepartureTime, FlightDataController.DestinationRunway, true);
            }
            set
            {
                if (DestinationRunway != value)
                {
                    if (value == null)
                    {
                        FlightDataController.DestinationRunway = null;
                    }
                    else
                    {
                        FlightDataController.DestinationRunway = value.Runway;
                    }

                    UpdateRoutesFromDestinationRunway();
                }
            }
        }

        /// <summary>
        /// Forwards to RouteViewModel for the given route slot and does nothing when RouteViewModel
        /// is null. The default Primary serves the destination, while the alternate and departure
        /// alternate setters pass their own route type.
        /// </summary>
        private void UpdateRoutesFromDestinationRunway(SpecificRouteType routeType = SpecificRouteType.Primary)
        {
            RouteViewModel?.UpdateRoutesFromDestinationRunway(routeType);
        }

        /// <summary>
        /// Every change notifies the view of the text itself, but LazyDESTRunways is re-announced
        /// only once the text has two or more characters, so a single typed character triggers no
        /// runway query. Example: "2" notifies only the search string; "27" also re-announces the
        /// lazy list.
        /// </summary>
        public string DESTRunwaySearchString
        {
            get
            {
                return m_DESTRunwaySearchString;
            }
            set
            {
                if (value != m_DESTRunwaySearchString)
                {
                    m_DESTRunwaySearchString = value;
                    RaisePropertyChanged(() => DESTRunwaySearchString);
                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyDESTRunways);
                    }
                }
            }
        }
        /// <summary>
        /// A new Lazy is returned on every read, so the DESTRunways query runs only when the
        /// binding reads Value, and runs again for each new Lazy fetched after a change
        /// notification.
        /// </summary>
        public Lazy<ObservableCollection<RunwayDisplayItem>> LazyDESTRunways
        {
            get
            {
                return
                   new Lazy<ObservableCollection<RunwayDisplayItem>>(() =>
                   {
                       return DESTRunways;
                   }
                   );
            }
        }
        /// <summary>
        /// Same query as ADEPRunways, applied to the destination airport and
        /// DESTRunwaySearchString, but with isLandingAirport true so each item offers STARs. The
        /// flight's departure time is still the reference time handed to the conversion.
        /// </summary>
        public ObservableCollection<RunwayDisplayItem> DESTRunways
        {
            get
            {
                if (!IsDestinationSelected)
                {
                    return new ObservableCollection<RunwayDisplayItem>();
                }

                ASLength minimumRunwayLenth = GetMinimumRunwayLength(Aircraft?.Type);
                IEnumerable<IRunway> result = AirportManagerInstance.GetRunways(((AirportValidator)DestinationAirport).Airport, DESTRunwaySearchString, minimumRunwayLenth);

                return ToRunwayDisplayItems(user, FlightDataController.DepartureTime, result, true);
            }
        }
        /// <summary>
        /// Enabled exactly when DESTRunways can return anything other than its empty fallback.
        /// </summary>
        public bool IsDESTRunwaySelectionEnabled
        {
            get
            {
                return IsDestinationSelected;
            }
        }


        /// <summary>
        /// True only when the current user's licence exists, has a module set, and includes
        /// RunwayToRunway; any missing piece hides runway selection. The licence is fetched anew on
        /// every read.
        /// </summary>
        public bool IsRunwaySelectionVisible
        {
            get
            {
                IUserLicense license = EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, true);
                if (license != null &&
                    license.LicensedModules != null &&
                    license.LicensedModules.RunwayToRunway)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Departure runway selection is also hidden for a reclearance flight, whose route is
        /// rebuilt from a decision point with the SID removed (see
        /// UpdateReclearanceInFlightProperties).
        /// </summary>
        public bool IsRunwaySelectionVisibleForAdep
        {
            get
            {
                return IsRunwaySelectionVisible && !Flight.IsReclearenceFlight;
            }
        }

        // Alternates
        public RunwayDisplayItem ALT1Runway
        {
            // First alternate, handled like DestinationRunway but stored in
            // FlightDataController.ALT1Runway. A change rebuilds the Alternate1 route instead of
            // the primary one.
            get
            {
                return singleRunwayToDisplayItem(user, FlightDataController.DepartureTime, FlightDataController.ALT1Runway, true);
            }
            set
            {
                if (ALT1Runway != value)
                {
                    if (value == null)
                    {
                        FlightDataController.ALT1Runway = null;
                    }
                    else
                    {
                        FlightDataController.ALT1Runway = value.Runway;
                    }

                    UpdateRoutesFromDestinationRunway(SpecificRouteType.Alternate1);
                }
            }
        }

        /// <summary>
        /// Same two-character threshold as DESTRunwaySearchString before LazyALT1Runways is
        /// re-announced.
        /// </summary>
        public string ALT1RunwaySearchString
        {
            get
            {
                return m_ALT1RunwaySearchString;
            }
            set
            {
                if (value != m_ALT1RunwaySearchString)
                {
                    m_ALT1RunwaySearchString = value;
                    RaisePropertyChanged(() => ALT1RunwaySearchString);
                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyALT1Runways);
                    }
                }
            }
        }

        /// <summary>
        /// Defers the ALT1Runways query until the binding reads Value; a new Lazy is created on
        /// every read.
        /// </summary>
        public Lazy<ObservableCollection<RunwayDisplayItem>> LazyALT1Runways
        {
            get
            {
                return
                   new Lazy<ObservableCollection<RunwayDisplayItem>>(() =>
                   {
                       return ALT1Runways;
                   }
                   );
            }
        }
        /// <summary>
        /// Empty until a first alternate is selected; otherwise that airport's runways, filtered by
        /// the search text and minimum length, as landing items with STAR lookups.
        /// </summary>
        public ObservableCollection<RunwayDisplayItem> ALT1Runways
        {
            get
            {
                if (!IsAlternate1Selected)
                {
                    return new ObservableCollection<RunwayDisplayItem>();
                }

                ASLength minimumRunwayLenth = GetMinimumRunwayLength(Aircraft?.Type);
                IEnumerable<IRunway> result = AirportManagerInstance.GetRunways(((AirportValidator)ALT1).Airport, ALT1RunwaySearchString, minimumRunwayLenth);

                return ToRunwayDisplayItems(user, FlightDataController.DepartureTime, result, true);
            }
        }
        public bool IsALT1RunwaySelectionEnabled
        {
            get
            {
                return IsAlternate1Selected;
            }
        }

        /// <summary>
        /// Second alternate, handled like ALT1Runway but stored in FlightDataController.ALT2Runway;
        /// a change rebuilds the Alternate2 route.
        /// </summary>
        public RunwayDisplayItem ALT2Runway
        {
            get
            {
                return singleRunwayToDisplayItem(user, FlightDataController.DepartureTime, FlightDataController.ALT2Runway, true);
            }
            set
            {
                if (ALT2Runway != value)
                {
                    if (value == null)
                    {
                        FlightDataController.ALT2Runway = null;
                    }
                    else
                    {
                        FlightDataController.ALT2Runway = value.Runway;
                    }

                    UpdateRoutesFromDestinationRunway(SpecificRouteType.Alternate2);
                }
            }
        }

        /// <summary>
        /// Same two-character threshold before LazyALT2Runways is re-announced.
        /// </summary>
        public string ALT2RunwaySearchString
        {
            get
            {
                return m_ALT2RunwaySearchString;
            }
            set
            {
                if (value != m_ALT2RunwaySearchString)
                {
                    m_ALT2RunwaySearchString = value;
                    RaisePropertyChanged(() => ALT2RunwaySearchString);
                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyALT2Runways);
                    }
                }
            }
        }
        public Lazy<ObservableCollection<RunwayDisplayItem>> LazyALT2Runways
        {
            get
            {
                return
                   new Lazy<ObservableCollection<RunwayDisplayItem>>(() =>
                   {
                       return ALT2Runways;
                   }
                   );
            }
        }
        /// <summary>
        /// Empty until a second alternate is selected; otherwise runways are filtered like the
        /// other slots and built as landing items with STAR lookups.
        /// </summary>
        public ObservableCollection<RunwayDisplayItem> ALT2Runways
        {
            get
            {
                if (!IsAlternate2Selected)
                {
                    return new ObservableCollection<RunwayDisplayItem>();
                }

                ASLength minimumRunwayLenth = GetMinimumRunwayLength(Aircraft?.Type);
                IEnumerable<IRunway> result = AirportManagerInstance.GetRunways(((AirportValidator)ALT2).Airport, ALT2RunwaySearchString, minimumRunwayLenth);

                return ToRunwayDisplayItems(user, FlightDataController.DepartureTime, result, true);
            }
        }
        public bool IsALT2RunwaySelectionEnabled
        {
            get
            {
                return IsAlternate2Selected;
            }
        }

        // Departure Alterante
        public RunwayDisplayItem DALTRunway
        {
            // Departure alternate slot. Its items are still built with isLandingAirport true, so
            // they offer STAR procedures like the other landing slots. A change rebuilds the
            // DepartureAlternate route.
            get
            {
                return singleRunwayToDisplayItem(user, FlightDataController.DepartureTime, FlightDataController.DALTRunway, true);
            }
            set
            {
                if (DALTRunway != value)
                {
                    if (value == null)
                    {
                        FlightDataController.DALTRunway = null;
                    }
                    else
                    {
                        FlightDataController.DALTRunway = value.Runway;
                    }

                    UpdateRoutesFromDestinationRunway(SpecificRouteType.DepartureAlternate);
                }
            }
        }

        /// <summary>
        /// Same two-character threshold before LazyDALTRunways is re-announced.
        /// </summary>
        public string DALTRunwaySearchString
        {
            get
            {
                return m_DALTRunwaySearchString;
            }
            set
            {
                if (value != m_DALTRunwaySearchString)
                {
                    m_DALTRunwaySearchString = value;
                    RaisePropertyChanged(() => DALTRunwaySearchString);
                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyDALTRunways);
                    }
                }
            }
        }

        public Lazy<ObservableCollection<RunwayDisplayItem>> LazyDALTRunways
        {
            get
            {
                return
                   new Lazy<ObservableCollection<RunwayDisplayItem>>(() =>
                   {
                       return DALTRunways;
                   }
                   );
            }
        }
        /// <summary>
        /// Empty until a departure alternate is selected; its runways are also built as landing
        /// items with STAR lookups.
        /// </summary>
        public ObservableCollection<RunwayDisplayItem> DALTRunways
        {
            get
            {
                if (!IsDepartureAlternateSelected)
                {
                    return new ObservableCollection<RunwayDisplayItem>();
                }

                ASLength minimumRunwayLenth = GetMinimumRunwayLength(Aircraft?.Type);
                IEnumerable<IRunway> result = AirportManagerInstance.GetRunways(((AirportValidator)DALT).Airport, DALTRunwaySearchString, minimumRunwayLenth);

                return ToRunwayDisplayItems(user, FlightDataController.DepartureTime, result, true);
            }
        }
        public bool IsDALTRunwaySelectionEnabled
        {
            get
            {
                return IsDepartureAlternateSelected;
            }
        }

        /// <summary>
        /// Reuses ToRunwayDisplayItems on a one-element list, so a single runway gets the same
        /// procedure delegates as list entries. A null runway yields null instead of an item. When
        /// isLandingAirport is left at its default of false, the item gets SID lookups.
        /// </summary>
        public static RunwayDisplayItem singleRunwayToDisplayItem(IUser user, DateTime departureTime, IRunway runway, bool isLandingAirport = false)
        {
            if (runway == null)
            {
                return null;
            }
            return ToRunwayDisplayItems(user, departureTime, new List<IRunway> { runway }, isLandingAirport)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Builds one item per input runway, in input order, including null entries, and returns an
        /// empty collection for empty input. No procedure lookup runs here. Each item instead
        /// receives two delegates that capture the runway, its airport and an AirportManager
        /// instance, and the item calls them later. Landing airports get STAR and no-use STAR
        /// delegates; otherwise the delegates return SIDs.
        /// </summary>
        public static ObservableCollection<RunwayDisplayItem> ToRunwayDisplayItems(IUser user, DateTime departureDateTime, IEnumerable<IRunway> runways, bool isLandingAirport)
        {
            ObservableCollection<RunwayDisplayItem> result = new ObservableCollection<RunwayDisplayItem>();
            foreach (IRunway runway in runways)
            {
                RunwayDisplayItem runwayDisplayItem = new RunwayDisplayItem { Runway = runway };
                // A null runway, or one without an airport, is still added to the result, but with
                // no procedure delegates attached.
                if ((runway != null) && (runway.Airport != null))
                {
                    // A manager instance is fetched per runway for the given reference time and
                    // user, and captured by the procedure delegate below.
                    AirportManager am = AirportManager.GetInstance(departureDateTime, user);
                    IAirport airport = runway.Airport;

                    if (isLandingAirport)
                    {
                        runwayDisplayItem.SetProcedureListDelegate(() =>
                        {
                            return am.GetSTARListForAirport(airport, runway);
                        });
                        runwayDisplayItem.SetGetNoUseProceduresDelegate(() =>
                        {
                            return airport.GetNoUseSTARListForAirport(user);
                        });
                    }
                    else
                    {
                        runwayDisplayItem.SetProcedureListDelegate(() =>
                        {
                            return am.GetSIDListForAirport(airport, runway);
                        });
                        runwayDisplayItem.SetGetNoUseProceduresDelegate(() =>
                        {
                            return airport.GetNoUseSIDListForAirport(user);
                        });
                    }
                }
                result.Add(runwayDisplayItem);
            }
            return result;
        }


        /// <summary>
        /// Creates a new collection on every read, wrapping each route point of the flight's
        /// original route in a RoutePointViewItem in the same order. It is empty when there is no
        /// flight or no original points.
        /// </summary>
        public ObservableCollection<RoutePointViewItem> ReclearanceInFlightOriginalFlightRoutePoints
        {
            get
            {
                ObservableCollection<RoutePointViewItem> retval = new ObservableCollection<RoutePointViewItem>();
                if (Flight == null ||
                    Flight.ReclearanceInFlightOriginalFlightRoutePoints == null ||
                    !Flight.ReclearanceInFlightOriginalFlightRoutePoints.Any())
                {
                    return retval;
                }
                Flight.ReclearanceInFlightOriginalFlightRoutePoints.ForEach(p => retval.Add(new RoutePointViewItem(p)));

                return retval;
            }
        }

        /// <summary>
        /// The setter replaces the whole list and notifies the view.
        /// CreateUserDefinedReclearanceWaypoint instead appends to the existing list, so the
        /// placeholder entry stays in place.
        /// </summary>
        public ObservableCollection<IRoutePointViewItem> ReclearanceInFlightUserDefinedRoutePoints
        {
            get
            {
                if (m_ReclearanceInFlightUserDefinedRoutePoints == null)
                {
                    //while there is no data shown in the decision point List, create a dummy entry
                    m_ReclearanceInFlightUserDefinedRoutePoints = new ObservableCollection<IRoutePointViewItem>() { new DummyRoutePointViewItem("Click here to create a user defined route point...") };
                }

                return m_ReclearanceInFlightUserDefinedRoutePoints;
            }
            set
            {
                m_ReclearanceInFlightUserDefinedRoutePoints = value;
                RaisePropertyChanged(() => ReclearanceInFlightUserDefinedRoutePoints);
            }
        }


        /// <summary>
        /// The setter acts on the kind of item. With no flight, nothing changes and no notification
        /// is raised. Null clears both the flight's selection and the local one. A real route point
        /// is stored on the flight and triggers a route rebuild. The placeholder becomes the local
        /// selection and opens the waypoint dialog, while the flight's decision point stays as it
        /// was.
        /// </summary>
        public IRoutePointViewItem ReclearanceInFlightSelectedDecisionPoint
        {
            get { return m_ReclearanceInFlightSelectedDecisionPoint; }
            set
            {
                if (Flight == null)
                {
                    return;
                }

                if (value == null)
                {
                    Flight.ReclearanceInFlightSelectedDecisionPoint = null;
                    m_ReclearanceInFlightSelectedDecisionPoint = null;
                }

                if (value is RoutePointViewItem selectedItem)
                {
                    Flight.ReclearanceInFlightSelectedDecisionPoint = selectedItem.RoutePoint;
                    m_ReclearanceInFlightSelectedDecisionPoint = selectedItem;
                    UpdateReclearanceInFlightProperties();
                }
                if (value is DummyRoutePointViewItem dummy)
                {
                    //this is the dummy object. Start user defined waypoint dialog
                    m_ReclearanceInFlightSelectedDecisionPoint = dummy;
                    StartSelectUserDefinedReclearanceWaypoint();
                }
                // Runs on every set that has a flight, passing whatever decision point the flight
                // now holds: null after clearing, the new point, or the previous point when the
                // placeholder was chosen.
                FlightDataController.AddTemporaryItem(Flight.ReclearanceInFlightSelectedDecisionPoint);

                RaisePropertyChanged(() => ReclearanceInFlightSelectedDecisionPoint);
            }
        }

        #region ReclearanceInFlight flightRoute preparation


        /// <summary>
        /// This method is called when ever a new DecisionPoint is selected
        /// </summary>
        private void UpdateReclearanceInFlightProperties()
        {
            // The route is rebuilt only for a reclearance flight that has a destination and a
            // chosen decision point; otherwise the current route is left untouched.
            if (Flight == null || !Flight.IsReclearenceFlight || Flight.DestinationAirport == null || Flight.ReclearanceInFlightSelectedDecisionPoint == null)
            {
                return;
            }
            string destination = string.Empty;
            // Coordinate-based points all share ReclearanceInFlightUDWPPointId, so that identifier
            // cannot name a destination. Their position is instead written as decimal
            // latitude/longitude text with every space removed. Navaid-based and original route
            // points use their own PointId.
            if (Flight.ReclearanceInFlightSelectedDecisionPoint.PointId == ReclearanceInFlightUDWPPointId)
            {
                //createControllPoint
                var pos = Flight.ReclearanceInFlightSelectedDecisionPoint.Position.SpherePos2D;
                destination = new clsPosition(pos.Latitude, pos.Longitude).ToString(clsPosition.PositionFormats.LatLonDec).Replace(" ", "");
            }
            else
            {
                destination = Flight.ReclearanceInFlightSelectedDecisionPoint.PointId;
            }
            bool includeSidStar = true;
            // Builds a route toward the decision point with SID and STAR included under the
            // flight's rules. It sets FlightRules on that intermediate route, converts it into a
            // custom route assigned to the flight, and then strips the SID from the result.
            var temp = Flight.DestinationFlightRouteController.CreateFlightRoute(Flight.FlightRules, destination, includeSidStar);
            temp.FlightRules = Flight.FlightRules;
            Flight.FlightRoute = Flight.DestinationFlightRouteController.CreateCustomFlightRoute(temp, destination, includeSidStar);
            // After the SID is removed, the new route takes the flight level stored for the
            // reclearance.
            Flight.FlightRoute.RemoveSid();

            //copy the old fl to the new route
            Flight.FlightRoute.FlightLevel = Flight.ReclearanceInFlightFlightlevel;
        }

        /// <summary>
        /// A new OK command is attached each time the dialog opens, replacing any earlier one. Its
        /// CanExecute follows the dialog's own input validation.
        /// </summary>
        private void StartSelectUserDefinedReclearanceWaypoint()
        {
            ReclearanceInFlightUserDefinedRouteWaypointsViewModel.OkCommand =
                new RelayCommand(CreateUserDefinedReclearanceWaypoint, CreateUserDefinedReclearanceWaypoint_CanExecute);
            ReclearanceInFlightUserDefinedRouteWaypointsViewModel.Show = true;
        }

        private bool CreateUserDefinedReclearanceWaypoint_CanExecute()
        {
            return ReclearanceInFlightUserDefinedRouteWaypointsViewModel.AreInputsValid();
        }

        /// <summary>
        /// Uses the dialog's chosen mode, either a typed coordinate or a selected navaid. When a
        /// value is present, a route point is built, appended after the existing entries, and
        /// selected through ReclearanceInFlightSelectedDecisionPoint, which stores it on the flight
        /// and rebuilds the route. Without a value nothing is added, but the dialog is still
        /// closed.
        /// </summary>
        private void CreateUserDefinedReclearanceWaypoint()
        {
            //check what was selected and create a RoutePointViewItem
            var selectionType = ReclearanceInFlightUserDefinedRouteWaypointsViewModel.SelectedWaypointSelection;

            if (selectionType == WaypointSelection.Coordinate)
            {
                var coord = ReclearanceInFlightUserDefinedRouteWaypointsViewModel.GetCoordinate();
                if (coord != null)
                {
                    RoutePointViewItem newItem = new RoutePointViewItem(CreateUserDefinedRoutePoint(coord));
                    ReclearanceInFlightUserDefinedRoutePoints.Add(newItem);
                    ReclearanceInFlightSelectedDecisionPoint = newItem;
                }
            }
            else
            {
                var nav = ReclearanceInFlightUserDefinedRouteWaypointsViewModel.SelectedWaypoint;
                if (nav != null)
                {
                    RoutePointViewItem newItem = new RoutePointViewItem(CreateUserDefinedRoutePoint(nav));
                    ReclearanceInFlightUserDefinedRoutePoints.Add(newItem);
                    ReclearanceInFlightSelectedDecisionPoint = newItem;

                }
            }
            RaisePropertyChanged(() => ReclearanceInFlightUserDefinedRoutePoints);
            RaisePropertyChanged(() => ReclearanceInFlightSelectedDecisionPoint);

            //hide the waypoint selection dialog
            ReclearanceInFlightUserDefinedRouteWaypointsViewModel.Show = false;
        }

        /// <summary>
        /// Every coordinate point shares ReclearanceInFlightUDWPName and
        /// ReclearanceInFlightUDWPPointId. UpdateReclearanceInFlightProperties checks that shared
        /// identifier to route by position instead of by identifier.
        /// </summary>
        private ERoutePoint CreateUserDefinedRoutePoint(ICoordinate coordinate)
        {
            ERoutePoint retval = new ERoutePoint()
            {
                Name = ReclearanceInFlightUDWPName,
                PointId = ReclearanceInFlightUDWPPointId,
                Position = new ASPoint(coordinate)
            };
            return retval;
        }

        /// <summary>
        /// Navaid points take the navaid's own name and identifier, so the reclearance route is
        /// built toward that identifier.
        /// </summary>
        private ERoutePoint CreateUserDefinedRoutePoint(NAVDisplayItem displayItem)
        {
            ERoutePoint retval = new ERoutePoint()
            {
                Name = displayItem.Name,
                PointId = displayItem.Identifier,
                Position = new ASPoint(displayItem.Coordinate)
            };
            return retval;
        }
#endregion
        #endregion

        #region AircraftConfiguration

        /// <summary>
        /// Null when no aircraft is set or its type has no configuration list; otherwise returns
        /// the aircraftConfigurationList field as it stands, without building a list here.
        /// </summary>
        public ObservableCollection<EAircraftStructureProfile> AircraftConfigurationList
        {
            get
            {
                if (FlightDataController?.Aircraft == null)
                {
                    return null;
                }
                if (FlightDataController?.AircraftType?.ConfigurationList == null)
                {
                    return null;
                }

                return aircraftConfigurationList;
            }
        }

        /// <summary>
        /// A null assignment is ignored, but the change notification is still raised so the view
        /// re-reads the current selection. A different configuration first resets
        /// MassBalanceViewModel.IsDirty and is then stored on FlightDataController.
        /// </summary>
        public SelnoTix.Domain.Aircraft.EAircraftStructureProfile SelectedConfiguration
        {
            get
            {
                return FlightDataController.SelectedAircraftConfiguration ;
            }
            set
            {
                if(value != null)
                {
                    if (value != SelectedConfiguration)
                    {
                        MassBalanceViewModel.IsDirty = false;
                        FlightDataController.SelectedAircraftConfiguration = value;
                    }
                }
                RaisePropertyChanged(() => SelectedConfiguration);
            }
        }

        /// <summary>
        /// False whenever any link from FlightSpec down to the passenger compartment list is
        /// missing; otherwise true for a non-empty list.
        /// </summary>
        public bool HasPaxCompartments
        {
            get
            {
                if (FlightDataController.FlightSpec == null ||
                    FlightDataController.FlightSpec.AircraftState == null ||
                    FlightDataController.FlightSpec.AircraftState.Structure == null ||
                    FlightDataController.FlightSpec.AircraftState.Structure.PaxCompartmentList == null)
                {
                    return false;
                }

                return FlightDataController.FlightSpec.AircraftState.Structure.PaxCompartmentList.Count() > 0;
            }
        }

        /// <summary>
        /// Uses the same null chain as HasPaxCompartments, applied to cargo, but also returns false
        /// while ShouldCarryMaxCargo is set. HasLoadCompartments below answers without that flag.
        /// </summary>
        public bool HasCargoCompartments
        {
            get
            {
                if (FlightDataController.FlightSpec == null ||
                    FlightDataController.FlightSpec.AircraftState == null ||
                    FlightDataController.FlightSpec.AircraftState.Structure == null ||
                    FlightDataController.FlightSpec.AircraftState.Structure.CargoCompartmentList == null)
                {
                    return false;
                }
                if (FlightDataController.FlightSpec.ShouldCarryMaxCargo)
                {
                    return false;
                }

                return FlightDataController.FlightSpec.AircraftState.Structure.CargoCompartmentList.Count() > 0;
            }
        }

        /// <summary>
        /// Reports whether cargo compartments exist at all, regardless of the maximum cargo
        /// setting.
        /// </summary>
        public bool HasLoadCompartments
        {
            get
            {
                if (FlightDataController.FlightSpec == null ||
                    FlightDataController.FlightSpec.AircraftState == null ||
                    FlightDataController.FlightSpec.AircraftState.Structure == null ||
                    FlightDataController.FlightSpec.AircraftState.Structure.CargoCompartmentList == null)
                {
                    return false;
                }

                return FlightDataController.FlightSpec.AircraftState.Structure.CargoCompartmentList.Count() > 0;
            }
        }

        /// <summary>
        /// Reads and writes ShouldCarryMaxCargo on FlightSpec directly, with no null check. Setting
        /// it re-announces UseMaxCargo and HasCargoCompartments, since the latter depends on this
        /// flag.
        /// </summary>
        public bool UseCargoLoadType
        {
            get
            {
                return FlightDataController.FlightSpec.ShouldCarryMaxCargo;
            }
            set
            {
                FlightDataController.FlightSpec.ShouldCarryMaxCargo = value;
                RaisePropertyChanged(() => UseMaxCargo);
                RaisePropertyChanged(() => HasCargoCompartments);
            }
        }

        #endregion

        /// <summary>
        /// Read-only pass-through of the flight level on FlightSpec; this property raises no change
        /// notification of its own.
        /// </summary>
        public int Flightlevel
        {
            get
            {
                return FlightDataController.FlightSpec.Flightlevel;
            }
        }
    }
}
