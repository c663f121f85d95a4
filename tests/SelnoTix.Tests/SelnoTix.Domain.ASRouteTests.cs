/*
 * Covers three route-related behaviours: route distance before and after a route is resolved, how
 * navigation and Network Manager validation results combine, and magnetic variation lookup. The
 * magnetic variation test builds its own NAV2 catalog through the SQL Server fixture and seeds it
 * with points. It then uses UseAsConfiguredNAV2 to make that catalog the one handed out for the
 * duration of a using block. That helper edits private static caches by reflection and returns a
 * disposable that undoes the edits. All test classes that do this share the "NAV2 as configured"
 * collection, so xUnit never runs them in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.Utility.ASUnits.Length;
using Xunit;

namespace SelnoTix.Tests
{
    [Collection("NAV2 as configured")]
    public class ASRouteTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _sql;

        public ASRouteTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        /// <summary>
        /// Builds an airport whose point reuses the same id. The ICAO code is passed in several
        /// argument positions and its first two letters in another, so a code shorter than two
        /// characters throws.
        /// </summary>
        private static EAirport Airport(int id, string icao, double lat, double lon) =>
            new EAirport(id, new EPoint(id, lat, lon, "", "", icao, icao.Substring(0, 2), "0", "", icao));

        [Fact]
        public void RouteDistanceIsTheSumOfTheGreatCircleLegsOverTheResolvedPoints()
        {
            // Both airports are on the equator, two degrees of longitude apart. Before any route
            // is resolved, the distance is that single great-circle leg: 2 × 60 NM = 120 NM.
            var route = new EFlightRoute(Airport(1, "EKCH", 0, 0), Airport(2, "ESSA", 0, 2), "ABC DCT");
            Assert.Equal(120.0, route.RouteDistance.In<NauticalMile>(), 0);
            var resolved = new ResolvedATCRoute();
            // A point at (1, 1) splits the route into (0,0)→(1,1) and (1,1)→(0,2). Each leg is
            // about √2 degrees of arc, or about 84.85 NM.
            resolved.Add(new ResolvedATCRoutePoint { Identifier = "ABC", Lat = 1, Lon = 1 });
            route.SetResolvedAtcRoute(resolved, null);
            Assert.Equal(2 * 84.85, route.RouteDistance.In<NauticalMile>(), 0);
            // Once the route runs through a resolved point, it no longer counts as direct.
            Assert.False(route.IsDirectRoute);
        }

        /// <summary>
        /// Columns are: nav result, NM result, subject to NM, expected IsValid, expected message.
        /// With nav true and nm null, validity is true when the route is not subject to NM and
        /// false when it is. The "nm" message appears only when nav passes and NM fails.
        /// </summary>
        [Theory]
        [InlineData(null, null, true, null, "nav")]
        [InlineData(null, false, true, false, "nav")]
        [InlineData(false, true, true, false, "nav")]
        [InlineData(true, null, false, true, "nav")]
        [InlineData(true, null, true, false, "nav")]
        [InlineData(true, false, true, false, "nm")]
        public void RouteValidationStateCombinesNavigationAndNetworkManagerResults(bool? nav, bool? nm, bool subjectToNM, bool? valid, string message)
        {
            var state = new ERouteValidationState { IsSubjectToNMValidation = subjectToNM };
            state.SetStates(nav, nm, "nav", "nm");
            Assert.Equal(valid, state.IsValid);
            Assert.Equal(message, state.ValidationMessage);
            // SetStates marks the state as validated even when both results are null.
            Assert.True(state.HasBeenValidated);
        }

        [Fact]
        public void MagneticVariationFromTheNearestAirportOrTheWeightedAverageAround()
        {
            // A fresh catalog name per run keeps runs from colliding with each other's seeded
            // data.
            string catalog = "NAV2_" + System.Guid.NewGuid().ToString("N");
            _sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Two airports at 50°N and 52°N store variations "2" and "4". A waypoint between them
            // at 51°N 12°E stores "3".
            _sql.Execute(catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES (1, 50, 10, 'EDGG', 'EDAA', 'ED', '2', 'A'), (2, 52, 10, 'EDWW', 'EDBB', 'ED', '4', 'B'), (3, 51, 12, 'EDWW', 'WPTX', 'ED', '3', '');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR) VALUES (1, 1, 'AAA', 1), (2, 2, 'BBB', 1); INSERT INTO Waypoint (Id, Point) VALUES (1, 3);");
            // The using block puts the configured NAV2 back even when an assertion fails.
            using (UseAsConfiguredNAV2(_sql.ConnectionString(catalog)))
            {
                var finder = new MagneticVariationFinder();
                // At 0.1° from the first airport, its raw stored value "2" comes back unchanged.
                Assert.Equal("2", finder.GetMagneticVariationFromClosestNavElements(new ResolvedATCRoutePoint { Lat = 50.1, Lon = 10 }));
                // Midway between the airports, the result is an averaged value. It comes back in a
                // different format ("E0030") from the raw stored values.
                Assert.Equal("E0030", finder.GetMagneticVariationFromClosestNavElements(new ResolvedATCRoutePoint { Lat = 51, Lon = 10 }));
                // Moving 0.1° toward the 52°N airport still gives the averaged "E0030", not that
                // airport's "4".
                Assert.Equal("E0030", finder.GetMagneticVariationFromClosestNavElements(new ResolvedATCRoutePoint { Lat = 51.1, Lon = 10 }));
            }
        }

        /// <summary>Makes the catalog the NAV2 database that NavigationDataManagerAccessor.Instance(date) hands out, until disposed.</summary>
        internal static IDisposable UseAsConfiguredNAV2(string connectionString)
        {
            // Reads the private static manager cache. The override goes in under the key the
            // default SqlReader reports, with null mapped to "".
            var managers = (Dictionary<string, NavigationManager>)typeof(NavigationDataManagerAccessor).GetField("s_Managers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string key = new SelnoTix.NavigationDatabase.Foundation.SqlReader().ConnectionString ?? "";
            // The entry is swapped while holding a lock on the dictionary instance itself.
            lock (managers) managers[key] = new NavigationManager(connectionString);
            // The legacy helpers made meanwhile keep this catalog's repository: they go too.
            var helpers = (Dictionary<string, SelnoTix.NavigationDataManager.NavigationDataHelper>)typeof(SelnoTix.NavigationDataManager.NavigationDataHelper).GetField("s_Instances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Snapshots the existing helper keys, so disposal removes only the helpers created
            // while the override was active.
            var before = new HashSet<string>(helpers.Keys);
            return new Restore(() =>
            {
                // The key is removed rather than reset to an earlier value, so any manager cached
                // under it before the call is not put back.
                lock (managers) managers.Remove(key);
                // Keys are copied to a list first, because removing from a Dictionary while
                // enumerating it throws InvalidOperationException.
                lock (helpers) foreach (var k in new List<string>(helpers.Keys)) if (!before.Contains(k)) helpers.Remove(k);
            });
        }

        /// <summary>
        /// Runs the stored action on every Dispose call, so disposing twice runs it twice.
        /// </summary>
        private sealed class Restore : IDisposable
        {
            private readonly Action _action;
            public Restore(Action action) { _action = action; }
            public void Dispose() => _action();
        }
    }
}
