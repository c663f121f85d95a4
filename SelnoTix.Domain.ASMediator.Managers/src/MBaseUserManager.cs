using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASMediator
{
    /// <summary>
    /// Base of the managers that serve one user's data. A manager either reads through its own
    /// adapters, or through the repository machinery: an adapter factory, a locator and the
    /// repositories built on the adapters.
    /// </summary>
    public abstract class MBaseUserManager<IdentifierType, DataType>
    {
        protected MBaseUserManager(IUser user)
        {
            User = user;
        }

        /// <summary>The user whose data the manager serves.</summary>
        public IUser User { get; }

        /// <summary>The repository that joins the repositories of several adapters.</summary>
        protected virtual MGenericCompositeRepository<IdentifierType, DataType> GetCompositeRepoType() => new MGenericCompositeRepository<IdentifierType, DataType>();

        /// <summary>The repository over one adapter.</summary>
        protected virtual MGenericRepository<IdentifierType, DataType> instantiateRepository(IMGenericAdapter<IdentifierType, DataType> adapter) => new MGenericRepository<IdentifierType, DataType>(adapter);

        /// <summary>The factory giving the adapter of an address; none for a manager with its own adapters.</summary>
        protected virtual IMAdapterFactory<IdentifierType, DataType> getAdapterFacotry() => null;

        /// <summary>The locator of the manager's data; none for a manager with its own adapters.</summary>
        protected virtual IMLocator GetLocator() => null;
    }

    /// <summary>
    /// The data of one adapter.
    /// </summary>
    public class MGenericRepository<IdentifierType, DataType>
    {
        private readonly IMGenericAdapter<IdentifierType, DataType> m_Adapter;

        public MGenericRepository(IMGenericAdapter<IdentifierType, DataType> adapter)
        {
            m_Adapter = adapter;
        }

        public virtual IEnumerable<DataType> GetAllData() => m_Adapter.GetAllData();

        public virtual DataType GetData(IdentifierType identifier) => m_Adapter.GetData(identifier);
    }

    /// <summary>
    /// The data of several repositories: all of them together, and by identifier from the first
    /// repository holding it.
    /// </summary>
    public class MGenericCompositeRepository<IdentifierType, DataType>
    {
        private readonly List<MGenericRepository<IdentifierType, DataType>> m_Repositories = new List<MGenericRepository<IdentifierType, DataType>>();

        public void Add(MGenericRepository<IdentifierType, DataType> repository) => m_Repositories.Add(repository);

        public IEnumerable<DataType> GetAllData() => m_Repositories.SelectMany(r => r.GetAllData());

        public DataType GetData(IdentifierType identifier) =>
            m_Repositories.Select(r => r.GetData(identifier)).FirstOrDefault(d => d != null);
    }
}
