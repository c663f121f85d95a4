using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASInterfaces.ApplicationInterface
{
    /// <summary>
    /// The application root: the generic managers and those of the default user.
    /// </summary>
    public interface IASApplication
    {
        IGenericManagersRepository GenericManagerRepository { get; }
        IUserSpecificManagersRepository DefaultUserSpecificManagerRepository { get; }
    }
}
