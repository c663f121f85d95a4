using Unity;

namespace SelnoTix.Domain.ASInterfaces.DependencyInjection
{
    /// <summary>
    /// The process-wide container where the programs register their services (settings adapters,
    /// selectors, resolvers) and the libraries resolve them.
    /// </summary>
    public static class ASServiceLocator
    {
        public static IUnityContainer Services { get; } = new UnityContainer();
    }
}
