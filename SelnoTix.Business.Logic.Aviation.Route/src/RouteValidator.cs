using System;
using System.Globalization;
using System.Linq;
using ASInterfaces.UserInterfaces;
using NavLookup;
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASInterfaces.LogicInterfaces;
using SelnoTix.Geography.Calculations;

namespace SelnoTix.Business.Logic.Aviation.Route
{
    /// <summary>
    /// Checks an ATC route against the navigation data valid at the departure time: the route is
    /// valid when every item resolves between the two airports.
    /// </summary>
    public class RouteValidator
    {
        private readonly ATCRouteResolverManager m_Resolver;

        public RouteValidator(DateTime departureTime, IUser user)
        {
            m_Resolver = new ATCRouteResolverManager(NavLookupService.Instance(departureTime, user));
        }

        /// <summary>
        /// With enrouteOnly the SID and STAR are not chosen, only the items of the route are
        /// checked; otherwise they are chosen as sidStarInfo says (none given: as the resolver does
        /// by default).
        /// </summary>
        public IValidationResult ValidateRoute(DateTime departureTime, IUser user, string flightLevel, string departureAirport, string destinationAirport, string atcRoute,
            bool enrouteOnly, SidStarInfo sidStarInfo = null)
        {
            int.TryParse(flightLevel, NumberStyles.Integer, CultureInfo.InvariantCulture, out int level);
            if (enrouteOnly)
            {
                sidStarInfo = new SidStarInfo { SidStrategy = SidStarStrategyType.None, StarStrategy = SidStarStrategyType.None };
            }
            var result = m_Resolver.ResolveAtcRoute(departureAirport, destinationAirport, atcRoute, level, sidStarInfo ?? new SidStarInfo());
            bool valid = result.ResolvedRoute != null && string.IsNullOrEmpty(result.ATCRouteError);
            double distance = 0;
            if (result.ResolvedRoute != null)
            {
                var points = result.ResolvedRoute.Route.Select(p => new Position { Latitude = p.Lat, Longitude = p.Lon }).ToList();
                for (int i = 1; i < points.Count; i++)
                {
                    distance += GreatCircleDistance.CalculateSpherical(points[i - 1], points[i], GreatCircleDistance.EarthRadiusNM);
                }
            }
            return new RouteValidationResult { IsValid = valid, RouteDistance = distance, ErrorMessage = result.ATCRouteError };
        }

        private class RouteValidationResult : IValidationResult
        {
            public bool? IsValid { get; set; }
            public double RouteDistance { get; set; }
            public string ErrorMessage { get; set; }
        }
    }
}
