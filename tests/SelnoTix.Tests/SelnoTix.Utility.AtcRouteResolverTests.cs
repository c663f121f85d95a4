/*
 * Tests RouteResolver, which turns an ATC route string between two airports into an ordered list
 * of points with sources, leg distances and speeds. Nav answers every navigation lookup the
 * resolver makes from small in-memory tables, and Resolve runs a route from EKCH to ESSA and
 * requires a ResolveSuccess. The tests cover SID, airway and STAR expansion, the choice among
 * same-named waypoints, a speed carried across a level-only change, and the error for an unknown
 * token.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Utility.AtcRouteResolver;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using Xunit;

namespace SelnoTix.Tests
{
    public class AtcRouteResolverTests
    {
        // A few points, one SID, one airway and one STAR: the navigation data the caller hands in.
        class Nav : INavLookupService
        {
            static RoutePoint P(string id, double lat, double lon, PointType type = PointType.Waypoint) => new RoutePoint { Identifier = id, Latitude = lat, Longitude = lon, Type = type };
            class Path : IPath
            {
                public List<RoutePoint> Points { get; set; }
                public double Length => Points.Count;
                public string RunwayIdentifier => "";
                public double RunwayLat => 0;
                public double RunwayLon => 0;
            }
            readonly Dictionary<string, RoutePoint> airports = new[] { P("EKCH", 55.618, 12.656, PointType.Terminal), P("ESSA", 59.651, 17.918, PointType.Terminal) }.ToDictionary(p => p.Identifier);
            /// <summary>
            /// ABENA is listed twice, once far off at latitude -30, and the lookup keeps both under
            /// one key, so the resolver has to choose between them.
            /// </summary>
            readonly ILookup<string, RoutePoint> points = new[] { P("CH001", 55.7, 12.8), P("TUDLO", 56.0, 13.5), P("ABENA", 57.0, 15.0), P("ABENA", -30.0, 150.0), P("NOSLI", 58.0, 16.5), P("AS002", 59.2, 17.5) }.ToLookup(p => p.Identifier);
            /// <summary>
            /// Each procedure takes the first point listed under each identifier, so M611 always
            /// runs through the ABENA at latitude 57.
            /// </summary>
            Dictionary<string, List<RoutePoint>> Procs(params (string name, string[] ids)[] procs) => procs.ToDictionary(p => p.name, p => p.ids.Select(id => points[id].First()).ToList());
            Dictionary<string, List<RoutePoint>> Sids => Procs(("TUDLO1A", new[] { "CH001", "TUDLO" }));
            Dictionary<string, List<RoutePoint>> Stars => Procs(("NOSLI1S", new[] { "NOSLI", "AS002" }));
            Dictionary<string, List<RoutePoint>> Airways => Procs(("M611", new[] { "TUDLO", "ABENA", "NOSLI" }));

            public RoutePoint GetAirport(string airport) => airports.TryGetValue(airport, out var p) ? p : null;
            /// <summary>
            /// The airport arguments are ignored, so the SID and STAR are offered for any departure
            /// or destination.
            /// </summary>
            public bool IsSID(string e, string dep) => Sids.ContainsKey(e);
            public bool IsSTAR(string e, string dest) => Stars.ContainsKey(e);
            public bool IsAirway(string e) => Airways.ContainsKey(e);
            public bool IsWaypoint(string e) => points.Contains(e);
            public bool IsUserDefinedWaypoint(string e) => false;
            public IEnumerable<RoutePoint> GetUserDefinedWaypoint(string e) => Enumerable.Empty<RoutePoint>();
            public IEnumerable<RoutePoint> GetNavPoint(string e) => points[e];
            /// <summary>
            /// An airway is one directed portion holding its points in the listed order.
            /// </summary>
            public Airway GetAirway(string e)
            {
                var portion = new DirectedRoutePortion();
                portion.ConnectedPoints.AddRange(Airways[e]);
                return new Airway(new List<DirectedRoutePortion> { portion });
            }
            public IEnumerable<IPath> GetSid(string sid, string next, string dep, string rw = "") => new[] { new Path { Points = Sids[sid] } };
            public IEnumerable<IPath> GetStar(string star, string prev, string dest, string rw = "") => new[] { new Path { Points = Stars[star] } };
        }

        /// <summary>
        /// Assert.IsType both checks and casts, so a failure result stops the test here.
        /// </summary>
        static ResolveSuccess Resolve(string route, SidStarInfo sidStar) => Assert.IsType<ResolveSuccess>(new RouteResolver(new Nav()).ResolveAtcRoute("EKCH", "ESSA", route, sidStar));

        [Fact]
        public void SidAirwayAndStarResolveToTheirPointsInOrder()
        {
            var sidStar = new SidStarInfo { SID = "TUDLO1A", STAR = "NOSLI1S", SidStrategey = SidStarStrategyType.Default, StarStrategy = SidStarStrategyType.Default };
            var result = Resolve("TUDLO M611 NOSLI", sidStar);
            Assert.Equal("EKCH CH001 TUDLO ABENA NOSLI AS002 ESSA", string.Join(" ", result.Route.Select(p => p.Identifier)));
            // TUDLO ends the SID and starts M611, and NOSLI ends M611 and starts the STAR, yet
            // each appears only once, tagged with its later role.
            Assert.Equal("Departure SIDPoint AirwayConnectorPoint Airway STARPoint STARPoint Destination", string.Join(" ", result.Route.Select(p => p.Source)));
            Assert.Equal("TUDLO1A TUDLO M611 NOSLI NOSLI1S", result.FormattedAtcRoute);
        }

        [Fact]
        public void DirectBetweenWaypointsTakesTheNearestCandidate()
        {
            var result = Resolve("TUDLO DCT ABENA", new SidStarInfo());
            Assert.Equal("EKCH TUDLO ABENA ESSA", string.Join(" ", result.Route.Select(p => p.Identifier)));
            // Latitude 57 shows that the ABENA near TUDLO was taken over the one at -30.
            Assert.Equal(57.0, result.Route[2].Latitude);
            // In nautical miles: EKCH to TUDLO is 0.382° of latitude, about 22.9 nm, and 0.844° of
            // longitude at about 56° north, about 28.5 nm, which combine to about 36.6.
            Assert.Equal(36.56, result.Route[1].DistanceFromPreviousPoint, 2);
            // The last point's accumulated distance is the sum of all the legs.
            Assert.Equal(result.Route.Sum(p => p.DistanceFromPreviousPoint), result.Route.Last().AccumulatedDistance, 6);
        }

        [Fact]
        public void LevelOnlyChangeKeepsTheCarriedSpeed()
        {
            // /M0800 after ABENA gives only a level, metric in tens of metres, so the N0450 set at
            // the start of the route carries on.
            var abena = Resolve("N0450F350 TUDLO DCT ABENA/M0800", new SidStarInfo()).Route.Single(p => p.Identifier == "ABENA");
            Assert.Equal("N0450", abena.Speed);
            Assert.Equal("M0800", abena.Altitude);
        }

        [Fact]
        public void UnknownPointFailsWithTheResolverError()
        {
            var failure = Assert.IsType<ResolveFailure>(new RouteResolver(new Nav()).ResolveAtcRoute("EKCH", "ESSA", "TUDLO DCT XYZZY DCT ABENA"));
            var error = Assert.Single(failure.Errors);
            Assert.Equal("XYZZY", error.Token);
            Assert.Equal("Unrecognized element in the ATC route: XYZZY.", error.Message);
        }
    }
}
