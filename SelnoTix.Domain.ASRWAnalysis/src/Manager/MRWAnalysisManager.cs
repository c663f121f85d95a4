/*
 * Connects a user to the runway analysis provider through three web services, each reached on a
 * path of the configured host. Airport and tail queries go through Integration, which opens a
 * client for one call inside the user's security context and then closes or aborts it. Tails are
 * cached by tail number, but airports are fetched on every request. Option and flaps lookups first
 * check that the tail is registered and then read its cached configurations.
 * EAircraftFlapsExtension reaches them through the resolved manager.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ASInterfaces.UserInterfaces;
using BeldeZa.WebServiceFactory;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASRWAnalysis.Entity;
using SelnoTix.Domain.ASRWAnalysis.Entity.Aircraft_Extension;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Services.Security;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.Domain.ASRWAnalysis.Manager
{
    /// <summary>
    /// The user's runway analysis provider (APG), reached on the configured web service host: airports
    /// (runways, current weather) and tails (flaps, analysis options) from the APG integration service,
    /// the take-off and landing analyses from the runway analysis port, the flight's reports and the
    /// account's integration from the APG data service. The analysis itself is the provider's.
    /// </summary>
    public class MRWAnalysisManager : IMRWAnalysisManager
    {
        /// <summary>
        /// These paths are relative service files, and WebServiceFactoryFacade.ServiceUrl turns
        /// each one into a full address on the configured host.
        /// </summary>
        public const string IntegrationServicePath = "APGIntegrationService.svc";
        public const string RunwayAnalysisPath = "RunwayAnalysis.asmx";
        public const string DataServicePath = "APGDataService.svc";

        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(MRWAnalysisManager));

        /// <summary>
        /// The cache ignores case, so "abc1" and "ABC1" share one entry. Entries stay for this
        /// manager's lifetime.
        /// </summary>
        private readonly ConcurrentDictionary<string, Tail> r_Tails = new ConcurrentDictionary<string, Tail>(StringComparer.OrdinalIgnoreCase);

        private MRWAnalysisManager(IUserSpecificManagersRepository owner)
        {
            Owner = owner;
        }

        public static MRWAnalysisManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MRWAnalysisManager(owner);

        public IUserSpecificManagersRepository Owner { get; }

        public IUser User => Owner.User;

        /// <summary>
        /// The user's licence holds a runway analysis module (APG or AeroData) and the provider has an
        /// active integration for the account.
        /// </summary>
        public bool IsAccountLicensedByProvider
        {
            get
            {
                // A missing licence or missing module flags give false before any service is
                // called.
                var license = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(User, false);
                if (license?.LicensedModules == null ||
                    !(license.LicensedModules.APGRunwayAnalysis || license.LicensedModules.AeroDataRunwayAnalysis))
                {
                    return false;
                }
                // Only a licensed user causes a remote call, made on a newly built data service.
                return DataService().HasActiveIntegration(User);
            }
        }

        /// <summary>
        /// A new data service is built for each report request. The user passed in, not the
        /// manager's user, is sent with the request.
        /// </summary>
        public byte[] FetchReport(IUser user, Guid gufi, RunwayAnalysisReportType reportType) =>
            DataService().GetFlightReport(user, gufi, reportType);

        /// <summary>
        /// Both a failed query and an unregistered tail give false here.
        /// </summary>
        public bool IsRegistered(IEAircraft aircraft) => TryGetIsRegistered(aircraft, out bool isRegistered) && isRegistered;

        /// <summary>False when the provider could not be asked; an aircraft without tail number is not registered.</summary>
        public bool TryGetIsRegistered(IEAircraft aircraft, out bool isRegistered)
        {
            isRegistered = false;
            if (aircraft == null || string.IsNullOrWhiteSpace(aircraft.TailNumber))
            {
                // The answer counts as known, so true is returned with isRegistered false and no
                // remote call is made.
                return true;
            }
            try
            {
                // A tail counts as registered only when the provider returns at least one
                // configuration. A null tail or null configurations give false.
                isRegistered = GetTail(aircraft.TailNumber)?.Configurations?.Any() == true;
                return true;
            }
            catch (FaultException ex)
            {
                // The provider refuses an unknown tail.
                s_Log.Debug("Tail " + aircraft.TailNumber + " is not registered: " + ex.Message);
                // A service fault is a definite answer that the tail is unknown, so the query
                // itself succeeded.
                return true;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a transport error, means the provider could not be
                // reached. The caller gets false and the error is logged.
                s_Log.CriticalError("The runway analysis provider could not be asked for tail " + aircraft.TailNumber, ex);
                return false;
            }
        }

        public bool IsAirportAvailable(IAirport airport)
        {
            try
            {
                // A null airport gives false without a remote call. Only FaultException is caught,
                // so other exceptions reach the caller.
                return airport != null && GetAirport(airport) != null;
            }
            catch (FaultException ex)
            {
                s_Log.Debug("Airport " + airport.Identifier + " is not available for runway analysis: " + ex.Message);
                return false;
            }
        }

        public IELandingportList GetLandingPorts(IAirport airport, bool includeTakeoff, bool includeLanding)
        {
            // This fetches a new copy from the integration service, and a null answer gives a null
            // list.
            Airport info = GetAirport(airport);
            if (info == null)
            {
                return null;
            }
            // Runways that the provider returns as null become an empty list. The provider's ICAO
            // code is used instead of the caller's identifier.
            var runways = (info.Runways ?? new Runway[0]).Select(r => (IERunway)new ERunway(info.ICAO, r.Name, r.Note, r.RunwayType));
            return new ELandingportList(info.ICAO, runways, includeTakeoff, includeLanding);
        }

        /// <summary>The airport's current weather; the altimeter setting is in hectopascals.</summary>
        public bool TryGetCurrentConditions(IAirport airport, out IEAirportMetCondition conditions)
        {
            conditions = null;
            Weather weather = GetAirport(airport)?.Weather;
            if (weather == null)
            {
                return false;
            }
            // Temperature and wind are passed through unchanged. The altimeter number is wrapped
            // as hectopascals.
            conditions = new EAirportMetCondition(weather.Temperature, ASPressure.Create(new HectoPascal(), weather.Altimeter), weather.METARWind);
            return true;
        }

        /// <summary>
        /// Asks the provider for the take-off and/or landing analysis of the request's airport, for its
        /// temperature, QNH and the aircraft's tail.
        /// </summary>
        public IERunwayAnalysisResult GenerateRunwayAnalysis(IERunwayAnalysisRequest request)
        {
            // This is a direct cast, so any other request implementation throws
            // InvalidCastException.
            var rwaRequest = (ERunwayAnalysisRequest)request;
            string icao = rwaRequest.Airport.Identifier;
            // Math.Round rounds halves to even: 14.5 becomes 14, 15.5 becomes 16, and -2.6 becomes
            // -3.
            int temperature = (int)Math.Round(rwaRequest.Temperature);
            // A missing pressure falls back to ASPressure.StandardPressure and is sent in
            // hectopascals.
            double qnh = (rwaRequest.Pressure ?? ASPressure.StandardPressure).In(new HectoPascal());
            string tail = rwaRequest.Aircraft?.TailNumber;
            string takeoff = null, landing = null;
            // The port client is disposed when the block ends, which closes it, or aborts it if it
            // has faulted.
            using (var client = CreateClient<RunwayAnalysisPort>(RunwayAnalysisPath, (b, e) => new RunwayAnalysisPortClient(b, e)))
            {
                var port = (RunwayAnalysisPortClient)client.Client;
                // Both analyses run inside the same security context on the same channel.
                using (SelnoTixSecurityContext.User(port.InnerChannel, User.UserName.UserName, User.Password))
                {
                    // Takeoff and TakeoffAndLanding ask for take-off, and only Landing skips it.
                    if (rwaRequest.Phase != RunwayAnalysisFlightPhase.Landing)
                    {
                        takeoff = port.GetTakeOffAnalysis(icao, 0, default(PostureType), temperature, qnh, tail);
                    }
                    // Landing and TakeoffAndLanding ask for landing, so a combined request makes
                    // two calls.
                    if (rwaRequest.Phase != RunwayAnalysisFlightPhase.Takeoff)
                    {
                        landing = port.GetLandingAnalysis(icao, 0, default(PostureType), temperature, qnh, tail);
                    }
                }
            }
            // A phase that was not asked for leaves null text in the result.
            return new ERunwayAnalysisResult(icao, rwaRequest.Phase, takeoff, landing, rwaRequest.Specifications);
        }

        /// <summary>The analysis options of the aircraft's tail, by id, each in the phase it applies to.</summary>
        internal bool TryGetContaminationOptions(IEAircraft aircraft, out Dictionary<int, EAircraftContaminationOption> options)
        {
            options = null;
            // A null result means the tail is unregistered or could not be checked.
            var configurations = TryGetConfigurations(aircraft);
            if (configurations == null)
            {
                return false;
            }
            options = new Dictionary<int, EAircraftContaminationOption>();
            foreach (AircraftOption option in configurations.SelectMany(c => c.Options ?? new AircraftOption[0]))
            {
                // The same option id can appear in several configurations. The first occurrence
                // wins and later ones are skipped.
                if (!options.ContainsKey(option.Id))
                {
                    options.Add(option.Id, new EAircraftContaminationOption(option.Id, option.Name, option.Group, ToPhase(option.Phase),
                        option.DefaultSelection, option.ConflictingOptionIds));
                }
            }
            // A registered tail with no options gives false but leaves an empty dictionary, not
            // null.
            return options.Count > 0;
        }

        internal bool TryGetFlapsConfigurations(IEAircraft aircraft, out List<EAircraftFlapsConfiguration> flaps)
        {
            // The flaps of all configurations are merged and sorted by Sequence. An unregistered
            // tail leaves flaps null.
            flaps = TryGetConfigurations(aircraft)?.SelectMany(c => c.Flaps ?? new Flap[0]).OrderBy(f => f.Sequence)
                .Select(f => new EAircraftFlapsConfiguration(f.Setting, ToPhase(f.Phase), f.IsDefault)).ToList();
            // False means there is no list or the list is empty, so callers must test the result
            // before using flaps.
            return flaps != null && flaps.Count > 0;
        }

        private TailConfiguration[] TryGetConfigurations(IEAircraft aircraft)
        {
            // IsRegistered has already fetched and cached the tail, so the GetTail below reads the
            // cache.
            if (!IsRegistered(aircraft))
            {
                return null;
            }
            // Configurations are non-empty here, because registration required at least one.
            // OfType drops null entries.
            return GetTail(aircraft.TailNumber).Configurations.OfType<TailConfiguration>().ToArray();
        }

        /// <summary>
        /// Any phase other than Takeoff or Landing counts as both phases.
        /// </summary>
        private static RunwayAnalysisFlightPhase ToPhase(FlightPhaseType phase) =>
            phase == FlightPhaseType.Takeoff ? RunwayAnalysisFlightPhase.Takeoff :
            phase == FlightPhaseType.Landing ? RunwayAnalysisFlightPhase.Landing : RunwayAnalysisFlightPhase.TakeoffAndLanding;

        private Tail GetTail(string tailNumber)
        {
            if (r_Tails.TryGetValue(tailNumber, out Tail tail))
            {
                return tail;
            }
            // A cache miss costs one integration call. Exceptions from it reach the caller.
            tail = Integration(s => s.GetTailInformation(tailNumber, null));
            if (tail != null)
            {
                // Only non-null tails are cached, so a missing tail is asked for again next time.
                r_Tails[tailNumber] = tail;
            }
            return tail;
        }

        /// <summary>
        /// A null airport gives null without a call. Every other call goes to the provider, because
        /// airports are not cached.
        /// </summary>
        private Airport GetAirport(IAirport airport) => airport == null ? null : Integration(s => s.GetAirportInformation(airport.Identifier, null));

        private T Integration<T>(Func<IAPGIntegrationService, T> call)
        {
            // The security context is disposed before the client, because the using blocks close
            // in reverse order. Each call gets a new client.
            using (var client = CreateClient<IAPGIntegrationService>(IntegrationServicePath, (b, e) => new IntegrationServiceClient(b, e)))
            using (SelnoTixSecurityContext.User(client.Client.InnerChannel, User.UserName.UserName, User.Password))
            {
                // The call runs while both scopes are open, and its result is returned before they
                // close.
                return call(((IntegrationServiceClient)client.Client).Service);
            }
        }

        /// <summary>
        /// A new factory and service are built on every call, so nothing is shared between calls.
        /// </summary>
        private static IRunwayAnalysisDataService DataService() =>
            new RunwayAnalysisDataServiceFactory(WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(DataServicePath)))
                .GetRunwayAnalysisDataService();

        /// <summary>
        /// Every client is wrapped in a ClientScope, so a using block closes it after its single
        /// use.
        /// </summary>
        private static ClientScope<TChannel> CreateClient<TChannel>(string path, Func<BasicHttpBinding, EndpointAddress, ClientBase<TChannel>> create)
            where TChannel : class =>
            new ClientScope<TChannel>(new ClientFactory<TChannel>(path, create).CreateWebServiceClient());

        /// <summary>A client on the given service file of the configured host, built like SelnoTix.Foundation.BeldeZa's factories build theirs.</summary>
        private sealed class ClientFactory<TChannel> : WebServiceFactoryBase<TChannel> where TChannel : class
        {
            /// <summary>
            /// This delegate picks the concrete client class for the binding and endpoint that the
            /// base factory prepares.
            /// </summary>
            private readonly Func<BasicHttpBinding, EndpointAddress, ClientBase<TChannel>> r_Create;

            public ClientFactory(string path, Func<BasicHttpBinding, EndpointAddress, ClientBase<TChannel>> create)
            {
                // The URL is built from the service path on the configured host and stored as this
                // factory's specification.
                WebServiceSpecification = WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(path));
                r_Create = create;
            }

            protected override ClientBase<TChannel> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint) => r_Create(binding, endpoint);

            /// <summary>
            /// Factory errors go to the manager's shared log as critical errors.
            /// </summary>
            protected override void WriteExceptionToLog(Exception ex) => s_Log.CriticalError(ex.Message, ex);
        }

        /// <summary>Closes the client after one use, or aborts it when faulted.</summary>
        private sealed class ClientScope<TChannel> : IDisposable where TChannel : class
        {
            public ClientScope(ClientBase<TChannel> client)
            {
                Client = client;
            }

            public ClientBase<TChannel> Client { get; }

            public void Dispose()
            {
                // A faulted channel cannot be closed normally, so it is aborted. Any other state
                // is closed.
                if (Client.State == CommunicationState.Faulted)
                    Client.Abort();
                else
                    Client.Close();
            }
        }

        /// <summary>
        /// This class exposes the protected Channel of ClientBase, so Integration can pass the
        /// service to its delegate.
        /// </summary>
        private sealed class IntegrationServiceClient : ClientBase<IAPGIntegrationService>
        {
            public IntegrationServiceClient(BasicHttpBinding binding, EndpointAddress endpoint) : base(binding, endpoint)
            {
            }

            public IAPGIntegrationService Service => Channel;
        }
    }
}
