/*
 * Internal factory, with no access modifier, handing out route assistance services.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    interface IRouteAssistanceServiceFactory {
        IRouteAssistanceService GetRouteAssistanceService();
    }
}
