using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>
    /// The company routes of the leg: the account's stored routes (PPSRoute.pps) between the leg's
    /// airports valid at the departure time, of the aircraft's route type unless all types are
    /// shown, converted to flight routes and kept when they pass the NAV check.
    /// </summary>
    public class CompanyRouteFactory : RouteFactory
    {
        public CompanyRouteFactory(ICRouteDataController parent) : base(parent, RouteTypeFlags.Default)
        {
            FactoryDescription = "Company routes";
        }

        protected override void RouteBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var args = (GenerateRouteArgs)e.Argument;
                var stored = routeManager?.GetCompanyRouteRepository(args.User);
                if (stored == null)
                {
                    e.Result = new ConcurrentBag<EFlightRoute>();
                    return;
                }
                string routeType = args.ShowAllRouteTypes ? null : args.Aircraft?.RouteType;
                var legRoutes = stored.Where(r => Same(r.Adep, args.DepartureAirport.Identifier) && Same(r.Dest, args.DestinationAirport.Identifier)
                                                  && args.DepartureTime >= r.ValidFrom && args.DepartureTime <= r.ValidTo
                                                  && (string.IsNullOrEmpty(routeType) || Same(r.RouteType, routeType)));
                e.Result = new ConcurrentBag<EFlightRoute>(ConvertRoutes(legRoutes, args.DepartureAirport, args.DestinationAirport, args.Flightlevel));
            }
            catch (Exception exception)
            {
                e.Result = exception;
            }
        }

        private static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}
