/*
 * Each user gets an empty manager, built through the manager factory, that holds no state and no
 * members beyond creation.
 */
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The user's standard alternates manager (stdalt.csv), registered with the manager factory.</summary>
    [UserSpecific]
    public class MStandardAlternateManager : IMStandardAlternateManager
    {
        /// <summary>
        /// The constructor is private, so CreateManagerInstance is the only way to get an instance.
        /// </summary>
        private MStandardAlternateManager()
        {
        }

        /// <summary>
        /// The owner repository is ignored, because the manager keeps no per-user data.
        /// </summary>
        public static MStandardAlternateManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MStandardAlternateManager();
    }
}
