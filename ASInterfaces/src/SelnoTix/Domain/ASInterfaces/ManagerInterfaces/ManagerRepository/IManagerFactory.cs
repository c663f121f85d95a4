/*
 * Has one create method for each manager interface. Each method receives the IManagersRepository
 * that will own the returned manager, so that repository is the only state a new manager is
 * handed. Nothing in this contract fixes the order of creation or caches a result. Whether
 * repeated calls return new or shared managers depends on the implementation.
 */
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ASInterfaces.ManagerInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository
{
    /// <summary>
    /// Creates the managers of a repository; each program passes its factory to the application start.
    /// </summary>
    public interface IManagerFactory
    {
        /// <summary>
        /// The returned manager supplies aircraft lookups through GetAircraftRepository;
        /// IUserSpecificManagersRepository exposes the same type as AircraftManager.
        /// </summary>
        IMAircraftManager CreateAircraftManager(IManagersRepository owner);
        IMFlightDefaultAircraftConfigurationManager CreateFlightDefaultAircraftConfigurationManager(IManagersRepository owner);
        ICrewManager CreateCrewManager(IManagersRepository owner);
        IMRouteManager CreateRouteManager(IManagersRepository owner);
        IMStandardAlternateManager CreateStandardAlternateManager(IManagersRepository owner);
        IMSIDSTARAvailabilityManager CreateSIDSTARAvailabilityManager(IManagersRepository owner);
        /// <summary>
        /// The method is named CreateViaNotViaManager, but its return type is
        /// IMStandardViaNotViaManager.
        /// </summary>
        IMStandardViaNotViaManager CreateViaNotViaManager(IManagersRepository owner);
        IMATCRemarksManager CreateATCRemarksManager(IManagersRepository owner);
        IMATCCallsignManager CreateATCCallsignManager(IManagersRepository owner);
        IMTaxiManager CreateTaxiManager(IManagersRepository owner);
        IMFuelRulesManager CreateFuelRulesManager(IManagersRepository owner);
        /// <summary>
        /// The method is named CreateFuelPolicyManager, but it returns
        /// IIMStandardFuelPolciyManager, so search for that type name when tracing its use.
        /// </summary>
        IIMStandardFuelPolciyManager CreateFuelPolicyManager(IManagersRepository owner);
        IMFlightAgendaManager CreateFlightAgendaManager(IManagersRepository owner);
        /// <summary>
        /// IMRWAnalysisManager is a partial interface whose members come from two declarations:
        /// report fetching and registration, and landing ports and analysis generation.
        /// </summary>
        IMRWAnalysisManager CreateRunwayAnalysisManager(IManagersRepository owner);
        IMRaimSettingsManager CreateRaimSettingsManager(IManagersRepository owner);
        IMMelManager CreateMelManager(IManagersRepository owner);
        IMFuelStatisticsManager CreateFuelStatisticsManager(IManagersRepository owner);
        IMFuelPriceManager CreateFuelPriceManager(IManagersRepository owner);
        IMRunwaySelectionManager CreateRunwaySelectionManager(IManagersRepository owner);
        IMEnRouteAlternateManager CreateEnRouteAlternateManager(IManagersRepository owner);
        IMAdditionalProcedureDistancesManager CreateAdditionalProcedureDistancesManager(IManagersRepository owner);
        IMEmailManager CreateEmailManager(IManagersRepository owner);
        IMIndexManager CreateIndexManager(IManagersRepository owner);
    }
}
