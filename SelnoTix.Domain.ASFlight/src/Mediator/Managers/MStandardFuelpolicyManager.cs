using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator.Managers
{
    /// <summary>The user's standard fuel policy manager (stdfuel.csv), registered with the manager factory.</summary>
    [UserSpecific]
    public class MStandardFuelpolicyManager : IIMStandardFuelPolciyManager
    {
        private MStandardFuelpolicyManager()
        {
        }

        public static MStandardFuelpolicyManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MStandardFuelpolicyManager();
    }
}
