using System;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>
    /// The route data controller the flight agenda module holds for its user while it is open
    /// (the agenda's flights are uploaded without routes; the module disposes it on closing).
    /// </summary>
    public class CFlightAgendaRouteDataController : IDisposable
    {
        public CFlightAgendaRouteDataController(IUser user)
        {
            User = user;
        }

        public IUser User { get; private set; }

        public void Dispose()
        {
            User = null;
        }
    }
}
