/*
 * Factory handing out web configuration services; they are not disposable.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations {
    public interface IWebConfigurationsServiceFactory {
        IWebConfigurationsService GetWebConfigurationsService();
    }
}
