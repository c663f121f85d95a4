using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.StoredRoutesFoundation;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>A route of the company route store as a flight route of the leg.</summary>
    public static class StoredRouteExtensions
    {
        /// <summary>
        /// A company route with the stored name, remarks, id, flight levels and distance, resolved
        /// over the navigation data of the departure time. The stored SID and STAR are put first and
        /// last in its ATC items unless the user may not use them (the no-use lists, by runway).
        /// </summary>
        public static EFlightRoute ToFlightRoute(this clsStoredRoute route, IUser user, DateTime departureTime, EAirport departureAirport, EAirport destinationAirport,
            IEFlightRules flightRules, IESIDSTARCalculationSpecification calculationSpecification, Dictionary<string, List<string>> notUsedSids, Dictionary<string, List<string>> notUsedStars)
        {
            var controller = (FlightRouteControllerFactoryLocator.ControllerFactory ?? new FlightRouteControllerFactory())
                .CreateFlightRouteController(user, departureTime, departureAirport, destinationAirport);
            var atcRoute = controller.CreateFlightRoute(flightRules, route.Route, false);
            atcRoute.FlightLevel = Level(route.FL, 0);
            atcRoute.RouteSource = ERouteSource.CompanyRouteSource;
            var flightRoute = controller.CreateCompanyFlightRoute(atcRoute, route.RouteUniqueId, route.Name, route.RouteType, route.Remarks, true);
            flightRoute.MinimumFlightLevel = Level(route.MinFL, -1);
            flightRoute.MaximumFlightLevel = Level(route.MaxFL, -1);
            flightRoute.UseSpecifiedATCRoutingForFiling = route.UseSpecifiedATCRoutingForFiling ?? false;
            flightRoute.OptimizedRouteId = route.OptimizedRouteId;
            if (route.Distance > 0)
            {
                flightRoute.RouteDistance = ASLength.Create(new NauticalMile(), route.Distance);
            }
            if (!string.IsNullOrEmpty(route.SIDIdent) && !IsNotUsed(route.SIDIdent, notUsedSids))
            {
                var sid = departureAirport.GetSID(departureTime, flightRoute, route.SIDIdent, null);
                if (sid != null)
                {
                    controller.UpdateATCRouteItemsWithDepartureProcedure(flightRoute, sid, new SidStarSource(ProcedureSourceType.Preferred));
                }
            }
            if (!string.IsNullOrEmpty(route.STARIdent) && !IsNotUsed(route.STARIdent, notUsedStars))
            {
                var star = destinationAirport.GetSTAR(departureTime, flightRoute, route.STARIdent, null);
                if (star != null)
                {
                    controller.UpdateATCRouteItemsWithArrivalProcedure(flightRoute, star, new SidStarSource(ProcedureSourceType.Preferred));
                }
            }
            return flightRoute;
        }

        internal static bool IsNotUsed(string procedure, Dictionary<string, List<string>> notUsed) =>
            notUsed != null && notUsed.Values.Any(list => list != null && list.Contains(procedure));

        private static int Level(string value, int none) =>
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int level) ? level : none;
    }
}
