/*
 * Tests where airports come from. One source is a semicolon-separated userapt.csv of user
 * airports. Another is AirportManager, which merges a seeded NAV2 catalog with a user's
 * PilotCsvData airports. The tests also cover METAR parsing into pressure and temperature, and a
 * weather manager that fetches METAR, TAF, LTA and NOTAM text from files the web-services fixture
 * serves. xUnit creates a new DomainAirportTests instance for each test, so each test gets its own
 * temporary folder, created in the constructor and deleted in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using SelnoTix.Domain.Airport;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Foundation.Legacy.UserAirports;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Pressure;
using Xunit;

namespace SelnoTix.Tests
{
    [Collection("NAV2 as configured")]
    public class DomainAirportTests : IDisposable, IClassFixture<SqlServerFixture>
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "userapt_" + Guid.NewGuid().ToString("N"));

        private readonly SqlServerFixture _sql;

        public DomainAirportTests(SqlServerFixture sql)
        {
            _sql = sql;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private void WriteFile(params string[] lines) => WriteFileIn(_dir, lines);

        private static void WriteFileIn(string dir, params string[] lines) =>
            File.WriteAllLines(Path.Combine(dir, "userapt.csv"), new[] { "ID;Name;Lat;Lon;Var;Elev;RwyL;Iata;Remark" }.Concat(lines));

        [Fact]
        public void UserAirportsAreReadFromUserapt()
        {
            // Lower-case identifiers and IATA codes are read back in upper case. The second row
            // shows that the IATA code and remark may be empty.
            WriteFile("xa01;Farm strip;55.5;12.25;3;40;2600;xfa;grass", "XA02;Lake field;56;13;-2;10;1800;;");
            var adapter = new MUserAirportCSVAdapter(_dir);
            var airport = adapter.GetAirportByIATA("XFA");
            Assert.Equal("XA01", airport.Identifier);
            Assert.Equal(55.5, airport.Position.Latitude);
            // The runway length column is read as feet.
            Assert.Equal(2600, airport.LongestRunwayLength().In<Feet>(), 3);
            Assert.Equal("XA02", adapter.GetAirportByNameSearch("Lake").Single().Identifier);
            Assert.Equal(2, adapter.GetAllAirports().Count);
            adapter.Clean();
        }

        [Fact]
        public void MalformedLineAndMissingFileAreReported()
        {
            // No userapt.csv has been written yet when this runs.
            Assert.Throws<AirportUserAirportFileNotFoundException>(() => new MUserAirportCSVAdapter(_dir));
            WriteFile("XA01;Farm strip;55.5;12.25;3;40;2600;XFA;", "XA02;Lake field;56");
            var ex = Assert.Throws<AirportInvalidUserDataException>(() => new MUserAirportCSVAdapter(_dir));
            Assert.Equal("The user airport file is invalid.", ex.Message);
            // The outer message stays generic, and the inner exception carries the line number.
            Assert.Contains("line 3", ex.InnerException.Message);
        }

        [Fact]
        public void AirportManagerJoinsDatabaseAndUserAirports()
        {
            string catalog = "NAV2_" + Guid.NewGuid().ToString("N");
            _sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            _sql.Execute(catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES (1, 55.618, 12.656, 'EKDK', 'EKCH', 'EK', '3', 'KASTRUP'), (2, 55.60, 12.64, 'EKDK', 'RW22R', 'EK', '3', '');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR) VALUES (1, 1, 'CPH', 1); INSERT INTO Runway VALUES (1, 1, 2, 11811);");
            // The user's own airports are read from PilotCsvData under the account directory
            // passed to LegacyPPSUser.
            Directory.CreateDirectory(Path.Combine(_dir, "PilotCsvData"));
            WriteFileIn(Path.Combine(_dir, "PilotCsvData"), "XA01;Farm strip;55.5;12.25;3;40;2600;XFA;");
            var user = new LegacyPPSUser(1, "pilot", "", new LegacyPPSAccount(1, "ACC", true, Guid.NewGuid().ToString("N"), new ASDirectory(_dir)), true);
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(catalog)))
            {
                var manager = AirportManager.GetInstance(DateTime.UtcNow, user);
                Assert.Equal("CPH", manager.GetAirportByICAO("EKCH").IATA);
                Assert.Equal("XA01", manager.GetUserAirports().Single().Identifier);
                Assert.Equal("Farm strip", manager.GetAirportByIATA("XFA").Name);
                // The keyed list holds only the database airport, even though the user airport is
                // found by IATA above.
                Assert.Equal(new[] { "EKCH" }, manager.GetAirports("", false).Keys);
                var center = new ASPoint(new ASSphereCoord2D(55.6, 12.5));
                // Both EKCH and XA01 lie within 30 of the centre. Only EKCH's 11811 runway meets
                // the 3000 ft minimum, since XA01's is 2600.
                Assert.Equal(new[] { "EKCH" }, manager.GetAirportsFromSpatialSearch("", center, 30, ASLength.Create<Feet>(3000)).Select(a => a.Identifier));
                // With a zero runway minimum, both airports are returned.
                Assert.Equal(2, manager.GetAirportsFromSpatialSearch("", center, 30, ASLength.Zero).Count());
            }
        }

        /// <summary>
        /// Q0998 gives 998 hPa and M05 gives −5 °C. A2992 is 29.92 inHg, about 1013.2 hPa. A NIL
        /// report leaves both values at 0.
        /// </summary>
        [Theory]
        [InlineData("EKCH 141020Z 24012KT 9999 FEW020 M05/M10 Q0998", 998, -5)]
        [InlineData("KJFK 141051Z 31010KT 10SM FEW050 12/08 A2992", 1013.2, 12)]
        [InlineData("EKCH 141020Z NIL", 0, 0)]
        public void MetarGivesPressureAndTemperature(string metar, double hPa, double temperature)
        {
            // The first four characters of the report are used as the ICAO code.
            var wx = new EAirportWX(metar.Substring(0, 4), metar, "", "");
            Assert.Equal(hPa, wx.Pressure.In<HectoPascal>(), 1);
            Assert.Equal(temperature, wx.TemperatureC);
        }
    }

    [Collection("WebServices")]
    public class AirportWeatherTests : IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public AirportWeatherTests(WebServicesFixture ws)
        {
            _ws = ws;
        }

        [Fact]
        public void AirportWeatherAndNotamsFromTheBackEnd()
        {
            // The fixture's user list carries the credentials and account that the user built
            // below presents when asking for NOTAMs.
            _ws.Put("users.txt", "pilot;secret;ACME\n");
            _ws.Put("metar/EKCH.txt", "EKCH 141020Z 24012KT 9999 FEW020 M05/M10 Q0998");
            _ws.Put("taf/EKCH.txt", "TAF EKCH 140800Z 1409/1515 24012KT\n9999 FEW020");
            _ws.Put("lta/ESSA.txt", "ESSA LTA TEXT");
            _ws.Put("notam/EKCH.txt", "A0001/26 RWY 04L CLSD\n\nA0002/26 TWY A CLSD");
            // HTTPPath is a static setting, so it is restored in finally for every other test.
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                var manager = AirportWeatherManager.GetInstance();
                manager.UpdateAirportWXList();
                // The list fills in after UpdateAirportWXList returns, so the test waits up to 30
                // s (300 × 100 ms) for ESSA. If it never appears, the next assertions fail on
                // null.
                for (int i = 0; i < 300 && manager.GetWXForAirportICAO("ESSA") == null; i++)
                    System.Threading.Thread.Sleep(100);
                var ekch = manager.GetWXForAirportICAO("EKCH");
                Assert.Equal(998, ekch.Pressure.In<HectoPascal>(), 1);
                // The TAF's line break comes back as a single space.
                Assert.Equal("TAF EKCH 140800Z 1409/1515 24012KT 9999 FEW020", ekch.TafText);
                Assert.Equal("ESSA LTA TEXT", manager.GetWXForAirportICAO("ESSA").LtaText);
                var user = new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", null), true);
                // The two NOTAMs, separated by a blank line in the served file, both appear in the
                // returned text.
                string notams = manager.GetNotamForAirport(user, "EKCH");
                Assert.Contains("A0001/26 RWY 04L CLSD", notams);
                Assert.Contains("A0002/26 TWY A CLSD", notams);
            }
            finally
            {
                PPS2CBSettings.HTTPPath = old;
            }
        }
    }
}
