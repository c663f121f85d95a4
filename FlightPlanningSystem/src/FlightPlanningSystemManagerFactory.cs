/*
 * Builds each domain manager by passing the owning repository to that manager type's static
 * CreateManagerInstance, and returns it through the interface the caller asks for. The instance
 * creators cast the owner to IUserSpecificManagersRepository first, while the static
 * CreateMGISManager hands it on as IManagersRepository. Building a factory registers
 * StandardAircraftResolver as the IAircraftResolver in ASServiceLocator.Services. The static
 * Instance property creates this factory and stores it in the base class's shared slot, but only
 * if nothing has filled that slot yet, so the first factory to be set there decides which one
 * every later Instance call returns.
 */
using System.Diagnostics.CodeAnalysis;
using SelnoTix.ASGeography.Mediator;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASFlight.Mediator.AircraftResolvers;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRWAnalysis.Manager;
using SelnoTix.Domain.Crew;
using SelnoTix.Domain.ManagerFactory;
using ASFlightAgenda.Mediator;
using ASInterfaces.ManagerInterfaces;
using Unity;

namespace FlightPlanningSystem
{
    /// <summary>
    /// Supplies the manager instances for this application; every method casts its owner to the
    /// user-specific repository.
    /// </summary>
    public class FlightPlanningSystemManagerFactory : MManagerFactory, IManagerFactory
    {
        /// <summary>
        /// The aircraft resolver is registered on construction, so it is in the container once the
        /// factory instance exists.
        /// </summary>
        public FlightPlanningSystemManagerFactory()
        {
            // This runs on every construction, not only for the factory that Instance stores, so
            // each extra factory registers the same mapping again.
            ASServiceLocator.Services.RegisterType<IAircraftResolver, StandardAircraftResolver>();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the owner is not an
        /// IUserSpecificManagersRepository; the same holds for every creator below that casts.
        /// </summary>
        public IMAircraftManager CreateAircraftManager(IManagersRepository owner)
        {
            // A null owner casts to null without throwing, so null is passed on to
            // CreateManagerInstance unchecked; only a non-null owner of the wrong type makes the
            // cast fail.
            return MAircraftManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMFlightDefaultAircraftConfigurationManager CreateFlightDefaultAircraftConfigurationManager(IManagersRepository owner)
        {
            // The default aircraft configuration manager is always created with the promotion
            // calculation upload type.
            return SelnoTix.Domain.ASFlight.Mediator.MFlightDefaultAircraftConfigurationManager.CreateManagerInstance((IUserSpecificManagersRepository)owner, PPSCalcUploadType.PromotionCalcUpload);
        }

        public ICrewManager CreateCrewManager(IManagersRepository owner)
        {
            return MCrewManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMRouteManager CreateRouteManager(IManagersRepository owner)
        {
            // The namespace-qualified name picks this exact type whatever the using directives
            // bring into scope; the other fully qualified calls in this class work the same way.
            return SelnoTix.Domain.ASRoute.MRouteManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMStandardAlternateManager CreateStandardAlternateManager(IManagersRepository owner)
        {
            return MStandardAlternateManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMSIDSTARAvailabilityManager CreateSIDSTARAvailabilityManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MSIDSTARAvailabilityManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMStandardViaNotViaManager CreateViaNotViaManager(IManagersRepository owner)
        {
            return MStandardViaNotViaManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMATCRemarksManager CreateATCRemarksManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MATCRemarksManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMATCCallsignManager CreateATCCallsignManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MATCCallsignManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMTaxiManager CreateTaxiManager(IManagersRepository owner)
        {
            return MTaxiManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMFuelRulesManager CreateFuelRulesManager(IManagersRepository owner)
        {
            return MFuelRulesManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IIMStandardFuelPolciyManager CreateFuelPolicyManager(IManagersRepository owner)
        {
            // The result comes from a type in the Mediator.Managers namespace, not the plain
            // Mediator one, and is returned through the IIMStandardFuelPolciyManager interface
            // exactly as that interface is spelled.
            return SelnoTix.Domain.ASFlight.Mediator.Managers.MStandardFuelpolicyManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMFlightAgendaManager CreateFlightAgendaManager(IManagersRepository owner)
        {
            return MFlightAgendaManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMRWAnalysisManager CreateRunwayAnalysisManager(IManagersRepository owner)
        {
            return MRWAnalysisManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMRaimSettingsManager CreateRaimSettingsManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MRaimSettingsManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMMelManager CreateMelManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MMelManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMFuelStatisticsManager CreateFuelStatisticsManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MFuelStatisticsManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMFuelPriceManager CreateFuelPriceManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MFuelPriceManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMRunwaySelectionManager CreateRunwaySelectionManager(IManagersRepository owner)
        {
            return SelnoTix.Domain.ASFlight.Mediator.MRunwaySelectionManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        /// <summary>
        /// Hides the base Instance so that the first access through this class installs this
        /// factory as the shared base instance.
        /// </summary>
        public new static MManagerFactory Instance
        {
            // Each time this getter creates a factory, the constructor's resolver registration
            // runs as well.
            get
            {
                // Whichever factory is created first stays in place; a base instance set earlier
                // is returned unchanged.
                if (MManagerFactory.s_Instance == null)
                {
                    // Once this is stored in the base field, code that reads the base class's
                    // shared instance gets this factory, and later calls to this getter reuse it.
                    MManagerFactory.s_Instance = new FlightPlanningSystemManagerFactory();
                }
                // The result is typed as the base MManagerFactory. If another factory filled the
                // slot earlier, that object comes back, so casting it to this class can fail.
                return MManagerFactory.s_Instance;
            }
        }

        /// <summary>
        /// The argument warning is suppressed because the owner is passed on without a null check.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static IMGISManager CreateMGISManager(IManagersRepository owner)
        {
            // This creator is static and has no cast, so any IManagersRepository reaches
            // MGISManager, including one that is not user-specific. It is called through the class
            // name, not through an instance.
            return MGISManager.CreateManagerInstance(owner);
        }

        public IMEnRouteAlternateManager CreateEnRouteAlternateManager(IManagersRepository owner)
        {
            return MEnRouteAlternateManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMAdditionalProcedureDistancesManager CreateAdditionalProcedureDistancesManager(IManagersRepository owner)
        {
            return MAdditionalProcedureDistancesManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMEmailManager CreateEmailManager(IManagersRepository owner)
        {
            return MEmailManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }

        public IMIndexManager CreateIndexManager(IManagersRepository owner)
        {
            // Like the other creators, this one keeps no reference to the manager it returns; the
            // factory holds no state besides the shared instance slot.
            return MIndexManager.CreateManagerInstance((IUserSpecificManagersRepository)owner);
        }
    }
}
