using Unity;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    /// <summary>
    /// The factories registered by the programs (RegisterInstance) and resolved by their users.
    /// </summary>
    public static class WebServiceFactoryContainer
    {
        public static IUnityContainer WebServiceFactories { get; } = new UnityContainer();
    }
}
