/*
 * Creates a route service bound to the given user, who is passed in at creation.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IUSRouteServiceFactory {
        IUSRouteService GetUSRouteService(IUser user);
    }
}
