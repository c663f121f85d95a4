using System;
using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASRoute.FlightRouteController
{
    /// <summary>The program's route controller factory: one controller per leg.</summary>
    public class FlightRouteControllerFactory : IFlightRouteControllerFactory
    {
        public IFlightRouteController CreateFlightRouteController(IUser user, DateTime departureTime, IAirport departureAirport, IAirport destinationAirport)
        {
            return new FlightRouteController(user, departureTime, departureAirport, destinationAirport);
        }
    }

    /// <summary>The SIDs of an airport.</summary>
    public class ESIDCollection
    {
        public List<ISidStarWrapper> SIDCollection { get; set; } = new List<ISidStarWrapper>();
    }

    /// <summary>The STARs of an airport.</summary>
    public class ESTARCollection
    {
        public List<ISidStarWrapper> STARCollection { get; set; } = new List<ISidStarWrapper>();
    }

    /// <summary>
    /// Builds the routes of one leg (departure to destination airport at the departure time) from
    /// their ATC route text, and keeps the SID first and the STAR last in a route's ATC items.
    /// </summary>
    public class FlightRouteController : IFlightRouteController
    {
        private readonly IUser m_User;
        private readonly DateTime m_DepartureTime;
        private readonly IAirport m_DepartureAirport;
        private readonly IAirport m_DestinationAirport;

        // Procedures not to be used, for every controller: airport, runway, procedure identifiers.
        private static readonly Dictionary<string, Dictionary<string, List<string>>> s_NoUseSids = new Dictionary<string, Dictionary<string, List<string>>>();
        private static readonly Dictionary<string, Dictionary<string, List<string>>> s_NoUseStars = new Dictionary<string, Dictionary<string, List<string>>>();

        public FlightRouteController(IUser user, DateTime departureTime, IAirport departureAirport, IAirport destinationAirport)
        {
            m_User = user;
            m_DepartureTime = departureTime;
            m_DepartureAirport = departureAirport;
            m_DestinationAirport = destinationAirport;
        }

        public EFlightRoute CreateFlightRoute(IEFlightRules flightRules, string atcRoute)
        {
            return CreateFlightRoute(flightRules, atcRoute, true);
        }

        /// <summary>With includeSidStar, a first item that is a SID of the departure and a last item that is a STAR of the destination become the route's SID and STAR.</summary>
        public EFlightRoute CreateFlightRoute(IEFlightRules flightRules, string atcRoute, bool includeSidStar)
        {
            var route = new EFlightRoute(m_DepartureAirport, m_DestinationAirport, atcRoute) { FlightRules = flightRules };
            if (includeSidStar)
            {
                var items = Items(route.ATCRoute);
                var sid = m_DepartureAirport?.GetSID(m_DepartureTime, route, items.First(), null);
                if (sid != null)
                {
                    route.SetSID(sid, new SidStarSource(ProcedureSourceType.User));
                }
                var star = m_DestinationAirport?.GetSTAR(m_DepartureTime, route, items.Last(), null);
                if (star != null)
                {
                    route.SetSTAR(star, new SidStarSource(ProcedureSourceType.User));
                }
            }
            return route;
        }

        /// <summary>A direct route.</summary>
        public EFlightRoute CreateFlightRoute(IEFlightRules flightRules)
        {
            return CreateFlightRoute(flightRules, EFlightRoute.DCTString, false);
        }

        /// <summary>
        /// A route over the ATC route with the SID and STAR it names, else those the calculation
        /// specification chooses (longest, or shortest) joining the route, and an approach to the STAR.
        /// </summary>
        public EFlightRoute CreateFlightRoute(IEFlightRules flightRules, string atcRoute, IESIDSTARCalculationSpecification sidStarSpecification)
        {
            var route = CreateFlightRoute(flightRules, atcRoute, true);
            ChooseProcedures(route, sidStarSpecification, route.SID == null ? null : route.SID.RunwayIdentifier, route.STAR == null ? null : route.STAR.RunwayIdentifier);
            return route;
        }

        /// <summary>The route's SID for the departure runway and/or STAR for the destination runway (the one it has when that runway has it).</summary>
        public void UpdateATCRouteItems(EFlightRoute flightRoute, IRunway departureRunway, IRunway destinationRunway)
        {
            var source = new SidStarSource(ProcedureSourceType.Preferred);
            if (departureRunway != null)
            {
                var sid = Choose(flightRoute, departureRunway.Identifier, true, null, flightRoute.SID?.Identifier);
                UpdateATCRouteItemsWithDepartureProcedure(flightRoute, sid, source);
            }
            if (destinationRunway != null)
            {
                var star = Choose(flightRoute, destinationRunway.Identifier, false, null, flightRoute.STAR?.Identifier);
                UpdateATCRouteItemsWithArrivalProcedure(flightRoute, star, source);
                flightRoute.Approach = null;
            }
        }

        /// <summary>The route takes a new ATC route; its SID and STAR are chosen again as on creation.</summary>
        public void UpdateATCRouteItems(EFlightRoute flightRoute, string atcRoute, IESIDSTARCalculationSpecification sidStarSpecification, bool shouldRouteBeResolved)
        {
            var created = CreateFlightRoute(flightRoute.FlightRules, atcRoute, sidStarSpecification);
            flightRoute.ATCRoute = created.ATCRoute;
            flightRoute.SetSID(created.SID, created.SidSource);
            flightRoute.SetSTAR(created.STAR, created.StarSource);
            flightRoute.Approach = created.Approach;
            Resolved(flightRoute, shouldRouteBeResolved);
        }

        /// <summary>The longest approach that starts where the route's STAR ends.</summary>
        public void UpdateRouteApproach(EFlightRoute flightRoute)
        {
            flightRoute.Approach = m_DestinationAirport?.GetApproach(m_DepartureTime, flightRoute, flightRoute.STAR, true, string.Empty, flightRoute.STAR?.RunwayIdentifier, true, string.Empty);
        }

        public ESIDCollection GetSidCollection(IAirport airport)
        {
            return new ESIDCollection { SIDCollection = airport.GetProceduresByRunway(m_DepartureTime, true) };
        }

        public ESTARCollection GetStarCollection(IAirport airport)
        {
            return new ESTARCollection { STARCollection = airport.GetProceduresByRunway(m_DepartureTime, false) };
        }

        /// <summary>The SIDs not to be chosen any more at the airports, by runway; they replace those set before for these airports.</summary>
        public void SetNoUseSids(Dictionary<string, Dictionary<string, List<string>>> noUseSids)
        {
            SetNoUse(s_NoUseSids, noUseSids);
        }

        public void SetNoUseStars(Dictionary<string, Dictionary<string, List<string>>> noUseStars)
        {
            SetNoUse(s_NoUseStars, noUseStars);
        }

        private static void SetNoUse(Dictionary<string, Dictionary<string, List<string>>> noUse, Dictionary<string, Dictionary<string, List<string>>> byAirport)
        {
            lock (noUse)
            {
                foreach (var airport in byAirport)
                {
                    noUse[airport.Key] = airport.Value;
                }
            }
        }

        private static bool IsNoUse(Dictionary<string, Dictionary<string, List<string>>> noUse, ISidStarWrapper procedure)
        {
            lock (noUse)
            {
                return noUse.TryGetValue(procedure.AirportIdentifier ?? string.Empty, out var byRunway)
                    && byRunway.Any(r => (r.Key == procedure.RunwayIdentifier || string.IsNullOrEmpty(r.Key)) && r.Value.Contains(procedure.Identifier));
            }
        }

        private void ChooseProcedures(EFlightRoute route, IESIDSTARCalculationSpecification specification, string departureRunway, string destinationRunway)
        {
            var source = new SidStarSource(ProcedureSourceType.Preferred);
            if (route.SID == null)
            {
                UpdateATCRouteItemsWithDepartureProcedure(route, Choose(route, departureRunway, true, specification, null), source);
            }
            if (route.STAR == null)
            {
                UpdateATCRouteItemsWithArrivalProcedure(route, Choose(route, destinationRunway, false, specification, null), source);
            }
            route.Approach = route.STAR == null ? null : m_DestinationAirport.GetApproach(m_DepartureTime, route, route.STAR,
                specification != null && specification.ShouldAlwaysConnectApproachesToStars, string.Empty, route.STAR.RunwayIdentifier, true, string.Empty);
        }

        private ISidStarWrapper Choose(EFlightRoute route, string runway, bool departure, IESIDSTARCalculationSpecification specification, string preferredIdentifier)
        {
            var airport = departure ? m_DepartureAirport : m_DestinationAirport;
            var procedures = airport?.GetProceduresJoiningRoute(m_DepartureTime, route, runway, departure, specification != null && specification.UseShortestSIDSTAR)
                .Where(p => !IsNoUse(departure ? s_NoUseSids : s_NoUseStars, p)).ToList();
            return procedures?.FirstOrDefault(p => p.Identifier == preferredIdentifier) ?? procedures?.FirstOrDefault();
        }

        public EFlightRoute CreateCustomFlightRoute(EFlightRoute flightRoute, string atcRoute, bool shouldRouteBeResolved)
        {
            var route = new ECustomFlightRoute(m_DepartureAirport, m_DestinationAirport, atcRoute, flightRoute);
            CopyFrom(route, flightRoute);
            return Resolved(route, shouldRouteBeResolved);
        }

        public EFlightRoute CreateCustomFlightRoute(IEFlightRules flightRules, string atcRoute, bool shouldRouteBeResolved)
        {
            return Resolved(new ECustomFlightRoute(m_DepartureAirport, m_DestinationAirport, atcRoute) { FlightRules = flightRules }, shouldRouteBeResolved);
        }

        public EFlightRoute CreateCompanyFlightRoute(EFlightRoute flightRoute, string routeId, string routeName, string routeDescription, string routeRemark, bool shouldRouteBeResolved)
        {
            var route = new ECompanyFlightRoute(m_DepartureAirport, m_DestinationAirport, flightRoute?.ATCRoute);
            CopyFrom(route, flightRoute);
            route.FMSId = routeId;
            route.RouteName = routeName;
            route.RouteRemarks = routeRemark;
            return Resolved(route, shouldRouteBeResolved);
        }

        /// <summary>The route up to and including the PDP point; it keeps the whole route as its original.</summary>
        public EPDPRoute CreatePDPRoute(IEFlightRules flightRules, string atcRoute, string pdpPoint)
        {
            return new EPDPRoute(m_DepartureAirport, m_DestinationAirport, CutAt(atcRoute, pdpPoint), atcRoute) { FlightRules = flightRules };
        }

        /// <summary>The PDP route of a flight route: its rules and ATC route up to the PDP point.</summary>
        public EPDPRoute CreatePDPRoute(EFlightRoute flightRoute, string pdpPoint)
        {
            return CreatePDPRoute(flightRoute.FlightRules, flightRoute.ATCRoute, pdpPoint);
        }

        /// <summary>The route up to and including the RCF waypoint; it keeps the whole route as its original.</summary>
        public ERCFRoute CreateRCFRoute(IEFlightRules flightRules, string atcRoute, string rcfWaypoint)
        {
            return new ERCFRoute(m_DepartureAirport, m_DestinationAirport, CutAt(atcRoute, rcfWaypoint), atcRoute) { FlightRules = flightRules };
        }

        /// <summary>The SID becomes the route's first ATC item, in place of the SID it had.</summary>
        public void UpdateATCRouteItemsWithDepartureProcedure(EFlightRoute flightRoute, ISidStarWrapper sid, SidStarSource source)
        {
            var items = ProcedureItems(flightRoute.ATCRouteWithoutSID);
            flightRoute.SetSID(sid, source);
            if (sid != null)
            {
                items.Insert(0, sid.Identifier);
            }
            flightRoute.ATCRoute = string.Join(" ", items);
        }

        /// <summary>The STAR becomes the route's last ATC item, in place of the STAR it had.</summary>
        public void UpdateATCRouteItemsWithArrivalProcedure(EFlightRoute flightRoute, ISidStarWrapper star, SidStarSource source)
        {
            var items = ProcedureItems(flightRoute.ATCRouteWithoutSTAR);
            flightRoute.SetSTAR(star, source);
            if (star != null)
            {
                items.Add(star.Identifier);
            }
            flightRoute.ATCRoute = string.Join(" ", items);
        }

        private static void CopyFrom(EFlightRoute route, EFlightRoute original)
        {
            if (original == null)
            {
                return;
            }
            route.FlightRules = original.FlightRules;
            route.FlightLevel = original.FlightLevel;
            route.RouteSource = original.RouteSource;
            route.ATCStayItems = original.ATCStayItems;
            route.SetSID(original.SID, original.SidSource);
            route.SetSTAR(original.STAR, original.StarSource);
            route.Approach = original.Approach;
        }

        /// <summary>Resolves the route between its SID and STAR over the navigation lookup of the departure time; a route that does not resolve stays unresolved.</summary>
        private EFlightRoute Resolved(EFlightRoute route, bool shouldRouteBeResolved)
        {
            if (!shouldRouteBeResolved || m_DepartureAirport == null || m_DestinationAirport == null)
            {
                return route;
            }
            IATCRouteResolverResult result = null;
            m_DepartureTime.SetResolvedRoute(m_User, route, ref result);
            return route;
        }

        private static string[] Items(string atcRoute)
        {
            var items = (atcRoute ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return items.Length == 0 ? new[] { EFlightRoute.DCTString } : items;
        }

        /// <summary>The route's items around its procedures; a route that is only "DCT" has none.</summary>
        private static List<string> ProcedureItems(string atcRoute)
        {
            var items = Items(atcRoute).ToList();
            return items.Count == 1 && items[0] == EFlightRoute.DCTString ? new List<string>() : items;
        }

        private static string CutAt(string atcRoute, string point)
        {
            var items = Items(atcRoute).ToList();
            var index = items.FindIndex(i => i.Split('/')[0] == point);
            return index < 0 ? atcRoute : string.Join(" ", items.Take(index + 1));
        }
    }
}
