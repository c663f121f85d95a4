/*
 * Drives the ATC route resolver through NavLookupService, backed by a fresh SQL Server catalog of
 * the NAV2 schema, so the SID, airway, STAR and user-waypoint lookups run against real tables.
 * Each instance builds its own uniquely named catalog through the shared SqlServerFixture and
 * fills it with a small network between EKCH and ESSA. The tests then resolve route strings
 * between those two airports. The second class adds a user waypoint read from a usernav.csv file
 * in a temporary account folder, with the catalog set as the configured NAV2 while the test runs.
 */
using System.Linq;
using NavigationDatabase.Route;
using NavLookup;
using SelnoTix.Utility.AtcRouteResolver;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using Xunit;

namespace SelnoTix.Tests
{
    public class NavLookupTests : IClassFixture<SqlServerFixture>
    {
        private readonly NavLookupService _service;

        /// <summary>
        /// xUnit makes a new instance for every test, so every test resolves against a catalog of
        /// its own.
        /// </summary>
        public NavLookupTests(SqlServerFixture sql)
        {
            _service = CreateService(sql);
        }

        // EKCH with SID TUDLO1A (CH001 TUDLO), airway M611 (TUDLO ABENA both ways, ABENA NOSLI forward only), ESSA with STAR NOSLI1S (NOSLI AS002).
        internal static NavLookupService CreateService(SqlServerFixture sql) => new NavLookupService(new NavigationRepository(CreateCatalog(sql)), null);

        /// <summary>
        /// Creates the catalog from nav2.sql, inserts the whole network in one batch and returns a
        /// connection string, not the bare name. The Guid keeps repeated or parallel runs apart.
        /// Ids tie the tables together: airports 1 and 2 sit on points 1 and 8, and waypoints 1 to
        /// 5 on points 3 to 7. Airway segment 1 runs point 4 to 5 with Direction 0, and segment 2
        /// runs 5 to 6 with Direction 1, matching the both-ways and forward-only legs described
        /// above.
        /// </summary>
        internal static string CreateCatalog(SqlServerFixture sql)
        {
            string catalog = "NAV2_" + System.Guid.NewGuid().ToString("N");
            sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Points 10 and 11 share the ident KAS, one under VHFNavaid and one under NDBNavaid,
            // so ident lookups meet a duplicate.
            sql.Execute(catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES (1, 55.618, 12.656, 'EKDK', 'EKCH', 'EK', '3', 'KASTRUP')," +
                " (2, 55.60, 12.64, 'EKDK', 'RW22R', 'EK', '3', ''), (3, 55.7, 12.8, 'EKDK', 'CH001', 'EK', '3', ''), (4, 56.0, 13.5, 'ESMM', 'TUDLO', 'ES', '4', '')," +
                " (5, 57.0, 15.0, 'ESMM', 'ABENA', 'ES', '4', ''), (6, 58.0, 16.5, 'ESOS', 'NOSLI', 'ES', '5', ''), (7, 59.2, 17.5, 'ESOS', 'AS002', 'ES', '5', '')," +
                " (8, 59.651, 17.918, 'ESOS', 'ESSA', 'ES', '5', 'ARLANDA'), (9, 59.63, 17.91, 'ESOS', 'RW01L', 'ES', '5', '')," +
                " (10, 55.59, 12.61, 'EKDK', 'KAS', 'EK', '3', 'KASTRUP VOR'), (11, 57.5, 16.0, 'ESOS', 'KAS', 'ES', '5', 'KAS NDB');" +
                "INSERT INTO VHFNavaid VALUES (1, 10, 1); INSERT INTO NDBNavaid VALUES (1, 11);" +
                "INSERT INTO Airport (Id, Point, IATA, IFR) VALUES (1, 1, 'CPH', 1), (2, 8, 'ARN', 1); INSERT INTO Runway VALUES (1, 1, 2, 11811), (2, 2, 9, 10830);" +
                "INSERT INTO Waypoint (Id, Point) VALUES (1, 3), (2, 4), (3, 5), (4, 6), (5, 7);" +
                "INSERT INTO Airway VALUES (1, 'M611'); INSERT INTO AirwaySegment (Id, Airway, [Order], FromPoint, ToPoint, Direction, CruiseTable) VALUES (1, 1, 1, 4, 5, 0, 'E'), (2, 1, 2, 5, 6, 1, 'E');" +
                "INSERT INTO SidStar VALUES (1, 1, 'TUDLO1A', 1), (2, 2, 'NOSLI1S', 2); INSERT INTO SIDSTARPart (Id, PartType, Runway) VALUES (1, 1, 'RW22R'), (2, 1, 'RW01L');" +
                "INSERT INTO SIDSTARComposite VALUES (1, 1), (2, 2); INSERT INTO SIDSTARPoint (Id, Point, AltitudeType, Altitude, Altitude2) VALUES (1, 3, '', 0, 0), (2, 4, '', 0, 0), (3, 6, '', 0, 0), (4, 7, '', 0, 0);" +
                "INSERT INTO SIDSTARPartPathComposite VALUES (1, 1, 1), (1, 2, 2), (2, 3, 1), (2, 4, 2);");
            return sql.ConnectionString(catalog);
        }

