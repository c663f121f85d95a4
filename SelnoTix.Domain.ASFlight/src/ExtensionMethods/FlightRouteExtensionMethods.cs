using System.Linq;
using ASInterfaces.ManagerInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    /// <summary>What a flight's settings add to one of its routes: the missed approach as an alternate's SID, the account's extra procedure distances.</summary>
    public static partial class FlightRouteExtensionMethods
    {
        /// <summary>
        /// An alternate route leaves the destination by the missed approach of the destination
        /// route's approach (when the setting says so and that missed approach exists); it keeps its SID source.
        /// </summary>
        public static void UpdateRouteWithMissedApproach(EFlightSpecification flightSpec, EFlightRoute route, bool shouldUseMissedApproachForAlternateRoutes)
        {
            if (!shouldUseMissedApproachForAlternateRoutes || flightSpec?.FlightRoute?.Approach == null || route == null
                || !(EFlightSpecification.IsAlternate1(route.SpecificRuteType) || EFlightSpecification.IsAlternate2(route.SpecificRuteType)))
            {
                return;
            }
            var missedApproach = flightSpec.GetSpecificMissedApproach(route, flightSpec.FlightRoute.Approach.Identifier);
            if (missedApproach == null)
            {
                return;
            }
            route.RemoveSid();
            new FlightRouteController(flightSpec.User, flightSpec.DepartureTime, route.DepartureAirport.Airport, route.DestinationAirport.Airport)
                .UpdateATCRouteItemsWithDepartureProcedure(route, missedApproach, route.SidSource);
        }

        /// <summary>The account's extra distances of the route's SID, STAR and approach.</summary>
        public static void UpdateAdditionalProcedureDistance(this IUser user, EFlightRoute route)
        {
            foreach (var procedure in new[] { route?.SID, route?.STAR, route?.Approach }.Where(p => p != null))
            {
                user.UpdateAdditionalProcedureDistance(procedure);
            }
        }

        /// <summary>The procedure takes the extra distance the account has recorded for it (at its runway and enroute point), none when there is none.</summary>
        public static void UpdateAdditionalProcedureDistance(this IUser user, ISidStarWrapper procedure)
        {
            var manager = user == null || procedure?.Airport == null ? null
                : ASConfiguration.EApplication.UserInstance(user).ResolveManager(typeof(IMAdditionalProcedureDistancesManager)) as IMAdditionalProcedureDistancesManager;
            if (manager == null)
            {
                return;
            }
            var runway = procedure.Airport.Runways?.FirstOrDefault(r => r.Identifier == procedure.RunwayIdentifier);
            procedure.AdditionalDistance = manager.GetAdditionalProcedureDistances(procedure.Airport, procedure.Identifier, runway, procedure.EnroutePointIdentifier)?
                .Select(d => (double?)d.Distance).FirstOrDefault();
        }
    }
}
