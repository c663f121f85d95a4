/*
 * Extends IManagersRepository with the user it serves, that user's IUserSettings, and read-only
 * access to eight manager types. IManagerFactory's create methods return the same types. None of
 * the properties can be set through this interface.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository
{
    /// <summary>
    /// The managers of one user.
    /// </summary>
    public interface IUserSpecificManagersRepository : IManagersRepository
    {
        IUser User { get; }
        IUserSettings UserSettings { get; }
        IMAircraftManager AircraftManager { get; }
        ICrewManager CrewManager { get; }
        IMEnRouteAlternateManager EnRouteAlternateManager { get; }
        IMIndexManager IndexManager { get; }
        IMRouteManager RouteManager { get; }
        IMRunwaySelectionManager RunwaySelectionManager { get; }
        IMSIDSTARAvailabilityManager SIDSTARAvailabilityManager { get; }
        IMTaxiManager TaxiManager { get; }
    }
}
