/*
 * Converts between company routes of the route store and the flight routes of a leg, in both
 * directions, and writes a stored route as one fixed-column text line. ToFlightRoute parses the
 * stored route text through a flight route controller and then adds the stored SID and STAR.
 * ToStoredRoute goes the other way and keeps the procedure identifiers apart from the route text.
 * Unparseable or non-positive levels and distances become defaults on the way in and blanks on the
 * way out.
 */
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
            // Uses the factory registered with the locator when there is one, else a new default
            // factory; the controller is bound to this user, time and city pair.
            var controller = (FlightRouteControllerFactoryLocator.ControllerFactory ?? new FlightRouteControllerFactory())
                .CreateFlightRouteController(user, departureTime, departureAirport, destinationAirport);
            // The stored route text is parsed into the ATC route first, because the company route
            // below is built around it.
            var atcRoute = controller.CreateFlightRoute(flightRules, route.Route, false);
            // Level returns the given default when the text does not parse: "350" gives 350, while
            // "" gives 0 here and -1 for the minimum and maximum levels below.
            atcRoute.FlightLevel = Level(route.FL, 0);
            atcRoute.RouteSource = ERouteSource.CompanyRouteSource;
            var flightRoute = controller.CreateCompanyFlightRoute(atcRoute, route.RouteUniqueId, route.Name, route.RouteType, route.Remarks, true);
            flightRoute.MinimumFlightLevel = Level(route.MinFL, -1);
            flightRoute.MaximumFlightLevel = Level(route.MaxFL, -1);
            flightRoute.UseSpecifiedATCRoutingForFiling = route.UseSpecifiedATCRoutingForFiling ?? false;
            flightRoute.OptimizedRouteId = route.OptimizedRouteId;
            // A distance of zero or less leaves RouteDistance as the controller created it; a
            // positive one is taken as nautical miles.
            if (route.Distance > 0)
            {
                flightRoute.RouteDistance = ASLength.Create(new NauticalMile(), route.Distance);
            }
            // The SID is skipped when its identifier is empty or appears in any runway's no-use
            // list; a SID that GetSID cannot find, returning null, also leaves the ATC items
            // unchanged.
            if (!string.IsNullOrEmpty(route.SIDIdent) && !IsNotUsed(route.SIDIdent, notUsedSids))
            {
                var sid = departureAirport.GetSID(departureTime, flightRoute, route.SIDIdent, null);
                if (sid != null)
                {
                    controller.UpdateATCRouteItemsWithDepartureProcedure(flightRoute, sid, new SidStarSource(ProcedureSourceType.Preferred));
                }
            }
            // The STAR follows the same rules as the SID, looked up at the destination airport and
            // marked as a preferred procedure.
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

        /// <summary>
        /// A flight route as a record of the company route store: the city pair, the name with the
        /// route type and variant, the flight levels, distance and the ATC route without the
        /// procedures, whose identifiers are stored apart.
        /// </summary>
        public static clsStoredRoute ToStoredRoute(this EFlightRoute route, string routeType, string routeVariant, string remarks, string sidIdent, string starIdent)
        {
            // A missing airport or identifier becomes an empty string, so the name and city pair
            // below never hold null.
            string adep = route.DepartureAirport?.Airport?.Identifier ?? string.Empty;
            string dest = route.DestinationAirport?.Airport?.Identifier ?? string.Empty;
            // Every call makes a new unique id. The name is the first ten characters of the two
            // identifiers joined. Levels of zero or less become empty, which Level reads back as
            // its default. The distance is rounded to whole nautical miles, and a null distance
            // becomes 0.
            return new clsStoredRoute
            {
                RouteUniqueId = Guid.NewGuid().ToString(),
                Adep = adep,
                Dest = dest,
                Name = (adep + dest).Length > 10 ? (adep + dest).Substring(0, 10) : adep + dest,
                RouteType = routeType ?? string.Empty,
                RouteVariant = routeVariant ?? string.Empty,
                FL = route.FlightLevel > 0 ? route.FlightLevel.ToString(CultureInfo.InvariantCulture) : string.Empty,
                MinFL = route.MinimumFlightLevel > 0 ? route.MinimumFlightLevel.ToString(CultureInfo.InvariantCulture) : string.Empty,
                MaxFL = route.MaximumFlightLevel > 0 ? route.MaximumFlightLevel.ToString(CultureInfo.InvariantCulture) : string.Empty,
                Remarks = remarks ?? string.Empty,
                Distance = route.RouteDistance == null ? 0 : Math.Round(route.RouteDistance.In<NauticalMile>()),
                UseSpecifiedATCRoutingForFiling = route.UseSpecifiedATCRoutingForFiling,
                SIDIdent = sidIdent ?? string.Empty,
                STARIdent = starIdent ?? string.Empty,
                Route = route.ATCRouteWithoutSIDSTAR ?? string.Empty
            };
        }

        /// <summary>The stored route as the fixed-column line of PPSRoute.pps that clsStoredRoute reads.</summary>
        public static string ToPPSStoredRoute(this clsStoredRoute route)
        {
            // Starts from a line of 300 spaces, so any column that no Put call fills stays blank.
            var line = new System.Text.StringBuilder(new string(' ', 300));
            // Writes at most length characters from start, so longer values are cut, shorter ones
            // leave trailing spaces, and null writes nothing.
            void Put(int start, int length, string value)
            {
                value = value ?? string.Empty;
                for (int i = 0; i < length && i < value.Length; i++)
                {
                    line[start + i] = value[i];
                }
            }
            Put(0, 5, route.Adep);
            Put(5, 5, route.Dest);
            Put(10, 10, route.Name);
            Put(20, 1, route.RouteType);
            Put(21, 1, route.RouteVariant);
            Put(25, 5, route.FL);
            Put(30, 5, route.Alt1);
            Put(35, 5, route.Alt1FL);
            Put(40, 5, route.Alt2);
            Put(45, 5, route.Alt2FL);
            Put(50, 30, route.Remarks);
            Put(80, 5, route.MinFL);
            Put(85, 5, route.MaxFL);
            Put(90, 10, route.DOW);
            // The distance is written as an integer with the fraction cut off; zero or less leaves
            // the column blank.
            Put(160, 5, route.Distance > 0 ? ((int)route.Distance).ToString(CultureInfo.InvariantCulture) : string.Empty);
            // Null Failed leaves the column blank, true writes "1" and false writes "0"; the
            // filing flag below is encoded the same way.
            Put(165, 1, route.Failed == null ? string.Empty : route.Failed.Value ? "1" : "0");
            Put(167, 36, route.RouteUniqueId);
            Put(204, 1, route.UseSpecifiedATCRoutingForFiling == null ? string.Empty : route.UseSpecifiedATCRoutingForFiling.Value ? "1" : "0");
            Put(206, 8, route.SIDIdent);
            Put(215, 8, route.STARIdent);
            // The route text is appended after the 300 fixed columns with no length limit.
            return line + (route.Route ?? string.Empty);
        }

        /// <summary>
        /// Keys are ignored: a procedure counts as not used when any list holds exactly that
        /// identifier. A null dictionary or null lists never match.
        /// </summary>
        internal static bool IsNotUsed(string procedure, Dictionary<string, List<string>> notUsed) =>
            notUsed != null && notUsed.Values.Any(list => list != null && list.Contains(procedure));

        /// <summary>
        /// Parses with invariant culture, so the result does not depend on the user's regional
        /// settings.
        /// </summary>
        private static int Level(string value, int none) =>
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int level) ? level : none;
    }
}
