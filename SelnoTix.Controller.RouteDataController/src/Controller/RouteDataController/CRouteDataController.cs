using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ASConfiguration;
using ASInterfaces.UserInterfaces;
using SelnoTix.Business.Logic.Aviation.Route;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.Legacy;
using SelnoTix.StoredRoutesFoundation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>
    /// The routes of one leg of the flight held by the flight data controller: the leg's airports,
    /// runways, flight level and selected route come from the flight specification, the available
    /// routes from the route factories (company routes of the account's route store, the route made
    /// in FastRouting), and custom routes the user adds. Subclasses name the leg.
    /// </summary>
    public abstract class CRouteDataController : ICRouteDataController, IDisposable
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(CRouteDataController));
        private readonly List<RouteFactory> m_Factories = new List<RouteFactory>();
        private readonly List<EFlightRoute> m_CustomRoutes = new List<EFlightRoute>();
        private EFlightSpecification m_ObservedFlightSpec;

        public event Action<IEnumerable<EFlightRoute>> RoutesAvailable;
        public event Action<RouteTypeFlags> UpdatingRoutes;
        public event EventHandler RouteUpdateCompleted;
        public event EventHandler<RouteChangedEventArgs> RouteChanged;
        public event EventHandler RouteRunwaysChanged;

        protected CRouteDataController(IUser user, CFlightDataController flightDataController, FeaturesSettings settings)
        {
            User = user;
            FlightDataController = flightDataController;
            Settings = settings;
            RouteTypeFlags = RouteTypeFlags.Default | RouteTypeFlags.Custom;
            m_Factories.Add(new CompanyRouteFactory(this));
            m_Factories.Add(new FastroutingGenerator(this));
            if (flightDataController != null)
            {
                flightDataController.FlightSpecificationChanged += OnFlightSpecificationChanged;
            }
            ObserveFlightSpecification();
        }

        public IUser User { get; }
        public CFlightDataController FlightDataController { get; private set; }
        public FeaturesSettings Settings { get; }
        public EFlightSpecification FlightSpecification => FlightDataController?.FlightSpec;
        IEFlightSpecification ICRouteDataController.FlightSpecification => FlightSpecification;
        public DateTime DepartureTime => FlightSpecification?.DepartureTime ?? DateTime.MinValue;

        /// <summary>The route sources the user wants listed for the leg.</summary>
        public RouteTypeFlags RouteTypeFlags { get; set; }
        public bool ShowAllRouteTypes { get; set; }
        /// <summary>The highest flight level the aircraft's MEL items leave (0: no limit).</summary>
        public int MelMaxFlightlevel { get; set; }

        /// <summary>Auto-route input: the points to route via, not via, and the FIRs to avoid.</summary>
        public string ViaPoints { get; set; }
        public string NotViaPoints { get; set; }
        public string NotViaFIRs { get; set; }

        #region The leg
        protected abstract SpecificRouteType RouteType { get; }
        public abstract IAirport DepartureAirport { get; }
        public abstract IAirport DestinationAirport { get; }
        public abstract IRunway DepartureRunway { get; }
        public abstract IRunway DestinationRunway { get; }
        public abstract int Flightlevel { get; }
        public abstract IFlightRouteController FlightRouteController { get; }
        /// <summary>The route the flight flies on this leg.</summary>
        public abstract EFlightRoute SelectedRoute { get; }
        /// <summary>The flight specification properties that hold the leg's route and its runways.</summary>
        protected abstract string RoutePropertyName { get; }
        protected abstract string[] RunwayPropertyNames { get; }
        public abstract void SetFlightlevel(int flightLevel);
        #endregion

        /// <summary>Where the routes of this controller lead, for the user.</summary>
        public virtual string WhereDoTheRoutesGoTo => DestinationAirport?.Identifier ?? string.Empty;

        /// <summary>The procedure tab (SID, STAR, approach) the leg's procedure selection opens on.</summary>
        public virtual int GetDefaultProcedureTabIndex() => 0;

        public IEFlightRules GetFlightRules() => FlightSpecification == null ? null : EFlightRule.GetFlightRules(RouteType, FlightSpecification);

        public bool IsRouteGenerationInProgress() => m_Factories.Any(f => f.IsRouteGenerationInProgress);

        /// <summary>The route sources started by the user rather than in the background.</summary>
        public IEnumerable<RouteInvocationItem> GetManualRouteInvocationItems() =>
            m_Factories.Where(f => !f.UsesBackgroundGeneration).Select(f => new RouteInvocationItem(f.FactoryDescription)).ToList();

        #region Generation
        /// <summary>Generates the routes of every selected source again; the custom routes are listed again.</summary>
        public void ForceRouteRefresh(bool shouldClearRoutes = false)
        {
            if (shouldClearRoutes)
            {
                m_Factories.ForEach(f => f.ClearRoutes());
            }
            ForceRouteRefresh(RouteTypeFlags);
        }

        public void ForceRouteRefresh(RouteTypeFlags routeTypeFlags)
        {
            if (routeTypeFlags.HasFlag(RouteTypeFlags.Custom) && m_CustomRoutes.Count > 0)
            {
                RoutesAvailable?.Invoke(m_CustomRoutes.ToList());
            }
            foreach (RouteFactory factory in m_Factories)
            {
                factory.GenerateRoutes(routeTypeFlags);
            }
        }

        /// <summary>Fast routing: the sources answering the fast-routing flag generate.</summary>
        public void StartFastRouting() => ForceRouteRefresh(RouteTypeFlags.Fastrouting);

        public void OnUpdatingRoutes(RouteFactory factory) => UpdatingRoutes?.Invoke(factory.RouteTypeFlag);

        public void OnRouteAdded(RouteFactory factory, EFlightRoute route) => RoutesAvailable?.Invoke(new[] { route });

        public void OnRoutesUpdated(RouteFactory factory)
        {
            var routes = factory.GetRoutes();
            if (routes != null && !routes.IsEmpty)
            {
                RoutesAvailable?.Invoke(routes.ToList());
            }
            if (!IsRouteGenerationInProgress())
            {
                RouteUpdateCompleted?.Invoke(this, EventArgs.Empty);
            }
        }

        public void OnRouteGenerationException(RouteFactory factory, ASException exception) =>
            s_Log.Warning("Route generation failed in " + factory.FactoryDescription, exception);
        #endregion

        #region Routes
        /// <summary>
        /// Drops the route's SID (STAR) when the user may not use it at the departure (destination)
        /// airport on any runway.
        /// </summary>
        public void RemoveInappropriateSidStarForRoute(EFlightRoute route)
        {
            if (route == null || User == null)
            {
                return;
            }
            if (route.SID != null && DepartureAirport != null
                && StoredRouteExtensions.IsNotUsed(route.SID.Identifier, MSIDSTARAvailabilityManager.GetNoUseSids(User, DepartureAirport.Identifier)))
            {
                route.RemoveSid();
            }
            if (route.STAR != null && DestinationAirport != null
                && StoredRouteExtensions.IsNotUsed(route.STAR.Identifier, MSIDSTARAvailabilityManager.GetNoUseStars(User, DestinationAirport.Identifier)))
            {
                route.RemoveStar();
            }
        }

        /// <summary>
        /// Checks the route against the navigation data of the departure time; the outcome goes to
        /// the route's NAV state, and a valid route gets the distance found.
        /// </summary>
        public void VisualizeRoute(EFlightRoute route) => FlightDataController.AddRouteToMapVisualisationRoutes(route);

        public void ValidateRoute(EFlightRoute route)
        {
            if (route == null || User == null || route.DepartureAirport?.Airport == null || route.DestinationAirport?.Airport == null)
            {
                return;
            }
            var validator = new RouteValidator(DepartureTime, User);
            var result = validator.ValidateRoute(DepartureTime, User, route.FlightLevel.ToString(CultureInfo.InvariantCulture),
                route.DepartureAirport.Airport.Identifier, route.DestinationAirport.Airport.Identifier, route.ATCRoute, true);
            route.ValidationState.SetStates(result.IsValid, route.ValidationState.IsRegionValid, result.ErrorMessage, route.ValidationState.CFMUValidationMessage);
            if (result.IsValid == true)
            {
                route.RouteDistance = ASLength.Create(new NauticalMile(), result.RouteDistance);
            }
        }

        public Task ValidateRouteAsync(EFlightRoute route) => Task.Run(() => ValidateRoute(route));

        /// <summary>Compares the route on the calculation engine (the destination leg with the advanced comparison).</summary>
        public void CompareSingleRoute(EFlightRoute route) => FlightDataController?.CompareRoutesAsync(new[] { route }, this is CDestinationRouteDataController);

        /// <summary>A custom route of the leg from the edited route's ATC route, flight level and procedures.</summary>
        public EFlightRoute CreateCustomRoute(EFlightRoute editedRoute)
        {
            var route = FlightRouteController.CreateCustomFlightRoute(editedRoute, editedRoute.ATCRoute, true);
            route.FlightLevel = editedRoute.FlightLevel;
            route.RouteSource = ERouteSource.CustomRouteSource;
            return route;
        }

        /// <summary>Keeps the custom route with the leg's routes and lists it.</summary>
        public void AddCustomRoute(EFlightRoute route)
        {
            if (route == null)
            {
                return;
            }
            m_CustomRoutes.Add(route);
            RoutesAvailable?.Invoke(new[] { route });
        }
        #endregion

        #region Company route store
        private const string RouteVariants = "123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private List<clsStoredRoute> CityPairRoutes(EFlightRoute route)
        {
            var stored = (EApplication.UserInstance(User).RouteManager as MRouteManager)?.GetCompanyRouteRepository(User) ?? new List<clsStoredRoute>();
            string adep = route?.DepartureAirport?.Airport?.Identifier, dest = route?.DestinationAirport?.Airport?.Identifier;
            return stored.Where(r => string.Equals(r.Adep, adep, StringComparison.OrdinalIgnoreCase) && string.Equals(r.Dest, dest, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Whether the account's route store holds a route between the route's airports.</summary>
        public bool DoesCityPairRouteExist(EFlightRoute route) => CityPairRoutes(route).Any();

        /// <summary>The first route variant (1-9, A-Z) the city pair does not use yet; empty when all are used.</summary>
        public string GetNextRouteVariant(EFlightRoute route)
        {
            var used = CityPairRoutes(route).Select(r => r.RouteVariant).ToList();
            return RouteVariants.Select(c => c.ToString()).FirstOrDefault(v => !used.Contains(v, StringComparer.OrdinalIgnoreCase)) ?? string.Empty;
        }

        /// <summary>Adds the route to the account's route store (PPSRoute.pps) with its type, variant, remarks and procedures.</summary>
        public void SaveRouteWithTypeAndVariant(EFlightRoute route, string routeType, string routeVariant, string remarks, string sidIdent, string starIdent)
        {
            if (route == null || User == null)
            {
                return;
            }
            string fileName = Path.Combine(PPS2CBSettings.get_CompanyDataDir(User.CurrentAccount), "PPSRoute.pps");
            File.AppendAllText(fileName, route.ToStoredRoute(routeType, routeVariant, remarks, sidIdent, starIdent).ToPPSStoredRoute() + Environment.NewLine);
        }
        #endregion

        #region Flight specification changes
        private void OnFlightSpecificationChanged(object sender, EventArgs e) => ObserveFlightSpecification();

        private void ObserveFlightSpecification()
        {
            if (m_ObservedFlightSpec != null)
            {
                m_ObservedFlightSpec.PropertyChanged -= OnFlightSpecificationPropertyChanged;
            }
            m_ObservedFlightSpec = FlightSpecification;
            if (m_ObservedFlightSpec != null)
            {
                m_ObservedFlightSpec.PropertyChanged += OnFlightSpecificationPropertyChanged;
            }
        }

        private void OnFlightSpecificationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == RoutePropertyName)
            {
                RouteChanged?.Invoke(this, new RouteChangedEventArgs(SelectedRoute));
            }
            else if (RunwayPropertyNames.Contains(e.PropertyName))
            {
                RouteRunwaysChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion

        public virtual void Dispose()
        {
            if (FlightDataController != null)
            {
                FlightDataController.FlightSpecificationChanged -= OnFlightSpecificationChanged;
            }
            if (m_ObservedFlightSpec != null)
            {
                m_ObservedFlightSpec.PropertyChanged -= OnFlightSpecificationPropertyChanged;
                m_ObservedFlightSpec = null;
            }
            m_Factories.ForEach(f => f.Dispose());
            m_Factories.Clear();
            FlightDataController = null;
        }
    }

    /// <summary>The route now selected for a leg (null when the flight has none).</summary>
    public class RouteChangedEventArgs : EventArgs
    {
        public RouteChangedEventArgs(EFlightRoute route)
        {
            Route = route;
        }

        public EFlightRoute Route { get; }
    }

    /// <summary>A route source that the user starts, by its description.</summary>
    public class RouteInvocationItem
    {
        public RouteInvocationItem(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
