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
}
