using SelnoTix.Business.Logic.Aviation.Route;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.LogicInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.StoredRoutesFoundation;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.Length;
using ConfigurationUtilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Controller.RouteDataController
{
    public abstract class RouteFactory : IDisposable
    {
        #region Fields
        /// <summary>
        /// Object only used to lock thread for cross thread calls
        /// </summary>
        protected readonly object SyncRoot = new object();                                                                                                                                  //Sync object
        /// <summary>
        /// Collection of routes handled by the factory
        /// </summary>
        protected ConcurrentBag<EFlightRoute> Routes;                                                                                                                                       //Routes handled
        /// <summary>
        /// Boolean indicating if route generation is in progress
        /// </summary>
        private                                                                                                      bool                            m_IsRouteGenerationInProgress;      //Route generation in progress?
        /// <summary>
        /// Logger used for critical errors in this class. You can also use the <see cref="m_log"/> which is a field for the class logger
        /// </summary>
        private ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RouteFactory));
        /// <summary>
        /// Logger for the instance of the class
        /// </summary>
        private ASLog m_log = ASLogManager.Instance.GetLogger(typeof(RouteFactory));

        #endregion
        #region Constructors
        //Constructor is protected to not allow instantiating the abstract base class directly.
        protected RouteFactory(ICRouteDataController parent, RouteTypeFlags routeTypeFlag)
        {
            this.Parent = parent;

            this.RouteTypeFlag = routeTypeFlag;

            // Routes start as an empty bag so GetRoutes never returns null before Dispose.
            this.Routes = new ConcurrentBag<EFlightRoute>();

            //Create background route load worker
            this.RouteBackgroundUpdateWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            // The handlers are subscribed once here and removed in Dispose. Subclasses supply the
            // work, and completion comes back through OnBackgroundWorkerCompleted.
            this.RouteBackgroundUpdateWorker.DoWork += this.RouteBackgroundWorkerDoWork;
            this.RouteBackgroundUpdateWorker.RunWorkerCompleted += this.OnBackgroundWorkerCompleted;

        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the route generation is the background
        /// </summary>
        /// <param name="sender">Object instance raising the event. Here it will be the BackgroundWorker</param>
        /// <param name="e">DoWorkEventArgs containing the input data for the background method</param>
        protected abstract void RouteBackgroundWorkerDoWork(object sender, DoWorkEventArgs e);

        /// <summary>
        /// Method for handling when the <see cref="RouteBackgroundUpdateWorker"/> has finished running
        /// </summary>
        /// <param name="sender">Object instance raising the event. Here it will be the BackgroundWorker</param>
        /// <param name="e">RunWorkerCompletedEventArgs containing the output data generated</param>
        protected virtual void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions are caught here because this runs as the worker's completion handler, and
            // an escaping exception would surface on the thread raising that event.
            try
            {
                //No new arguments queued up
                if (!this.ShouldRestart)
                {
                    //Has been canceled or no result (error in route generation), ignore result
                    if (e != null && e.Result != null)
                    {
                        // The worker hands back either a ConcurrentBag of routes or an exception
                        // through e.Result, so the type of the result decides how it is handled.
                        ConcurrentBag<EFlightRoute> bag = e.Result as ConcurrentBag<EFlightRoute>;
                        if (bag != null)
                        {
                            // The finished bag replaces the current collection as a whole, so
                            // readers holding the earlier bag keep that one.
                            this.Routes = bag;
                        }
                        else
                        {
                            //Unknown exception
                            Exception unknownException = e.Result as Exception;
                            // A result that is neither a bag nor an exception is dropped, and the
                            // previous Routes stay as they are.
                            if (unknownException != null)
                            {
                                s_Log.CriticalError("Exception in route factory", unknownException);
                                //Update descriptive proper exceptions
                                if (e.Result is ASException exception)
                                {
                                    // Only ASException results reach the parent as generation
                                    // errors; other exceptions are only logged.
                                    this.Parent.OnRouteGenerationException(this, exception);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null result (cancelled or empty generation) clears the routes instead
                        // of keeping stale ones.
                        m_log.Warning("Route result was null");
                        this.Routes = new ConcurrentBag<EFlightRoute>();
                    }

                    //Notify controller that data is ready
                    this.IsRouteGenerationInProgress = false;
                    // The flag is cleared before the parent is notified, so a GenerateRoutes call
                    // made from the notification starts a new run instead of only setting
                    // ShouldRestart.
                    this.Parent.OnRoutesUpdated(this);
                }
                else
                {
                    // The flag is reset before restarting so this restart happens only once; a
                    // later GenerateRoutes call during the new run sets it again. The in-progress
                    // flag stays true, and neither OnRoutesUpdated nor the completed result is
                    // applied for the superseded run.
                    this.ShouldRestart = false;
                    //Start generation again
                    this.StartRouteLoad();
                }
            }
            catch (Exception exception)
            {
                m_log.Warning("Unknown exception occured in route factory", exception);
            }
        }

        /// <summary>
        /// Method for adding a <see cref="EFlightRoute"/> to the <see cref="Routes"/> property
        /// </summary>
        /// <param name="routeServiceRoute">Route to add</param>
        protected void RouteReceived(EFlightRoute routeServiceRoute)
        {
            try
            {
                //Route was returned, add it to the routes.
                if (routeServiceRoute == null)
                {
                    // Null routes are ignored without notifying the parent.
                    return;
                }
                // Disallowed SIDs and STARs are removed before the route is stored or announced,
                // so listeners never see them.
                this.Parent.RemoveInappropriateSidStarForRoute(routeServiceRoute);
                this.Routes.Add(routeServiceRoute);
                this.Parent.OnRouteAdded(this, routeServiceRoute);
            }
            catch (Exception exception)
            {
                m_log.Warning("Unknown exception occured in route factory", exception);
            }
        }

        /// <summary>
        /// Initializes the thread responsible for getting routes and starts the thread.
        /// Wraps the call in a check for the <see cref="RouteTypeFlag"/> property and the routeTypeFlags parameter.
        /// If the <see cref="RouteTypeFlag"/> property is set and does not exist in the flags then the method will do nothing.
        /// If route generation is already in progress, the <see cref="ShouldRestart"/> property is set and generation
        /// is restarted once the current run has finished.
        /// </summary>
        /// <param name="routeTypeFlags">Enum for what type of routes to calculate</param>
        public virtual void GenerateRoutes(RouteTypeFlags routeTypeFlags)
        {
            //Ignore call if the method should not run
            if (this.RouteTypeFlag != 0 && !routeTypeFlags.HasFlag(this.RouteTypeFlag))
            {
                // A RouteTypeFlag of 0 means the factory answers to every request; otherwise the
                // requested flags must include its flag.
                return;
            }
            if (!this.IsRouteGenerationInProgress)
            {
                // Routes are reset and the parent told about the update before the worker starts,
                // so OnUpdatingRoutes always comes before any OnRouteAdded for this run.
                this.InitializeRouteGeneration();
                this.StartRouteLoad();
            }
            else
            {
                // While a run is busy, repeated calls collapse into one restart once it completes.
                this.ShouldRestart = true;
            }
        }

        /// <summary>
        /// Method for starting the route load. Sets the route generation arguments and starts the generation
        /// </summary>
        private void StartRouteLoad()
        {
            //Create route generation args. Stows away data between threads
            GenerateRouteArgs args = new GenerateRouteArgs(this.Parent.FlightSpecification.User, this.Parent.DepartureAirport as EAirport, this.Parent.DestinationAirport as EAirport, this.Parent.Flightlevel, this.Parent.FlightSpecification.Aircraft as EAircraft, this.Parent.DepartureTime, this.Parent.GetFlightRules(), this.Parent.FlightSpecification.ATCTypeOfFlight, this.Parent.ShowAllRouteTypes, this.Parent.MelMaxFlightlevel);

            //If background work is not busy and args are valid then run the worker
            if (!this.RouteBackgroundUpdateWorker.IsBusy && this.AreArgsValid(args))
            {
                // If the args are invalid, nothing starts and IsRouteGenerationInProgress is
                // cleared, so a later call can start a new run.
                this.RouteBackgroundUpdateWorker.RunWorkerAsync(args);
            }
            else if (!this.AreArgsValid(args))
            {
                this.IsRouteGenerationInProgress = false;
            }

        }

        public ObservableCollection<EFlightRoute> ConvertRoutes(IEnumerable<IELegacyRoute> routes, EAirport departureAirport, EAirport destinationAirport, bool validateRoute = true)
        {
            // Only ELegacyRoute entries are converted; other IELegacyRoute types are silently
            // skipped. The flight level is not passed, so routes without one get "0".
            return ConvertRoutes(routes.OfType<ELegacyRoute>().Select(r => r.OldRoute), departureAirport, destinationAirport, validateRoute: validateRoute);
        }

        public ObservableCollection<EFlightRoute> ConvertRoutes(IEnumerable<clsStoredRoute> routes, EAirport departureAirport, EAirport destinationAirport, int requestedFlightLevel = 0, bool shouldAllowReturningInvalidRoutes = false, bool validateRoute = true)
        {
            ObservableCollection<EFlightRoute> results = new ObservableCollection<EFlightRoute>();
            // Without a flight specification, there is no user or departure time to convert with,
            // and an empty collection is returned.
            if (Parent?.FlightSpecification == null)
            {
                return results;
            }
            RouteValidator validator = new RouteValidator(Parent.DepartureTime,
                Parent.FlightSpecification.User);
            bool usesEnrouteTransitionWithApproaches = ConfigurationHelper.GetConfiguration(Parent.FlightSpecification.User).Features.ShouldAlwaysConnectApproachesToStarsBool;
            bool usesEnrouteTransitionApproachesInsteadOfSTARs = ConfigurationHelper.GetConfiguration(Parent.FlightSpecification.User).Features.AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;

            foreach (clsStoredRoute route in routes)
            {
                // This writes the requested level back into the stored route object itself, not a
                // copy, so callers see the change. With the default of 0, the level becomes "0".
                if (string.IsNullOrEmpty(route.FL))
                {
                    route.FL = requestedFlightLevel.ToString();
                }
                EFlightRoute newRoute = ConvertRouteFromLegacy(Parent.FlightSpecification.User, Parent.DepartureTime,
                    departureAirport, destinationAirport, route, usesEnrouteTransitionApproachesInsteadOfSTARs, usesEnrouteTransitionWithApproaches);
                newRoute.FlightRules = Parent.GetFlightRules();
                // The flight rules object comes from the parent, and its level is overwritten with
                // this route's level.
                newRoute.FlightRules.Flightlevel = newRoute.FlightLevel;
                bool shouldAddRoute = true;
                // Validation runs only when it is requested and invalid routes are not allowed;
                // otherwise every converted route is added and RouteDistance is left unset.
                if (validateRoute && !shouldAllowReturningInvalidRoutes)
                {
                    IValidationResult validationResult = validator.ValidateRoute(Parent.DepartureTime,
                                                                                 Parent.FlightSpecification.User,
                        newRoute.FlightLevel.ToString(CultureInfo.InvariantCulture),
                        newRoute.DepartureAirport.Airport.Identifier,
                        newRoute.DestinationAirport.Airport.Identifier,
                        newRoute.ATCRoute, true);
                    // A null IsValid counts as invalid.
                    shouldAddRoute = validationResult.IsValid != null && validationResult.IsValid.Value;

                    if (shouldAddRoute)
                    {
                        // The validator's distance is taken as nautical miles, for example 412.5
                        // becomes an ASLength of 412.5 NM.
                        newRoute.RouteDistance = ASLength.Create(new NauticalMile(), validationResult.RouteDistance);
                    }
                }
                if (shouldAddRoute)
                {
                    results.Add(newRoute);
                }
                else
                {
                    m_log.Info("Ignoring route since it failed NAV validation. ATC string was: " + newRoute.ATCRoute);
                }
                // This is set after the route is added, which still reaches the result because the
                // collection holds the same object. It is also set for rejected routes, which are
                // not returned.
                newRoute.OptimizedRouteId = route.OptimizedRouteId;
            }
            return results;
        }

        protected virtual EFlightRoute ConvertRouteFromLegacy(IUser user, DateTime departureTime, EAirport departureAirport, EAirport destinationAirport, clsStoredRoute route, bool shouldAddApproachEnrouteTransitionsToSTARList, bool shouldAlwaysConnectApproachesToStars)
         {
            // Parent is used here before the null checks on the next lines, so those checks only
            // guard the runway lookups. An empty identifier is passed when no runway is chosen.
            EFlightSpecification spec = Parent.FlightSpecification as EFlightSpecification;
            IESIDSTARCalculationSpecification calculationSpec = spec.GetSidStarCalculationSpecification(
                Parent == null || Parent.DepartureRunway == null ? string.Empty : Parent.DepartureRunway.Identifier,
                Parent == null || Parent.DestinationRunway == null ? string.Empty : Parent.DestinationRunway.Identifier);

            calculationSpec.ShouldAddApproachEnrouteTransitionsToSTARList = shouldAddApproachEnrouteTransitionsToSTARList;
            calculationSpec.ShouldAlwaysConnectApproachesToStars = shouldAlwaysConnectApproachesToStars;
            // These no-use tables are rebuilt for each converted route.
            var departureAirportNotUsedSids = GetAllNoUseSidsForUser(user);
            var destiantionAirportNotUsedStars = GetAllNoUseStarsForUser(user);

            // Both lookups need the airport keys to exist. The no-use methods add only the
            // parent's own departure and destination airports, so other airports passed in must
            // already be in the manager's data.
            return route.ToFlightRoute(user, departureTime, departureAirport, destinationAirport, spec.FlightRules, calculationSpec, departureAirportNotUsedSids[departureAirport.Identifier], destiantionAirportNotUsedStars[destinationAirport.Identifier]);
        }


        /// <summary>
        /// The result is empty when the parent is not a CRouteDataController or has no flight data
        /// controller.
        /// </summary>
        protected List<IPoint> GetViaPoints()
        {
            List<IPoint> verifyPoints = new List<IPoint>();
            CRouteDataController cRouteDataController = Parent as CRouteDataController;
            if (cRouteDataController == null)
            {
                return verifyPoints;
            }
            CFlightDataController flightDataController = cRouteDataController.FlightDataController;
            if (flightDataController == null)
            {
                return verifyPoints;
            }
            List<IEViaNotVia> viaNotVias = flightDataController.GetViaNotViaData(flightDataController.FlightSpec).ToList();
            // Navigation data is taken for the departure time, so points are resolved against the
            // data valid at departure.
            NavigationManager _APIManager = NavigationDataManagerAccessor.Instance(cRouteDataController.DepartureTime, true);
            return viaNotVias.GetViaPoints(_APIManager);
        }

        /// <summary>
        /// Same lookup as GetViaPoints, but it returns the points the route must avoid.
        /// </summary>
        protected List<IPoint> GetNotViaPoints()
        {
            List<IPoint> verifyPoints = new List<IPoint>();
            CRouteDataController cRouteDataController = Parent as CRouteDataController;
            if (cRouteDataController == null)
            {
                return verifyPoints;
            }
            CFlightDataController flightDataController = cRouteDataController.FlightDataController;
            if (flightDataController == null)
            {
                return verifyPoints;
            }
            List<IEViaNotVia> viaNotVias = flightDataController.GetViaNotViaData(flightDataController.FlightSpec).ToList();
            NavigationManager _APIManager = NavigationDataManagerAccessor.Instance(cRouteDataController.DepartureTime, true);
            return viaNotVias.GetNotViaPoints(_APIManager);
        }

        /// <summary>
        /// Returns sids that are denied by the user and "by default denied" sids. This method does no return sids registered as bypasses in the affected airport profile.
        /// It also returns sids that are set "no use" in the tool
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        protected Dictionary<string, Dictionary<string, List<string>>> GetAllNoUseSidsForUser(IUser user)
        {
            // The structure is airport identifier, then an inner key, then a list of SID
            // identifiers. A null from the manager is treated as having no entries.
            Dictionary<string, Dictionary<string, List<string>>> sds =
                MSIDSTARAvailabilityManager.GetAllNoUseSidsForUser(user) ??
                new Dictionary<string, Dictionary<string, List<string>>>();
            // The departure airport key is guaranteed so the lookup after conversion cannot fail
            // for it.
            if (!sds.ContainsKey(Parent.DepartureAirport.Identifier))
            {
                sds.Add(Parent.DepartureAirport.Identifier, new Dictionary<string, List<string>>());
            }
            if (SidStarAvailabilities != null)
            {
                // Only unavailable entries for the departure airport are merged, and each one is
                // added under every existing inner key of that airport. If that airport has no
                // inner keys, nothing is added.
                foreach (IESIDSTARAvailability availability in SidStarAvailabilities.Where(a => !a.IsAvailable && a.Airport != null && a.Airport.Identifier == Parent.DepartureAirport.Identifier))
                {
                    foreach (string affectedIdentifier in sds[Parent.DepartureAirport.Identifier].Keys)
                    {
                        if (!sds[Parent.DepartureAirport.Identifier].ContainsKey(affectedIdentifier))
                        {
                            sds[Parent.DepartureAirport.Identifier].Add(affectedIdentifier, new List<string>());
                        }
                        // Availabilities without a procedure identifier add nothing; duplicates
                        // are not filtered.
                        if (!string.IsNullOrEmpty(availability.ProcedureIdent))
                        {
                            sds[Parent.DepartureAirport.Identifier][affectedIdentifier].Add(availability.ProcedureIdent);
                        }
                    }
                }
            }
            return sds;
        }

        protected Dictionary<string, Dictionary<string, List<string>>> GetAllNoUseStarsForUser(IUser user)
        {
            // Same layout and rules as the SID table, keyed by the destination airport.
            Dictionary<string, Dictionary<string, List<string>>> stars =
                MSIDSTARAvailabilityManager.GetAllNoUseStarsForUser(user) ??
                new Dictionary<string, Dictionary<string, List<string>>>();
            if (!stars.ContainsKey(Parent.DestinationAirport.Identifier))
            {
                stars.Add(Parent.DestinationAirport.Identifier, new Dictionary<string, List<string>>());
            }
            if (SidStarAvailabilities != null)
            {
                // Only unavailable entries for the destination airport are merged, under every
                // existing inner key of that airport.
                foreach (IESIDSTARAvailability availability in SidStarAvailabilities.Where(a => !a.IsAvailable && a.Airport != null && a.Airport.Identifier == Parent.DestinationAirport.Identifier))
                {
                    foreach (string affectedIdentifier in stars[Parent.DestinationAirport.Identifier].Keys)
                    {
                        if (!stars[Parent.DestinationAirport.Identifier].ContainsKey(affectedIdentifier))
                        {
                            stars[Parent.DestinationAirport.Identifier].Add(affectedIdentifier, new List<string>());
                        }
                        if (!string.IsNullOrEmpty(availability.ProcedureIdent))
                        {
                            stars[Parent.DestinationAirport.Identifier][affectedIdentifier].Add(availability.ProcedureIdent);
                        }
                    }
                }
            }
            return stars;
        }

        /// <summary>
        /// Gets the routes calculated
        /// </summary>
        /// <returns>A <see cref="ConcurrentBag{T}"/> of <see cref="EFlightRoute"/></returns>
        public virtual ConcurrentBag<EFlightRoute> GetRoutes()
        {
            // The live bag is returned; a later generation replaces the field rather than this
            // instance.
            return this.Routes;
        }

        /// <summary>
        /// Clears the routes handled by the factory
        /// </summary>
        public virtual void ClearRoutes()
        {
            this.Routes = new ConcurrentBag<EFlightRoute>();
        }

        /// <summary>
        /// Returns a value indicating if the object is valid for usage by checking for null references
        /// </summary>
        /// <returns></returns>
        public virtual bool IsValid()
        {
            bool isValid = false;
            // Only the parent and both airports are checked; the aircraft, time and level are
            // checked separately in AreArgsValid.
            if (this.Parent != null && this.Parent.DepartureAirport != null && this.Parent.DestinationAirport != null)
            {
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// Method for initializing the route generation. Sets the factory in a in progress state and does some post
        /// initialization work
        /// </summary>
        protected virtual void InitializeRouteGeneration()
        {
            //Start routes being generated
            this.Routes = new ConcurrentBag<EFlightRoute>();
            // Set before notifying the parent so that a GenerateRoutes call made during the
            // notification queues a restart.
            this.IsRouteGenerationInProgress = true;
            this.Parent.OnUpdatingRoutes(this);
        }

        /// <summary>
        /// Determines if the <see cref="GenerateRouteArgs"/> are valid. The args are invalid if one of its property values are default value (null, 0 or <see cref="DateTime.MinValue"/>)
        /// </summary>
        /// <param name="args">Create from the current settings in the <see cref="CRouteDataController"/> and <see cref="CFlightDataController"/></param>
        /// <returns>True if the args does not contain any default value properties and thus is valid</returns>
        protected virtual bool AreArgsValid(GenerateRouteArgs args)
        {
            bool areArgsValid = false;
            // The flight level must be strictly positive and the departure time later than
            // DateTime.MinValue.
            if (args.Aircraft != null && args.DepartureAirport != null && args.DestinationAirport != null
                && args.DepartureTime > DateTime.MinValue && args.Flightlevel > 0)
            {
                areArgsValid = true;
            }

            return areArgsValid;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets a value indicating if route generation is in progress
        /// </summary>
        public bool IsRouteGenerationInProgress { get { return this.m_IsRouteGenerationInProgress; } set { this.m_IsRouteGenerationInProgress = value; } }

        /// <summary>
        /// True by default. Indicates if the factory uses background generation for its routes. If <see cref="IsRouteGenerationInProgress"/> is true when the <see cref="GenerateRoutes(RouteTypeFlags)"/> method is called then the <see cref="ShouldRestart"/> property will be set to true and the background generation will be restarted once the current thread has finished
        ///  </summary>
        public virtual bool UsesBackgroundGeneration
        {
            get { return true; }
        }

        /// <summary>
        /// Gets and sets the factory's description
        /// </summary>
        public String FactoryDescription { get; set; }

        /// <summary>
        /// This is resolved on every access and is null if the user's route manager is not an
        /// MRouteManager.
        /// </summary>
        protected MRouteManager routeManager =>
            ASConfiguration.EApplication.UserInstance(Parent.FlightSpecification.User).RouteManager as
                MRouteManager;

        /// <summary>
        /// Gets and sets the parent object
        /// </summary>
        protected ICRouteDataController Parent { get; set; }

        /// <summary>
        /// Gets a <see cref="BackgroundWorker"/> object that handles the route calculations. Implements cancelation since route generation can take along time to complete
        /// </summary>
        protected BackgroundWorker RouteBackgroundUpdateWorker { get; }

        /// <summary>
        /// Gets and sets the <see cref="RouteTypeFlags"/> value the <see cref="RouteFactory"/> answers to
        /// </summary>
        public RouteTypeFlags RouteTypeFlag { get; set; }

        /// <summary>
        /// Gets or sets if route generation should restart at the end of the current thread.
        /// </summary>
        public bool ShouldRestart { get; set; }

        /// <summary>
        /// Gets or sets the SID and Star availability
        /// </summary>
        public IEnumerable<IESIDSTARAvailability> SidStarAvailabilities { get; set; }
        #endregion

        #region Dispose
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed resources.
                RouteBackgroundUpdateWorker.CancelAsync();
                RouteBackgroundUpdateWorker.DoWork -= RouteBackgroundWorkerDoWork;
                RouteBackgroundUpdateWorker.RunWorkerCompleted -= OnBackgroundWorkerCompleted;
                // After disposal, Routes is null, so GetRoutes returns null and RouteReceived
                // would fail; its catch only logs that.
                Routes = null;
                IsRouteGenerationInProgress = false;
            }
        }

        public void Dispose()
        {
            lock (SyncRoot)
            {
                // The lock and flag make Dispose run once even when it is called from several
                // threads.
                if (!IsDisposing)
                {
                    IsDisposing = true;
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
        }

        private bool IsDisposing { get; set; }
        #endregion

    }
}