        [Fact]
        public void SidAirwayAndStarResolveThroughTheNavigationDatabase()
        {
            var sidStar = new SidStarInfo { SID = "TUDLO1A", STAR = "NOSLI1S", SidStrategey = SidStarStrategyType.Default, StarStrategy = SidStarStrategyType.Default };
            // With default strategies, TUDLO1A adds CH001 before TUDLO, NOSLI1S adds AS002 after
            // NOSLI, and M611 between TUDLO and NOSLI fills in ABENA.
            var result = Assert.IsType<ResolveSuccess>(new RouteResolver(_service).ResolveAtcRoute("EKCH", "ESSA", "TUDLO M611 NOSLI", sidStar));
            Assert.Equal("EKCH CH001 TUDLO ABENA NOSLI AS002 ESSA", string.Join(" ", result.Route.Select(p => p.Identifier)));
            // Each point's Source names the part of the input it came from; TUDLO is where the SID
            // joins M611, so it is tagged AirwayConnectorPoint.
            Assert.Equal("Departure SIDPoint AirwayConnectorPoint Airway STARPoint STARPoint Destination", string.Join(" ", result.Route.Select(p => p.Source)));
            Assert.Equal(PointType.Terminal, result.Route[0].Type);
            // Index 3 is ABENA, the point reached along M611, so its Connection names that airway.
            Assert.Equal("M611", result.Route[3].Connection);
        }

        [Theory]
        [InlineData("ABENA M611 TUDLO", true)]
        [InlineData("NOSLI M611 ABENA", false)]
        public void AirwaySegmentsAreFlownOnlyInTheirOpenDirection(string route, bool connects)
        {
            // ABENA to TUDLO flies segment 1 backwards, which its both-ways direction allows.
            // NOSLI to ABENA flies the forward-only segment 2 backwards, so that route does not
            // resolve.
            Assert.Equal(connects, new RouteResolver(_service).ResolveAtcRoute("EKCH", "ESSA", route) is ResolveSuccess);
        }

        [Fact]
        public void UnknownPointGivesTheResolverError()
        {
            // XYZZY is in no table, so resolving fails with exactly one error, and that error
            // carries the offending token.
            var failure = Assert.IsType<ResolveFailure>(new RouteResolver(_service).ResolveAtcRoute("EKCH", "ESSA", "TUDLO DCT XYZZY DCT ABENA"));
            Assert.Equal("XYZZY", Assert.Single(failure.Errors).Token);
        }

        [Fact]
        public void PathGivenItsPointsHoldsThemOnceInBothLists()
        {
            // Sets Points through the concrete Path and reads it back through both the class and
            // the IPath contract, which must give the same two points in the same order.
            var path = new NavLookup.Path
            {
                Points = new System.Collections.Generic.List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint>
                {
                    new SelnoTix.Domain.ASInterfaces.NavLookup.AtcRoutePoint { Identifier = "CH001", Lat = 55.7, Lon = 12.8 },
                    new SelnoTix.Domain.ASInterfaces.NavLookup.AtcRoutePoint { Identifier = "TUDLO", Lat = 56.0, Lon = 13.5 }
                }
            };
            Assert.Equal(new[] { "CH001", "TUDLO" }, path.Points.Select(p => p.Identifier));
            Assert.Equal(new[] { "CH001", "TUDLO" }, ((SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath)path).Points.Select(p => p.Identifier));
        }
    }

    /// <summary>
    /// Sharing this named collection keeps xUnit from running the class in parallel with other
    /// classes of the same collection.
    /// </summary>
    [Collection("NAV2 as configured")]
    public class NavLookupUserWaypointTests : IClassFixture<SqlServerFixture>, IClassFixture<DomainInstallationFixture>
    {
        private readonly SqlServerFixture _sql;

        public NavLookupUserWaypointTests(SqlServerFixture sql, DomainInstallationFixture installation) => _sql = sql;

        [Fact]
        public void UserWaypointFromUsernavCsvJoinsTheRoute()
        {
            // Makes a unique temp folder with a UserData subfolder and keeps the parent, which
            // becomes the account directory; usernav.csv goes into UserData.
            string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "usernav_" + System.Guid.NewGuid().ToString("N"), "UserData")).Parent.FullName;
            // N5630.0 is 56 degrees 30.0 minutes, which is 56.5 degrees, the latitude asserted
            // below.
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "UserData", "usernav.csv"), "Ident;ICAO;Freq;Lat;Lon;Var;Type;Name;;Remark\r\nMYWPT;EK;0;N5630.0;E01400.0;3;W;My point;;farm\r\n");
            var account = new SelnoTix.Legacy.LegacyPPSAccount(1, "ACC", true, System.Guid.NewGuid().ToString("N"), new SelnoTix.Utility.ASIoUtility.ASDirectory(dir));
            string catalog = NavLookupTests.CreateCatalog(_sql);
            // The catalog is the configured NAV2 only inside this using block, which covers both
            // the lookup and the route resolve.
            using (ASRouteTests.UseAsConfiguredNAV2(catalog))
            {
                // Unlike the other class, the service gets a user whose account directory holds
                // the usernav.csv written above.
                var service = new NavLookupService(new NavigationRepository(catalog), new SelnoTix.Legacy.LegacyPPSUser(1, "pilot", "", account, true));
                // The ident is asked for with a leading star, yet the route below carries it as
                // plain MYWPT of type UserDefined.
                var point = Assert.Single(service.GetUserDefinedWaypoint("*MYWPT"));
                Assert.Equal(56.5, point.Latitude, 6);
                var result = Assert.IsType<ResolveSuccess>(new RouteResolver(service).ResolveAtcRoute("EKCH", "ESSA", "TUDLO DCT *MYWPT DCT ABENA"));
                Assert.Contains(result.Route, p => p.Identifier == "MYWPT" && p.Type == PointType.UserDefined);
            }
        }
    }
}
