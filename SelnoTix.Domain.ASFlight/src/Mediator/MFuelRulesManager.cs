using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The user's fuel rules manager (fuelrules.csv), registered with the manager factory.</summary>
    [UserSpecific]
    public class MFuelRulesManager : IMFuelRulesManager
    {
        private MFuelRulesManager()
        {
        }

        public static MFuelRulesManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MFuelRulesManager();
    }
}
