/*
 * Exercises the flight-planning outputs and helpers: border-intersection items written to CSV and
 * KML, screen layouts saved to and read back from a folder, and the correction of a flight level
 * set by hand. Each test gets its own temporary folder, made in the constructor and deleted with
 * its contents in Dispose. xUnit builds a new class instance for every test, so no two tests share
 * files. The layout tests open a second LayoutHandler over the same folder, which proves that what
 * one handler saved is what another one reads.
 */
using System;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.BorderIntersection.Entity;
using SelnoTix.FlightPlanning.BorderIntersection;
using SelnoTix.FlightPlanning.Layout;
using SelnoTix.FlightPlanning.Layout.DataModel;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.ASGeometry.Coordinates;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>Flight planning: border intersection export, saved screen layouts.</summary>
    public class FlightPlanningTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the folder name keeps parallel runs and earlier leftovers from colliding.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h9fp" + Guid.NewGuid().ToString("N"));

        public FlightPlanningTests() => Directory.CreateDirectory(_dir);
        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void BorderIntersectionsExportToCsv()
        {
            // The first item is a way point with no name, so its position fills the way point
            // column. The second item crosses a FIR and carries a permit that contains the
            // separator character.
            var items = new[]
            {
                new BorderIntersectionItem { BorderIntersectionItemType = BorderIntersectionItemType.WayPoint, Position = new ASSphereCoord2D(55.6175, 12.656), ConnectionToNextItem = "UL1", EET = TimeSpan.FromMinutes(75), ETA = new DateTime(2026, 1, 1, 9, 5, 0), DistanceFromStart = 12.5 },
                new BorderIntersectionItem { BorderIntersectionItemType = BorderIntersectionItemType.FIRIntersection, Position = new ASSphereCoord2D(56, 14), WayPoint = "", FIRICAOCode = "ESAA", CountryISO = "SE", CountryName = "Sweden", Permit = "P;1", DistanceFromStart = 80 },
            };
            var file = Path.Combine(_dir, "bi.csv");
            CsvFileWriter.WriteCsvFile(file, items);
            var lines = File.ReadAllLines(file);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("EET;ETA;Way point;Airway", lines[0]);
            // An EET of 75 minutes prints as 01:15. Latitude 55.6175 is 55 degrees and 0.6175 × 60
            // = 37.05 minutes, giving 5537N. Longitude 12.656 gives 0.656 × 60 = 39.36 minutes, so
            // 01239E. Distance prints with two decimals.
            Assert.Equal("01:15;09:05;5537N01239E;UL1;5537N01239E;;;;12.50;", lines[1]);
            // only an unnamed way point shows its position; a separator in a value is quoted
            Assert.Equal("00:00;00:00;;;5600N01400E;SE;Sweden;ESAA;80.00;\"P;1\"", lines[2]);
        }

        [Fact]
        public void BorderIntersectionsExportToKmlAlongTheEllipsoid()
        {
            var file = Path.Combine(_dir, "bi.kml");
            // A way point followed by a country intersection: the description names the first and
            // last country, and each item becomes a placemark after the path.
            KmlFileWriter.WriteKMLFile(file, new[]
            {
                new BorderIntersectionItem { BorderIntersectionItemType = BorderIntersectionItemType.WayPoint, WayPoint = "KASTRUP", Position = new ASSphereCoord2D(55.6, 12.6), CountryName = "Denmark" },
                new BorderIntersectionItem { BorderIntersectionItemType = BorderIntersectionItemType.CountryIntersection, Position = new ASSphereCoord2D(59.6, 17.9), CountryName = "Sweden" },
            });
            var doc = System.Xml.Linq.XDocument.Load(file);
            System.Xml.Linq.XNamespace kml = "http://www.opengis.net/kml/2.2";
            Assert.Equal("Denmark - Sweden path with 2 nodes", doc.Descendants(kml + "description").First().Value);
            Assert.Equal(new[] { "path", "KASTRUP - Way point", "Sweden - Country intersection" }, doc.Descendants(kml + "Placemark").Select(p => p.Element(kml + "name").Value));
            // about 530 km: the ends and a point every 100 km between them, longitude first
            var tuples = doc.Descendants(kml + "LineString").Single().Element(kml + "coordinates").Value.Trim().Split(' ');
            // Seven tuples are the two ends plus points at 100, 200, 300, 400 and 500 km along the
            // leg of roughly 530 km.
            Assert.Equal(7, tuples.Length);
            // Each tuple is longitude, latitude, altitude, so 55.6 N 12.6 E is written as
            // 12.6,55.6,0.
            Assert.Equal("12.6,55.6,0", tuples[0]);
            Assert.Equal("17.9,59.6,0", tuples[6]);
        }

        [Fact]
        public void SavedLayoutIsReadBackAndApplied()
        {
            var handler = new LayoutHandler(new LayoutsProvider(new FileIO(), _dir));
            // The text is saved with a leading byte-order mark; the assert below shows the mark is
            // gone when the layout is read back.
            handler.SaveCapturedLayout("\uFEFF<RadDocking><Pane Name=\"Route\" /></RadDocking>", "Mine");

            string applied = null;
            var reopened = new LayoutHandler(new LayoutsProvider(new FileIO(), _dir));
            reopened.LayoutReadyToApply += xml => applied = xml;
            // With a saved layout present, the initial layout raises LayoutReadyToApply with the
            // saved markup instead of the default.
            reopened.SetInitialLayout(800, 1200);
            Assert.Equal("<RadDocking><Pane Name=\"Route\" /></RadDocking>", applied);
            Assert.True(reopened.CanDeleteCurrentLayout());
            // The default layout is listed beside the saved one. Names are sorted before
            // comparing, so the test does not depend on list order.
            Assert.Equal(new[] { "Default", "Mine" }, reopened.CreatePopupLoadLayoutViewModel().Layouts.Select(l => l.Name).OrderBy(n => n));
        }

        [Fact]
        public void LayoutOfAnotherVersionFallsBackToDefaultAndIsMovedAside()
        {
            // The file is written by hand with Version 0, which the handler does not accept.
            File.WriteAllText(Path.Combine(_dir, "Old.xml"), "<Layout Name=\"Old\" Version=\"0\" IsReadOnly=\"false\" LatestActivation=\"2026-01-01T00:00:00Z\"><![CDATA[<x/>]]></Layout>");
            string applied = "none";
            var handler = new LayoutHandler(new LayoutsProvider(new FileIO(), _dir));
            handler.LayoutReadyToApply += xml => applied = xml;
            // Activating it raises no apply event, and the file is renamed from .xml to .bakXML.
            handler.SetActiveLayout("Old");
            Assert.Equal("none", applied);
            Assert.False(File.Exists(Path.Combine(_dir, "Old.xml")));
            Assert.True(File.Exists(Path.Combine(_dir, "Old.bakXML")));
        }

        /// <summary>
        /// Eastbound legs end on odd levels and westbound legs on even ones. An asked level of the
        /// wrong parity moves one step of 10 up, or down when lowered is true; a level already of
        /// the right parity is kept. So eastbound 360 becomes 370, or 350 when lowered, while 350
        /// stays 350.
        /// </summary>
        [Theory]
        [InlineData(true, 360, false, 370)]
        [InlineData(true, 360, true, 350)]
        [InlineData(true, 350, false, 350)]
        [InlineData(false, 350, false, 360)]
        [InlineData(false, 350, true, 340)]
        public void FlightLevelSetByHandKeepsTheSemicircularRule(bool eastbound, int asked, bool lowered, int expected)
        {
            // EKCH at 12.6 E lies west of ESSA at 17.9 E, so EKCH to ESSA is the eastbound leg and
            // the reverse is westbound.
            var ekch = new EAirport(1, new EPoint(1, 55.6, 12.6, "", "", "EKCH", "EK", "0", "", "EKCH"));
            var essa = new EAirport(2, new EPoint(2, 59.6, 17.9, "", "", "ESSA", "ES", "0", "", "ESSA"));
            Assert.Equal(expected, MFlightLevelCalculator.GetLegalFlightLevelInAccordanceWithEvenOdd(asked, null, eastbound ? ekch : essa, eastbound ? essa : ekch, lowered));
        }
    }
}
