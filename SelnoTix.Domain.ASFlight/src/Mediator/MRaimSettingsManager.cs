/*
 * Provides the RAIM settings manager as a stateless object that can be obtained only through its
 * static factory method.
 */
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The user's RAIM settings manager (raim.csv), registered with the manager factory.</summary>
    [UserSpecific]
    public class MRaimSettingsManager : IMRaimSettingsManager
    {
        /// <summary>
        /// Private, so instances come only from CreateManagerInstance.
        /// </summary>
        private MRaimSettingsManager()
        {
        }

        /// <summary>
        /// Each call returns a new instance.
        /// </summary>
        public static MRaimSettingsManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MRaimSettingsManager();
    }
}
