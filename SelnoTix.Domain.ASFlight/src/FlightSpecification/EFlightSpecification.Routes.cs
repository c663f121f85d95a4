using SelnoTix.Domain.ASFlight.Entity.SingleEngineOps;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>The flight's own route to the destination, made from stored route data, and its single-engine data.</summary>
    public partial class EFlightSpecification
    {
        public SingleEngineOpsData DestinationSingleEngineOpsData { get; set; }

        private static readonly string[] s_RouteControllerProperties =
        {
            nameof(DepartureTime), nameof(DepartureAirport), nameof(DestinationAirport), nameof(ALT1), nameof(ALT2), nameof(DALT),
            nameof(PDPEnrouteAlternateAirport), nameof(RCFAirport), nameof(RCFAlternate), nameof(UseNONJARCalculation)
        };

        /// <summary>
        /// Each leg's route controller follows its airports and the departure time: departure to
        /// destination, destination (ALT2: its route's start) to the alternates, departure to the
        /// departure alternate, PDP enroute alternate and RCF airport, RCF airport to RCF alternate.
        /// </summary>
        private void CreateFlightRouteControllers()
        {
            CreateDestinationFlightRouteController(DepartureAirport, DestinationAirport);
            CreateALT1FlightRouteController(DestinationAirport, ALT1);
            CreateALT2FlightRouteController(GetAlt2RouteDepartureAirport(), ALT2);
            CreateDALTFlightRouteController(DepartureAirport, DALT);
            CreatePDPFlightRouteController(DepartureAirport, PDPEnrouteAlternateAirport);
            CreateRCFFlightRouteController(DepartureAirport, RCFAirport);
            CreateRCFAlternateFlightRouteController(RCFAirport, RCFAlternate);
        }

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
