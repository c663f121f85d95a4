using ConfigurationUtilities;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using Unity;

namespace FlightPlanningSystem
{
    /// <summary>
    /// The feature settings of the current user's account, registered at start in the service locator
    /// for the modules that resolve them. Without a current user nothing is registered.
    /// </summary>
    internal static class FeatureRegistry
    {
        public static void Initialize()
        {
            var user = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
            if (user != null)
            {
                ASServiceLocator.Services.RegisterInstance<FeaturesSettings>(ConfigurationHelper.GetConfiguration(user).Features);
            }
        }
    }
}
