/*
 * Covers the legacy navigation items and the navigation data helper. The unit tests check CDR
 * state by quarter-hour slot with CRAM closures, AUSOTS track messages, ICAO position text and
 * great-circle calculations. The helper test works against a SQL Server catalog built from the
 * nav2 schema and looks up navaids, airways, CDRs and NAT tracks. It inserts a tiny network of two
 * points one degree of latitude apart, joined by one airway, so every lookup result can be
 * predicted by hand.
 */
using System;
using System.Linq;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDataManager;
using Xunit;

namespace SelnoTix.Tests
{
    public class LegacyNavItemsTests
    {
        [Fact]
        public void CdrAnswersStateAroundEtoAndTakesCramClosure()
        {
            // quarter-hour slots: open ("1") all day, "2" from 10:00 to 11:00
            string day = new string('1', 40) + "2222" + new string('1', 52);
            // Each day string has 96 characters, one per quarter hour. 40 × 15 min puts the first
            // 2 at 10:00, and the four 2s last until 11:00.
            var cdr = new clsCDRData("UL7", "A", "B", 245, 460, "", "2", day, day, day, day, day, day, day, DateTime.Today, DateTime.Today.AddDays(30), "/A/B/");
            var monday = new DateTime(2026, 12, 14, 10, 30, 0);
            // 10:30 falls in slot 42, inside the run of 2s.
            Assert.Equal("2", cdr.GetState(monday));
            Assert.Equal("1", cdr.GetState(monday.AddHours(5)));

            // A LACDR CRAM from 14:00 to 17:00 turns those slots to state 4; slots outside it keep
            // their own value.
            cdr.ApplyCRAM(new clsCRAMData { AirRouteType = "LACDR", ValidFrom = monday.Date.AddHours(14), ValidTo = monday.Date.AddHours(17) });
            Assert.Equal("4", cdr.GetState(monday.AddHours(5)));
            Assert.Equal("1", cdr.GetState(monday.AddHours(-5)));
        }

        [Fact]
        public void CramOverMidnightClosesTheSecondDayUpToItsEnd()
        {
            string day = new string('1', 96);
            var cdr = new clsCDRData("UL7", "A", "B", 245, 460, "", "2", day, day, day, day, day, day, day, DateTime.Today, DateTime.Today.AddDays(30), "/A/B/");
            var monday = new DateTime(2026, 12, 14);
            // The CRAM runs from 22:00 to 03:00 the next day. It covers the rest of the first day
            // and the second day's slots before 03:00.
            cdr.ApplyCRAM(new clsCRAMData { AirRouteType = "LACDR", ValidFrom = monday.AddHours(22), ValidTo = monday.AddDays(1).AddHours(3) });
            Assert.Equal("4", cdr.GetState(monday.AddHours(23)));
            Assert.Equal("4", cdr.GetState(monday.AddDays(1).AddHours(1)));
            Assert.Equal("1", cdr.GetState(monday.AddDays(1).AddHours(5)));
        }

        [Fact]
        public void AusotsMessageParsedIntoTrackAndRoutes()
        {
            // After the track id come an issue stamp and the start and end of validity. Points run
            // up to RTS/, and each newline-separated line after it is one route, ended by RMK/.
            var track = new clsAUSOTSData("(TDM TRK MY15 240301120001 2403011400 2403012100 YMML TEGOD 20S130E YPDN RTS/YMML ML H119 TEGOD \nYPDN KIMBA RMK/AUSOTS GROUP A)");
            Assert.Equal("AUSOTS TRACK MY15", track.ID);
            // The ten-digit validity stamp comes back with 20 in front, as a twelve-digit string
            // that starts with the year.
            Assert.Equal("202403011400", track.ValidFrom);
            Assert.Equal(new[] { "YMML", "TEGOD", "20S130E", "YPDN" }, track.AUSOTSPoints.ConvertAll(p => p.ID));
            Assert.Equal(2, track.Rts.Count);
            Assert.Equal(new[] { "YMML", "ML", "H119", "TEGOD" }, track.Rts[0].AUSOTSPoints.ConvertAll(p => p.ID));
            Assert.Equal("KIMBA", track.Rts[1].LastPoint().ID);

            // NO TRACK leaves the points and routes empty, but the end of validity is still read.
            var none = new clsAUSOTSData("(TDM TRK MY16 240301120001 2403011400 2403012100 NO TRACK RMK/AUSOTS GROUP A)");
            Assert.Equal("202403012100", none.ValidTo);
            Assert.Empty(none.AUSOTSPoints);
            Assert.Empty(none.Rts);
        }

        [Fact]
        public void PositionParsesIcaoTextAndComputesGreatCircle()
        {
            Assert.True(clsPosition.IsPosition("5530N02000W"));
            Assert.False(clsPosition.IsPosition("KORED"));
            // 5530N is 55 degrees 30 minutes, so 55.5; W makes the longitude negative.
            var p = clsPosition.GetPositionFromString("5530N02000W");
            Assert.Equal(55.5, p.Latitude, 6);
            Assert.Equal(-20, p.Longitude, 6);
            Assert.Equal("5530N02000W", p.ToString(clsPosition.PositionFormats.SelnoTixLatLonDecimalMinutes).Replace(" ", ""));
            // ICAO format shows degrees, minutes and seconds, so 55.5 N is 553000N.
            Assert.Equal("553000N", p.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Latitude));

