/*
 * Tests NAV2-backed navigation features against a SQL Server catalog that each test instance
 * creates from the NAV2 schema and seeds with a few points, one airway, a RAD row, a FIR shape and
 * grid MORA rows. The eastbound NAT track parser turns a two-part track message into headers,
 * tracks, route points and level lists, and it rejects a message with an incomplete validity line.
 * The remaining tests go through a NAV data helper that is bound to the same catalog and read FIR
 * shapes, grid MORA values, airway lookups and RAD restrictions. Every call that touches
 * navigation data runs inside the as-configured NAV2 scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Domain.ASNAV.Entity;
using SelnoTix.Domain.ASNAV.Entity.OrganizedTracks;
using SelnoTix.Domain.ASNAV.Entity.OrganizedTracks.NATTrack;
using SelnoTix.Domain.ASNAV.Mediator.Parsers;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDataManager;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// Classes in this collection do not run in parallel with each other.
    /// </summary>
    [Collection("NAV2 as configured")]
    public class DomainASNAVTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _sql;
        /// <summary>
        /// xUnit creates a new class instance for every test, so each test gets its own catalog;
        /// the "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string _catalog = "NAV2_" + Guid.NewGuid().ToString("N");

        public DomainASNAVTests(SqlServerFixture sql)
        {
            _sql = sql;
            sql.CreateCatalog(_catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Two points share the identifier PRAWN at opposite ends of the world. UN872 runs
            // ODN-KAS-ALS, the RAD row names UN872 from ODN to KAS, and the grid MORA rows are
            // inserted with id 2 before id 1.
            sql.Execute(_catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, Identifier, ICAO) VALUES (1, 55.0, 10.0, 'ODN', 'EK'), (2, 55.6, 12.6, 'KAS', 'EK'), (3, 56.0, 13.0, 'ALS', 'ES')," +
                " (4, 49.0, -50.0, 'PRAWN', 'CZ'), (5, 10.0, 100.0, 'PRAWN', 'VT');" +
                "INSERT INTO Waypoint (Id, Point) VALUES (1, 1), (2, 2), (3, 3), (4, 4), (5, 5);" +
                "INSERT INTO Airway VALUES (1, 'UN872'); INSERT INTO AirwaySegment (Id, Airway, [Order], FromPoint, ToPoint, Direction) VALUES (1, 1, 1, 1, 2, 0), (2, 1, 2, 2, 3, 0);" +
                "INSERT INTO RAD VALUES (1, 'UN872', 'ODN', 'KAS', '2B', '0012', 245, 0, '', 'ES');" +
                "INSERT INTO FirUir VALUES (1, 'EKDK', 'KOBENHAVN', 'ZQZX', 0, 0, 195, 660, 'MULTIPOLYGON(((8 54, 16 54, 16 58, 8 58, 8 54)), ((14 55, 15 55, 15 55.5, 14 55)))');" +
                "INSERT INTO GridMora VALUES (2, 'UNK'), (1, '045');");
        }

        [Fact]
        public void NATTrackMessagePartsParseIntoTracksWithPointsAndLevels()
        {
            string message = string.Join(Environment.NewLine,
                "NAT-1/2 TRACKS FLS 310/390 INCLUSIVE",
                "JUNE 12/0100Z TO JUNE 12/0800Z",
                "PART ONE OF TWO PARTS-",
                "A 57/20 58/30 PRAWN",
                "EAST LVLS NIL",
                "WEST LVLS 310 320 330",
                "EUR RTS WEST NIL",
                "NAR NIL-",
                "B 56/20 57/30 58/40",
                "EAST LVLS 350 360",
                "WEST LVLS NIL",
                "EUR RTS WEST NIL",
                "NAR NIL-",
                "NAT-2/2 TRACKS FLS 310/390 INCLUSIVE",
                "JUN 12/0100Z TO JUN 12/0800Z",
                "PART TWO OF TWO PARTS-",
                "C 55/20 56/30 57/40",
                "EAST LVLS NIL",
                "WEST LVLS 340",
                "EUR RTS WEST NIL",
                "NAR NIL-",
                "REMARKS:",
                "1. TMI IS 163");
            List<ENATTrackMessagePart> parts;
            // The parser resolves named track points through the configured NAV2 database, so it
            // must run inside this scope.
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                Assert.True(new MEastboundNATTrackParser(DateTime.UtcNow).Parse(message, out parts));
            }

            Assert.Equal(2, parts.Count);
            var header = parts[0].Header;
            // Both ends of the first part's validity line are compared by month, day and hour.
            Assert.Equal(new[] { 6, 12, 1, 6, 12, 8 }, new[] { header.Validity.ValidFrom.Month, header.Validity.ValidFrom.Day, header.Validity.ValidFrom.Hour,
                header.Validity.ValidTo.Month, header.Validity.ValidTo.Day, header.Validity.ValidTo.Hour });
            Assert.Equal(310, header.FLSLine.MinimumLevel);
            Assert.Equal(new[] { "A", "B", "C" }, parts.SelectMany(p => p.Tracks).Select(t => t.Identifier.Name));

            var a = parts[0].Tracks[0];
            Assert.IsType<ENATTrack>(a);
            // A latitude/longitude pair such as 57/20 becomes a point named 5720N, and its
            // longitude 20 is taken as west, which gives the position 5700N02000W.
            Assert.Equal(new[] { "5720N", "5830N", "PRAWN" }, a.Route.RoutePointCollection.Select(p => p.Name));
            Assert.Equal("5700N02000W", a.Route.RoutePointCollection[0].Position.ToIcaoString());
            // PRAWN is the one near the track, not the one in Asia
            Assert.Equal(-50, a.Route.RoutePointCollection[2].Position.Longitude);
            Assert.IsType<ENATTrackEastboundLevelDefinition>(a.LevelDefinitions[0]);
            List<int> Levels(EOrganizedTrack track, int i) => ((EOrganizedTrackLevelDefinition)track.LevelDefinitions[i]).Levels;
            // A NIL level line gives a null list, not an empty one.
            Assert.Null(Levels(a, 0));
            Assert.Equal(new[] { 310, 320, 330 }, Levels(a, 1));
            Assert.Equal(new[] { 350, 360 }, Levels(parts[0].Tracks[1], 0));
            Assert.Equal(new[] { 340 }, Levels(parts[1].Tracks[0], 1));
        }

        [Fact]
        public void NATTrackMessageWithABadValidityLineFails()
        {
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                // The validity line has a start time and no end time, and Parse is expected to
                // return false.
                Assert.False(new MEastboundNATTrackParser(DateTime.UtcNow).Parse("NAT-1/1 TRACKS FLS 310/390\nJUN 12/0100Z\nPART ONE OF ONE PART-\nA 57/20 58/30", out var parts));
            }
        }

        /// <summary>The helper of a data set in the test's catalog (its NavigationDataHelper as the settings would give it).</summary>
        private NAVDataHelper Helper()
        {
            // The data set is valid from today for 28 days and is named after the test catalog.
            var helper = NAVDataHelper.Instance(new ENAVDataSet(_catalog, DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "016", _catalog));
            // This replaces the helper's navigation data access with one on the test catalog, so
            // later lookups read the rows seeded above.
            helper.NavigationDataHelperInstance = NavigationDataHelper.Instance(_sql.ConnectionString(_catalog));
            return helper;
        }

        [Fact]
        public void FirShapeAndGridMoraFromNAV2()
        {
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var helper = Helper();
                var fir = helper.GetFIRUIRList().Single();
                // The FIR row's multipolygon holds two polygons, a closed ring of five positions
                // and one of four, and the test expects only the five.
                Assert.Equal(5, fir.Positions.Count);
                Assert.Equal(new[] { "0", "660" }, new[] { fir.LowerLimit, fir.UpperLimit });
                // The rows were inserted as id 2 and then 1, but the keys are expected in
                // ascending order.
                Assert.Equal(new[] { 1, 2 }, helper.LoadGridMoraFromSQL().Keys);
                // '045' is read as 45 and 'UNK' as 0.
                Assert.Equal(new[] { 45, 0 }, helper.LoadGridMoraFromSQL().Values);
            }
        }

        [Fact]
        public void AirwayLookedUpWithItsRADRestriction()
        {
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var helper = Helper();
                Assert.Equal("KAS", helper.FindNavOnAirwayFromNAV2("KAS", "UN872").Identifier);
                // PRAWN exists in the database, but no segment of UN872 uses it.
                Assert.Null(helper.FindNavOnAirwayFromNAV2("PRAWN", "UN872"));
                var segments = helper.GetAllNAVAirways().Single(a => a.Identifier == "UN872").Segments;
                // The text joins the RAD row's two codes and then names the segment's end points;
                // the KAS-ALS segment has no RAD row, so it gets an empty string.
                Assert.Equal("2B0012 - ODN-KAS", helper.GetAirwayRADInfoString(segments[0]));
                Assert.Equal("", helper.GetAirwayRADInfoString(segments[1]));
                // Only one argument changes from this baseline in each of the three calls that
                // follow: the destination, the level and the extra flag. Each change turns the
                // result to false. The RAD row ends in ES, which ESSA begins with and LFPG does
                // not.
                Assert.True(helper.IsAirwaySegmentClosedByRAD(segments[0], new clsAPT("EKCH"), new clsAPT("ESSA"), 300));
                Assert.False(helper.IsAirwaySegmentClosedByRAD(segments[0], new clsAPT("EKCH"), new clsAPT("LFPG"), 300));
                Assert.False(helper.IsAirwaySegmentClosedByRAD(segments[0], new clsAPT("EKCH"), new clsAPT("ESSA"), 200));
                Assert.False(helper.IsAirwaySegmentClosedByRAD(segments[0], new clsAPT("EKCH"), new clsAPT("ESSA"), 300, true));
            }
        }
    }
}
