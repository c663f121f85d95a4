/*
 * Draws onto the route map from a throwaway NAV2 catalog and checks pixels. Each test instance
 * creates its own catalog from the nav2 schema with four points: two enroute VORs joined by airway
 * N872, a third navaid the tests expect to be left out, and a terminal VOR. NewMap fills the
 * static StartData and view state that the map reads. Every test runs inside UseAsConfiguredNAV2
 * pointed at this catalog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Map;
using PPSData;
using PPSData.FastroutingData;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDataManager;
using Xunit;

namespace SelnoTix.Tests
{
    [Collection("NAV2 as configured")]
    public class MapTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _sql;
        /// <summary>
        /// A GUID in the name keeps each test instance's catalog apart on the shared server.
        /// </summary>
        private readonly string _catalog = "NAV2_" + Guid.NewGuid().ToString("N");

        public MapTests(SqlServerFixture sql)
        {
            _sql = sql;
            sql.CreateCatalog(_catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            sql.Execute(_catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, Identifier, ICAO) VALUES (1, 55.5, 9.5, 'SKR', 'EK'), (2, 56.5, 14.5, 'HMS', 'ES');" +
                "INSERT INTO Point (Id, Latitude, Longitude, Identifier, ICAO) VALUES (3, 57.5, 11.0, 'IGO', 'EK'), (4, 55.0, 13.0, 'TVO', 'EK');" +
                "INSERT INTO VHFNavaid VALUES (1, 1, 1), (2, 2, 1), (3, 3, 6); INSERT INTO TerminalVHFNavaid VALUES (1, 4, 0);" +
                "INSERT INTO Airway VALUES (1, 'N872'); INSERT INTO AirwaySegment (Id, Airway, [Order], FromPoint, ToPoint, Direction) VALUES (1, 1, 1, 1, 2, 0);");
        }

        /// <summary>
        /// Builds one N872 segment open from FL0 to FL460 with no one-way or closed marking. The
        /// record id doubles as the segment number.
        /// </summary>
        private static clsAirWaySegment Segment(int recordId, string ptId, clsPosition position) =>
            new clsAirWaySegment { ID = "N872", Number = recordId, PtId = ptId, MinFl = 0, MaxFl = 460, OneWay = "", Closed = "", CruiseTable = "", Position = position, RecordId = recordId };

        /// <summary>
        /// Each colour channel may differ by up to 23, which absorbs anti-aliasing blends near a
        /// line.
        /// </summary>
        private static bool Near(Color a, Color b) => Math.Abs(a.R - b.R) < 24 && Math.Abs(a.G - b.G) < 24 && Math.Abs(a.B - b.B) < 24;

        /// <summary>The start data of a route from EKBI to ESMS at FL300 and a 600x400 map of 54N008E-58N016E.</summary>
        private clsMap NewMap()
        {
            // The data set names the catalog and runs for 28 days from today, so its dates cover
            // the test whenever it runs.
            var navDataSet = new ENAVDataSet(_catalog, DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "043", _catalog);
            NAVDataHelper.Instance(navDataSet).NavigationDataHelperInstance = NavigationDataHelper.Instance(_sql.ConnectionString(_catalog));
            ViewHandler.CurrentView = new clsView();
            StartData.NAVDataSet = navDataSet;
            StartData.BorderDataSet = new EBorderDataSet("B", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "043", _sql.ConnectionString(_catalog));
            StartData.STDDate = DateTime.UtcNow;
            StartData.ADEP = new clsAPT(new clsPosition(55.6, 9.0), "EKBI");
            StartData.DEST = new clsAPT(new clsPosition(56.3, 15.0), "ESMS");
            StartData.ADEPAirwayRefPosition = StartData.ADEP.Position;
            StartData.DESTAirwayRefPosition = StartData.DEST.Position;
            StartData.DepDestAirwayDist = 60;
            StartData.GCRouteDistanceBuffer = 20;
            StartData.FlightLevel = 300;
            StartData.StartUpMode = FastroutingMode.BuildRoute;
            // The picture box size is set before Initialize so the 54N008E to 58N016E bounds are
            // laid over a 600x400 image.
            var map = new clsMap(null);
            map.PBox.Size = new Size(600, 400);
            map.Initialize(new clsPosition(54, 8), new clsPosition(58, 16));
            return map;
        }

        [Fact]
        public void AirwayBetweenTwoNavaidsDrawnWhereTheProjectionPutsThemAndSavedToFile()
        {
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var map = NewMap();
                var from = new clsPosition(55.5, 9.5);
                var to = new clsPosition(56.5, 14.5);
                var airway = new clsAirWay("N872", new List<clsAirWaySegment> { Segment(1, "SKR", from), Segment(2, "HMS", to) });
                Assert.True(map.DrawAirWay(airway, null));

                clsMapPoint p1 = MapData.NewMapPoint(from), p2 = MapData.NewMapPoint(to);
                // East is to the right and image y grows downward, so SKR at 55.5N 9.5E lies left
                // of and below HMS at 56.5N 14.5E.
                Assert.True(p1.x < p2.x && p1.y > p2.y);
                // The line is anti-aliased: the midpoint pixel is the airway colour give or take the blend.
                Assert.True(Near(Colors.AWYColor, map.Image.GetPixel((p1.x + p2.x) / 2, (p1.y + p2.y) / 2)));
                // Twenty pixels below the midpoint is exactly the water colour, showing the line
                // is thin and the background untouched.
                Assert.Equal(Colors.WaterColor.ToArgb(), map.Image.GetPixel((p1.x + p2.x) / 2, (p1.y + p2.y) / 2 + 20).ToArgb());

                string file = Path.Combine(Path.GetTempPath(), "map-" + Guid.NewGuid().ToString("N") + ".png");
                try
                {
                    // Reloading the saved PNG checks both the image size and that the airway
                    // survived the save.
                    map.SaveToFile(file);
                    using (var saved = new Bitmap(file))
                    {
                        Assert.Equal(new Size(600, 400), saved.Size);
                        Assert.True(Near(Colors.AWYColor, saved.GetPixel((p1.x + p2.x) / 2, (p1.y + p2.y) / 2)));
                    }
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void EnrouteAndTerminalVHFNavaidsDrawnAndILSLeftOut()
        {
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var map = NewMap();
                // Turned on so the terminal VOR at TVO is drawn as well.
                ViewHandler.DrawTerminalVOR = true;
                // DrawNAVFromSQL is private, so it is invoked directly with an empty route to draw
                // only the catalog's navaids.
                typeof(clsMap).GetMethod("DrawNAVFromSQL", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(map, new object[] { new clsRouteObjects() });
                // A VOR is a small circle around its point.
                bool Drawn(double lat, double lon)
                {
                    // Any non-water pixel within four pixels each way of the point's map position
                    // counts as drawn.
                    var p = MapData.NewMapPoint(new clsPosition(lat, lon));
                    for (int dx = -4; dx <= 4; dx++)
                        for (int dy = -4; dy <= 4; dy++)
                            if (map.Image.GetPixel(p.x + dx, p.y + dy).ToArgb() != Colors.WaterColor.ToArgb()) return true;
                    return false;
                }
                // SKR, an enroute VOR, and TVO, a terminal VOR, are drawn, while IGO is left out.
                Assert.True(Drawn(55.5, 9.5));
                Assert.True(Drawn(55.0, 13.0));
                Assert.False(Drawn(57.5, 11.0));
            }
        }

        [Fact]
        public void RouteDistanceOfAStarWithNoDepartureIsTheStarLength()
        {
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var map = NewMap();
                // With no departure airport, the distance comes from the STAR alone.
                StartData.ADEP = null;
                var star = new clsStarData("ESMS", "HMS1A", "17", 0);
                star.ArrPoints.Add(new clsStarPoint("HMS", new clsPosition(56.5, 14.5), "ESMM"));
                star.ArrPoints.Add(new clsStarPoint("MS001", new clsPosition(55.5, 14.5), "ESMM"));
                var route = new clsRouteObjects { Items = new List<clsMapItem> { new clsMapItem(star) { Type = MapItemType.Star } } };
                // HMS and MS001 share 14.5E and lie one degree of latitude apart, which is 60
                // nautical miles.
                Assert.Equal(60, map.CalcRouteDistance(route));
            }
        }
    }
}
