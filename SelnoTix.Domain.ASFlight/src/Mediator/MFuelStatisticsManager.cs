/*
 * Gives each user a fuel statistics manager through the manager factory; the class holds no state
 * and adds no members of its own.
 */
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The user's fuel statistics manager, registered with the manager factory.</summary>
    [UserSpecific]
    public class MFuelStatisticsManager : IMFuelStatisticsManager
    {
        /// <summary>
        /// Private, so instances come only from CreateManagerInstance.
        /// </summary>
        private MFuelStatisticsManager()
        {
        }

        public static MFuelStatisticsManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MFuelStatisticsManager();
    }
}
