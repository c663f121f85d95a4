using System;
using ASInterfaces.UserInterfaces;
using NavLookup;
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASRoute.ExtentionMethods
{
    public static class ResolvedRouteExtentionMethods
    {
        /// <summary>
        /// Resolves the route between its SID and STAR over the user's navigation lookup of the date
        /// and stores the resolved points and FIRs on it. The resolver's result (with its token
        /// errors) is handed back; false when the route is missing or did not resolve.
        /// </summary>
        public static bool SetResolvedRoute(this DateTime dateTime, IUser user, EFlightRoute route, ref IATCRouteResolverResult result)
        {
            if (route?.DepartureAirport?.Airport == null || route.DestinationAirport?.Airport == null)
            {
                return false;
            }
            var manager = new ATCRouteResolverManager(NavLookupService.Instance(dateTime, user));
            var resolverResult = manager.ResolveAtcRoute(route.DepartureAirport.Airport.Identifier, route.DestinationAirport.Airport.Identifier,
                route.ATCRouteWithoutSIDSTAR, route.FlightLevel, new SidStarInfo { SidStrategy = SidStarStrategyType.None, StarStrategy = SidStarStrategyType.None });
            result = resolverResult;
            if (resolverResult.ResolvedRoute == null)
            {
                return false;
            }
            route.SetResolvedAtcRoute(resolverResult.ResolvedRoute, manager.GetFirListFromResolvedRoute(dateTime, resolverResult));
            return true;
        }
    }
}
