using Unity;

namespace Infrastructure
{
    /// <summary>
    /// The module specifications the shell offers, registered by name at start-up.
    /// </summary>
    public static class ModuleContainer
    {
        private static readonly IUnityContainer s_Modules = new UnityContainer();

        public static IUnityContainer Modules
        {
            get { return s_Modules; }
        }

        public static bool IsRegistered<T>(string name)
        {
            return s_Modules.IsRegistered<T>(name);
        }
    }

    /// <summary>
    /// The shell's services and the types it builds with them (modules made from a specification).
    /// </summary>
    public static class ServiceLocator
    {
        private static readonly IUnityContainer s_Services = new UnityContainer();

        public static IUnityContainer Services
        {
            get { return s_Services; }
        }
    }
}
