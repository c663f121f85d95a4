using SelnoTix.Domain.ASFlight.Entity.SingleEngineOps;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>The flight's own route to the destination, made from stored route data, and its single-engine data.</summary>
    public partial class EFlightSpecification
    {
        public SingleEngineOpsData DestinationSingleEngineOpsData { get; set; }

        /// <summary>A user route over the ATC route text, with the stored SID and STAR (of any runway) where the airports have them.</summary>
        public EFlightRoute CreateCustomFlightRoute(string atcRoute, string sidId, string starId, string routeId, string routeName, string routeDescription, string routeRemark, string routeSource)
        {
            var route = DestinationFlightRouteController.CreateCustomFlightRoute(FlightRules, atcRoute, false);
            route.FMSId = routeId;
            route.RouteName = routeName;
            route.RouteRemarks = routeRemark;
            route.RouteSource = string.IsNullOrEmpty(routeSource) ? ERouteSource.CustomRouteSource : new ERouteSource(routeSource, RouteTypeFlags.Custom);
            SetStoredSidStar(route, sidId, starId);
            return route;
        }

        /// <summary>A company route (route library id and name) over the ATC route text, with the stored SID and STAR.</summary>
        public EFlightRoute CreateCompanyFlightRoute(bool useSpecifiedATCRoutingForFiling, string atcRoute, string routeId, string routeName, string routeDescription, string routeRemark, string sidId, string starId, bool shouldRouteBeResolved)
        {
            var route = DestinationFlightRouteController.CreateCompanyFlightRoute(DestinationFlightRouteController.CreateFlightRoute(FlightRules, atcRoute, false),
                routeId, routeName, routeDescription, routeRemark, shouldRouteBeResolved);
            route.RouteSource = ERouteSource.CompanyRouteSource;
            route.UseSpecifiedATCRoutingForFiling = useSpecifiedATCRoutingForFiling;
            SetStoredSidStar(route, sidId, starId);
            return route;
        }

        private void SetStoredSidStar(EFlightRoute route, string sidId, string starId)
        {
            var source = new SidStarSource(ProcedureSourceType.User);
            if (!string.IsNullOrEmpty(sidId) && DepartureAirport != null)
            {
                route.SetSID(DepartureAirport.GetSID(DepartureTime, route, sidId, null), source);
            }
            if (!string.IsNullOrEmpty(starId) && DestinationAirport != null)
            {
                route.SetSTAR(DestinationAirport.GetSTAR(DepartureTime, route, starId, null), source);
            }
        }
    }
}
