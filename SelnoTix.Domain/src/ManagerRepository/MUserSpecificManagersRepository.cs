/*
 * Holds the managers of one user and creates each on first request. The constructor maps each
 * manager interface to the matching method of the given factory. ResolveManager looks first in its
 * cache, then in that map (passing itself as owner), then in the program's service container,
 * where this user is supplied for any IUser dependency. Whatever it gets is cached, null included.
 * The typed properties all go through Get, so each manager is created once per repository.
 */
using System;
using System.Collections.Generic;
using ASInterfaces.ManagerInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using Unity;
using Unity.Resolution;

namespace SelnoTix.Domain.ManagerRepository
{
    /// <summary>
    /// The managers of one user. Each is created by the manager factory on first use and kept.
    /// </summary>
    public class MUserSpecificManagersRepository : IUserSpecificManagersRepository
    {
        /// <summary>
        /// Bound to the factory given to the constructor. The keys must be the interfaces those
        /// factory methods return, because ResolveManager looks them up by the requested type.
        /// </summary>
        private readonly Dictionary<Type, Func<IManagersRepository, object>> m_Creators;
        /// <summary>
        /// Guarded by its own lock. Holds null for types that neither the factory nor the container
        /// could supply.
        /// </summary>
        private readonly Dictionary<Type, object> m_Managers = new Dictionary<Type, object>();

        public MUserSpecificManagersRepository(IManagerFactory factory, IUser user)
        {
            User = user;
            // IUserSettings has no entry here, so UserSettings can only come from the service
            // container.
            m_Creators = new Dictionary<Type, Func<IManagersRepository, object>>
            {
                { typeof(IMAircraftManager), factory.CreateAircraftManager },
                { typeof(IMFlightDefaultAircraftConfigurationManager), factory.CreateFlightDefaultAircraftConfigurationManager },
                { typeof(ICrewManager), factory.CreateCrewManager },
                { typeof(IMRouteManager), factory.CreateRouteManager },
                { typeof(IMStandardAlternateManager), factory.CreateStandardAlternateManager },
                { typeof(IMSIDSTARAvailabilityManager), factory.CreateSIDSTARAvailabilityManager },
                { typeof(IMStandardViaNotViaManager), factory.CreateViaNotViaManager },
                { typeof(IMATCRemarksManager), factory.CreateATCRemarksManager },
                { typeof(IMATCCallsignManager), factory.CreateATCCallsignManager },
                { typeof(IMTaxiManager), factory.CreateTaxiManager },
                { typeof(IMFuelRulesManager), factory.CreateFuelRulesManager },
                { typeof(IIMStandardFuelPolciyManager), factory.CreateFuelPolicyManager },
                { typeof(IMFlightAgendaManager), factory.CreateFlightAgendaManager },
                { typeof(IMRWAnalysisManager), factory.CreateRunwayAnalysisManager },
                { typeof(IMRaimSettingsManager), factory.CreateRaimSettingsManager },
                { typeof(IMMelManager), factory.CreateMelManager },
                { typeof(IMFuelStatisticsManager), factory.CreateFuelStatisticsManager },
                { typeof(IMFuelPriceManager), factory.CreateFuelPriceManager },
                { typeof(IMRunwaySelectionManager), factory.CreateRunwaySelectionManager },
                { typeof(IMEnRouteAlternateManager), factory.CreateEnRouteAlternateManager },
                { typeof(IMAdditionalProcedureDistancesManager), factory.CreateAdditionalProcedureDistancesManager },
                { typeof(IMEmailManager), factory.CreateEmailManager },
                { typeof(IMIndexManager), factory.CreateIndexManager },
            };
        }

        public IUser User { get; }

        /// <summary>
        /// A manager the factory creates, else a service the program registered for this type
        /// (given this user), else null.
        /// </summary>
        public object ResolveManager(Type managerType)
        {
            // The lock is held while a manager is created. A creator that asks this repository for
            // another manager on the same thread re-enters, because C# locks are reentrant; other
            // threads wait until creation is done.
            lock (m_Managers)
            {
                if (!m_Managers.TryGetValue(managerType, out var manager))
                {
                    if (m_Creators.TryGetValue(managerType, out var create))
                    {
                        // Passes this repository, an IUserSpecificManagersRepository, as owner, so
                        // either CreateManagerInstance overload the factory finds accepts it. An
                        // exception here propagates and nothing is cached, so the next request
                        // tries again.
                        manager = create(this);
                    }
                    else if (ASServiceLocator.Services.IsRegistered(managerType))
                    {
                        // The DependencyOverride makes Unity inject this repository's User
                        // wherever the resolved type needs an IUser.
                        manager = ASServiceLocator.Services.Resolve(managerType, new DependencyOverride(typeof(IUser), User));
                    }
                    // Stored even when null, so an unknown type is not looked up again on every
                    // request.
                    m_Managers[managerType] = manager;
                }
                return manager;
            }
        }

        /// <summary>
        /// The as cast yields null when the cached object is not a T, so the properties never throw
        /// on a type mismatch.
        /// </summary>
        private T Get<T>() where T : class => ResolveManager(typeof(T)) as T;

        public IUserSettings UserSettings => Get<IUserSettings>();
        public IMAircraftManager AircraftManager => Get<IMAircraftManager>();
        public ICrewManager CrewManager => Get<ICrewManager>();
        public IMEnRouteAlternateManager EnRouteAlternateManager => Get<IMEnRouteAlternateManager>();
        public IMIndexManager IndexManager => Get<IMIndexManager>();
        public IMRouteManager RouteManager => Get<IMRouteManager>();
        public IMRunwaySelectionManager RunwaySelectionManager => Get<IMRunwaySelectionManager>();
        public IMSIDSTARAvailabilityManager SIDSTARAvailabilityManager => Get<IMSIDSTARAvailabilityManager>();
        public IMTaxiManager TaxiManager => Get<IMTaxiManager>();
    }
}
