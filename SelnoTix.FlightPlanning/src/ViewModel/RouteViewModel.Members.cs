/*
 * Drives the route screen of one flight. The constructor builds five route data controllers from
 * the same user, flight data controller and configuration features. It wraps each controller in a
 * route model and connects that controller's route events to shared handlers, passing the matching
 * model. Changes on the flight data controller (spec, calculation end, flight log, map flags,
 * temporary items) all lead to RefreshMap. RefreshMap rebuilds the map's lines, waypoints and
 * airport points as new lists and raises change notifications for them. The map preview item is
 * created lazily. Its view is built on demand with this object as DataContext and released in
 * Dispose. The guide methods let the route step advance only once a destination route is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ConfigurationUtilities;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASRoute;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel.Map;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.Utility.ASGeometry.Coordinates;
using Telerik.Windows.Controls.Map;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The route screen of one flight: a route data controller and a route model for each leg
    /// (destination, alternate 1 and 2, departure alternate, decision point), the map preview of
    /// the chosen routes, and the route step of the planning guide.
    /// </summary>
    public partial class RouteViewModel
    {
        private const string LOADING_ROUTES_STRING_IDENTIFIER = "LOADING_ROUTES";
        private const string LOADING_ROUTES_STRING = "Loading routes";

        private readonly object m_ProgressLock = new object();
        private bool m_HasStartedRouteProgressItem;

        private readonly CFlightDataController m_FlightDataController;
        private readonly IModule m_module;

        private CDestinationRouteDataController m_DestinationRouteController;
        private CAlternate1RouteDataController m_Alternate1RouteDataController;
        private CAlternate2RouteDataController m_Alternate2RouteDataController;
        private CTakeOffAlternateRouteDataController m_DeparturealternateRouteDataController;
        private CPDPRouteDataController m_PDPRouteDataController;

        private ASPreviewItem m_PreviewItem;
        private PreviewItem_MapView m_MapView;
        private ASRibbonContextPageGroup m_RouteRibbonGroup;

        /// <summary>
        /// Only the destination leg starts active; all the other legs start inactive.
        /// </summary>
        private bool m_DestinationActive = true;
        private bool m_AlternateViewActive;
        private bool m_Alternate2ViewActive;
        private bool m_TOAlternativeViewActive;
        private bool m_PDPAlternateViewActive;

        private Location m_MapCenter;
        private int m_MapZoomLevel;
        private Visibility m_SelectItemsWindowVisibility = Visibility.Collapsed;

        /// <summary>
        /// These lists start empty so that bindings have a collection before the first refresh.
        /// RefreshMap replaces them with new lists instead of changing them, so every refresh must
        /// raise PropertyChanged for the view to see the new content.
        /// </summary>
        private List<ASMapPoint> m_AirportPoints = new List<ASMapPoint>();
        private List<ASMapLine> m_RouteLines = new List<ASMapLine>();
        private List<ASMapPoint> m_Waypoints = new List<ASMapPoint>();
        private List<ASMapEllipse> m_MapEllipses = new List<ASMapEllipse>();
        /// <summary>
        /// The draft line is kept apart from m_RouteLines, so RefreshMap does not remove a route
        /// that is still being edited. RouteLines adds it at the end.
        /// </summary>
        private ASMapLine m_DraftRouteLine;

        private bool m_ShowAllTypesOfCompanyRoutes;
        private string m_PDPErrorString;
        private EAircraft m_Aircraft;

        /// <summary>Raised with the changed property's class-and-property name when a setting all route models share changes.</summary>
        public event EventHandler m_ShowAllRouteTypesEvent;

        /// <summary>
        /// The controllers must exist before the models that wrap them. The event subscriptions
        /// follow, and the map is drawn last, from the flight's current state.
        /// </summary>
        public RouteViewModel(CFlightDataController flightDataController, IModule module)
        {
            m_FlightDataController = flightDataController;
            m_module = module;
            m_Aircraft = flightDataController.Aircraft;

            var user = flightDataController.User;
            // The features are read once here and shared by all five controllers.
            var features = ConfigurationHelper.GetConfiguration(user).Features;

            m_DestinationRouteController = new CDestinationRouteDataController(user, flightDataController, features);
            m_Alternate1RouteDataController = new CAlternate1RouteDataController(user, flightDataController, features);
            m_Alternate2RouteDataController = new CAlternate2RouteDataController(user, flightDataController, features);
            m_DeparturealternateRouteDataController = new CTakeOffAlternateRouteDataController(user, flightDataController, features);
            m_PDPRouteDataController = new CPDPRouteDataController(user, flightDataController, features);

            DestinationModel = new SpecificRouteTypeModel(this, m_DestinationRouteController, module);
            Alternate1Model = new SpecificRouteTypeModel(this, m_Alternate1RouteDataController, module);
            Alternate2Model = new SpecificRouteTypeModel(this, m_Alternate2RouteDataController, module);
            DepartureAlternateModel = new SpecificRouteTypeModel(this, m_DeparturealternateRouteDataController, module);
            PDPModel = new SpecificRouteTypeModel(this, m_PDPRouteDataController, module);

            // Each lambda reads the model property when the event fires, so every controller's
            // events always go to the model of the same leg.
            m_DestinationRouteController.RoutesAvailable += (routes) => OnRoutesUpdated(DestinationModel, routes);
            m_DestinationRouteController.UpdatingRoutes += (r) => OnUpdatingRoutes(DestinationModel, r);
            m_DestinationRouteController.RouteUpdateCompleted += (o, e) => OnRouteUpdateCompleted(DestinationModel);
            // The vertical profile optimization events are handled only for the destination
            // controller; the other legs do not subscribe to them.
            m_DestinationRouteController.VerticalProfileOptimizationEnded += m_DestinationRouteController_VerticalProfileOptimizationEnded;
            m_DestinationRouteController.VerticalProfileOptimizationFailed += m_DestinationRouteController_VerticalProfileOptimizationFailed;
            m_DestinationRouteController.VerticalProfileOptimizationStarted += m_DestinationRouteController_VerticalProfileOptimizationStarted;

            m_Alternate1RouteDataController.RoutesAvailable += (routes) => OnRoutesUpdated(Alternate1Model, routes);
            m_Alternate1RouteDataController.UpdatingRoutes += (r) => OnUpdatingRoutes(Alternate1Model, r);
            m_Alternate1RouteDataController.RouteUpdateCompleted += (o, e) => OnRouteUpdateCompleted(Alternate1Model);

            m_Alternate2RouteDataController.RoutesAvailable += (routes) => OnRoutesUpdated(Alternate2Model, routes);
            m_Alternate2RouteDataController.UpdatingRoutes += (r) => OnUpdatingRoutes(Alternate2Model, r);
            m_Alternate2RouteDataController.RouteUpdateCompleted += (o, e) => OnRouteUpdateCompleted(Alternate2Model);

            m_DeparturealternateRouteDataController.RoutesAvailable += (routes) => OnRoutesUpdated(DepartureAlternateModel, routes);
            m_DeparturealternateRouteDataController.UpdatingRoutes += (r) => OnUpdatingRoutes(DepartureAlternateModel, r);
            m_DeparturealternateRouteDataController.RouteUpdateCompleted += (o, e) => OnRouteUpdateCompleted(DepartureAlternateModel);

            m_PDPRouteDataController.RoutesAvailable += (routes) => OnRoutesUpdated(PDPModel, routes);
            m_PDPRouteDataController.UpdatingRoutes += (r) => OnUpdatingRoutes(PDPModel, r);
            m_PDPRouteDataController.RouteUpdateCompleted += (o, e) => OnRouteUpdateCompleted(PDPModel);

            m_FlightDataController.FlightSpecificationChanged += OnFlightSpecChanged;
            m_FlightDataController.CalculationStarted += m_FlightDataController_CalculationStarted;
            m_FlightDataController.CalculationEnded += m_FlightDataController_CalculationEnded;
            m_FlightDataController.FlightLogChanged += m_flightDataController_FlightLogChanged;
            m_FlightDataController.ShowRouteOnMapChanged += m_flightDataController_ShowRouteOnMapChanged;
            m_FlightDataController.TemporaryMapItemsCollectionChanged += m_FlightDataController_TemporaryMapItemsCollectionChanged;

            // Draws the map from the current selected routes and spec before any flight data event
            // has fired.
            RefreshMap();
        }

        public CFlightDataController FlightDataController => m_FlightDataController;

        public SpecificRouteTypeModel DestinationModel { get; private set; }

        public SpecificRouteTypeModel Alternate1Model { get; private set; }

        public SpecificRouteTypeModel Alternate2Model { get; private set; }

        public SpecificRouteTypeModel DepartureAlternateModel { get; private set; }

        public SpecificRouteTypeModel PDPModel { get; private set; }

        /// <summary>
        /// Order is destination, alternate 1, alternate 2, departure alternate, decision point.
        /// Null models are skipped, so loops over Models never meet null.
        /// </summary>
        private IEnumerable<SpecificRouteTypeModel> Models =>
            new[] { DestinationModel, Alternate1Model, Alternate2Model, DepartureAlternateModel, PDPModel }.Where(m => m != null);

        #region Route models

        /// <summary>Shows every type of company route (not only the leg's own) in all route models.</summary>
        public bool ShowAllTypesOfCompanyRoutes
        {
            get { return m_ShowAllTypesOfCompanyRoutes; }
            set
            {
                // Without this guard, a binding that writes the same value back would raise the
                // shared event again, and every model would react to a setting that did not
                // change.
                if (m_ShowAllTypesOfCompanyRoutes == value)
                {
                    return;
                }
                m_ShowAllTypesOfCompanyRoutes = value;
                RaisePropertyChanged(() => ShowAllTypesOfCompanyRoutes);
                // The sender is a string, not this view model, so subscribers must compare that
                // string to tell which setting changed. The event fires after PropertyChanged.
                m_ShowAllRouteTypesEvent?.Invoke(AS.WPF.PropertyNameHelper.GetClassAndPropertyName<RouteViewModel, bool>(t => t.ShowAllTypesOfCompanyRoutes), EventArgs.Empty);
            }
        }

        public void UpdateFlightRulesOnRoutes()
        {
            // Each non-null model updates its own routes, in the order given by Models.
            foreach (var model in Models)
            {
                model.UpdateFlightRulesOnRoutes();
            }
        }

        /// <summary>A new aircraft may change which routes are valid (levels, equipment), so every route is checked again.</summary>
        public void ChangeAircraft(EAircraft aircraft)
        {
            // Assigning the same aircraft (as compared by ==) does not re-check the routes.
            if (aircraft == m_Aircraft)
            {
                return;
            }
            m_Aircraft = aircraft;
            UpdateFlightRulesOnRoutes();
        }

        /// <summary>The routes to the airport whose runway changed get their arrival procedures again.</summary>
        public void UpdateRoutesFromDestinationRunway(SpecificRouteType routeType)
        {
            // Any route type maps to some model through GetModel; the null-conditional call only
            // matters if that model is null.
            GetModel(routeType)?.UpdateRoutesDestinationRunway();
        }

        /// <summary>Alternate routes start with the destination's missed approach, so they follow the destination route's approach.</summary>
        public void UpdateAlternateRoutesDepartureProcedure()
        {
            // Only the two alternate legs are updated; the departure alternate and decision point
            // models are left as they are.
            Alternate1Model?.UpdateRoutesDepartureProcedure();
            Alternate2Model?.UpdateRoutesDepartureProcedure();
        }

        /// <summary>
        /// Each pair of route types for a leg maps to that leg's model, and any other value falls
        /// through to the destination. For example, Alternate2FlightRoute returns Alternate2Model,
        /// and a destination type returns DestinationModel.
        /// </summary>
        private SpecificRouteTypeModel GetModel(SpecificRouteType routeType)
        {
            switch (routeType)
            {
                case SpecificRouteType.Alternate1:
                case SpecificRouteType.Alternate1FlightRoute:
                    return Alternate1Model;
                case SpecificRouteType.Alternate2:
                case SpecificRouteType.Alternate2FlightRoute:
                    return Alternate2Model;
                case SpecificRouteType.DepartureAlternate:
                case SpecificRouteType.TakeOffAlternate:
                    return DepartureAlternateModel;
                case SpecificRouteType.PDP:
                    return PDPModel;
                default:
                    return DestinationModel;
            }
        }

        #endregion

        #region Decision point

        /// <summary>
        /// Gives an empty string when there is no spec or no decision point, so a bound label shows
        /// nothing instead of failing.
        /// </summary>
        public string PDPPointName => m_FlightDataController.FlightSpec?.PDPPoint?.Identifier ?? string.Empty;

        public string PDPErrorString
        {
            get { return m_PDPErrorString; }
            set
            {
                m_PDPErrorString = value;
                RaisePropertyChanged(() => PDPErrorString);
            }
        }

        /// <summary>The en-route alternate of the decision point; choosing another one invalidates the decision point routes.</summary>
        public NewAirportDisplayItem SelectedPDPAirport
        {
            get
            {
                // The as cast turns any airport that is not an EAirport into null, and null is
                // shown as no selection.
                var airport = m_FlightDataController.FlightSpec?.PDPEnrouteAlternateAirport as EAirport;
                // A new wrapper is built on every read, so two reads never give the same object.
                return airport == null ? null : new NewAirportDisplayItem { Airport = airport };
            }
            set
            {
                var spec = m_FlightDataController.FlightSpec;
                // Nothing happens without a spec or when the same airport is chosen again, so the
                // decision point routes are not cleared for nothing.
                if (spec == null || spec.PDPEnrouteAlternateAirport == value?.Airport)
                {
                    return;
                }
                spec.PDPEnrouteAlternateAirport = value?.Airport;
                // Routes built for the old en-route alternate no longer fit, so all of them are
                // cleared, custom ones included.
                PDPModel?.ClearRoutes(clearCustoms: true);
                RaisePropertyChanged(() => SelectedPDPAirport);
                // The decision point name is re-raised because it is read from the same spec that
                // was just changed.
                RaisePropertyChanged(() => PDPPointName);
            }
        }

        #endregion

        #region Map

        /// <summary>
        /// These map layer switches are plain properties with no change notification; a change
        /// shows only when the view reads them again.
        /// </summary>
        public bool ShouldShowFIRBorders { get; set; }

        public bool ShouldShowDangerAreas { get; set; }

        public bool ShouldShowRestricted { get; set; }

        public bool ShouldShowProhibited { get; set; }

        public bool ShouldShowWarning { get; set; }

        public IEnumerable<ASMapPoint> AirportPoints => m_AirportPoints;

        /// <summary>
        /// Built on each read. When there is a draft, it comes after the chosen lines, so it is
        /// drawn on top.
        /// </summary>
        public IEnumerable<ASMapLine> RouteLines => m_DraftRouteLine == null ? m_RouteLines : m_RouteLines.Concat(new[] { m_DraftRouteLine });

        public IEnumerable<ASMapPoint> Waypoints => m_Waypoints;

        public IEnumerable<ASMapEllipse> MapEllipses => m_MapEllipses;

        /// <summary>
        /// Created once, on first access. The preview calls RefreshMap to refresh its content and
        /// CreateMapView to build its element.
        /// </summary>
        public ASPreviewItem PreviewItem => m_PreviewItem ?? (m_PreviewItem = new ASPreviewItem
        {
            Header = "Map",
            RefreshContent = RefreshMap,
            GenerateUIElement = CreateMapView
        });

        private UIElement CreateMapView()
        {
            // Each call builds a new view bound to this view model. The field keeps the latest
            // view so that Dispose can release it.
            m_MapView = new PreviewItem_MapView(m_FlightDataController.User) { DataContext = this };
            return m_MapView;
        }

        /// <summary>Draws a route being edited (not chosen yet) on top of the chosen routes.</summary>
        public void DrawDraftRoute(ResolvedATCRoute resolvedRoute, SpecificRouteType routeType)
        {
            // The line is labelled with the route type's enum name, for example "Alternate1".
            m_DraftRouteLine = ToMapLine(resolvedRoute, routeType.ToString());
            RaisePropertyChanged(() => RouteLines);
        }

        public void ClearDraftRoute()
        {
            m_DraftRouteLine = null;
            RaisePropertyChanged(() => RouteLines);
        }

        /// <summary>The chosen route of every leg and the routes shown besides them as lines, the flight's airports and the points shown for the moment as points.</summary>
        private void RefreshMap()
        {
            if (m_RouteLines == null)
            {
                return;
            }
            var spec = m_FlightDataController.FlightSpec;
            // The selected route of each of the five legs. Any of them may be null; the filter
            // below removes those.
            var routes = new[]
            {
                m_FlightDataController.SelectedRoute, m_FlightDataController.SelectedRouteToAlternate1,
                m_FlightDataController.SelectedRouteToAlternate2, m_FlightDataController.SelectedRouteToDAlternate,
                m_FlightDataController.SelectedRouteToPDPEnrouteAlternate
            };
            // Selected routes and routes shown for visualisation are merged, and entries without a
            // resolved route are dropped. Distinct uses the routes' equality, so a route that is
            // both selected and in MapVisualisationRoutes gives one line. Each line is labelled
            // with its ATC route.
            m_RouteLines = routes.Concat(m_FlightDataController.MapVisualisationRoutes).Where(r => r?.ResolvedAtcRoute != null).Distinct()
                .Select(r => ToMapLine(r.ResolvedAtcRoute, r.ATCRoute)).ToList();
            // Temporary items with no item, position or 2D position are skipped, not drawn at a
            // default location.
            m_Waypoints = m_FlightDataController.TemporaryMapItems.Where(p => p?.Position?.SpherePos2D != null)
                .Select(p => new ASMapPoint { Description = p.PointId, Opacity = 1, RealLocation = p.Position.SpherePos2D }).ToList();
            // With no spec the airport list is empty. Otherwise it holds departure, destination,
            // ALT1, ALT2 and DALT, each only if it is set and has a position. The decision point's
            // en-route alternate is not among these points.
            m_AirportPoints = spec == null
                ? new List<ASMapPoint>()
                : new[] { spec.DepartureAirport, spec.DestinationAirport, spec.ALT1, spec.ALT2, spec.DALT }
                    .Where(a => a != null && a.Position != null)
                    .Select(a => new ASMapPoint { Description = a.Identifier, Opacity = 1, RealLocation = a.Position }).ToList();
            // MapEllipses is not re-raised here, because RefreshMap never changes that list.
            RaisePropertyChanged(() => RouteLines);
            RaisePropertyChanged(() => AirportPoints);
            RaisePropertyChanged(() => Waypoints);
        }

        /// <summary>
        /// A null resolved route gives a line with a label and no points.
        /// </summary>
        private static ASMapLine ToMapLine(ResolvedATCRoute resolvedRoute, string description)
        {
            var line = new ASMapLine { Description = description, Opacity = 1 };
            if (resolvedRoute != null)
            {
                // Each point's latitude and longitude become a sphere coordinate, labelled with
                // the point's identifier.
                line.MapPoints.AddRange(resolvedRoute.Route.Select(p => new ASMapPoint { Description = p.Identifier, Opacity = 1, RealLocation = new ASSphereCoord2D(p.Lat, p.Lon) }));
            }
            return line;
        }

        #endregion

        #region Flight data controller events

        /// <summary>
        /// A spec change can add or remove alternates or move the decision point, so those flags,
        /// the point name and the map are refreshed together.
        /// </summary>
        private void OnFlightSpecChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => ShowAlternate1Routes);
            RaisePropertyChanged(() => ShowAlternate2Routes);
            RaisePropertyChanged(() => ShowDepartureAlternateRoutes);
            RaisePropertyChanged(() => PDPPointName);
            RefreshMap();
        }

        private void m_FlightDataController_CalculationStarted(object sender, EventArgs e)
        {
            // During a calculation the preview is told its data is out of date. CalculationEnded
            // redraws the map before it signals that new data is available.
            m_PreviewItem?.SignalDataNotAvailable();
        }

        private void m_FlightDataController_CalculationEnded(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => PDPPointName);
            RefreshMap();
            m_PreviewItem?.SignalNewDataAvailable();
        }

        private void m_flightDataController_FlightLogChanged(object sender, EventArgs e)
        {
            RefreshMap();
        }

        private void m_flightDataController_ShowRouteOnMapChanged(object sender, EventArgs e)
        {
            RefreshMap();
        }

        private void m_FlightDataController_TemporaryMapItemsCollectionChanged(object sender, EventArgs e)
        {
            RefreshMap();
        }

        #endregion

        #region Guide

        /// <summary>
        /// The active view model is re-announced only when the guide moves to the route step; other
        /// guide steps are ignored.
        /// </summary>
        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
            if (selectedGuideType == GuideItemTypes.Route)
            {
                RaisePropertyChanged(() => ActiveViewModel);
            }
        }

        /// <summary>The guide leaves the route step forward only with a destination route chosen.</summary>
        public bool CanAcceptGuideChange(GuideItemChange guideChange)
        {
            // Going back is always allowed. Going to the next step is refused until a destination
            // route is selected.
            return guideChange != GuideItemChange.Next || m_FlightDataController.SelectedRoute != null;
        }

        public ValidationState GetValidationState()
        {
            var route = m_FlightDataController.SelectedRoute;
            if (route == null)
            {
                return ValidationState.AwatingInput;
            }
            // Only an explicit IsValid of false counts as an error. A null validation state, or a
            // null IsValid, gives Ok.
            return route.ValidationState?.IsValid == false ? ValidationState.Error : ValidationState.Ok;
        }

        #endregion

        public void Dispose()
        {
            // Only the map view is released. The field is cleared, so a second Dispose call does
            // nothing.
            m_MapView?.Dispose();
            m_MapView = null;
        }
    }
}
