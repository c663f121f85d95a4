/*
 * Tests for the autoroute code at two levels. The classes without a database build
 * clsAutorouteStartData by hand and call single parts directly: the path calculator, the NAT
 * checks of the segment factories, and the NAT and AUSOTS file loaders. WebAutoRouteTests puts a
 * small navigation catalog into the class's shared SqlServerFixture and runs the whole
 * WebAutoRouteGenerator on it, reading the result from ATCRoute and ErrorString. Each database
 * test makes its own catalog, so tests in the class don't see each other's rows.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoTix.BusinessLogic.PathCalculator;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Entity;
using WebAutorouteGenerator;
using Xunit;

namespace SelnoTix.Tests
{
    public class WebAutoRouteGeneratorTests
    {
        /// <summary>
        /// Only the identifier and position vary; the identifier is passed in two argument
        /// positions and all other arguments are fixed, so points differ only by id and
        /// coordinates.
        /// </summary>
        private static EPoint Pt(string id, double lat, double lon) => new EPoint(1, lat, lon, "EKDK", "", id, "EK", "0", "", id);

        /// <summary>
        /// The two paths DEP-NEAR-ARR and DEP-FAR-ARR differ only in length. By rough great-circle
        /// distance the first is about 111 + 120 = 231 NM and the second about 168 + 181 = 349 NM,
        /// so the Distance method should pick NEAR.
        /// </summary>
        [Fact]
        public void RouteSolverTakesTheShorterOfTwoAirwayPaths()
        {
            var adep = new clsAPT(new clsPosition(55.6, 12.6), "EKCH") { FIR = "EKDK" };
            var start = new clsAutorouteStartData("nav", adep, new clsAPT(new clsPosition(59.6, 17.9), "ESSA"), AutorouteCalcMethod.Distance, 450, false, false);
            var dep = Pt("DEP", 56, 13); var near = Pt("NEAR", 57.5, 15); var far = Pt("FAR", 56, 18); var arr = Pt("ARR", 59, 17.5);
            // Segments are keyed by their Id, which the Remove calls below use as "FROM-TO".
            foreach (var s in new[] { new clsAutoRouteSegment(dep, near, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway),
                new clsAutoRouteSegment(near, arr, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway),
                new clsAutoRouteSegment(dep, far, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway),
                new clsAutoRouteSegment(far, arr, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway) })
                start.AutoRouteSegments.Add(s.Id, s);
            start.FromItemList.Add(new AutorouteDeparturePoint(dep));
            start.ArrPoints.Add("ARR", new clsPosition(59, 17.5));

            var solver = new PathCalculator();
            solver.Initialize(false, false);
            solver.CreateRouteOptNetwork(start);
            var route = solver.CreateRouteOptSolution(start);
            Assert.True(route.Complete);
            // The route text starts with the departure airport, so "EKCH," is stripped here; the
            // second assertion compares the full text instead.
            Assert.Equal("DEP, NEAR, ARR", route.ToString().Replace("EKCH,", "").Trim());

            // After each change to AutoRouteSegments the test rebuilds the network before solving
            // again.
            start.AutoRouteSegments.Remove("NEAR-ARR");
            solver.CreateRouteOptNetwork(start);
            Assert.Equal("EKCH, DEP, FAR, ARR", solver.CreateRouteOptSolution(start).ToString());
            start.AutoRouteSegments.Remove("FAR-ARR");
            solver.CreateRouteOptNetwork(start);
            // With both segments into ARR removed, no path reaches the arrival point and the
            // solver gives null.
            Assert.Null(solver.CreateRouteOptSolution(start));
        }

        /// <summary>
        /// The track runs from 55N 40W to 56N 20W. In the first case the track is near 55.4N at 32W
        /// and 55.6N at 28W, while the leg climbs from 52N to 58N, so it crosses. In the second the
        /// leg stays north of the track at both ends (55.5 against 55.25, 57 against 55.75),
        /// although it lies inside the track's box, so a box test alone would be wrong.
        /// </summary>
        [Theory]
        [InlineData(52, -32, 58, -28, true)]     // crosses the track
        [InlineData(55.5, -35, 57, -25, false)]  // overlaps the track's box, north of it
        public void DctSegmentCrossingAnOppositeNatTrackIsFound(double lat1, double lon1, double lat2, double lon2, bool crosses)
        {
            var start = new clsAutorouteStartData("nav", new clsAPT(new clsPosition(52, -10), "EINN"), new clsAPT(new clsPosition(50, -60), "CYQX"), AutorouteCalcMethod.Distance, 450, false, false);
            var track = new clsSRSData { IsMNPSTrack = true };
            track.SRSPoints.AddRange(new[] { new clsSRSData.clsSRSPoint("A", new clsPosition(55, -40)), new clsSRSData.clsSRSPoint("B", new clsPosition(56, -20)) });
            start.NATOppositeSRSList.Add(track);
            var leg = new clsAutoRouteSegment(Pt("P", lat1, lon1), Pt("Q", lat2, lon2), AutorouteCalcMethod.Distance, 350, 350, ASType.DCT);
            Assert.Equal(crosses, AutorouteSegmentsFactory.DoesOppositeNATTrackIntersectWithDCTSegment(start, leg));
        }

        // A leg leaving the first of two MNPS tracks northwards joins the NAT tracks, as one leaving the last does.
        [Fact]
        public void SegmentJoiningTheFirstNatTrackIsFound()
        {
            var start = new clsAutorouteStartData("nav", new clsAPT(new clsPosition(52, -10), "EINN"), new clsAPT(new clsPosition(50, -60), "CYQX"), AutorouteCalcMethod.Distance, 450, false, false);
            // Two tracks, A-B along 55N and C-D along 50N, are added in that order, so A-B is
            // first in NATSRSList and C-D last.
            foreach (var (a, b, lat) in new[] { ("A", "B", 55.0), ("C", "D", 50.0) })
            {
                var track = new clsSRSData { IsMNPSTrack = true };
                track.SRSPoints.AddRange(new[] { new clsSRSData.clsSRSPoint(a, new clsPosition(lat, -40)), new clsSRSData.clsSRSPoint(b, new clsPosition(lat + 1, -20)) });
                start.NATSRSList.Add(track);
            }
            // Each leg starts at the first point of one track, with the same id and position, and
            // heads further west to Q.
            Assert.True(AutorouteSegmentsFactory.DoesARSegmentJoinFirstOrLastNATTrack(start, new clsAutoRouteSegment(Pt("A", 55, -40), Pt("Q", 57, -45), AutorouteCalcMethod.Distance, 350, 350, ASType.DCT)));
            Assert.True(AutorouteSegmentsFactory.DoesARSegmentJoinFirstOrLastNATTrack(start, new clsAutoRouteSegment(Pt("C", 50, -40), Pt("Q", 52, -45), AutorouteCalcMethod.Distance, 350, 350, ASType.DCT)));
        }

        // A run cancelled while the standard routes are filtered gives no segments, as one cancelled before.
        [Fact]
        public void RunCancelledWhileStandardRoutesAreFilteredGivesNoSegments()
        {
            var start = new clsAutorouteStartData("nav", new clsAPT(new clsPosition(52, -10), "EINN"), new clsAPT(new clsPosition(50, -60), "CYQX"), AutorouteCalcMethod.Distance, 450, false, false);
            // One MNPS track with no points is enough to reach the standard-route filtering step.
            start.NATSRSList.Add(new clsSRSData { IsMNPSTrack = true });
            var factory = new AutorouteSRSSegmentsFactory(start, null);
            // The action event fires only while this static flag is set; being static, it stays
            // set for later tests in the process.
            AutorouteShared.RaiseActionEvents = true;
            // The handler cancels as soon as a "Getting" message is raised, so the cancel lands
            // during filtering; "|=" keeps Cancelled true once set.
            factory.Autoroute_Action += action => start.Cancelled |= action.StartsWith("Getting");
            Assert.Empty(factory.CreateAutorouteSegmentsFromSRS());
        }

        // A standard route without points is left out instead of ending the run.
        [Fact]
        public void StandardRouteWithoutPointsIsLeftOut()
        {
            var start = new clsAutorouteStartData("nav", new clsAPT(new clsPosition(52, -10), "EINN"), new clsAPT(new clsPosition(50, -60), "CYQX"), AutorouteCalcMethod.Distance, 450, false, false);
            // R1 has an identifier but an empty point list and is not an MNPS track.
            start.NATSRSList.Add(new clsSRSData { Identifier = "R1" });
            Assert.Empty(new AutorouteSRSSegmentsFactory(start, null).GetUsableAutorouteSegmentsFromSRSList(start));
        }

        [Fact]
        public void NatTrackFileParsesTracksAndValidityTimes()
        {
            // The validity dates are built from today so the header's "MMM dd" dates parse to the
            // current day; 0100Z and 0800Z should become day plus 1 and 8 hours.
            var day = DateTime.Now.Date;
            string date = day.ToString("MMM dd", CultureInfo.InvariantCulture).ToUpperInvariant();
            string text = "FF CZQXZQZX\r\n(NAT-1/2 TRACKS FLS 310/390 INCLUSIVE\r\n" + date + "/0100Z TO " + date + "/0800Z\r\n" +
                "PART ONE OF TWO PARTS-\r\nA 57/10 58/20 59/30 60/40 61/50 RIKAL\r\nEAST LVLS NIL\r\nNAR N123A N125B-\r\nB 56/10 57/20 58/30 59/40 60/50 NETKI\r\n";
            string dir = Path.Combine(Path.GetTempPath(), "nat" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "WX"));
            // the loader wants a Windows full path: on Linux the backslash is part of the file name (under MONO_IOMAP, a folder)
            string file = Path.Combine(dir, "WX\\TRACKE.PPS");
            File.WriteAllText(file, text);

            var nat = new clsNATFile();
            // The NAR line lists two routes and ends with "-", which should give two entries
            // without the hyphen.
            var tracks = nat.Load(file);
            Assert.Equal("1", nat.Part);
            Assert.Equal(day.AddHours(1), nat.ValidFrom);
            Assert.Equal(day.AddHours(8), nat.ValidTo);
            Assert.Equal(new[] { "NAT TRACK A", "NAR N123A", "NAR N125B", "NAT TRACK B" }, tracks.Select(t => t.ID));
            // A track's last entry is the named point after its coordinate pairs.
            Assert.Equal("RIKAL", tracks[0].NATPoints.Last());
            // a header with the day before the month
            string dayFirst = day.ToString("dd MMM", CultureInfo.InvariantCulture).ToUpperInvariant();
            // The same times written as "dd MMM" must give the same validity window.
            Assert.True(nat.LoadNATHeader("(NAT-1/2 TRACKS FLS 310/390 INCLUSIVE\r\n" + dayFirst + "/0100Z TO " + dayFirst + "/0800Z\r\nPART ONE OF TWO PARTS-"));
            Assert.Equal((day.AddHours(1), day.AddHours(8)), (nat.ValidFrom, nat.ValidTo));
            // A bare file name with no folder makes Load throw a plain Exception, the exact type
            // Assert.Throws checks.
            Assert.Throws<Exception>(() => nat.Load("TRACKE.PPS"));

            // Two TDM TRK messages; the second ends with YPPH before its RMK/ part, which the last
            // assertion expects as the track's final point.
            File.WriteAllText(Path.Combine(dir, "WX\\AUSOTS.PPS"), "ZCZC\r\n(TDM TRK MY15 240301120001 2403011400 2403012100 YMML TEGOD 20S130E YPDN RTS/YMML ML H119 TEGOD)\r\n" +
                "(TDM TRK BP02 240301120002 2403011400 2403012100 YBBN 20S140E YPPH RMK/AUSOTS GROUP B)\r\n");
            var ausots = new clsAUSOTSFile().Load(Path.Combine(dir, "WX\\AUSOTS.PPS"));
            Assert.Equal(new[] { "AUSOTS TRACK MY15", "AUSOTS TRACK BP02" }, ausots.Select(t => t.ID));
            Assert.Equal("YPPH", ausots[1].AUSOTSPoints.Last().ID);
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// The class shares one SqlServerFixture server; each test passes its own catalog name.
    /// </summary>
    public class WebAutoRouteTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _sql;
        public WebAutoRouteTests(SqlServerFixture sql) { _sql = sql; }

        /// <summary>
        /// Looks up EKCH and ESSA through the catalog's NavigationDataHelper and plans at flight
        /// level 350, departing now. Each not-via id is expanded to every waypoint with that
        /// identifier. The generator is returned so tests can read ATCRoute or ErrorString.
        /// </summary>
        private WebAutoRouteGenerator.WebAutoRouteGenerator Run(string catalog, bool cdr2Closed, params string[] notVia)
        {
            var cs = _sql.ConnectionString(catalog);
            var helper = SelnoTix.NavigationDataManager.NavigationDataHelper.Instance(cs);
            var start = new clsAutorouteStartData(cs, helper.FindApt("EKCH"), helper.FindApt("ESSA"), AutorouteCalcMethod.Distance, 450, false, false)
            { Flightlevel = 350, ATCFlightlevel = 350, STD = DateTime.UtcNow, CDR2Closed = cdr2Closed };
            foreach (var id in notVia) start.NotViaList.AddRange(helper.GetAllWaypointsByIdentifier(id));
            var generator = new WebAutoRouteGenerator.WebAutoRouteGenerator(start);
            generator.WebAutoRoute(start);
            return generator;
        }

        private void CreateNav(string catalog)
        {
            _sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // This string is repeated in seven columns of the CDR row for UN1 DEPPO-NEARO.
            string closed = new string('2', 96);
            // Builds the same shape as the in-memory test: airway UN1 runs DEPPO-NEARO-ARRPO and
            // UN2 runs DEPPO-FARRO-ARRPO, both from FL245 to FL460. ALPHA and BRAVO sit on no
            // airway.
            _sql.Execute(catalog, "INSERT INTO Point VALUES (1,55.618,12.656,'EKDK','','EKCH','EK','3','','KASTRUP'),(2,59.652,17.919,'ESAA','','ESSA','ES','5','','ARLANDA')," +
                "(10,55.9,13.2,'EKDK','','DEPPO','EK','3','',''),(11,57.5,15.3,'ESAA','','NEARO','ES','4','',''),(12,56.4,17.6,'ESAA','','FARRO','ES','4','',''),(13,59.3,17.5,'ESAA','','ARRPO','ES','5','','')," +
                "(14,55.8,13.4,'ESAA','','ALPHA','ES','3','',''),(15,56.0,13.0,'ESAA','','BRAVO','ES','3','','');" +
                "INSERT INTO Airport VALUES (1,1,'CPH',1,3600,1,17,1),(2,2,'ARN',1,3300,1,137,1); INSERT INTO Waypoint VALUES (10,10,'C',0),(11,11,'C',0),(12,12,'C',0),(13,13,'C',0),(14,14,'C',0),(15,15,'C',0);" +
                "INSERT INTO Airway VALUES (1,'UN1'),(2,'UN2'); INSERT INTO AirwaySegment VALUES (1,1,1,10,11,0,'FL245','FL460','',''),(2,1,2,11,13,0,'FL245','FL460','',''),(3,2,1,10,12,0,'FL245','FL460','',''),(4,2,2,12,13,0,'FL245','FL460','','');" +
                "INSERT INTO CDR VALUES ('UN1','DEPPO','NEARO',245,460,'','2','" + closed + "','" + closed + "','" + closed + "','" + closed + "','" + closed + "','" + closed + "','" + closed + "','2020-01-01','2099-01-01','/DEPPO/NEARO/');");
        }

        [Fact]
        public void ShortestAirwayRouteAvoidingNotViaAndClosedCdr()
        {
            CreateNav("NAV2_062");
            // With nothing excluded, the shorter UN1 path via NEARO is chosen.
            Assert.Equal("DEPPO, NEARO, ARRPO", Run("NAV2_062", false).ATCRoute);
            Assert.Equal("DEPPO, FARRO, ARRPO", Run("NAV2_062", false, "NEARO").ATCRoute);
            // Setting CDR2Closed shuts the CDR row on DEPPO-NEARO, so the route moves to FARRO
            // just as excluding NEARO does.
            Assert.Equal("DEPPO, FARRO, ARRPO", Run("NAV2_062", true).ATCRoute);
            // With NEARO's segment closed and FARRO excluded, no path is left, and the generator
            // reports it through ErrorString instead of a route.
            var none = Run("NAV2_062", true, "FARRO");
            Assert.Null(none.ATCRoute);
            Assert.Equal("No route found", none.ErrorString);
        }

        [Fact]
        public void DirectSegmentOfAFirDctTypeIsRouted()
        {
            CreateNav("NAV2_062DCT");
            // Adds a FIR-category DCT type for ESAA and one direct segment from DEPPO to ARRPO at
            // FL245 to FL460, which is shorter than either airway path.
            _sql.Execute("NAV2_062DCT", "INSERT INTO DCTSegmentCategory VALUES (1,'FIR'); INSERT INTO DCTSegmentType VALUES (1,'ESAA','',1,245,460,'ESAA');" +
                "INSERT INTO DCTSegment VALUES (1,1,10,13,245,460,0,0);");
            Assert.Equal("DEPPO, ARRPO", Run("NAV2_062DCT", false).ATCRoute);
        }
    }
}