            var equator = new clsPosition(0, 0);
            // One degree of latitude is 60 nautical miles, and due east along the equator is
            // course 90.
            Assert.Equal(60, equator.GCDistanceTo(new clsPosition(1, 0)), 1);
            Assert.Equal(90, equator.CourseTo(new clsPosition(0, 1)), 6);
            // Moving 60 NM on course 90 from 0,0 ends at about longitude 1.
            var east = equator.DistanceCourse(60, 90);
            Assert.Equal(1, east.Longitude, 2);
            // Course 90 lies between 30 and 150 but not between 180 and 270.
            Assert.True(equator.CourseBetweenMinMax(east, 30, 150));
            Assert.False(equator.CourseBetweenMinMax(east, 180, 270));
        }
    }

    public class NavigationDataHelperTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _sql;
        public NavigationDataHelperTests(SqlServerFixture sql) { _sql = sql; }

        [Fact]
        public void NavaidsAndAirwaysComeBackAsLegacyItems()
        {
            // The catalog is created from the nav2 schema script before any rows are inserted.
            _sql.CreateCatalog("NAV2_047", "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // KAS at 55 N and ODN at 56 N share longitude 12, so the single UN872 segment runs due
            // north. The CDR day string holds 3 from 10:00 to 11:00 and 1 everywhere else.
            _sql.Execute("NAV2_047", "INSERT INTO Point VALUES (1, 55.0, 12.0, 'EKDK', '', 'KAS', 'EK', '3', '112.3', 'KASTRUP'), (2, 56.0, 12.0, 'EKDK', '', 'ODN', 'EK', '3', '', '');" +
                "INSERT INTO VHFNavaid VALUES (1, 1, 3); INSERT INTO Waypoint VALUES (1, 2, 'C', 0); INSERT INTO Airway VALUES (1, 'UN872'); INSERT INTO AirwaySegment VALUES (1, 1, 1, 1, 2, 1, 'FL245', 'FL460', '', 'E');" +
                "INSERT INTO CDR VALUES ('UN872', 'KAS', 'ODN', 245, 460, '', '2', @day, @day, @day, @day, @day, @day, @day, '2026-01-01', '2026-12-31', '/KAS/ODN/');",
                new System.Data.SqlClient.SqlParameter("@day", new string('1', 40) + "3333" + new string('1', 52)));
            var helper = NavigationDataHelper.Instance(_sql.ConnectionString("NAV2_047"));

            // The nearest KAS to 50 N 10 E comes back as a clsTACAN, tagged with the airway it
            // lies on.
            var kas = helper.FindClosestNavMapItem("KAS", new clsPosition(50, 10));
            Assert.IsType<clsTACAN>(kas.Item);
            Assert.Equal("UN872", ((clsNAVItem)kas.Item).Awy);
            // No navaid lies within 100 of 0,0, so the result is null.
            Assert.Null(helper.FindClosestNavWithinRangeFromNAV2(new clsPosition(0, 0), 100));

            var airway = NavigationDataHelper.ConvertToClsAirway(helper.GetAllNAVAirways().Single());
            Assert.Equal(new[] { "KAS", "ODN" }, airway.AwySegments.Select(s => s.ID));
            // The second segment, ending at ODN, carries the minimum level 245 from the segment
            // row. Its course is 0 because ODN is due north of KAS.
            Assert.Equal(245, airway.AwySegments[1].MinFl);
            Assert.Equal(0, airway.AwySegments[1].Curs, 3);
            // Asked from ODN to KAS, the airway comes back starting at ODN.
            Assert.Equal("ODN", helper.FindAirway("UN872", "ODN", "KAS", 300, false).AwySegments[0].ID);
            // At level 100, below the minimum of 245, no airway is found.
            Assert.Null(helper.FindAirway("UN872", 100, false));
            var kasPoint = helper.GetAllWaypointsByIdentifier("KAS").Single();
            var odnPoint = helper.GetAllWaypointsByIdentifier("ODN").Single();
            // The airway is open in the KAS to ODN direction and closed in the reverse.
            Assert.True(helper.IsAirwayOpen("UN872", System.DateTime.Today, kasPoint, odnPoint, 300, false, null, null));
            Assert.False(helper.IsAirwayOpen("UN872", System.DateTime.Today, odnPoint, kasPoint, 300, false, null, null));

            // The given day lies inside the CDR's validity, and 10:30 falls in the run of 3s. A
            // day after the validity ends gives no CDR.
            var cdr = helper.GetCDRItems(new System.DateTime(2026, 12, 14)).Single();
            Assert.Equal("3", cdr.GetState(new System.DateTime(2026, 12, 14, 10, 30, 0)));
            Assert.Empty(helper.GetCDRItems(new System.DateTime(2027, 1, 4)));
            Assert.True(helper.IsCDRAirway(helper.GetAllNAVAirways().Single().Segments[0]));

            // Named points are resolved from the catalog, and 57/20 is read as latitude 57,
            // longitude 20 west, so -20.
            var nat = helper.GetSRSFromNAT(new clsNATData("A KAS 57/20 ODN"), 350, false);
            Assert.Equal(new[] { "KAS", "57/20", "ODN" }, nat.SRSPoints.Select(p => p.ID));
            Assert.Equal(-20, nat.SRSPoints[1].Position.Longitude);
            // A track with a point that is not in the catalog gives null.
            Assert.Null(helper.GetSRSFromNAT(new clsNATData("B KAS NOWHERE"), 350, false));
            var tracks = new System.Collections.Generic.List<clsNATData> { new clsNATData("A KAS 57/20 ODN"), new clsNATData("C 40/50 41/40") };
            // Of the two tracks only A comes back, named NAT TRACK A.
            Assert.Equal("NAT TRACK A", helper.ProcessNAT(null, null, tracks, 350, false, new clsPosition(50, -30), new clsPosition(60, 15)).Single().Identifier);
        }
    }
}
