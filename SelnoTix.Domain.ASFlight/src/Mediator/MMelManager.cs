using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The user's MEL manager, registered with the manager factory; the MEL report lines are in MMelManager.Report.cs.</summary>
    [UserSpecific]
    public partial class MMelManager : IMMelManager
    {
        private MMelManager()
        {
        }

        public static MMelManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MMelManager();
    }
}
