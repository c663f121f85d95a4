using System;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository
{
    /// <summary>
    /// Owner of a set of managers; a manager factory creates each manager for its owner.
    /// </summary>
    public interface IManagersRepository
    {
        object ResolveManager(Type managerType);
    }
}
