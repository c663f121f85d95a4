/*
 * Creates manager instances by reflection. For each manager interface it scans the assemblies
 * loaded in the current app domain for a concrete class that implements it and has a public static
 * CreateManagerInstance taking the owner. It remembers that method per interface and invokes it
 * with the owner. Every Create... method goes through the one generic Create, and the method cache
 * is static, so all factory instances and derived factories share it. Instance returns one shared
 * factory, created on first use unless a derived factory has already set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.Configurations.Exceptions;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ManagerFactory
{
    /// <summary>
    /// The standard manager factory. Each manager is created by the static CreateManagerInstance(owner)
    /// of the loaded class that implements the manager interface; programs needing other managers
    /// derive from it.
    /// </summary>
    public class MManagerFactory : IManagerFactory
    {
        /// <summary>
        /// Protected so a derived factory can place itself here before Instance is first read;
        /// Instance creates a plain MManagerFactory only while this is still null.
        /// </summary>
        protected static MManagerFactory s_Instance;
        /// <summary>
        /// Keyed by manager interface. A null method is cached too, so the assembly scan for a type
        /// runs once and later calls fail at once. Assemblies loaded after that scan are not
        /// searched for that type.
        /// </summary>
        private static readonly Dictionary<Type, MethodInfo> s_Creators = new Dictionary<Type, MethodInfo>();

        public static MManagerFactory Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new MManagerFactory();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Throws when no loaded class implements the interface with a CreateManagerInstance taking
        /// the owner.
        /// </summary>
        protected static T Create<T>(IManagersRepository owner) where T : class
        {
            MethodInfo creator;
            // Dictionary is not safe for concurrent writes, so the lookup and the scan both run
            // inside this lock; the throw and the invoke happen after it is released.
            lock (s_Creators)
            {
                if (!s_Creators.TryGetValue(typeof(T), out creator))
                {
                    // Takes the first concrete implementing type, in assembly and type order, that
                    // has a suitable method. For each type, the overload taking
                    // IUserSpecificManagersRepository is tried before the one taking
                    // IManagersRepository. If the user-specific overload is chosen, the owner
                    // passed later must really be an IUserSpecificManagersRepository, or Invoke
                    // rejects the argument.
                    creator = AppDomain.CurrentDomain.GetAssemblies()
                        .SelectMany(LoadableTypes)
                        .Where(t => Implements(t, typeof(T)))
                        .Select(t => t.GetMethod("CreateManagerInstance", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IUserSpecificManagersRepository) }, null)
                                     ?? t.GetMethod("CreateManagerInstance", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IManagersRepository) }, null))
                        .FirstOrDefault(m => m != null);
                    s_Creators[typeof(T)] = creator;
                }
            }
            // Reached both when the scan just found nothing and when an earlier failed scan was
            // cached as null.
            if (creator == null)
            {
                throw new EApplicationException(string.Format("No manager implementing '{0}' is loaded.", typeof(T).Name), SeverityLevel.Exception);
            }
            // A null target calls the static method. An exception inside the creator arrives
            // wrapped in a TargetInvocationException. A null return passes through as null, and a
            // return value that is not a T fails the cast.
            return (T)creator.Invoke(null, new object[] { owner });
        }

        /// <summary>A type that cannot be loaded (its own base or fields missing on this platform) implements nothing.</summary>
        private static bool Implements(Type type, Type managerInterface)
        {
            try
            {
                // Interfaces and abstract classes are skipped, because CreateManagerInstance is
                // looked up on a class that will actually be instantiated.
                return type.IsClass && !type.IsAbstract && managerInterface.IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// When some types of an assembly fail to load, GetTypes throws and the exception's Types
        /// array holds null in their places; the types that did load are still searched.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// Each creator only names its interface for Create. A new manager needs an interface, a
        /// method here and a loaded class with a matching CreateManagerInstance.
        /// </summary>
        public IMAircraftManager CreateAircraftManager(IManagersRepository owner) => Create<IMAircraftManager>(owner);
        public IMFlightDefaultAircraftConfigurationManager CreateFlightDefaultAircraftConfigurationManager(IManagersRepository owner) => Create<IMFlightDefaultAircraftConfigurationManager>(owner);
        public ICrewManager CreateCrewManager(IManagersRepository owner) => Create<ICrewManager>(owner);
        public IMRouteManager CreateRouteManager(IManagersRepository owner) => Create<IMRouteManager>(owner);
        public IMStandardAlternateManager CreateStandardAlternateManager(IManagersRepository owner) => Create<IMStandardAlternateManager>(owner);
        public IMSIDSTARAvailabilityManager CreateSIDSTARAvailabilityManager(IManagersRepository owner) => Create<IMSIDSTARAvailabilityManager>(owner);
        public IMStandardViaNotViaManager CreateViaNotViaManager(IManagersRepository owner) => Create<IMStandardViaNotViaManager>(owner);
        public IMATCRemarksManager CreateATCRemarksManager(IManagersRepository owner) => Create<IMATCRemarksManager>(owner);
        public IMATCCallsignManager CreateATCCallsignManager(IManagersRepository owner) => Create<IMATCCallsignManager>(owner);
        public IMTaxiManager CreateTaxiManager(IManagersRepository owner) => Create<IMTaxiManager>(owner);
        public IMFuelRulesManager CreateFuelRulesManager(IManagersRepository owner) => Create<IMFuelRulesManager>(owner);
        public IIMStandardFuelPolciyManager CreateFuelPolicyManager(IManagersRepository owner) => Create<IIMStandardFuelPolciyManager>(owner);
        public IMFlightAgendaManager CreateFlightAgendaManager(IManagersRepository owner) => Create<IMFlightAgendaManager>(owner);
        public IMRWAnalysisManager CreateRunwayAnalysisManager(IManagersRepository owner) => Create<IMRWAnalysisManager>(owner);
        public IMRaimSettingsManager CreateRaimSettingsManager(IManagersRepository owner) => Create<IMRaimSettingsManager>(owner);
        public IMMelManager CreateMelManager(IManagersRepository owner) => Create<IMMelManager>(owner);
        public IMFuelStatisticsManager CreateFuelStatisticsManager(IManagersRepository owner) => Create<IMFuelStatisticsManager>(owner);
        public IMFuelPriceManager CreateFuelPriceManager(IManagersRepository owner) => Create<IMFuelPriceManager>(owner);
        public IMRunwaySelectionManager CreateRunwaySelectionManager(IManagersRepository owner) => Create<IMRunwaySelectionManager>(owner);
        public IMEnRouteAlternateManager CreateEnRouteAlternateManager(IManagersRepository owner) => Create<IMEnRouteAlternateManager>(owner);
        public IMAdditionalProcedureDistancesManager CreateAdditionalProcedureDistancesManager(IManagersRepository owner) => Create<IMAdditionalProcedureDistancesManager>(owner);
        public IMEmailManager CreateEmailManager(IManagersRepository owner) => Create<IMEmailManager>(owner);
        public IMIndexManager CreateIndexManager(IManagersRepository owner) => Create<IMIndexManager>(owner);
    }
}
