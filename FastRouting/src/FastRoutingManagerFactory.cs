using SelnoTix.Domain.ManagerFactory;

namespace FastRouting
{
    /// <summary>
    /// The manager factory FastRouting starts EApplication with; it creates the standard managers.
    /// </summary>
    public class FastRoutingManagerFactory : MManagerFactory
    {
        /// <summary>The first access installs this factory as the shared base instance.</summary>
        public new static MManagerFactory Instance
        {
            get
            {
                if (MManagerFactory.s_Instance == null)
                {
                    MManagerFactory.s_Instance = new FastRoutingManagerFactory();
                }
                return MManagerFactory.s_Instance;
            }
        }
    }
}
