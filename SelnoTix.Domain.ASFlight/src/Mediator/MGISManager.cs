using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.ASGeography.Mediator
{
    /// <summary>The GIS manager of the application, registered with the manager factory.</summary>
    public class MGISManager : IMGISManager
    {
        private MGISManager()
        {
        }

        public static MGISManager CreateManagerInstance(IManagersRepository owner) => new MGISManager();
    }
}
