using System;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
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
            var cdr = new clsCDRData("UL7", "A", "B", 245, 460, "", "2", day, day, day, day, day, day, day, DateTime.Today, DateTime.Today.AddDays(30), "/A/B/");
            var monday = new DateTime(2026, 12, 14, 10, 30, 0);
            Assert.Equal("2", cdr.GetState(monday));
            Assert.Equal("1", cdr.GetState(monday.AddHours(5)));

            cdr.ApplyCRAM(new clsCRAMData { AirRouteType = "LACDR", ValidFrom = monday.Date.AddHours(14), ValidTo = monday.Date.AddHours(17) });
            Assert.Equal("4", cdr.GetState(monday.AddHours(5)));
            Assert.Equal("1", cdr.GetState(monday.AddHours(-5)));
        }

        [Fact]
        public void AusotsMessageParsedIntoTrackAndRoutes()
        {
            var track = new clsAUSOTSData("(TDM TRK MY15 240301120001 2403011400 2403012100 YMML TEGOD 20S130E YPDN RTS/YMML ML H119 TEGOD \nYPDN KIMBA RMK/AUSOTS GROUP A)");
            Assert.Equal("AUSOTS TRACK MY15", track.ID);
            Assert.Equal("202403011400", track.ValidFrom);
            Assert.Equal(new[] { "YMML", "TEGOD", "20S130E", "YPDN" }, track.AUSOTSPoints.ConvertAll(p => p.ID));
            Assert.Equal(2, track.Rts.Count);
            Assert.Equal(new[] { "YMML", "ML", "H119", "TEGOD" }, track.Rts[0].AUSOTSPoints.ConvertAll(p => p.ID));
            Assert.Equal("KIMBA", track.Rts[1].LastPoint().ID);
        }

        [Fact]
        public void PositionParsesIcaoTextAndComputesGreatCircle()
        {
            Assert.True(clsPosition.IsPosition("5530N02000W"));
            Assert.False(clsPosition.IsPosition("KORED"));
            var p = clsPosition.GetPositionFromString("5530N02000W");
            Assert.Equal(55.5, p.Latitude, 6);
            Assert.Equal(-20, p.Longitude, 6);
            Assert.Equal("5530N02000W", p.ToString(clsPosition.PositionFormats.SelnoTixLatLonDecimalMinutes).Replace(" ", ""));
            Assert.Equal("553000N", p.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Latitude));

            var equator = new clsPosition(0, 0);
            Assert.Equal(60, equator.GCDistanceTo(new clsPosition(1, 0)), 1);
            Assert.Equal(90, equator.CourseTo(new clsPosition(0, 1)), 6);
            var east = equator.DistanceCourse(60, 90);
            Assert.Equal(1, east.Longitude, 2);
            Assert.True(equator.CourseBetweenMinMax(east, 30, 150));
            Assert.False(equator.CourseBetweenMinMax(east, 180, 270));
        }
    }
}
