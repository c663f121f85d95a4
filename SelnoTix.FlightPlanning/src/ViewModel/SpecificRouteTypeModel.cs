/*
 * Keeps the candidate routes for one flight leg, the leg being fixed by the type of the route data
 * controller passed in, and lets the user pick which route sources feed that list and which route
 * the flight uses. Routes enter through AddRoutes, where they are filtered by source, resolved,
 * de-duplicated by FMSId and queued for validation. They leave through RemoveRoutes, ClearRoutes,
 * RemoveRoute and Cleanup, and each change publishes a whole new immutable list through
 * UpdateAvailableRoutes. Selection runs on a worker task: the parent view model is told first,
 * then runways, flight rules, alternate missed approaches and SID/STAR display are refreshed from
 * the controller's selected route. Controller events for route, runway and comparison changes
 * drive procedure refreshes and progress display, and a modal edit window creates or changes
 * custom routes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Input;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using System.Threading.Tasks;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.FlightPlanning.View.RouteValidationWindow;
using SelnoTix.FlightPlanning.View.EditRouteAndSIDSTARWindow;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using ASConfiguration;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASRoute.Route_entities;
using ConfigurationUtilities;
using SelnoTix.Domain.ASRoute;
using GalaSoft.MvvmLight.Messaging;
using SelnoTix.FlightPlanning.View.SaveRouteWindow;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.FlightPlanningViewBaseClasses.Messages;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.UIInfrastructure.ViewModels;
using Microsoft.Windows.Controls;
using SelnoTix.Domain.ASInterfaces.NavLookup;
using NavLookup;
using Infrastructure.Utility;
using SelnoTix.UIUtilities.ASMultiProgressBar;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel.Map;
using Microsoft.SqlServer.Types;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.Domain.ASInterfaces;

using EntityInterfaces = SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Windows;
using SelnoTix.Domain.ASFlight;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// One instance serves one leg; GetSpecificRoutetype() maps the controller's concrete type to
    /// the leg type that is stamped on every route added here. The constructor subscribes to
    /// controller and parent events, and Cleanup must be called to detach them again.
    /// </summary>
    public class SpecificRouteTypeModel : ASViewModelBase
    {
        /// <summary>
        /// One checkbox entry per user-selectable route source. The setter raises a change on every
        /// assignment, including when the value is unchanged, so setting IsChecked to its current
        /// value still notifies the bound checkbox.
        /// </summary>
        public class SelectableRouteTypes : GalaSoft.MvvmLight.ViewModelBase
        {
            private bool _isChecked;

            public SelectableRouteTypes(RouteTypeFlags routeTypeFlag)
            {
                RouteType = routeTypeFlag;
            }

            public RouteTypeFlags RouteType { get; }

            public bool IsChecked
            {
                get => _isChecked;
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged(nameof(IsChecked));
                }
            }
        }

        /// <summary>
        /// Base key for the progress indicator; each comparison that carries a non-empty Guid gets
        /// its own key, formed as this text, an underscore and the Guid.
        /// </summary>
        private const string RouteCompareRunning = "ROUTE_COMPARE_RUNNING";
        private RelayCommand<string> removeSelectedRouteTypeCommand;
        /// <summary>
        /// Built once in the constructor, with IsChecked taken from the controller's flags at that
        /// moment. Apart from the constructor, AddRoutes is the only place in this class that
        /// changes an IsChecked value, and only for the Custom entry.
        /// </summary>
        private IList<SelectableRouteTypes> allSelectableRouteTypes;
        public static string MANUAL_ROUTE_LOAD_TEMPLATE = "Loading {0}";

        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(SpecificRouteTypeModel));

        private RelayCommand<EFlightRoute> _selectRouteCommand;

        private NMValidationResult _nmValidationResult;
        /// <summary>
        /// Setting it also raises ValidationMessage, so bindings re-read the selected route's
        /// validation message together with the new result. ValidateRoute resets it to null on
        /// every run.
        /// </summary>
        public NMValidationResult NMValidationResult
        {
            get
            {
                return _nmValidationResult;
            }
            set
            {
                _nmValidationResult = value;
                RaisePropertyChanged("NMValidationResult");
                RaisePropertyChanged("ValidationMessage");
            }
        }

        /// <summary>
        /// Raised with null event arguments; Cleanup drops all subscribers by setting it to null.
        /// </summary>
        public event EventHandler SaveRouteRequestReceived;
        /// <summary>
        /// Raised after a source is added through SelectedRouteType or removed through
        /// RemoveRouteType, with null event arguments, once the flags are already changed.
        /// </summary>
        public event EventHandler SelectedRouteTypesChanged;
       
        public RouteViewModel Parent { get; set; }

        public CRouteDataController RouteDataController { get; set; }

        #region "MapGisDataVisualization members"

        private IEnumerable<ASMapLine> m_SIDPoints;
        private IEnumerable<ASMapLine> m_STARPoints;

        #endregion "MapGisDataVisualization members"

        private Microsoft.Windows.Controls.WindowState m_RouteValidationWindowState;
        private Microsoft.Windows.Controls.WindowState m_SaveRouteWindowState;

        private EFlightRoute m_selectedRoute;
        /// <summary>
        /// Starts empty and is only ever replaced, not mutated, through UpdateAvailableRoutes, so
        /// code that captured the list earlier keeps a consistent snapshot.
        /// </summary>
        private ImmutableList<EFlightRoute> m_AvailableRoutes = ImmutableList<EFlightRoute>.Empty;
        /// <summary>
        /// True from OnSelectRoute until AfterRouteSelected finishes; while set, saving and the
        /// SID, STAR and route edit commands are disabled.
        /// </summary>
        private bool _isRouteSelectionInProgress;
        private bool m_IsRouteDownloadInProgress;
        private bool m_IsRouteCompareInProgress;

        private AutoRouteViewModel m_AutoRouteViewModel;
        private RouteValidationViewModel m_RouteValidationViewModel;
        /// <summary>
        /// Guards m_RouteCompareGuidCollection, which is touched from the comparison started and
        /// completed handlers as well as the completion check.
        /// </summary>
        private object m_RouteCompareGuidCollection_LockObject = new object();

        private SelnoTix.UIInfrastructure.Interfaces.IModule m_module;
        private bool m_IsRiskAssessmentInProgress;
        /// <summary>
        /// Running counter behind RouteNumber; AddRoutes increments it once per non-null route it
        /// sees, including routes later dropped as invalid or duplicate.
        /// </summary>
        private int m_RouteCount;
        private IPPS8NavLookupService m_NavLookupService;
        private SelnoTix.NavigationDatabase.Route.NavigationManager m_NavManager;
        private SelnoTix.NavigationDatabase.Route.NavigationHandler m_NavHandler;

        /// <summary>
        /// The order here matters. Parent and controller are stored first because the flag lists,
        /// the SelectedRoute setter and draft drawing read them. InitCommands runs before the
        /// selected route is adopted because SaveRouteCommand is used right after. Events are
        /// subscribed last, so no handler runs on a half-built instance.
        /// </summary>
        public SpecificRouteTypeModel(RouteViewModel parent, CRouteDataController controller, SelnoTix.UIInfrastructure.Interfaces.IModule module)
        {
            Parent = parent;
            RouteDataController = controller;
            m_module = module;

            // Both navigation lookups are bound to the controller's departure time;
            // NavLookUpService replaces the lookup service later if the departure time leaves its
            // valid range.
            m_NavLookupService = NavLookupService.Instance(controller.DepartureTime, controller.FlightDataController.User);
            m_NavManager = NavigationDataManagerAccessor.Instance(controller.DepartureTime, false);
            m_NavHandler = m_NavManager.NavigationHandler;
            // Created here rather than at the field so it exists before the comparison events are
            // subscribed further down.
            m_RouteCompareGuidCollection = new Dictionary<Guid, Guid>();

            // None, Default and Fastrouting cannot be toggled by the user, so they never get a
            // checkbox. Default is a combination of flags rather than a single source.
            allSelectableRouteTypes = ((RouteTypeFlags[])Enum.GetValues(typeof(RouteTypeFlags)))
                .Where(x => x != RouteTypeFlags.None
                       && x != RouteTypeFlags.Default
                       && x != RouteTypeFlags.Fastrouting
                ).Select(x => new SelectableRouteTypes(x)).ToList();

            foreach (var t in allSelectableRouteTypes)
            {
                // Each remaining source starts checked when the controller's flags already contain
                // it, so the checkboxes match a flight that was opened with sources set.
                t.IsChecked = SelectedRouteTypes.Contains(t.RouteType);
            }

            InitCommands();

            // Only a route with both airports set is adopted, because list entries and selection
            // logic later read both airports.
            if (FlightSelectedRoute != null && FlightSelectedRoute.DepartureAirport != null && FlightSelectedRoute.DestinationAirport != null)
            {
                SelectedRoute = FlightSelectedRoute;
                // A customised company route is kept as the selection so its edits survive; the
                // re-assignment has the same value as the line above.
                if (FlightSelectedRoute is ECustomFlightRoute customRoute && customRoute.OriginalRoute != null && customRoute.OriginalRoute is ECompanyFlightRoute)
                {
                    SelectedRoute = customRoute;
                }
                // The list is empty at this point, so it becomes exactly the flight's route. The
                // route is published directly rather than through AddRoutes, so it gets no route
                // number, no validation and no CalculatedATCRouteChanged handler here.
                var newAvailableRoutes = AvailableRoutes.Add(SelectedRoute);
                UpdateAvailableRoutes(newAvailableRoutes);
                // Selection runs on a worker task, so it may finish after the constructor has
                // returned.
                SelectRoute(SelectedRoute);

                SaveRouteCommand.RaiseCanExecuteChanged();
            }

            SIDPoints = new List<ASMapLine>();
            STARPoints = new List<ASMapLine>();
            // Each subscription made here has a matching unsubscription in Cleanup.
            controller.RouteChanged += controller_RouteChanged;
            controller.FlightDataController.RouteCompareInProgress += Controller_RouteCompareInProgress;
            controller.FlightDataController.RouteCompareCompleted += Controller_RouteCompareCompleted;
            parent.m_ShowAllRouteTypesEvent += this.ShowAllRouteTypesChanged;
            controller.RouteRunwaysChanged += Controller_RouteRunwaysChanged;

        }

        /// <summary>
        /// Compares by reference: only when the given route is the flight's selected route is the
        /// controller's flight level changed too; any other route only gets the new level on
        /// itself.
        /// </summary>
        public void ChangeFlighLevel(int flightLevel, EFlightRoute route)
        {
            if (route == FlightSelectedRoute)
            {
                FlightSelectedRoute.FlightLevel = flightLevel;
                RouteDataController.SetFlightlevel(flightLevel);
            }
            else
            {
                route.FlightLevel = flightLevel;
            }
        }

        /// <summary>
        /// A runway change re-derives SID, STAR and approach for the flight's route. On the
        /// destination leg the parent is also asked to update the alternate routes' departure
        /// procedures.
        /// </summary>
        private void Controller_RouteRunwaysChanged(object sender, EventArgs e)
        {
            UpdateProceduresForRoute(FlightSelectedRoute);
            if (RouteDataController is CDestinationRouteDataController)
            {
                Parent.UpdateAlternateRoutesDepartureProcedure();
            }
        }

        private void RaiseAllSidStarPropertyChanged()
        {
            RaisePropertyChanged(() => FlightSelectedRoute);

            RaisePropertyChanged(() => ATCRoute);

            RaisePropertyChanged(() => SIDIdentifier);
            RaisePropertyChanged(() => SIDSourceDisplayText);
            RaisePropertyChanged(() => STARIdentifier);
            RaisePropertyChanged(() => STARSourceDisplayText);
        }

        /// <summary>
        /// SID, STAR and approach are updated in that order, because the approach step checks
        /// whether a STAR exists, and the STAR step may have just set or cleared one.
        /// </summary>
        private void UpdateProceduresForRoute(EFlightRoute route)
        {
            if (route == null)
            {
                return;
            }

            UpdateFlightRouteSID(route);

            UpdateFlightRouteSTAR(route);

            UpdateFlightRouteApproach(route);

            RaiseAllSidStarPropertyChanged();
        }

        /// <summary>
        /// Worked case: the route has a SID for runway 27 but the controller's departure runway is
        /// 09. The SID is cleared, and the preferred SID for 09 is applied with a Preferred source.
        /// If no preferred SID is found, or the result still does not match 09, the ATC route items
        /// are rebuilt for the departure runway.
        /// </summary>
        private void UpdateFlightRouteSID(EFlightRoute route)
        {
            if (route == null)
            {
                return;
            }

            //Update SID diagram for preferred SIDSTAR //
            if (route.SID != null)
            {
                // A preferred SID for another runway is cleared first, then replaced with the
                // preferred SID for the current departure runway. GetPreferredSid may return null.
                if (route.SID.RunwayIdentifier != RouteDataController.DepartureRunway?.Identifier)
                {
                    route.SetSID(null, new SidStarSource(ProcedureSourceType.Preferred));
                    route.SetSIDWithSource(GetPreferredSid(route), new SidStarSource(ProcedureSourceType.Preferred));
                }
            }

            // update departure SID
            if ((route.SID == null || route.SID?.RunwayIdentifier != RouteDataController.DepartureRunway?.Identifier))
            {
                RouteDataController.FlightRouteController.UpdateATCRouteItems(route, RouteDataController.DepartureRunway, null);
            }
        }

        /// <summary>
        /// Mirrors the SID handling for the arrival side, comparing the STAR's runway with the
        /// controller's destination runway and using the preferred STAR as replacement.
        /// </summary>
        private void UpdateFlightRouteSTAR(EFlightRoute route)
        {
            if(route == null)
            {
                return;
            }
            //Update STAR diagram for preferred SIDSTAR
            if (route.STAR != null)
            {
                if (route.STAR.RunwayIdentifier != RouteDataController.DestinationRunway?.Identifier)
                {
                    route.SetSTAR(null, new SidStarSource(ProcedureSourceType.Preferred));
                    route.SetSTARWithSource(GetPreferredStar(route), new SidStarSource(ProcedureSourceType.Preferred));
                }
            }

            //Update arriving STAR
            if ((route.STAR == null || route.STAR?.RunwayIdentifier != RouteDataController.DestinationRunway?.Identifier))
            {
                RouteDataController.FlightRouteController.UpdateATCRouteItems(route, null, RouteDataController.DestinationRunway);

                // Rebuilding the items for the arrival runway can give a STAR with no approach.
                // Only in that case is an approach looked up.
                if(route.STAR != null && route.Approach == null)
                {
                    RouteDataController.FlightRouteController.UpdateRouteApproach(route);
                }
            }
        }

        /// <summary>
        /// An approach for another runway is dropped. A preferred approach is looked up only when
        /// the route has no STAR; otherwise the approach stays empty and is left to the ATC route
        /// rebuild below.
        /// </summary>
        private void UpdateFlightRouteApproach(EFlightRoute route)
        {
            if (route == null)
            {
                return;
            }

            if (route.Approach != null)
            {
                if (route.Approach.RunwayIdentifier != RouteDataController.DestinationRunway?.Identifier)
                {
                    route.Approach = null;
                    // Not updating preferred approach if preffered STAR exists
                    if (route.STAR == null)
                    {
                        route.Approach = GetPreferredApproach(route);
                    }
                }
            }

            // This also fires when the approach is null and a destination runway is set. It does
            // not fire when both are null.
            if (route.Approach?.RunwayIdentifier != RouteDataController.DestinationRunway?.Identifier)
            {
                RouteDataController.FlightRouteController.UpdateATCRouteItems(route, null, RouteDataController.DestinationRunway);
            }

        }

        /// <summary>
        /// Each preferred-procedure lookup builds a whole fresh route from the ATC route and keeps
        /// one procedure. Calling SID, STAR and approach in turn builds three routes.
        /// </summary>
        private ISidStarWrapper GetPreferredSid(EFlightRoute flightRoute)
        {
            // A fresh flight route controller is created for every lookup, using the current user,
            // departure time and airports, so the result reflects the controller's state at the
            // time of the call.
            var controller = CreateFlightRouteController();

            var sidStarSpec = GetSidStarCalculationSpecification();
            // The specification carries the controller's current runway identifiers, so the
            // procedure picked matches the runways the caller is comparing against.
            var createResult = controller.CreateFlightRoute(GetFlightRules(), flightRoute.ATCRoute, sidStarSpec);

            return createResult.SID;
        }

        private ISidStarWrapper GetPreferredStar(EFlightRoute flightRoute)
        {
            var controller = CreateFlightRouteController();

            var sidStarSpec = GetSidStarCalculationSpecification();
            var createResult = controller.CreateFlightRoute(GetFlightRules(), flightRoute.ATCRoute, sidStarSpec);

            return createResult.STAR;
        }

        private ISidStarWrapper GetPreferredApproach(EFlightRoute flightRoute)
        {
            var controller = CreateFlightRouteController();

            var sidStarSpec = GetSidStarCalculationSpecification();
            var createResult = controller.CreateFlightRoute(GetFlightRules(), flightRoute.ATCRoute, sidStarSpec);

            return createResult.Approach;
        }

        private IFlightRouteController CreateFlightRouteController()
        {
            var user = RouteDataController.FlightSpecification.User;
            var controller = new SelnoTix.Domain.ASRoute.FlightRouteController.FlightRouteControllerFactory().CreateFlightRouteController(user, RouteDataController.DepartureTime, RouteDataController.DepartureAirport, RouteDataController.DestinationAirport);
            return controller;
        }

        /// <summary>
        /// Unlike SelectedRouteTypes, this does not leave out Default, so the combined Default
        /// value is offered when any of its members is unset.
        /// </summary>
        private IList<RouteTypeFlags> UnSelectedRouteTypes =>
            ((RouteTypeFlags[])Enum.GetValues(typeof(RouteTypeFlags)))
            .Where(m => !RouteDataController.RouteTypeFlags.HasFlag(m))
            .Where(x => x != RouteTypeFlags.None && x != RouteTypeFlags.Fastrouting)
            .ToList();

        /// <summary>
        /// None is always left out on purpose: HasFlag(None) is true for every value, so without
        /// this exclusion None would always count as selected.
        /// </summary>
        private IList<RouteTypeFlags> SelectedRouteTypes =>
            ((RouteTypeFlags[])Enum.GetValues(typeof(RouteTypeFlags)))
            .Where(m => RouteDataController.RouteTypeFlags.HasFlag(m))
            .Where(x => x != RouteTypeFlags.None
                        && x != RouteTypeFlags.Default
                        && x != RouteTypeFlags.Fastrouting).ToList();
        /// <summary>
        /// The same entry objects are returned each time, so bindings to IsChecked see changes made
        /// in AddRoutes.
        /// </summary>
        public IList<SelectableRouteTypes> AllSelectableRouteTypes => allSelectableRouteTypes;
        public string SelectedRouteType
        {
            // The getter always returns a fixed prompt. The combo box shows it as placeholder
            // text, while the setter acts as an "add source" action.
            get
            {
                return "Add Route Source";
            }

            set
            {
                // A null from the binding, text that does not parse as a route type, and a source
                // that is already selected all leave the flags and the list unchanged.
                if (value == null)
                {
                    return;
                }

                // Parsing ignores case, so "custom" parses to Custom; a numeric string that names
                // a defined value also parses.
                if (!Enum.TryParse(value, true, out RouteTypeFlags type))
                {
                    return;
                }

                // With a combined value such as Default, HasFlag is true only when every member
                // bit is already set, so adding Default while one member is missing goes on to set
                // the rest.
                if (RouteDataController.RouteTypeFlags.HasFlag(type))
                {
                    return;
                }

                // Setting the same source twice is ignored by the HasFlag check above, so a
                // refresh is only forced once. Custom routes are never fetched, so no refresh is
                // forced for them.
                RouteDataController.RouteTypeFlags |= type;
                RaisePropertyChanged(() => UnSelectedRouteTypes);
                RaisePropertyChanged(() => SelectedRouteTypes);

                if (type != RouteTypeFlags.Custom)
                {
                    // Deferred to the dispatcher so the property-change notifications go out
                    // before the routes reload.
                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        RouteDataController.ForceRouteRefresh(type);
                    }));
                }

                RaiseSelectedRouteTypesChangedEvent();
            }
        }


        /// <summary>
        /// Created on first use and kept for the lifetime of the view model.
        /// </summary>
        public RelayCommand<string> RemoveSelectedRouteTypeCommand => removeSelectedRouteTypeCommand ??
                                                                      (removeSelectedRouteTypeCommand = new RelayCommand<string>(RemoveRouteType));


        /// <summary>
        /// Created on first use; it can execute only for a non-null route.
        /// </summary>
        public RelayCommand<EFlightRoute> SelectRouteCommand => _selectRouteCommand ?? (_selectRouteCommand = new RelayCommand<EFlightRoute>(SelectRoute, SelectRoute_CanExecute));


        /// <summary>
        /// Unparsable text is ignored. For a combined value such as Default, every member bit is
        /// cleared in one step, and RemoveRoutes later drops routes from each of those sources.
        /// </summary>
        private void RemoveRouteType(string value)
        {
            if (!Enum.TryParse(value, true, out RouteTypeFlags type))
            {
                return;
            }
            // Clearing the flag happens first, then the removal is queued. RemoveRoutes queues
            // again, so the removal runs two dispatcher turns later.
            RouteDataController.RouteTypeFlags &= ~type;// NOT inverts and then AND does the removal
            
            RaisePropertyChanged(() => UnSelectedRouteTypes);
            RaisePropertyChanged(() => SelectedRouteTypes);

            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                RemoveRoutes(type);
            }));

            RaiseSelectedRouteTypesChangedEvent();
        }
        /// <summary>
        /// The parent raises this with the changed property's name as the sender. Only the name the
        /// helper builds for RouteViewModel's ShowAllTypesOfCompanyRoutes property is passed on as
        /// a change notification for the property of the same name here.
        /// </summary>
        private void ShowAllRouteTypesChanged(object sender, System.EventArgs e)
        {
            if(sender != null)
            {
                string str = sender as string;
                if (!string.IsNullOrEmpty(str))
                {
                    if (str == AS.WPF.PropertyNameHelper.GetClassAndPropertyName<RouteViewModel, bool>(t => ShowAllTypesOfCompanyRoutes))
                    {
                        RaisePropertyChanged(() => ShowAllTypesOfCompanyRoutes);
                    }
                }
            }
        }

        /// <summary>
        /// SelectedRoute is raised for every sender first. Everything after that reacts only to
        /// this view model's own controller: a route in the arguments becomes the list selection,
        /// and the setter redraws its draft; without a route, the flight rules are recomputed from
        /// the current selection.
        /// </summary>
        private void controller_RouteChanged(object sender, RouteChangedEventArgs args)
        {
            RaisePropertyChanged(() => SelectedRoute);

            if (sender != null && sender == RouteDataController)
            {
                if (args?.Route != null)
                {
                    var newSelectedRoute = args.Route;
                    if (SelectedRoute != newSelectedRoute)
                    {
                        SelectedRoute = newSelectedRoute;
                    }
                }
                else
                {
                    UpdateFlightRulesForFlight(SelectedRoute);
                }

                var fs = RouteDataController.FlightSpecification;
                // A VFR-then-IFR flight needs the IFR marker in its ATC route. When it is missing,
                // the route is rebuilt from the flight log's calculated ATC route.
                if (fs?.FlightRules is VFRThenIFRFlightRule && !FlightSelectedRoute.ATCRoute.Contains(" IFR"))
                {
                    var flightLog = RouteDataController.FlightDataController.FlightLog;
                    var newAtcRte = fs.FlightRules.FormatATCRoute(flightLog.CalculatedATCRoute);
                    RouteDataController.FlightRouteController.UpdateATCRouteItems(FlightSelectedRoute, newAtcRte, GetSidStarCalculationSpecification(), false); 
                }

                // On a PDP leg any route change flags the parent with the route-changed PDP error
                // text.
                if(sender is CPDPRouteDataController)
                {
                    NotifyPDPRouteHasChanged();
                }
            }
        }

        /// <summary>
        /// The progress flag is a single bool shared by all comparisons; the Guid registry below is
        /// what tracks how many comparisons are running.
        /// </summary>
        private void Controller_RouteCompareInProgress(object sender, RouteCompareEventArgs args)
        {
            IsRouteCompareInProgress = true;

            var guid = args.Guid;
            RegisterRouteCompareProcess(guid);

            var progressGuid = RouteCompareRunning;
            // Each comparison gets its own progress key, so concurrent comparisons start and end
            // separate progress entries.
            if (args != null && args.Guid != Guid.Empty)
            {
                progressGuid = RouteCompareRunning + "_" + args.Guid.ToString();
            }

            // The flight's Gufi is passed along, so the progress entry is tied to this flight.
            ASLoadHelper.StartManualIndeterminateLoad(progressGuid, Strings.SpecificRouteTypeViewModel_ROUTE_COMPARE_RUNNING, this.Parent.FlightDataController.FlightSpec.Gufi);
        }

        /// <summary>
        /// Each completion ends its own progress entry using the same key rule as the started
        /// handler, so started and ended entries pair up per Guid.
        /// </summary>
        private void Controller_RouteCompareCompleted(object sender, RouteCompareEventArgs args)
        {
            IsRouteCompareInProgress = false;
            var guid = args.Guid;
            UnregisterRouteCompareProcess(guid);

            var progressGuid = RouteCompareRunning;
            if (args != null && args.Guid != Guid.Empty)
            {
                progressGuid = RouteCompareRunning + "_" + args.Guid.ToString();
            }

            ASLoadHelper.LoadEnded(progressGuid, this.Parent.FlightDataController.FlightSpec.Gufi);
            // The list is republished only after the last running comparison ends, and this waits
            // on the UI thread.
            if (AreAnyRouteCompareProcessesRunning() == false)
            {
                DispatcherHelper.UIDispatcher.Invoke(new Action(() =>
                {
                    RaisePropertyChanged(() => AvailableRoutes);
                }));
            }
        }

        /// <summary>
        /// Used as a set of running comparison Guids; key and value are the same Guid.
        /// </summary>
        Dictionary<Guid, Guid> m_RouteCompareGuidCollection;

        private void RegisterRouteCompareProcess(Guid guid)
        {
            // The ContainsKey check outside the lock only skips a duplicate key; Add under the
            // lock would throw on a duplicate.
            if (m_RouteCompareGuidCollection.ContainsKey(guid))
            {
                return;
            }

            lock (m_RouteCompareGuidCollection_LockObject)
            {
                m_RouteCompareGuidCollection.Add(guid, guid);
            }
        }

        /// <summary>
        /// A Guid that was never registered, or was already removed, is ignored.
        /// </summary>
        private void UnregisterRouteCompareProcess(Guid guid)
        {
            if (!m_RouteCompareGuidCollection.ContainsKey(guid))
            {
                return;
            }

            lock (m_RouteCompareGuidCollection_LockObject)
            {
                m_RouteCompareGuidCollection.Remove(guid);
            }
        }

        /// <summary>
        /// Read under the lock, so the answer reflects registrations and removals made on other
        /// threads.
        /// </summary>
        private bool AreAnyRouteCompareProcessesRunning()
        {
            lock (m_RouteCompareGuidCollection_LockObject)
            {
                if (m_RouteCompareGuidCollection.Any())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Queued on the UI dispatcher, so the list is read and replaced on the UI thread. Worked
        /// case: removing a source T drops every listed route whose source is T, except the
        /// flight's selected route while both its airport identifiers still match the controller's
        /// airports, compared without regard to case.
        /// </summary>
        public void RemoveRoutes(RouteTypeFlags routeType)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                if (AvailableRoutes == null)
                    return;

                List<EFlightRoute> routesToRemove = new List<EFlightRoute>();

                foreach (EFlightRoute route in this.AvailableRoutes)
                {
                    // The flight-selected route stays only while its airports still match the
                    // controller's. A selected route left over from an earlier city pair can be
                    // removed.
                    if (route != FlightSelectedRoute
                        || (string.Equals(route.DepartureAirport.Airport.Identifier, RouteDataController.DepartureAirport.Identifier, StringComparison.OrdinalIgnoreCase) == false || string.Equals(route.DestinationAirport.Airport.Identifier, RouteDataController.DestinationAirport.Identifier, StringComparison.OrdinalIgnoreCase) == false))
                    {
                        // HasFlag lets a combined value such as Default remove every member source
                        // in one call. A route with no source is never removed.
                        if ((route.RouteSource != null) &&
                            (routeType.HasFlag(route.RouteSource.RouteType)))
                        {
                            routesToRemove.Add(route);
                        }

                    }
                }

                // The removal builds a new list from the current one, so any routes added between
                // queuing and running are kept.
                var newAvailableRoutes = this.AvailableRoutes.RemoveRange(routesToRemove);
                UpdateAvailableRoutes(newAvailableRoutes);
            }));
        }

        /// <summary>
        /// Clears and reloads all routes
        /// </summary>
        private void ReloadAllRoutes()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                ClearRoutes();
                RouteDataController.ForceRouteRefresh();
            }));
        }

        /// <summary>
        /// Unlike ClearRoutes, this empties the list synchronously on the calling thread rather
        /// than through the dispatcher.
        /// </summary>
        public void ClearSelectedAndAvailableRoutes()
        {
            SelectRoute(null);
            UpdateAvailableRoutes(ImmutableList<EFlightRoute>.Empty);
        }

        /// <summary>
        /// Queued on the UI dispatcher. With clearCustoms the list is emptied at once, with none of
        /// the per-route steps of the plain branch; the plain branch also removes dropped routes
        /// from the map and brings kept routes to the controller's flight level.
        /// </summary>
        public void ClearRoutes(bool clearCustoms = false)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                if (AvailableRoutes == null)
                    return;

                if (clearCustoms)
                {
                    UpdateAvailableRoutes(ImmutableList<EFlightRoute>.Empty);
                }
                else
                {
                    // Custom and Fastrouting routes always survive a plain clear. The selected
                    // route survives only if its airports are the same objects as the
                    // controller's, because this uses reference equality and not identifier
                    // comparison.
                    var routesToKeep =
                        AvailableRoutes.Where(r =>
                            r != null &&
                            (
                                (r.RouteSource != null &&
                                (r.RouteSource.Equals(ERouteSource.CustomRouteSource) ||
                                r.RouteSource.Equals(FastroutingGenerator.RouteSource)))
                            ||
                                r == FlightSelectedRoute && r.DepartureAirport != null && r.DestinationAirport != null &&
                                r.DepartureAirport.Airport == RouteDataController.DepartureAirport &&
                                r.DestinationAirport.Airport == RouteDataController.DestinationAirport
                            )).ToList();

                    // Except compares with default equality, so every listed route not in
                    // routesToKeep is treated as removed.
                    var routesToBeRemoved = this.AvailableRoutes.Except(routesToKeep);
                    foreach (var routeToBeRemoved in routesToBeRemoved)
                    {
                        if (routeToBeRemoved == FlightSelectedRoute)
                        {
                            SelectRoute(null);
                        }

                        Parent.FlightDataController.RemoveRouteFromMapVisualisationRoutes(routeToBeRemoved);
                    }

                    foreach (var route in routesToKeep) // Update FL on existing Compare Routes
                    {
                        // Validation is reset only for routes whose flight level actually changes,
                        // because results obtained at the old level no longer apply.
                        if (route.FlightLevel != RouteDataController.Flightlevel)
                        {
                            route.ValidationState = new ERouteValidationState();
                        }
                        route.FlightLevel = RouteDataController.Flightlevel;
                    }

                    // A fresh list is built from the kept routes, so their order stays the same as
                    // in the old list.
                    var newAvailableRoutes = ImmutableList<EFlightRoute>.Empty.AddRange(
                        routesToKeep);
                    UpdateAvailableRoutes(newAvailableRoutes);
                }

            }));
        }

        public RelayCommand FetchRoutesCommand { get; set; }

        /// <summary>
        /// Compares every route currently listed; AvailableRoutes is read once, so routes added
        /// after the call are not part of this comparison.
        /// </summary>
        private void StartRouteCompareCommand_Execute()
        {
            // The second argument tells the comparison whether this leg is the destination leg.
            RouteDataController.FlightDataController.CompareRoutesAsync(AvailableRoutes, RouteDataController is CDestinationRouteDataController);
        }

        /// <summary>
        /// Comparison needs a flight specification and destination airport, and is not offered for
        /// re-clearance flights.
        /// </summary>
        private bool StartRouteCompareCommand_CanExecute()
        {
            if (IsViewmodelValid() == false)
            {
                return false;
            }

            if (RouteDataController.FlightSpecification.IsReclearenceFlight == true)
            {
                return false;
            }

            return true;
        }

        public RelayCommand StartRouteCompareCommand { get; set; }

        /// <summary>
        /// Queued on the dispatcher: a plain clear, which keeps custom and Fastrouting routes,
        /// followed by a forced refresh from the controller.
        /// </summary>
        private void FetchRoutesCommand_Execute()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                ClearRoutes();
                RouteDataController.ForceRouteRefresh(true);
            }));
        }

        /// <summary>
        /// Fetching is blocked while a download runs, on PDP and re-clearance legs, and when no
        /// route source is selected, because a refresh with a flag value of None would have no
        /// source to fetch from.
        /// </summary>
        private bool FetchRoutesCommand_CanExecute()
        {
            if (IsViewmodelValid() == false)
            {
                return false;
            }

            if (RouteDataController.FlightSpecification.IsReclearenceFlight == true)
            {
                return false;
            }

            if (RouteDataController is CPDPRouteDataController)
            {
                return false;
            }

            if (IsRouteDownloadInProgress == true)
            {
                return false;
            }

            if (RouteDataController.RouteTypeFlags == RouteTypeFlags.None)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Must run before anything calls RaiseCanExecuteChanged on these commands, as the
        /// constructor does with SaveRouteCommand. The edit commands are not made here; they are
        /// created lazily, which is why IsRouteSelectionInProgress uses null-conditional calls on
        /// them.
        /// </summary>
        private void InitCommands()
        {
            ValidateRouteCommand = new RelayCommand<EFlightRoute>(ValidateRoute, ValidateRoute_CanExecute);
            SelectAndViewRouteCommand = new RelayCommand<EFlightRoute>(SelectAndViewRoute, SelectAndViewRoute_CanExecute);

            ActivateFastRoutingRouteCommand = new RelayCommand(ActivateFastRoutingRoutes, ActivateFastRoutingRoutes_CanExecute);
            VisualizeRouteCommand = new RelayCommand<EFlightRoute>(VisualizeRoute, VisualizeRoute_CanExecute);

            SaveRouteCommand = new RelayCommand<EFlightRoute>(ShowSaveRouteWindow, SaveRouteCommand_CanExecute);
            SaveRouteWithTypeAndVariantCommand = new RelayCommand(SaveRouteWithTypeAndVariant, CanSaveRouteWithTypeAndVariant);
            CancelSaveRouteCommand = new RelayCommand(CancelSaveRoute, CanCancelSaveRoute);

            CreateNewRouteCommand = new RelayCommand(CreateCustomRoute, CreateNewRouteCommand_CanExecute);
            FetchRoutesCommand = new RelayCommand(FetchRoutesCommand_Execute, FetchRoutesCommand_CanExecute);
            StartRouteCompareCommand = new RelayCommand(StartRouteCompareCommand_Execute, StartRouteCompareCommand_CanExecute);

            ToggleShowSelectedATCRouteTypeCommand = new RelayCommand(ToggleShowSelectedATCRouteType);
            ToggleShowATCRouteTypeCommand = new RelayCommand<EFlightRoute>(ToggleShowATCRouteType);

            GenerateAutoRouteCommand = new RelayCommand(GenerateAutoRoute, GenerateAutoRoute_CanExecute);
            LaunchRiskAssessment = new RelayCommand(LaunchRiskAssessmentWeb, LaunchRiskAssessment_CanExecute);

            // Ctrl+R fetches, Ctrl+S saves, Ctrl+N creates a route and Ctrl+G generates an auto
            // route; each listener is given the command instance created just above.
            KeyboardEventListener.Instance.BeginListeningCtrlKey('R', FetchRoutesCommand, this, module: m_module);
            KeyboardEventListener.Instance.BeginListeningCtrlKey('S', SaveRouteCommand, this, module: m_module);
            KeyboardEventListener.Instance.BeginListeningCtrlKey('N', CreateNewRouteCommand, this, module: m_module);
            KeyboardEventListener.Instance.BeginListeningCtrlKey('G', GenerateAutoRouteCommand, this, module: m_module);
        }

        /// <summary>
        /// A null route makes the edit window start a new custom route; tab 1 is the route tab, and
        /// focus goes to the ATC route text.
        /// </summary>
        private void CreateCustomRoute()
        {
            EditRouteAndSelectSIDSTAR(null, 1 /*Route tab*/, FocusedField.ATCRouteString);
        }

        /// <summary>
        /// New custom routes need a valid flight and are not offered for re-clearance flights or on
        /// PDP legs.
        /// </summary>
        private bool CreateNewRouteCommand_CanExecute()
        {
            if (IsViewmodelValid() == false)
            {
                return false;
            }

            if (RouteDataController.FlightSpecification.IsReclearenceFlight == true)
            {
                return false;
            }

            if (RouteDataController is CPDPRouteDataController)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Shown modally, so this call returns only after the auto-route view is closed; the shared
        /// AutoRouteViewModel is created on first use.
        /// </summary>
        private void GenerateAutoRoute()
        {
            var routeUC = new SelnoTix.FlightPlanning.View.CustomAutoRouteView(AutoRouteViewModel);
            routeUC.ShowModal();
        }

        
        private bool GenerateAutoRoute_CanExecute() { return true; }


        private bool ValidateRoute_CanExecute(EFlightRoute route)
        {
            if (route == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The parent validates first, then the result shown here is reset. The validation window
        /// opens only when region validity is explicitly false; a null value, meaning no region
        /// result, opens nothing.
        /// </summary>
        public void ValidateRoute(EFlightRoute route)
        {
            Parent?.ValidateRoute(route, this);

            NMValidationResult = null;

            if (route == null) return;

            if (route.ValidationState.IsRegionValid != null
                && route.ValidationState.IsRegionValid.Value == false)
            {
                ShowValidationWindow(route);
            }
        }

        private bool SelectAndViewRoute_CanExecute(EFlightRoute route)
        {
            return true;
        }

        /// <summary>
        /// RouteDetailsVisible is set in the selection callback, which runs on the worker task
        /// after selection has finished.
        /// </summary>
        public void SelectAndViewRoute(EFlightRoute route)
        {
            SelectRouteWithCallback(route, (selectedRoute) =>
            {
                RouteDetailsVisible = true;
            });
        }

        /// <summary>
        /// Builds the ATC flight plan text for the window from the newest navigation data set valid
        /// at departure time. It stops with an info message if no flight log can be built for the
        /// route.
        /// </summary>
        private void ShowValidationWindow(EFlightRoute route)
        {
            var routeDataController = RouteDataController;
            var fldController = routeDataController.FlightDataController;
            var departureTime = fldController.DepartureTime;
            var navDataHandler = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(departureTime);
            var routeTester = RouteTester.RouteTester.Instance(navDataHandler);

            var dtoFLInfo = GetDtoFlightLog(route, routeDataController);
            if (dtoFLInfo == null)
            {
                CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.Info, "An error occurred getting the ATC FPL string for this flight.", fldController?.FlightSpec?.UniqueId);
                return;
            }

            // On the destination leg, the two airport designator flags are copied from the flight
            // specification onto the shared route tester before the flight plan text is generated.
            if (routeDataController is CDestinationRouteDataController)
            {
                var fs = fldController.FlightSpec;
                routeTester.ShouldZZZZBeUsedAsDepartureAirportDesignator = fs.ShouldZZZZBeUsedAsDepartureAirportDesignator;
                routeTester.ShouldZZZZBeUsedAsDestinationAirportDesignator = fs.ShouldZZZZBeUsedAsDestinationAirportDesignator;
            }

            var atcFPL = routeTester.GetATCFPL(fldController.User, dtoFLInfo);
            this.RouteValidationViewModel.AtcFlightplan = atcFPL;
            // The errors shown come from the route's stored validation state, that is, from an
            // earlier validation run.
            RouteValidationViewModel.NMValidationResult = new NMValidationResult
            {
                ValidationErrors = route.ValidationState.NMValidationErrors,
                InputErrors = route.ValidationState.NMInputErrors,
            };

            ShowRouteValidationWindow();
        }

        /// <summary>
        /// The window's validation command runs before the window is shown, so it opens with fresh
        /// results for the flight plan set above.
        /// </summary>
        private void ShowRouteValidationWindow()
        {
            var routeUC = new RouteValidationWindow(RouteValidationViewModel);
            RouteValidationViewModel.ValidateRouteCommand.Execute(null);
            routeUC.ShowModal();
        }

        /// <summary>
        /// Returns a DTO FlightLog object, or null if this is not possible (ATC Route is not available, etc)
        /// </summary>
        /// <returns></returns>
        private EDTOFlightLog GetDtoFlightLog(EFlightRoute route, CRouteDataController routeDataController)
        {
            #region Preconditions

            if (route == null)
            {
                s_Log.Debug("GetDtoFlightLog method - Route is not set (null)");
                return null;
            }

            if (routeDataController == null)
            {
                s_Log.Debug("GetDtoFlightLog method - RouteDataController is not set (null)");
                return null;
            }

            var flightDataController = routeDataController.FlightDataController;
            if (flightDataController == null)
            {
                s_Log.Debug("GetDtoFlightLog method - FlightDataController is not set (null)");
                return null;
            }

            var flightSpec = flightDataController.FlightSpec;
            if (flightSpec == null)
            {
                s_Log.Debug("GetDtoFlightLog method - Flight specification is not set (null)");
                return null;
            }

            // The ATC route text comes from the validation manager and honours the flight
            // specification's flag for filing the specified ATC routing.
            var atcRoute = SelnoTix.Domain.ASFlight.Mediator.Validation.MNMFlightValidationManager.Instance().GetATCRoute(flightSpec, route, flightSpec.UseSpecifiedATCRoutingForFiling);
            if (string.IsNullOrEmpty(atcRoute))
            {
                s_Log.Debug("GetDtoFlightLog method - ATCRoute is not set (null or empty)");
                return null;
            }

            if (flightSpec.User == null)
            {
                s_Log.Debug("GetDtoFlightLog method - FlightSpec.User is not set (null)");
                return null;
            }

            if (flightSpec.Aircraft == null)
            {
                s_Log.Debug("GetDtoFlightLog method - FlightSpec.Aircraft is not set (null)");
                return null;
            }

            // A flight level of zero or below means no level has been entered, so no flight log
            // can be built.
            if (route.FlightLevel <= 0)
            { 
                s_Log.Debug("GetDtoFlightLog method - route.Flightlevel is not set (<=0)");
                return null;
            }
            #endregion // Preconditions

            // The F999 placeholder level is replaced with F400 before the flight log is built. A
            // speed/level group gets N0400 as well, so a string like "/F999" becomes "/N0400F400".
            atcRoute = atcRoute.Replace("/F999", "/N0400F400");
            // This pass must come after the first: run first, it would turn "/F999" into "/F400"
            // and the speed group would never be added. Any "F999" left, not preceded by a slash,
            // becomes "F400".
            atcRoute = atcRoute.Replace("F999", "F400");

            // The flight log combines the controller's airports and departure time with the
            // route's level, distance, time and flight rules, plus the Item 18 text of the flight
            // specification.
            var dtoFlightLog = SelnoTix.Domain.ASFlight.Mediator.Validation.MNMFlightValidationManager.Instance().GetDTOFlightLog(flightSpec, route.FlightLevel, routeDataController.DepartureAirport, routeDataController.DestinationAirport, routeDataController.DepartureTime, atcRoute, flightSpec.ATCOtherInfoItem18.ToString(), route.RouteDistance, route.RouteTime, route.FlightRules);
            if (dtoFlightLog == null)
            {
                s_Log.Debug("GetDtoFlightLog method - Empty result (null) returned from MNMFlightValidationManager.GetDTOFlightLog");
                return null;
            }

            return dtoFlightLog;
        }

        /// <summary>
        /// Requires a controller with a flight specification and a destination airport; the
        /// departure airport is not checked here.
        /// </summary>
        private bool IsViewmodelValid()
        {
            if (RouteDataController == null ||RouteDataController.FlightSpecification == null ||RouteDataController.DestinationAirport == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the user's configuration on every evaluation. It needs both risk assessment
        /// credentials, no run already in progress, a flight-selected route with waypoints, and a
        /// flight that is not local, not a re-clearance and not on a PDP leg.
        /// </summary>
        private bool LaunchRiskAssessment_CanExecute()
        {
            if(m_IsRiskAssessmentInProgress == true)
            {
                return false;
            }

            if (IsViewmodelValid() == false)
            {
                return false;
            }

            var config = ConfigurationHelper.GetConfiguration(RouteDataController.FlightSpecification.User);
            var riskAssessmentUser = config.RiskAssessment.User;
            var riskAssessmentPassword = config.RiskAssessment.Password;

            if (string.IsNullOrEmpty(riskAssessmentUser)
                || string.IsNullOrEmpty(riskAssessmentPassword)
                || RouteDataController.FlightSpecification.IsLocalFlight
                || RouteDataController.FlightSpecification.IsReclearenceFlight
                || RouteDataController is CPDPRouteDataController)
            {
                return false;
            }

            if (FlightSelectedRoute == null || FlightSelectedRoute.RouteWaypoints == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saving is also blocked while a selection is in progress; the IsRouteSelectionInProgress
        /// setter re-raises CanExecuteChanged so the button updates when selection ends.
        /// </summary>
        private bool SaveRouteCommand_CanExecute(EFlightRoute route)
        {
            if (IsViewmodelValid() == false)
            {
                return false;
            }

            if (route == null)
            {
                return false;
            }

            if (IsRouteSelectionInProgress)
            {
                return false;
            }

            if (RouteDataController.FlightSpecification.IsReclearenceFlight == true)
            {
                return false;
            }

            if (RouteDataController is CPDPRouteDataController)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Fast routing is refused while a run is in progress, without a valid flight, on
        /// re-clearance flights and on PDP legs.
        /// </summary>
        private bool ActivateFastRoutingRoutes_CanExecute()
        {
            if (IsFastroutingInProgress == true
                || IsViewmodelValid() == false)
            {
                return false;
            }

            if (RouteDataController.FlightSpecification.IsReclearenceFlight == true)
            {
                return false;
            }

            if (RouteDataController is CPDPRouteDataController)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The message is sent through the default MVVM Light messenger; whoever handles it invokes
        /// HandleRiskAssessmentCallback with the result.
        /// </summary>
        public void LaunchRiskAssessmentWeb()
        {
            try
            {
                // The flag is cleared by the callback and not at the end of this method. Until the
                // result message comes back, the command cannot execute, which stops it being
                // opened twice.
                m_IsRiskAssessmentInProgress = true;
                var openRiskAssessmentMessage = new NotificationMessageAction<OpenRiskAssessmentMessage>(this, "", this.HandleRiskAssessmentCallback);
                Messenger.Default.Send(openRiskAssessmentMessage);
            }
            catch (Exception ex)
            {
                m_IsRiskAssessmentInProgress = false;
                throw ex;
            }
        }

        /// <summary>
        /// RA returns the result after some time. Update project after the result returns
        /// </summary>
        /// <param name="message"></param>
        private void HandleRiskAssessmentCallback(OpenRiskAssessmentMessage message)
        {
            try
            {
                if (message.Result == MessageResult.Cancel)
                {
                    return;
                }
                RouteDataController.FlightDataController.UpdateRiskAssesments();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_IsRiskAssessmentInProgress = false;
            }
        }

        void UpdateCustomRoute(EFlightRoute editedRoute, EFlightRoute originalRoute)
        {
            // Compared by reference; only the flight's selected route passes its new level on to
            // the controller, and this happens before the route is rebuilt.
            if (FlightSelectedRoute == originalRoute)
            {
                FlightSelectedRoute.FlightLevel = editedRoute.FlightLevel;
                RouteDataController.SetFlightlevel(editedRoute.FlightLevel);
            }

            // SID and STAR are removed before the ATC route is reapplied, so the update builds the
            // route without the old procedures. The edited ones are then restored afterwards with
            // their sources.
            originalRoute.RemoveSid();
            originalRoute.RemoveStar();

            var sidStarSpec = GetSidStarCalculationSpecification();
            RouteDataController.FlightRouteController.UpdateATCRouteItems(originalRoute, editedRoute.ATCRoute, sidStarSpec, false);

            originalRoute.SetSIDWithSource(editedRoute.SID, editedRoute.SidSource);
            originalRoute.SetSTARWithSource(editedRoute.STAR, editedRoute.StarSource);
            originalRoute.Approach = editedRoute.Approach;

            originalRoute.FlightLevel = editedRoute.FlightLevel;
            // The calculated ATC route is reset to the new text, so the calculated view and the
            // original view agree after an edit.
            originalRoute.CalculatedATCRoute = originalRoute.ATCRoute;
            // Runways are then taken from the rebuilt route unless the flight specification blocks
            // runway updates.
            UpdateRunwaysFromFlightRoute(originalRoute);

            // The edited route is compared again on its own, without a full route comparison.
            RouteDataController.CompareSingleRoute(originalRoute);

            // Only the flight-selected route forces a full recalculation; editing a comparison
            // route only re-compares it.
            if (originalRoute == FlightSelectedRoute)
            {
                RouteDataController.FlightDataController.ForceRecalculation();
            }
        }

        /// <summary>
        /// The controller turns the edited route into a new custom route. Its SID and STAR are kept
        /// but re-set with the edited route's sources, so the source labels shown to the user carry
        /// over.
        /// </summary>
        void AddCustomRoute(EFlightRoute editedRoute)
        {
            var newRoute = RouteDataController.CreateCustomRoute(editedRoute);
            newRoute.SetSIDWithSource(newRoute.SID, editedRoute.SidSource);
            newRoute.SetSTARWithSource(newRoute.STAR, editedRoute.StarSource);
            RouteDataController.AddCustomRoute(newRoute);
        }

        /// <summary>
        /// The public entry repeats the CanExecute check, so a direct call is also refused in the
        /// blocked cases. The flag is cleared in finally, even when fast routing throws.
        /// </summary>
        public void ActivateFastRoutingRoutes()
        {
            if (ActivateFastRoutingRoutes_CanExecute() == false)
            {
                return;
            }

            using (var waitCursor = new WindowWaitCursor())
            {
                try
                {
                    IsFastroutingInProgress = true;
                    RouteDataController.StartFastRouting();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    IsFastroutingInProgress = false;
                }
            }
        }

        public bool IsFastroutingInProgress { get; set; }

        /// <summary>
        /// The save fields are reset before new values are proposed. The variant is proposed only
        /// when a route already exists for the city pair; otherwise it stays empty. The route type
        /// is taken from the aircraft when it has one.
        /// </summary>
        private void ShowSaveRouteWindow(EFlightRoute route)
        {
            ResetSaveRouteVariables();
            var window = new SaveRouteWindow(this);
            SaveRouteValue = route;
            SaveSIDIdent = route.SID?.Identifier ?? string.Empty;
            SaveSTARIdent = route.STAR?.Identifier ?? string.Empty;

            // Propose a new variant for the route.
            SaveRouteVariant = RouteDataController.DoesCityPairRouteExist(route) ? RouteDataController.GetNextRouteVariant(route) : "";

            // Propose the default value
            if (IsViewmodelValid() == true)
            {
                if (RouteDataController.FlightSpecification.Aircraft != null
                    && !string.IsNullOrEmpty(RouteDataController.FlightSpecification.Aircraft.RouteType))
                {
                    SaveRouteType = RouteDataController.FlightSpecification.Aircraft.RouteType;
                }
            }

            window.ShowModal();
        }

        private void raiseSaveRouteRequestReceivedEvent()
        {
            if (this.SaveRouteRequestReceived != null)
            {
                this.SaveRouteRequestReceived(this, null);
            }
        }

        private void RaiseSelectedRouteTypesChangedEvent()
        {
            if (this.SelectedRouteTypesChanged != null)
            {
                this.SelectedRouteTypesChanged(this, null);
            }
        }

        /// <summary>
        /// SID and STAR identifiers are stored only when their save checkboxes are on; otherwise
        /// empty strings are passed.
        /// </summary>
        public void SaveRouteWithTypeAndVariant()
        {
            var sidIdent = "";
            if (SaveSIDIdentInRouteDatabase)
            {
                sidIdent = SaveSIDIdent;
            }

            var starIdent = "";
            if (SaveSTARIdentInRouteDatabase)
            {
                starIdent = SaveSTARIdent;
            }

            RouteDataController.SaveRouteWithTypeAndVariant(SaveRouteValue, SaveRouteType, SaveRouteVariant, SaveRouteRemarks, sidIdent, starIdent);

            SaveRouteWindowState = Microsoft.Windows.Controls.WindowState.Closed;
        }

        public void CancelSaveRoute()
        {
            SaveRouteWindowState = Microsoft.Windows.Controls.WindowState.Closed;
        }

        /// <summary>
        /// The two checkbox defaults come from the user's feature configuration; every other field
        /// is cleared.
        /// </summary>
        private void ResetSaveRouteVariables()
        {
            SaveRouteValue = null;
            SaveSIDIdentInRouteDatabase = ConfigurationHelper.GetConfiguration(RouteDataController.User).Features.SaveSIDIdentInRouteDatabaseBool;
            SaveSIDIdent = "";
            SaveSTARIdentInRouteDatabase = ConfigurationHelper.GetConfiguration(RouteDataController.User).Features.SaveSTARIdentInRouteDatabaseBool;
            SaveSTARIdent = "";
            SaveRouteVariant = "";
            SaveRouteType = "";
            SaveRouteRemarks = "";
        }

        private bool CanSaveRouteWithTypeAndVariant()
        {
            return true;
        }

        private bool CanCancelSaveRoute()
        {
            return true;
        }

        public void VisualizeRoute(EFlightRoute route)
        {
            RouteDataController.VisualizeRoute(route);
        }

        public bool VisualizeRoute_CanExecute(EFlightRoute route)
        {
            if (route == null)
            {
                return false;
            }

            if (RouteDataController.FlightDataController.FlightSpec == null ||
                RouteDataController.FlightDataController.FlightSpec.IsReclearenceFlight)
            {
                return false;
            }

            return true;
        }

        private bool IsAutoValidatinDisabled()
        {
            // Only the case-insensitive text "true" disables validation; any other value or a
            // missing setting leaves it on.
            var disableValidationConfigValue = System.Configuration.ConfigurationManager.AppSettings["disableValidation"];
            if (!string.IsNullOrEmpty(disableValidationConfigValue))
            {
                if (disableValidationConfigValue.ToLower() == "true")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Wraps the route in a one-item batch, so it takes the single-route path in AddRoutes,
        /// which can auto-select a custom or Fastrouting route.
        /// </summary>
        public void AddRoute(EFlightRoute routeToAdd)
        {
            var newRoutes = new List<EFlightRoute>() { routeToAdd };
            AddRoutes(newRoutes);
        }

        /// <summary>
        /// The sequence must not be null; an empty one returns before any state changes.
        /// </summary>
        public void AddRoutes(IEnumerable<EFlightRoute> routes)
        {
            if (routes.Any() == false)
            {
                return;
            }

            // Check Route Source if route to add should be shown.
            // if route should not be shown, return
            var routeSource = routes.First().RouteSource;
            // Only the first route's source decides whether the whole batch is shown, so a batch
            // is expected to come from a single source. Default-group sources the user has
            // deselected are dropped; an unselected Custom source instead turns the Custom
            // checkbox on and the batch is still added.
            if (routeSource != null)
            {
                // RouteTypeFlags.Default is a combined flag, so HasFlag tests whether this source
                // is one of the default group.
                if (RouteTypeFlags.Default.HasFlag(routeSource.RouteType)
                    && !RouteDataController.RouteTypeFlags.HasFlag(routeSource.RouteType))
                {
                    return;
                }

                if (routeSource.RouteType == RouteTypeFlags.Custom
                    && !RouteDataController.RouteTypeFlags.HasFlag(routeSource.RouteType))
                {
                    // This sets UI Route Type to Include Custom Routes.
                    // Source is already CustomRoute.
                    allSelectableRouteTypes.First(t => t.RouteType == RouteTypeFlags.Custom).IsChecked = true;
                }
            }

            // Working on a local copy of the immutable list means nothing is published until
            // UpdateAvailableRoutes at the end, so readers on other threads never see a half-built
            // list.
            var newAvailableRoutes = AvailableRoutes; // AvailableRoutes is immutable list, so it is thread safe.

            #region QA Workaround - to show non validated routes

            bool _TreatValidRoutesAsInvalid = IsAutoValidatinDisabled();
            if (RouteDataController is CPDPRouteDataController)
            {
                _TreatValidRoutesAsInvalid = true;
            }

            #endregion

            var fs = RouteDataController.FlightSpecification;
            // Read once for the whole batch, so every route in it gets the same missed approach
            // setting.
            var shouldUseMissedApproachForAlternateRoutes = ConfigurationHelper.GetConfiguration(RouteDataController.User).Features.ShouldUseMissedApproachForAlternateRoutesBool;
            var validRoutes = new List<EFlightRoute>();
            var inputRoutes = routes as EFlightRoute[] ?? routes.ToArray();

            foreach (var inputRoute in inputRoutes)
            {
                if (inputRoute == null)
                {
                    continue;
                }

                // Route numbers only grow for the life of this view model and are never reused,
                // even after routes are removed or cleared.
                inputRoute.RouteNumber = m_RouteCount++;
                // The parameterless overload derives the type from the controller's class, so
                // every route in a batch gets this leg's type whatever its airports.
                inputRoute.SpecificRuteType = GetSpecificRoutetype();
                // Missed approach handling runs before validation, so the SID it sets is part of
                // the route that gets resolved and checked.
                FlightRouteExtensionMethods.UpdateRouteWithMissedApproach(fs, inputRoute, shouldUseMissedApproachForAlternateRoutes);

                // Company, custom and Fastrouting routes are kept even when their ATC route cannot
                // be resolved, so the user can still see and fix them. Other sources are dropped
                // if they do not resolve.
                if (IsRouteValid(inputRoute)
                    || inputRoute is ECompanyFlightRoute
                    || inputRoute is ECustomFlightRoute
                    || inputRoute.RouteSource == ERouteSource.FastroutingRouteSource)
                {
                    // Worked case: the list already holds a company route with FMSId "R1" and an
                    // incoming company route has "R1 ". After trimming they match, so the incoming
                    // route is not added to validRoutes.
                    var isCompanyRoute = inputRoute is ECompanyFlightRoute;
                    // A company route counts as a duplicate when its FMSId matches one already
                    // listed; routes with an empty FMSId are never treated as duplicates. Only the
                    // incoming FMSId is trimmed before comparing.
                    var companyRouteAlreadyAvailable = newAvailableRoutes.Any(r => r is ECompanyFlightRoute
                                                                                   && string.IsNullOrEmpty(r.FMSId) == false
                                                                                   && string.IsNullOrEmpty(inputRoute.FMSId) == false
                                                                                   && r.FMSId == inputRoute.FMSId.Trim());
                    if (!isCompanyRoute || !companyRouteAlreadyAvailable)
                    {
                        FlightRouteExtensionMethods.UpdateAdditionalProcedureDistance(RouteDataController.User, inputRoute);
                        validRoutes.Add(inputRoute);
                    }

                    // Validation is skipped when the disableValidation app setting is "true" and
                    // always for PDP controllers. Custom routes that are direct or have no ATC
                    // route are not validated either.
                    if (!_TreatValidRoutesAsInvalid)
                    {
                        if (!(inputRoute is ECustomFlightRoute) || (!inputRoute.IsDirectRoute && !string.IsNullOrWhiteSpace(inputRoute.ATCRoute)))
                        {
                            RouteDataController.ValidateRouteAsync(inputRoute);
                        }
                    }
                }
            }

            // The Select projection is lazy and runs once, inside AddRange. Its side effects
            // (setting flight rules and subscribing to CalculatedATCRouteChanged) happen only for
            // routes that survive the duplicate filter, so duplicates never get a handler.
            var routesToAdd = validRoutes.Where(r => IsAlreadyAvailableCompanyRoute(r, newAvailableRoutes) == false).Select(r =>
                {
                    r.FlightRules = GetFlightRules();
                    r.CalculatedATCRouteChanged += route_CalculatedATCRouteChanged;
                    // The route is returned unchanged; the lambda is only there to set flight
                    // rules and attach the handler as each route is added.
                    return r; // Must return in select
                });
            // AddRange enumerates the lazy projection above, and this is the point where flight
            // rules are set and handlers attached.
            newAvailableRoutes = newAvailableRoutes.AddRange(routesToAdd);

            // From the routes returned, find if a route exists that is a select company route and matches the route
            // If it does change the selected routes, ChangeControl property, to use the new route.
            var companyRoutes = validRoutes.Select(x => x as ECompanyFlightRoute).Where(x => x != null).ToList();
            if (FlightSelectedRoute != null
                && companyRoutes.Any())
            {
                ECompanyFlightRoute selectedRouteAsCompanyRoute = FlightSelectedRoute as ECompanyFlightRoute;
                ECustomFlightRoute customRoute = FlightSelectedRoute as ECustomFlightRoute;
                ECompanyFlightRoute selectedOriginalRouteAsCompanyRoute = customRoute?.OriginalRoute as ECompanyFlightRoute;
                ECompanyFlightRoute companyRouteMatchingSelection = null;

                // If the selected route is a customised copy of a company route, the check on its
                // original below overrides this match. That way a fresh download of the same
                // company route replaces the customised selection.
                if (selectedRouteAsCompanyRoute != null)
                {
                    companyRouteMatchingSelection = companyRoutes.FirstOrDefault(r => string.IsNullOrEmpty(r.FMSId) == false && selectedRouteAsCompanyRoute.FMSId == r.FMSId);
                }
                if (selectedOriginalRouteAsCompanyRoute != null)
                {
                    companyRouteMatchingSelection = companyRoutes.FirstOrDefault(r => string.IsNullOrEmpty(r.FMSId) == false && selectedOriginalRouteAsCompanyRoute.FMSId == r.FMSId);
                }

                if (companyRouteMatchingSelection != null)
                {
                    // The matching company route takes over the current SID, STAR and flight level
                    // before it is selected, so the user's procedure and level choices carry over
                    // to it.
                    var routeMatchingSelectedCompanyRoute = newAvailableRoutes.Where(r => r is ECompanyFlightRoute).FirstOrDefault(x => string.IsNullOrEmpty(x.FMSId) == false && x.FMSId == companyRouteMatchingSelection.FMSId);
                    // Because duplicates were filtered out, this lookup can return the company
                    // route already in the list rather than the newly downloaded object.
                    if (routeMatchingSelectedCompanyRoute != null)
                    {
                        RouteDataController.FlightRouteController.UpdateATCRouteItemsWithDepartureProcedure(routeMatchingSelectedCompanyRoute, FlightSelectedRoute.SID, FlightSelectedRoute.SidSource);
                        RouteDataController.FlightRouteController.UpdateATCRouteItemsWithArrivalProcedure(routeMatchingSelectedCompanyRoute, FlightSelectedRoute.STAR, FlightSelectedRoute.StarSource);

                        routeMatchingSelectedCompanyRoute.FlightLevel = FlightSelectedRoute.FlightLevel;
                        // Selection is asynchronous; SaveRouteCommand is re-raised at once and
                        // again when selection ends.
                        SelectRoute(routeMatchingSelectedCompanyRoute);
                        SaveRouteCommand.RaiseCanExecuteChanged();
                    }
                    
                    // Customised copies of the newly matched company route are dropped and
                    // unsubscribed, so the downloaded company route replaces them rather than
                    // appearing next to them.
                    var customizedCompanyRoutesToRemove = newAvailableRoutes.Where(r => r is ECustomFlightRoute).Where(x => string.IsNullOrEmpty(x.FMSId) == false && x.FMSId == companyRouteMatchingSelection.FMSId);
                    foreach (var companyRoute in customizedCompanyRoutesToRemove)
                    {
                        companyRoute.CalculatedATCRouteChanged -= route_CalculatedATCRouteChanged;
                        newAvailableRoutes = newAvailableRoutes.Remove(companyRoute);
                    }
                }
            }

            // Only a one-route batch that is custom or from Fastrouting gets selected
            // automatically, as after a user edit or a fast-routing run. Larger batches from a
            // fetch leave the current selection alone.
            if (routes.Count() == 1)
            {
                var route = routes.First();
                if (route != null)
                {
                    if (route is ECustomFlightRoute
                        || (route.RouteSource != null && route.RouteSource.Equals(FastroutingGenerator.RouteSource)))
                    {
                        // Selecting the added route and then re-selecting FlightSelectedRoute runs
                        // selection twice on worker tasks; the second call starts only once the
                        // first is done and re-runs the after-selection steps for the route the
                        // controller holds by then.
                        // Only a single custom or Fastrouting route triggers this auto-selection;
                        // a batch never changes the selection here.
                        SelectRouteWithCallback(route, selected => SelectRoute(FlightSelectedRoute));
                        if (FlightSelectedRoute != null &&
                            RouteDataController.Flightlevel != FlightSelectedRoute.FlightLevel)
                        {
                            RouteDataController.SetFlightlevel(FlightSelectedRoute.FlightLevel);
                        }
                    }
                }
            }

            // The list is published last, after the command and busy state have been re-raised;
            // UpdateAvailableRoutes raises ShowBusy once more with the new list.
            FetchRoutesCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsRouteDownloadInProgress);
            // ShowBusy goes false once routes exist when selection during compare is allowed, so
            // the progress bar hides after the first results.
            RaisePropertyChanged(() => ShowBusy); // Hides the progress bar if there are any results
            UpdateAvailableRoutes(newAvailableRoutes);
        }

        private static bool IsAlreadyAvailableCompanyRoute(EFlightRoute route, ImmutableList<EFlightRoute> availableRoutes)
        {
            // True means the route is a company route whose FMSId is already listed, so it would
            // be a duplicate.
            var routeIsNotCompanyAndIsNotUnvalidated =
                route is ECompanyFlightRoute
                    && availableRoutes.Any(r => r is ECompanyFlightRoute && string.IsNullOrEmpty(r.FMSId) == false && r.FMSId == route.FMSId); // If company route already exists, discard the new one
            return routeIsNotCompanyAndIsNotUnvalidated;
        }

        /// <summary>
        /// Without a controller, instrument flight rules are used as the default.
        /// </summary>
        public IEFlightRules GetFlightRules()
        {
            if (RouteDataController == null)
            {
                return new EInstrumentalFlightRules();
            }

            return RouteDataController.GetFlightRules();
        }

        /// <summary>
        /// A route that was resolved before is accepted without resolving it again.
        /// </summary>
        private bool IsRouteValid(EFlightRoute route)
        {
            if (route.ResolvedAtcRoute != null)
            {
                return true;
            }

            return ResolveAtcRoute(route);
        }

        /// <summary>
        /// Only the en-route part is resolved: the ATC route without SID and STAR, with no-SID and
        /// no-STAR strategies. The FIR list is taken for the controller's departure time. Any
        /// exception is logged at debug level and the result is false.
        /// </summary>
        private bool ResolveAtcRoute(EFlightRoute route)
        {
            var atcRouteResolverManager = new Business.Logic.Aviation.Route.ATCRouteResolver.ATCRouteResolverManager(NavLookUpService);

            var atcRoute = string.Empty;
            try
            {
                atcRoute = route.ATCRouteWithoutSIDSTAR;

                var sidStarInfo = new SidStarInfo
                                  {
                                      SidStrategy = SidStarStrategyType.NoSid,
                                      StarStrategy = SidStarStrategyType.NoStar,
                                  };

                var atcRouteResolverResult = atcRouteResolverManager.ResolveAtcRoute(route.DepartureAirport.Airport.Identifier, route.DestinationAirport.Airport.Identifier, atcRoute,
                                                                                     route.FlightLevel, sidStarInfo);

                var firList = atcRouteResolverManager.GetFirListFromResolvedRoute(RouteDataController.DepartureTime, atcRouteResolverResult);

                route.SetResolvedAtcRoute(atcRouteResolverResult.ResolvedRoute, firList);

                return route.ResolvedAtcRoute != null;
            }
            catch (Exception exc)
            {
                ASLogManager.Instance.GetLogger(typeof(RouteViewModel)).Debug($"ATC route {atcRoute} could not be resolved.", exc);
            }

            return false;
        }

        /// <summary>
        /// Also used by ResolveAtcRoute and handed to the edit window, so all of them get a lookup
        /// valid for the current departure time.
        /// </summary>
        public IPPS8NavLookupService NavLookUpService
        {
            get
            {
                // The lookup service is replaced when the departure time moves outside the
                // validity range it was built for.
                if (m_NavLookupService == null || !m_NavLookupService.IsValid(RouteDataController.DepartureTime))
                {
                    m_NavLookupService = NavLookupService.Instance(RouteDataController.DepartureTime, RouteDataController.FlightDataController.User);
                }
                return m_NavLookupService;
            }
        }

        /// <summary>
        /// Throws rather than returning a default when the route, its airports, the parent, the
        /// flight data controller or the flight specification are missing, or when no leg matches.
        /// </summary>
        public SpecificRouteType GetSpecificRoutetype(EFlightRoute route)
        {
            if (route == null || route.DepartureAirport?.Airport == null || route.DestinationAirport?.Airport == null)
            {
                throw new Exception("Missing route or departure or destination airport");
            }

            var depAp = route.DepartureAirport.Airport;
            var destAp = route.DestinationAirport.Airport;

            if (Parent == null || Parent.FlightDataController == null)
            {
                throw new Exception("Missing RouteViewModel or FlightDataController");
            }

            var fs = Parent.FlightDataController.FlightSpec;
            if (fs == null)
            {
                throw new Exception("Missing FlightSpecification");
            }

            // A PDP route on a PDP planning flight is classified before any airport check.
            if (route is EPDPRoute
                && fs.IsPDPPlanningFlight)
            {
                return SpecificRouteType.PDP;
            }

            // The checks run in order, and the first match wins. A leg from destination to ALT2 is
            // Alternate2. So is a leg from ALT1 or the re-clearance airport to ALT2. This derives
            // the type from the airports, whereas the overload without arguments derives it from
            // the controller type.
            if (fs.DepartureAirport?.Identifier == depAp.Identifier)
            {
                if (fs.DestinationAirport?.Identifier == destAp.Identifier)
                {
                    if (fs.IsReclearenceFlight)
                    {
                        //Reclearance flights can have hybrid routes and cannot be directly linked to a specific route but are still fixed for comparison purpose
                        return SpecificRouteType.ReclearanceDestination;
                    }
                    else
                    {
                        return SpecificRouteType.Destination;
                    }
                }
            }

            // Worked case: the specification has destination BBBB and ALT1 CCCC; a leg BBBB to
            // CCCC gives Alternate1.
            if (fs.DestinationAirport?.Identifier == depAp.Identifier)
            {
                if (fs.ALT1?.Identifier == destAp.Identifier)
                {
                    return SpecificRouteType.Alternate1;
                }
            }

            if (fs.DestinationAirport?.Identifier == depAp.Identifier)
            {
                if (fs.ALT2?.Identifier == destAp.Identifier)
                {
                    return SpecificRouteType.Alternate2;
                }
            }

            if (fs.ALT1?.Identifier == depAp.Identifier)
            {
                if (fs.ALT2?.Identifier == destAp.Identifier)
                {
                    return SpecificRouteType.Alternate2;
                }
            }

            if (fs.RCFAirport?.Identifier == depAp.Identifier)
            {
                if (fs.ALT2?.Identifier == destAp.Identifier)
                {
                    return SpecificRouteType.Alternate2;
                }
            }

            // Checked last, so if the take-off alternate is the same airport as the destination,
            // the leg is classified as Destination.
            if (fs.DepartureAirport?.Identifier == depAp.Identifier)
            {
                if (fs.DALT?.Identifier == destAp.Identifier)
                {
                    return SpecificRouteType.TakeOffAlternate;
                }
            }

            throw new Exception("Specific route type could not be determined");
        }

        /// <summary>
        /// Throws for a controller type not handled by the overload below.
        /// </summary>
        public SpecificRouteType SpecificRoutetype => GetSpecificRoutetype();

        /// <summary>
        /// Checks the controller's concrete type in a fixed order and returns the first match; any
        /// other controller type throws.
        /// </summary>
        public SpecificRouteType GetSpecificRoutetype()
        {
            if (RouteDataController is CDestinationRouteDataController)
            {
                return SpecificRouteType.Destination;
            }

            if (RouteDataController is CAlternate1RouteDataController)
            {
                return SpecificRouteType.Alternate1;
            }

            if (RouteDataController is CAlternate2RouteDataController)
            {
                return SpecificRouteType.Alternate2;
            }

            if (RouteDataController is CTakeOffAlternateRouteDataController)
            {
                return SpecificRouteType.TakeOffAlternate;
            }

            if (RouteDataController is CRIFDestinationRouteDataController)
            {
                return SpecificRouteType.ReclearanceDestination;
            }

            if (RouteDataController is CPDPRouteDataController)
            {
                return SpecificRouteType.PDP;
            }

            throw new Exception("Route Data Controller Type is not known");
        }

        /// <summary>
        /// Re-validates a listed route when its calculated ATC route changes, under the same app
        /// setting and custom-route rule used when routes are added.
        /// </summary>
        private void route_CalculatedATCRouteChanged(object sender, EventArgs e)
        {
            var route = sender as EFlightRoute;
            if (route == null)
            {
                return;
            }
            if (!IsAutoValidatinDisabled())
            {
                if (!(route is ECustomFlightRoute) || (!route.IsDirectRoute && !string.IsNullOrWhiteSpace(route.ATCRoute)))
                {
                    RouteDataController.ValidateRouteAsync(route);
                }
            }
        }
        #region MapGisDataVisualization methods

        /// <summary>
        /// Returns IEnumerable for CarioMap components
        /// </summary>
        public IEnumerable<ASMapLine> SIDPoints
        {
            get
            {
                return m_SIDPoints;
            }
            set
            {
                m_SIDPoints = value;
                RaisePropertyChanged(() => SIDPoints);
            }
        }

        /// <summary>
        /// Returns IEnumerable for CarioMap components
        /// </summary>
        public IEnumerable<ASMapLine> STARPoints
        {
            get
            {
                return m_STARPoints;
            }
            set
            {
                // Only a new reference raises a change. SIDPoints does not have this check.
                if (STARPoints != value)
                {
                    m_STARPoints = value;
                    RaisePropertyChanged(() => STARPoints);
                }
            }
        }

        #endregion //MapGisDataVisualization methods

        /// <summary>
        /// Requires a flight-selected route. Afterwards the button text and the displayed ATC route
        /// are re-raised, because both depend on which ATC route form is shown.
        /// </summary>
        public void ToggleShowSelectedATCRouteType()
        {
            FlightSelectedRoute.ToggleShowATCRouteType();
            RaisePropertyChanged("ToggleShowATCRouteTypeText");
            RaisePropertyChanged("ATCRoute");
        }

        /// <summary>
        /// Toggles only the given route; no property change is raised here.
        /// </summary>
        public void ToggleShowATCRouteType(EFlightRoute route)
        {
            route.ToggleShowATCRouteType();
        }

        /// <summary>
        /// Holds the route chosen for saving; ShowSaveRouteWindow sets it and
        /// ResetSaveRouteVariables clears it.
        /// </summary>
        public EFlightRoute SaveRouteValue { get; set; }

        private bool m_SaveSIDIdentInRouteDatabase;

        public bool SaveSIDIdentInRouteDatabase
        {
            get
            {
                return m_SaveSIDIdentInRouteDatabase;
            }
            set
            {
                m_SaveSIDIdentInRouteDatabase = value;
                RaisePropertyChanged(() => SaveSIDIdentInRouteDatabase);
            }
        }

        private string m_SaveSIDIdent;

        public string SaveSIDIdent
        {
            get
            {
                return m_SaveSIDIdent;
            }
            set
            {
                m_SaveSIDIdent = value;
                RaisePropertyChanged(() => SaveSIDIdent);
            }
        }

        private bool m_SaveSTARIdentInRouteDatabase;

        public bool SaveSTARIdentInRouteDatabase
        {
            get
            {
                return m_SaveSTARIdentInRouteDatabase;
            }
            set
            {
                m_SaveSTARIdentInRouteDatabase = value;
                RaisePropertyChanged(() => SaveSTARIdentInRouteDatabase);
            }
        }

        private string m_SaveSTARIdent;

        public string SaveSTARIdent
        {
            get
            {
                return m_SaveSTARIdent;
            }
            set
            {
                m_SaveSTARIdent = value;
                RaisePropertyChanged(() => SaveSTARIdent);
            }
        }

        private string m_SaveRouteVariant;

        public string SaveRouteVariant
        {
            get
            {
                return m_SaveRouteVariant;
            }
            set
            {
                m_SaveRouteVariant = value;
                RaisePropertyChanged(() => SaveRouteVariant);
            }
        }

        private string m_SaveRouteType;

        public string SaveRouteType
        {
            get
            {
                return m_SaveRouteType;
            }
            set
            {
                m_SaveRouteType = value;
                RaisePropertyChanged(() => SaveRouteType);
            }
        }

        private string m_SaveRouteRemarks;

        public string SaveRouteRemarks
        {
            get
            {
                return m_SaveRouteRemarks;
            }
            set
            {
                m_SaveRouteRemarks = value;
                RaisePropertyChanged(() => SaveRouteRemarks);
            }
        }

        /// <summary>
        /// Stored on the controller rather than here; the change is raised only on this view model.
        /// </summary>
        public string AutoRouteViaPoints
        {
            get
            {
                return RouteDataController.ViaPoints;
            }
            set
            {
                RouteDataController.ViaPoints = value;
                RaisePropertyChanged(() => AutoRouteViaPoints);
            }
        }

        public string AutoRouteNotViaPoints
        {
            get
            {
                return RouteDataController.NotViaPoints;
            }
            set
            {
                RouteDataController.NotViaPoints = value;
                RaisePropertyChanged(() => AutoRouteNotViaPoints);
            }
        }

        public string AutoRouteNotViaFIR
        {
            get
            {
                return RouteDataController.NotViaFIRs;
            }
            set
            {
                RouteDataController.NotViaFIRs = value;
                RaisePropertyChanged(() => AutoRouteNotViaFIR);
            }
        }

        // Returns 0 / 0ft if Error.
        private ASLength GetMinRwyLength()
        {
            // Returns 0 ft when the aircraft or its type is not known.
            var minRunwayLength = ASLength.Create<Feet>(0);
            if (RouteDataController == null || RouteDataController.FlightSpecification == null)
            {
                return minRunwayLength;
            }

            var aircraft = RouteDataController.FlightSpecification.Aircraft;
            if (aircraft != null && aircraft.Type != null)
            {
                minRunwayLength = aircraft.Type.MinRunwayLength;
            }
            return minRunwayLength;
        }

        /// <summary>
        /// The runway identifiers are null when the controller has no runway set; they are passed
        /// on as they are.
        /// </summary>
        private IESIDSTARCalculationSpecification GetSidStarCalculationSpecification()
        {

            var depRwy = RouteDataController?.DepartureRunway?.Identifier;
            var destRwy = RouteDataController?.DestinationRunway?.Identifier;

            return GetSidStarCalculationSpecification(depRwy, destRwy);
        }
        /// <summary>
        /// Without a flight specification the default specification is returned. Otherwise two
        /// settings from the user's feature configuration are copied onto it: using en-route
        /// transition approaches as STARs, and always connecting approaches to STARs.
        /// </summary>
        public IESIDSTARCalculationSpecification GetSidStarCalculationSpecification(string departureRunwayIdentifier, string destinationRunwayIdentifier)
        {
            if (RouteDataController == null || RouteDataController.FlightSpecification == null)
            {
                return SIDSTARExtentionMethods.GetDefaultSIDSTARCalculationSpecification();
            }

            var sidStarCalculationSpecification = SIDSTARExtentionMethods.GetSidStarCalculationSpecification(RouteDataController.FlightSpecification, departureRunwayIdentifier, destinationRunwayIdentifier);
            var currentConfig = ConfigurationHelper.GetConfiguration(RouteDataController.FlightSpecification.User);

            sidStarCalculationSpecification.ShouldAddApproachEnrouteTransitionsToSTARList =
                currentConfig.Features.AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;

            sidStarCalculationSpecification.ShouldAlwaysConnectApproachesToStars =
                currentConfig.Features.ShouldAlwaysConnectApproachesToStarsBool;

            return sidStarCalculationSpecification;
        }

        public Microsoft.Windows.Controls.WindowState RouteValidationWindowState
        {
            get
            {
                return m_RouteValidationWindowState;
            }
            set
            {
                m_RouteValidationWindowState = value;
                RaisePropertyChanged(() => RouteValidationWindowState);
            }
        }

        public Microsoft.Windows.Controls.WindowState SaveRouteWindowState
        {
            get
            {
                return m_SaveRouteWindowState;
            }
            set
            {
                m_SaveRouteWindowState = value;
                RaisePropertyChanged(() => SaveRouteWindowState);
            }
        }

        public ImmutableList<EFlightRoute> AvailableRoutes => m_AvailableRoutes;

        /// <summary>
        /// Replacing the whole immutable list and then raising the change lets bindings and other
        /// threads see either the old or the new list, never a partial one.
        /// </summary>
        private void UpdateAvailableRoutes(ImmutableList<EFlightRoute> routes)
        {
            m_AvailableRoutes = routes;
            RaisePropertyChanged(() => AvailableRoutes);
            RaisePropertyChanged(() => ShowBusy);
        }

        /// <summary>
        /// Sets the in-progress flag before the parent handles the selection. It is called from the
        /// selection worker task, so all of this runs off the UI thread.
        /// </summary>
        public void OnSelectRoute(EFlightRoute selectedRoute)
        {
            IsRouteSelectionInProgress = true;
            Parent.OnSelectRoute(selectedRoute, this);
            RaiseAllFlightSelectedRouteDependantProperties();
        }

        /// <summary>
        /// This is the route highlighted in the list, distinct from FlightSelectedRoute, which is
        /// the controller's selection. Each assignment clears and redraws the draft route, even
        /// when the value is unchanged.
        /// </summary>
        public EFlightRoute SelectedRoute
        {
            get => m_selectedRoute;
            set
            {
                m_selectedRoute = value;
                ClearDraftRoute();
                DrawDraftRoute(m_selectedRoute);
                RaisePropertyChanged(() => SelectedRoute);
            }
        }

        /// <summary>
        /// Read from the controller on each access, so it changes as soon as the controller's
        /// selection changes.
        /// </summary>
        public EFlightRoute FlightSelectedRoute => RouteDataController?.SelectedRoute;
        public bool IsRouteSelectedForFlight => FlightSelectedRoute != null;

        /// <summary>
        /// These names must match the public properties below, which all read the controller's
        /// selected route.
        /// </summary>
        private void RaiseAllFlightSelectedRouteDependantProperties()
        {
            RaisePropertyChanged("ATCRoute");

            RaisePropertyChanged("SIDIdentifier");
            RaisePropertyChanged("SIDSourceDisplayText");
            RaisePropertyChanged("STARIdentifier");
            RaisePropertyChanged("STARSourceDisplayText");
            RaisePropertyChanged("FlightLevel");

            RaisePropertyChanged("IsNAVValid");
            RaisePropertyChanged("IsRegionValid");
            RaisePropertyChanged("IsValid");
            RaisePropertyChanged("ValidationMessage");

            RaisePropertyChanged("GetRouteMessages");

            RaisePropertyChanged("IsRouteSelectedForFlight");
        }

        /// <summary>
        /// Shows either the calculated or the original ATC route of the flight's route, depending
        /// on the route's own toggle; null when no route is selected.
        /// </summary>
        public string ATCRoute
        {
            get
            {
                if (FlightSelectedRoute == null)
                {
                    return null;
                }
                else if (FlightSelectedRoute.IsCalculatedATCRouteShown == true)
                {
                    return FlightSelectedRoute?.CalculatedATCRoute;
                }
                else
                {
                    return FlightSelectedRoute?.ATCRoute;
                }
            }
        }

        public string ToggleShowATCRouteTypeText
        {
            get
            {
                if (SelectedRoute?.IsCalculatedATCRouteShown != true)
                    return "Show calculated ATC Route";
                else
                    return "Show original ATC Route";
            }
        }

        public string SIDIdentifier => FlightSelectedRoute?.SID?.Identifier;
        public string SIDSourceDisplayText => FlightSelectedRoute?.SidSource?.SourceDisplayText;

        public string STARIdentifier => FlightSelectedRoute?.STAR?.Identifier;
        public string STARSourceDisplayText => FlightSelectedRoute?.StarSource?.SourceDisplayText;

        public int? FlightLevel => FlightSelectedRoute?.FlightLevel;
        public bool? IsNAVValid => FlightSelectedRoute?.ValidationState.IsNAVValid;
        public bool? IsRegionValid => FlightSelectedRoute?.ValidationState?.IsRegionValid;
        public bool? IsValid => FlightSelectedRoute?.ValidationState?.IsValid;
        public string ValidationMessage => FlightSelectedRoute?.ValidationState?.ValidationMessage;
        
        /// <summary>
        /// Works on the controller's selected route. Runways are updated first so that later steps
        /// see the right runways. The last step clears IsRouteSelectionInProgress, which re-enables
        /// saving and editing.
        /// </summary>
        private void AfterRouteSelected()
        {
            UpdateRunwaysFromFlightRoute(FlightSelectedRoute);

            UpdateFlightRulesForFlight(FlightSelectedRoute);

            // we assume sender is destination data controller, update alternate routes
            if (RouteDataController is CDestinationRouteDataController ||
                RouteDataController is CAlternate1RouteDataController ||
                RouteDataController is CAlternate2RouteDataController)
            {
                UpdateAlternateRouteMissedApproach(this.RouteDataController, FlightSelectedRoute);
            }

            RaiseAllSidStarPropertyChanged();

            if (SaveRouteCommand != null)
            {
                SaveRouteCommand.RaiseCanExecuteChanged();
            }

            MarkRouteAsSelected(FlightSelectedRoute);

            RaisePropertyChanged(() => FlightSelectedRoute);

            IsRouteSelectionInProgress = false;
        }

        public bool IsRouteSelectionInProgress
        {
            get { return _isRouteSelectionInProgress; }
            set
            {
                _isRouteSelectionInProgress = value;
                SaveRouteCommand?.RaiseCanExecuteChanged();
                EditSIDCommand?.RaiseCanExecuteChanged();
                EditSTARCommand?.RaiseCanExecuteChanged();
                EditRouteCommand?.RaiseCanExecuteChanged();
                RaisePropertyChanged(nameof(IsRouteSelectionInProgress));
            }
        }

        /// <summary>
        /// Clears the mark on every listed route before setting it on one, so at most one listed
        /// route carries it afterwards.
        /// </summary>
        private void MarkRouteAsSelected(EFlightRoute flightSelectedRoute)
        {
            foreach (var availableRoute in AvailableRoutes)
            {
                availableRoute.IsFlightSelectedRoute = false;
            }
            // Throws if no route is selected for the flight; AfterRouteSelected calls this with
            // FlightSelectedRoute.
            flightSelectedRoute.IsFlightSelectedRoute = true;
        }

        /// <summary>
        /// Worked case on the destination leg: the ALT1 route gets the missed approach matching the
        /// destination route's approach. Under non-JAR with ALT1 set, the ALT2 route gets it from
        /// the ALT1 route; otherwise ALT2 also gets it from the destination route.
        /// </summary>
        public void UpdateAlternateRouteMissedApproach(CRouteDataController routeDataController, EFlightRoute selectedRoute)
        {
            if (routeDataController == null || routeDataController.FlightSpecification == null || selectedRoute == null)
            {
                return;
            }

            var fs = routeDataController.FlightSpecification;
            if (fs == null)
            {
                return;
            }

            // Update alt1 and alt2 routes to use the same missed approach as the main route
            var routeToSetMissedApproachFrom = fs.FlightRoute;
            if (routeDataController is CDestinationRouteDataController)
            {
                UpdateAlternateRouteMissedApproach(routeDataController, routeToSetMissedApproachFrom, fs.ALT1Route);

                // determine actual alt2 airport to calculate against
                if (fs.UseNONJARCalculation == true && fs.ALT1 != null)
                {
                    routeToSetMissedApproachFrom = fs.ALT1Route;
                }

                UpdateAlternateRouteMissedApproach(routeDataController, routeToSetMissedApproachFrom, fs.ALT2Route);
            }

            // Holds only an ALT1 controller; the ALT2 case is tested separately by type below.
            var alternateRouteController = routeDataController as CAlternate1RouteDataController;

            // When an alternate leg is selected, its own route gets the missed approach from the
            // destination route. Under non-JAR, the ALT2 leg gets it from ALT1 instead.
            if (alternateRouteController != null || routeDataController as CAlternate2RouteDataController != null)
            {
                var shouldUseMissedApproachForAlternateRoutes = ConfigurationHelper.GetConfiguration(Parent.FlightDataController.User).Features.ShouldUseMissedApproachForAlternateRoutesBool;
                if (alternateRouteController != null && fs.UseNONJARCalculation == true && shouldUseMissedApproachForAlternateRoutes)
                {
                    UpdateAlternateRouteMissedApproach(routeDataController, fs.ALT1Route, fs.ALT2Route);
                }

                if (routeDataController as CAlternate2RouteDataController != null && fs.UseNONJARCalculation == true && fs.ALT1 != null)
                {
                    routeToSetMissedApproachFrom = fs.ALT1Route;
                }

                // determine actual alt2 airport to calculate against
                if (routeToSetMissedApproachFrom?.Approach == null)
                {
                    return;
                }

                UpdateAlternateRouteMissedApproach(routeDataController, routeToSetMissedApproachFrom, selectedRoute); // MissedApproach for NonBinding Alternate Airport
            }
        }

        /// <summary>
        /// Does nothing unless both routes exist, the source route has an approach, the user's
        /// configuration enables missed approaches for alternates, and the alternate's current SID
        /// may be replaced.
        /// </summary>
        private void UpdateAlternateRouteMissedApproach(CRouteDataController routeDataController, EFlightRoute destinationRoute, EFlightRoute alternateRoute)
        {
            if (routeDataController == null
                || routeDataController.FlightSpecification == null)
            {
                return;
            }

            if (destinationRoute == null || destinationRoute.Approach == null || alternateRoute == null)
            {
                return;
            }

            if (!ConfigurationHelper.GetConfiguration(RouteDataController.User).Features.ShouldUseMissedApproachForAlternateRoutesBool)
            {
                return;
            }

            if (ShouldUpdateAlternateRouteMissedApproach(destinationRoute, alternateRoute) == false)
            {
                return;
            }

            var destinationApproachIdentifier = destinationRoute.Approach.Identifier;// approach for destination

            // The route type must be set before GetSpecificMissedApproach, which looks the type up
            // on the route. GetSpecificRoutetype throws if the airports do not match a known leg.
            alternateRoute.SpecificRuteType = GetSpecificRoutetype(alternateRoute);

            var foundMissedApproach = routeDataController.FlightSpecification.GetSpecificMissedApproach(alternateRoute, destinationApproachIdentifier);

            // The missed approach replaces the alternate's SID, keeping the existing SID source.
            // The route is then resolved again so the draft route and validation use the new
            // procedure.
            if (foundMissedApproach != null)
            {
                alternateRoute.RemoveSid();
                alternateRoute.SetSID(foundMissedApproach, alternateRoute.SidSource);
                RouteDataController.FlightRouteController.UpdateATCRouteItemsWithDepartureProcedure(alternateRoute, alternateRoute.SID, alternateRoute.SidSource);

                ResolveAtcRoute(alternateRoute);

                RaiseAllSidStarPropertyChanged();
            }
        }

        /// <summary>
        /// Worked case: the alternate's SID is a missed approach named after approach X while the
        /// destination now uses approach Y; it is replaced. A matching missed approach falls
        /// through to the company check and then to replacement.
        /// </summary>
        private bool ShouldUpdateAlternateRouteMissedApproach(EFlightRoute destinationRoute, EFlightRoute alternateRoute)
        {
            if (alternateRoute == null)
            {
                return false;
            }

            // An existing missed approach is always replaced when it no longer matches the
            // destination approach, even if it came from the company.
            if (destinationRoute != null &&
                destinationRoute.Approach != null &&
                alternateRoute.SID is MissedApproachWrapper &&
                alternateRoute.SID.Identifier != destinationRoute.Approach.Identifier)
            {
                return true;
            }
            // A company missed approach is otherwise left as it is; every other case is
            // overwritten.
            if (alternateRoute.SID != null && alternateRoute.SidSource.ProcedureType == ProcedureSourceType.CompanyMissedApproach)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Only the destination leg changes the flight's rules; a route that is VFR at neither end
        /// leaves them unchanged.
        /// </summary>
        public void UpdateFlightRulesForFlight(EFlightRoute route)
        {
            if (route == null)
            {
                return;
            }

            if (!(RouteDataController is CDestinationRouteDataController))
            {
                return;
            }

            // If a route is VFR at both ends, the second check wins and the flight becomes
            // VFR-then-IFR.
            if (route.IsEndOfRouteVFR)
            {
                RouteDataController.FlightSpecification.FlightRules = new IFRThenVFRFlightRule();
            }

            if (route.IsStartOfRouteVFR)
            {
                RouteDataController.FlightSpecification.FlightRules = new VFRThenIFRFlightRule();
            }
        }

        /// <summary>
        /// Procedures the flight rules cannot use are dropped: VFR loses both SID and STAR,
        /// VFR-then-IFR loses the SID, and IFR-then-VFR loses the STAR.
        /// </summary>
        public void UpdateFlightRulesForRoute(EFlightRoute route)
        {
            if (route == null)
            {
                return;
            }

            route.FlightRules = GetFlightRules();

            if (route.FlightRules is EVisualFlightRules)
            {
                route.RemoveSid();
                route.RemoveStar();
            }

            if (route.FlightRules is VFRThenIFRFlightRule)
            {
                route.RemoveSid();
            }

            if (route.FlightRules is IFRThenVFRFlightRule)
            {
                route.RemoveStar();
            }
        }

        /// <summary>
        /// After the flight specification takes runways from the route, the parent updates the
        /// alternate routes' departure procedures.
        /// </summary>
        public void UpdateRunwaysFromFlightRoute(EFlightRoute flightRoute)
        {
            if (RouteDataController == null)
            {
                return;
            }

            var fs = RouteDataController.FlightSpecification;

            if (fs == null || flightRoute == null)
            {
                return;
            }

            if (fs.ShouldRunwayUpdatesBeBlocked)
            {
                return;
            }

            // The route type is set from the controller before the flight specification reads the
            // runways from it. Runway blocking on the flight specification skips all of this.
            flightRoute.SpecificRuteType = GetSpecificRoutetype();
            fs.UpdateRunwaysFromFlightRoute(flightRoute);
            Parent.UpdateAlternateRoutesDepartureProcedure();
        }

        public void UpdateAlternateRoutesDepartureProcedure()
        {
            Parent.UpdateAlternateRoutesDepartureProcedure();
        }

        /// <summary>
        /// Stored on the parent. Changes made there reach this view model through
        /// ShowAllRouteTypesChanged.
        /// </summary>
        public bool ShowAllTypesOfCompanyRoutes
        {
            get
            {
                return Parent.ShowAllTypesOfCompanyRoutes;
            }
            set
            {
                Parent.ShowAllTypesOfCompanyRoutes = value;
            }
        }

        /// <summary>
        /// The setter may run off the UI thread, so the fetch command's CanExecuteChanged is posted
        /// to the UI dispatcher.
        /// </summary>
        public bool IsRouteDownloadInProgress
        {
            get
            {
                return m_IsRouteDownloadInProgress;
            }
            set
            {
                m_IsRouteDownloadInProgress = value;
                RaisePropertyChanged(() => IsRouteDownloadInProgress);
                RaisePropertyChanged(() => ShowBusy);

                DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                {
                    FetchRoutesCommand?.RaiseCanExecuteChanged();
                }));
            }
        }

        /// <summary>
        /// Reads the user's configuration on every get. Worked case with selection during compare
        /// allowed: a download is running and three routes are listed, so this is false; with none
        /// listed it is true.
        /// </summary>
        public bool ShowBusy
        {
            get
            {
                if (RouteDataController == null ||
                    RouteDataController.FlightDataController == null ||
                    RouteDataController.FlightDataController.User == null)
                {
                    return false;
                }

                var config = ConfigurationHelper.GetConfiguration(RouteDataController.FlightDataController.User);

                if (config.Features.CanSelectRouteDuringRouteCompareBool)
                {
                    // If selection during compare is allowed, the spinner shows only while
                    // downloading with no routes yet; otherwise any download or compare shows it.
                    return (AvailableRoutes == null || AvailableRoutes.Count == 0)
                           && IsRouteDownloadInProgress;
                }
                else
                {
                    return IsRouteDownloadInProgress || IsRouteCompareInProgress;
                }
            }
        }

        /// <summary>
        /// Changing it also raises ShowBusy, which depends on it when selection during compare is
        /// not allowed.
        /// </summary>
        public bool IsRouteCompareInProgress
        {
            get
            {
                return m_IsRouteCompareInProgress;
            }
            set
            {
                m_IsRouteCompareInProgress = value;
                RaisePropertyChanged("IsRouteCompareInProgress");
                RaisePropertyChanged(() => ShowBusy);
            }
        }

        /// <summary>
        /// Created on first use with this view model and the parent's flight data controller, then
        /// reused by every auto-route generation.
        /// </summary>
        public AutoRouteViewModel AutoRouteViewModel
        {
            get
            {
                if (m_AutoRouteViewModel == null)
                {
                    m_AutoRouteViewModel = new AutoRouteViewModel(this, Parent.FlightDataController);
                }
                return m_AutoRouteViewModel;
            }
        }

        /// <summary>
        /// Created on first use and bound to the controller present at that time.
        /// </summary>
        public RouteValidationViewModel RouteValidationViewModel
        {
            get
            {
                if (this.m_RouteValidationViewModel == null)
                {
                    this.m_RouteValidationViewModel = new RouteValidationViewModel(RouteDataController);
                }

                return this.m_RouteValidationViewModel;
            }
        }

        /// <summary>
        /// The event handler subscriptions from the constructor are removed before the parent
        /// reference is dropped, because the parent's event is needed to unsubscribe.
        /// </summary>
        public override void Cleanup()
        {
            // Handlers are detached before the list is emptied, so routes that outlive this view
            // model do not keep it alive or call into it.
            foreach (var availableRoute in AvailableRoutes)
            {
                availableRoute.CalculatedATCRouteChanged -= route_CalculatedATCRouteChanged;
            }

            UpdateAvailableRoutes(ImmutableList<EFlightRoute>.Empty);

            ClearCommands();

            if (RouteDataController != null)
            {
                RouteDataController.RouteChanged -= controller_RouteChanged;
                RouteDataController.RouteRunwaysChanged -= Controller_RouteRunwaysChanged;
                if (RouteDataController.FlightDataController != null)
                {
                    RouteDataController.FlightDataController.RouteCompareInProgress -= Controller_RouteCompareInProgress;
                    RouteDataController.FlightDataController.RouteCompareCompleted -= Controller_RouteCompareCompleted;
                }
            }

            if (Parent != null)
            {
                Parent.m_ShowAllRouteTypesEvent -= this.ShowAllRouteTypesChanged;
            }

            Parent = null;
            SaveRouteRequestReceived = null;

            base.Cleanup();
        }

        /// <summary>
        /// Drops references to most commands created in InitCommands; the lazily created edit and
        /// selection commands are not touched.
        /// </summary>
        void ClearCommands()
        {
            FetchRoutesCommand = null;
            StartRouteCompareCommand = null;
            SaveRouteCommand = null;
            SaveRouteWithTypeAndVariantCommand = null;
            CancelSaveRouteCommand = null;
            CreateNewRouteCommand = null;
            VisualizeRouteCommand = null;
            ValidateRouteCommand = null;
            SelectAndViewRouteCommand = null;

            GenerateAutoRouteCommand = null;
            LaunchRiskAssessment = null;
            ActivateFastRoutingRouteCommand = null;
            ToggleShowSelectedATCRouteTypeCommand = null;
        }
        public RelayCommand<EFlightRoute> SaveRouteCommand { get; set; }

        public RelayCommand SaveRouteWithTypeAndVariantCommand { get; set; }

        public RelayCommand CancelSaveRouteCommand { get; set; }

        public RelayCommand CreateNewRouteCommand { get; set; }

        public RelayCommand<EFlightRoute> VisualizeRouteCommand { get; set; }

        public ICommand ValidateRouteCommand { get; set; }

        public ICommand SelectAndViewRouteCommand { get; set; }

        public RelayCommand GenerateAutoRouteCommand { get; set; }

        public RelayCommand LaunchRiskAssessment { get; set; }

        public ICommand ActivateFastRoutingRouteCommand { get; set; }

        private bool routeDetailsVisible;

        /// <summary>
        /// Set from the selection callback in SelectAndViewRoute, which runs on a worker task.
        /// </summary>
        public bool RouteDetailsVisible
        {
            get
            {
                return routeDetailsVisible;
            }
            set
            {
                routeDetailsVisible = value;
                RaisePropertyChanged("RouteDetailsVisible");
            }
        }

        private RelayCommand<EFlightRoute> _editSTARCommand;
        /// <summary>
        /// The edit commands are created on first use and share one CanExecute that only rejects a
        /// null route.
        /// </summary>
        public RelayCommand<EFlightRoute> EditSTARCommand => _editSTARCommand ?? (_editSTARCommand = new RelayCommand<EFlightRoute>(EditSTAR, EditRouteAndSelectSIDSTAR_CanExecute));

        private RelayCommand<EFlightRoute> _editSIDCommand;
        public RelayCommand<EFlightRoute> EditSIDCommand => _editSIDCommand ?? (_editSIDCommand = new RelayCommand<EFlightRoute>(EditSID, EditRouteAndSelectSIDSTAR_CanExecute));

        private RelayCommand<EFlightRoute> _editRouteCommand;
        public RelayCommand<EFlightRoute> EditRouteCommand => _editRouteCommand ??
                                                              (_editRouteCommand = new RelayCommand<EFlightRoute>(EditRoute, EditRouteAndSelectSIDSTAR_CanExecute));


        private RelayCommand<EFlightRoute> _editRouteFlightlevelCommand;
        public RelayCommand<EFlightRoute> EditRouteFlightLevelCommand => _editRouteFlightlevelCommand ?? (_editRouteFlightlevelCommand = new RelayCommand<EFlightRoute>(EditRouteFlightlevel, EditRouteAndSelectSIDSTAR_CanExecute));

        private bool EditRouteAndSelectSIDSTAR_CanExecute(EFlightRoute eFlightRoute)
        {
            if (eFlightRoute == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tab index 0 opens the SID tab, 1 the route tab and 2 the STAR tab of the edit window.
        /// </summary>
        private void EditSID(EFlightRoute eFlightRoute)
        {
            EditRouteAndSelectSIDSTAR(eFlightRoute, selectedTabIndex: 0);
        }

        private void EditRoute(EFlightRoute eFlightRoute)
        {
            EditRouteAndSelectSIDSTAR(eFlightRoute, selectedTabIndex: 1);
        }
        private void EditRouteFlightlevel(EFlightRoute eFlightRoute)
        {
            EditRouteAndSelectSIDSTAR(eFlightRoute, selectedTabIndex: 1, focusFlightlevel: FocusedField.FlightLevel);
        }

        private void EditSTAR(EFlightRoute eFlightRoute)
        {
            EditRouteAndSelectSIDSTAR(eFlightRoute, selectedTabIndex: 2);
        }

        /// <summary>
        /// Builds a working copy of the route, fills the SID/STAR selection lists, shows the window
        /// modally, and applies changes only when the window reports HasChanges. The view models
        /// are cleaned up after the window closes, whether or not anything changed.
        /// </summary>
        private void EditRouteAndSelectSIDSTAR(EFlightRoute route, int selectedTabIndex, FocusedField focusFlightlevel = FocusedField.ATCRouteString)
        {
            var editRouteViewModel = new EditRouteViewModel(this, focusFlightlevel);

            // A new custom route starts from a direct-to ATC route at the controller's flight
            // level. Existing routes are copied, so edits do not touch the original until
            // HasChanges is confirmed.
            var editRoute = route == null ? GetRouteFromATCRoute(EFlightRoute.DCTString, RouteDataController.Flightlevel) : GetRouteFromATCRoute(route.ATCRoute, route.FlightLevel);

            if (route != null)
            {
                editRoute.SetSIDWithSource(route.SID, route.SidSource);
                editRoute.SetSTARWithSource(route.STAR, route.StarSource);
                editRoute.Approach = route.Approach;
            }
            
            // SID STAR VM
            SelectProcedureViewModel procViewModelForWindow = new SelectProcedureViewModel(this); // Use default window setup
            // Order matters: the lists are refreshed before selections are made, and approaches
            // are refreshed after the STAR is set because they depend on it.
            procViewModelForWindow.Route = editRoute; // Apply new loaded route
            procViewModelForWindow.RefreshSIDs();
            procViewModelForWindow.RefreshSTARs();
            procViewModelForWindow.SetSelectedSid();
            procViewModelForWindow.SetSelectedStar();
            procViewModelForWindow.RefreshApproaches();
            procViewModelForWindow.SetSelectedApproach();

            // The edit view model receives the same SID and STAR lists that the procedure view
            // model just computed for the working copy.
            editRouteViewModel.AvailableSids = procViewModelForWindow.AvailableSIDs.Select(x => x.DepartureProcedure).ToList();
            editRouteViewModel.AvailableStars = procViewModelForWindow.AvailableSTARs.Select(x => x.STAR).ToList();
            
            editRouteViewModel.StartRouteEdit(editRoute, route);


            var routeDataController = this.RouteDataController;
            var fldController = routeDataController.FlightDataController;
            var departureTime = fldController.DepartureTime;
            var navDataHandler = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(departureTime);
            var routeTester = RouteTester.RouteTester.Instance(navDataHandler);

            // May return null, for example when no flight level is set; GetATCFPL then receives
            // null.
            var dtoFlInfo = GetDtoFlightLog(editRoute, routeDataController);

            var atcFpl = routeTester.GetATCFPL(fldController.User, dtoFlInfo);
            editRouteViewModel.AtcFlightplan = atcFpl;

            // The flag is true when the edited route is the flight's route; it is also true for a
            // new route while the flight has no route selected, since both sides are null.
            var editRouteAndSIDSTARWindowViewModel
                = new EditRouteAndSIDSTARWindowViewModel(procViewModelForWindow, editRouteViewModel, route == FlightSelectedRoute, RouteDataController, Parent.FlightDataController, NavLookUpService, selectedTabIndex);

            var editRouteAndSIDSTARWindow = new EditRouteAndSIDSTARWindow(editRouteAndSIDSTARWindowViewModel);
            editRouteAndSIDSTARWindow.ShowModal();

            // A new route is always added as a custom route. An existing custom route is updated
            // in place. For other routes, the edit view model decides between adding a custom copy
            // and an in-place update.
            if (editRouteAndSIDSTARWindowViewModel.HasChanges == true)
            {
                using (new WindowWaitCursor())
                {
                    if (route == null)
                    {
                        AddCustomRoute(editRoute);
                    }
                    else
                    {
                        if (route is ECustomFlightRoute)
                        {
                            UpdateCustomRoute(editRoute, route as ECustomFlightRoute);
                        }
                        else
                        {
                            // Editing the ATC route of a non-custom route creates a new custom
                            // route and leaves the original unchanged; other edits update it in
                            // place.
                            if (editRouteViewModel.IsNotCustomAndATCRouteChanged())
                            {
                                AddCustomRoute(editRoute);
                            }
                            else
                            {
                                UpdateCustomRoute(editRoute, route);
                            }
                        }
                    }
                    // On a PDP planning flight any applied edit marks the PDP planning for
                    // recalculation and sets the PDP error text on the parent.
                    if (this.RouteDataController.FlightDataController.FlightSpec.IsPDPPlanningFlight)
                    {
                        this.RouteDataController.FlightDataController.FlightSpec.NeedPDPPlanningReCalc = true;
                        this.NotifyPDPRouteHasChanged();
                    }
                }
            }

            editRouteViewModel.Cleanup();
            procViewModelForWindow.Cleanup();
            editRouteAndSIDSTARWindowViewModel.Cleanup();

        }

        /// <summary>
        /// Returns null without a flight specification. On a PDP leg with a PDP point, a PDP route
        /// is built around that point's identifier; otherwise an ordinary flight route is built.
        /// </summary>
        private EFlightRoute GetRouteFromATCRoute(string atcRoute, int flightLevel)
        {
            var rdc = this.RouteDataController;
            if(rdc == null || rdc.FlightDataController == null || rdc.FlightDataController.FlightSpec == null)
            {
                return null;
            }

            EFlightRoute route = null;

            if(rdc is CPDPRouteDataController && rdc.FlightDataController.FlightSpec.PDPPoint != null)
            {
                route = rdc.FlightRouteController.CreatePDPRoute(rdc.GetFlightRules(), atcRoute, rdc.FlightDataController.FlightSpec.PDPPoint.Identifier);
            }
            else
            {
                route = rdc.FlightRouteController.CreateFlightRoute(rdc.GetFlightRules(), atcRoute);
            }
            // Throws if GetRouteFromATCRoute returned null, which happens when the flight
            // specification is missing.
            route.FlightLevel = flightLevel;
            route.FlightRules = GetFlightRules();
            return route;
        }

        public ICommand ToggleShowSelectedATCRouteTypeCommand { get; set; }

        public ICommand ToggleShowATCRouteTypeCommand { get; set; }

        public bool IgnoreRouteSelection { get; set; }

        /// <summary>
        /// Only routes that already have a SID are updated; routes without one are left as they
        /// are, and no property change is raised.
        /// </summary>
        public void UpdateRoutesDepartureProcedure()
        {
            if (AvailableRoutes == null || AvailableRoutes.Any() == false)
            {
                return;
            }
            
            foreach (var route in AvailableRoutes)
            {
                //Update SID diagram for preferred SIDSTAR //
                if (route.SID != null)
                {
                    UpdateFlightRouteSID(route);
                }
            }
        }

        /// <summary>
        /// Every listed route is updated for the current destination runway, then the SID/STAR
        /// display properties are raised once.
        /// </summary>
        public void UpdateRoutesDestinationRunway()
        {
            if (AvailableRoutes == null || AvailableRoutes.Any() == false)
            {
                return;
            }
            
            foreach (var route in AvailableRoutes)
            {
                UpdateFlightRouteSTAR(route);
            }
            RaiseAllSidStarPropertyChanged();
        }

        /// <summary>
        /// Setting it raises no change notification, so a binding sees only the value set before it
        /// first reads it.
        /// </summary>
        private bool m_VisibleRouteTypeSelector = true;
        public bool VisibleRouteTypeSelector
        {
            get
            {
                return m_VisibleRouteTypeSelector;
            }
            set
            {
                m_VisibleRouteTypeSelector = value;
            }
        }
        
        /// <summary>
        /// Like VisibleRouteTypeSelector, this raises no change notification.
        /// </summary>
        private bool m_VisibleShowAllTypesOfCompanyRoutes = true;
        public bool VisibleShowAllTypesOfCompanyRoutes
        {
            get
            {
                return m_VisibleShowAllTypesOfCompanyRoutes;
            }
            set
            {
                m_VisibleShowAllTypesOfCompanyRoutes = value;
            }
        }


        /// <summary>
        /// Returns null when the controller has no flight route controller; otherwise the
        /// controller builds the PDP route.
        /// </summary>
        public EPDPRoute CreatePDPRoute(EFlightRoute newRoute, string pdpPointIdentifier)
        {
            if (this.RouteDataController.FlightRouteController == null)
            {
                return null;
            }

            return this.RouteDataController.FlightRouteController.CreatePDPRoute(newRoute, pdpPointIdentifier);
        }

        /// <summary>
        /// Remove uses default equality; a route not in the list leaves the contents unchanged, but
        /// the list is still republished and its change raised.
        /// </summary>
        public void RemoveRoute(EFlightRoute route)
        {
            if(route != null && AvailableRoutes != null && AvailableRoutes.Any())
            {
                UpdateAvailableRoutes(AvailableRoutes.Remove(route));
            }
        }

        /// <summary>
        /// Without a parent this does nothing.
        /// </summary>
        public void NotifyPDPRouteHasChanged()
        {
            if (Parent == null)
            {
                return;
            }
            Parent.PDPErrorString = Strings.RouteViewGrid_PDPError_RouteHasChanged;
        }

        #region -- Draft Route --

        /// <summary>
        /// A route that was never resolved has nothing to draw, so it is skipped.
        /// </summary>
        public void DrawDraftRoute(EFlightRoute flightRoute)
        {
            if (flightRoute == null) 
            {
                return;
            }

            DrawDraftRoute(flightRoute.ResolvedAtcRoute);
        }

        /// <summary>
        /// The draft is labelled with the leg type derived from the controller, not from the
        /// route's airports.
        /// </summary>
        public void DrawDraftRoute(ResolvedATCRoute resultResolvedRoute)
        {
            if (resultResolvedRoute == null)
            {
                return;
            }

            Parent.DrawDraftRoute(resultResolvedRoute, GetSpecificRoutetype());
        }

        public void ClearDraftRoute()
        {
            Parent.ClearDraftRoute();
        }

        #endregion -- Draft Route --

        /// <summary>
        /// The flight's route is updated first and may be updated again if it is also in the list.
        /// Every listed route gets the current flight rules, has SID and STAR removed where those
        /// rules exclude them, and is validated again.
        /// </summary>
        public void UpdateFlightRulesOnRoutes()
        {
            if (FlightSelectedRoute != null)
            {
                FlightSelectedRoute.FlightRules = GetFlightRules();
                RouteDataController.RemoveInappropriateSidStarForRoute(FlightSelectedRoute);
            }

            foreach (var route in this.AvailableRoutes)
            {
                if (route != null)
                {
                    route.FlightRules = GetFlightRules();
                    RouteDataController.RemoveInappropriateSidStarForRoute(route);
                    RouteDataController.ValidateRoute(route); // 1033: To Mark routes that did not get NAV validation.
                }
            }
        }

        #region "Route select methods"

        /// <summary>
        /// Backs SelectRouteCommand; selecting is offered only for a non-null route.
        /// </summary>
        private bool SelectRoute_CanExecute(EFlightRoute routeToSelect)
        {
            return routeToSelect != null;
        }

        public void SelectRoute(EFlightRoute routeToSelect)
        {
            SelectRouteWithCallback(routeToSelect, null);
        }

        private void SelectRouteWithCallback(EFlightRoute routeToSelect, Action<EFlightRoute> callback = null)
        {
            // Selecting null does nothing, so ClearSelectedAndAvailableRoutes only empties the
            // list and does not deselect.
            if (routeToSelect == null) return;

            // Selection runs on a worker task, so handlers of the property changes raised here run
            // off the UI thread. Faults are only logged, never rethrown.
            Task.Run(() =>
            {
                // Checked inside the task, because Cleanup or a controller change can happen
                // between queuing and running.
                if (RouteDataController == null ||
                    RouteDataController.FlightDataController == null)
                    return;

                OnSelectRoute(routeToSelect);

                // Keep this statement before RaisePropertyChanged because of MapVisualisationController
                // and draw draft route
                if (routeToSelect != null)
                {
                    // AfterRouteSelected works on the controller's selected route rather than
                    // routeToSelect. This assumes OnSelectRoute has already made the controller
                    // select it.
                    AfterRouteSelected();
                    
                    RaisePropertyChanged("ATCRoute");
                }
                
                // The callback runs on the worker task after AfterRouteSelected, so it sees the
                // state as selection left it; any exception it throws is logged by the
                // continuation below.
                callback?.Invoke(routeToSelect);

            }).ContinueWith(t =>
            {
                if (t.IsFaulted == true)
                {
                    s_Log.Warning("Exception happened during SelectRoute: ", t.Exception);
                }
            });
        }


        #endregion "Route select methods"
    }
}
