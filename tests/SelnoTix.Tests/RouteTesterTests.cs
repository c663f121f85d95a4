/*
 * Runs the route tester end to end on a per-instance NAV2 catalog. The catalog holds five points,
 * two airports, three waypoints and airway M611, whose two segments run TUDLO, ABENA, NOSLI. Each
 * test points the NAV2 connection at that catalog inside a using block and builds a B738 from
 * in-memory 1000-byte records. It then calls GetATCFPL, TestRoute or the WebTestRoute dialog
 * inside Dismissing, which closes any message box and returns its text, so an empty string means
 * no error was shown. The validation answer is placed with the web service fixture beforehand.
 * Tests that open the dialog also check that its static via/not-via event is left with no
 * handlers.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ASConfiguration;
using PPSData;
using RouteTester;
using SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.Legacy;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>Route tester (under Xvfb): an ICAO FPL built for a route over NAV2 data, validated by the NM service stand-in.</summary>
    [Collection("WebServices")]
    public class RouteTesterTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>, IClassFixture<SqlServerFixture>
    {
        private readonly WebServicesFixture _ws;
        private readonly SqlServerFixture _sql;
        /// <summary>
        /// xUnit builds an instance per test, so every test gets a fresh GUID-named catalog.
        /// </summary>
        private readonly string _catalog = "NAV2_" + Guid.NewGuid().ToString("N");

        public RouteTesterTests(DomainInstallationFixture installation, WebServicesFixture ws, SqlServerFixture sql)
        {
            _ws = ws;
            _sql = sql;
            sql.CreateCatalog(_catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Airport and Waypoint rows refer to Point ids, and the two airway segments chain
            // point 4 to 5 to 6 in order 1 and 2.
            sql.Execute(_catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES (1, 55.618, 12.656, 'EKDK', 'EKCH', 'EK', '3', 'KASTRUP')," +
                " (4, 56.0, 13.5, 'ESMM', 'TUDLO', 'ES', '4', ''), (5, 57.0, 15.0, 'ESMM', 'ABENA', 'ES', '4', ''), (6, 58.0, 16.5, 'ESOS', 'NOSLI', 'ES', '5', '')," +
                " (8, 59.651, 17.918, 'ESOS', 'ESSA', 'ES', '5', 'ARLANDA');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR) VALUES (1, 1, 'CPH', 1), (2, 8, 'ARN', 1); INSERT INTO Waypoint (Id, Point) VALUES (2, 4), (3, 5), (4, 6);" +
                "INSERT INTO Airway VALUES (1, 'M611'); INSERT INTO AirwaySegment (Id, Airway, [Order], FromPoint, ToPoint, Direction) VALUES (1, 1, 1, 4, 5, 0), (2, 1, 2, 5, 6, 0);");
        }

        /// <summary>
        /// Looked up on every read; Single fails unless exactly one installed user is named
        /// ABCPILOT.
        /// </summary>
        private static ASInterfaces.UserInterfaces.IUser Pilot =>
            EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");

        /// <summary>The records of a B738's aircraft file (Mode S, SDFGRW, medium; levels 400, cruising at 450 kt).</summary>
        private static byte[] AircraftFile()
        {
            // Twelve 1000-byte records, with record n at offset (n − 1) × 1000, as in the other
            // aircraft tests.
            var data = new byte[12 * 1000];
            void Text(int record, int start, string s) => System.Text.Encoding.ASCII.GetBytes(s).CopyTo(data, (record - 1) * 1000 + start);
            // The built plans show these record 2 values as item 9 "B738/M" and item 10
            // "SDFGRW/S".
            Text(2, 8, "SB738M");
            Text(2, 400, "S");
            Text(2, 420, "SDFGRW");
            for (int i = 0; i < 2; i++)
            {
                // Two table entries, levels 0 and 400, both with speed 450, so N0450 appears
                // whatever level is chosen.
                BitConverter.GetBytes((short)(i * 400)).CopyTo(data, 9 * 1000 + 99 + i * 30);
                BitConverter.GetBytes((short)450).CopyTo(data, 11 * 1000 + 99 + i * 40);
            }
            return data;
        }

        /// <summary>The B738 as its aircraft file records hold it.</summary>
        private static clsAcftData Aircraft()
        {
            var data = AircraftFile();
            var acft = new clsAcftData();
            for (int i = 1; i <= 12; i++)
                acft.Configurations.Add(i, new PPSData.clsAcftConfiguration(data.Skip((i - 1) * 1000).Take(1000).ToArray()));
            return acft;
        }

        /// <summary>Runs the action, closing each message box (an error report) it opens; gives their texts.</summary>
        private static string Dismissing(Action action)
        {
            var texts = new System.Collections.Generic.List<string>();
            // A WinForms timer ticks on the UI thread's message loop, so it fires only while the
            // action pumps messages (a modal box or DoEvents). Each tick closes every open form
            // whose type name contains MessageBox.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        // The box's text is collected from its non-public string fields by
                        // reflection, joined with spaces.
                        texts.Add(string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                        box.Close();
                    }
                };
                timer.Start();
                // The timer is disposed when the using block ends, so no tick outlives the action.
                action();
            }
            return string.Join("\n", texts);
        }

        /// <summary>The CSV templates the user airport file (none of the user's own here) is made from.</summary>
        private static void UserAirportTemplates()
        {
            // One eight-column header is written under three schema names in the configuration
            // folder.
            var configuration = EApplication.GenericInstance.ApplicationSettings.GetProgramDataDir(SelnoTix.Domain.ASInterfaces.SettingsInterfaces.PPSDataType.Configuration).Path;
            foreach (var csc in new[] { "PPS8CSV", "CompanySettings", "UserApt" })
                System.IO.File.WriteAllText(System.IO.Path.Combine(configuration, csc + ".csc"), "ID;ICAO;Name;Lat;Lon;Var;Elev;Elev2\r\n");
        }

        /// <summary>The handlers on the route test dialog's static via/not-via event (none once its dialogs are closed).</summary>
        private static Delegate ViaNotViaHandlers() =>
            (Delegate)typeof(WebTestRoute).GetField("ShowViaNotViaForm", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);

        [Fact]
        public void FlightPlanForARouteIsBuiltAndTheServiceAnswerShown()
        {
            // Points the validation call at the web service fixture.
            PPS2CBSettings.HTTPPath = _ws.Url;
            UserAirportTemplates();
            // The answer is invalid with one IFPS error, PROF204, which the dialog is expected to
            // render as the Response text checked below.
            _ws.Put("answers/NMService/FPLValidation.xml",
                "<IsValid>false</IsValid><IfpsErrors><IFPSError><Code>PROF204</Code><Description>RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE</Description></IFPSError></IfpsErrors><InputValidationErrors />");
            // UseAsConfiguredNAV2 is disposable: NAV2 goes to the test catalog only inside this
            // block.
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                // A set named "059", valid from today for 28 days, naming the test catalog.
                var nav = new ENAVDataSet("059", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "059", _catalog);
                string fpl = null;
                Assert.Equal("", Dismissing(() => fpl = RouteTester.RouteTester.Instance(nav).GetATCFPL(Pilot, Aircraft(), "EKCH", "ESSA", 350, "TUDLO M611 NOSLI", new DateTime(2026, 12, 14, 12, 0, 0), TimeSpan.FromMinutes(65), "ACM123", EDTOATCFlightRules.InstrumentFlightRules)));
                // Item 15 is N0450F350: 450 kt from the aircraft records and level 350 as passed.
                // The 65-minute EET becomes 0105 in item 16, and DOF is written as yymmdd.
                Assert.Equal("(FPL-ACM123-IS\r\n-B738/M-SDFGRW/S\r\n-EKCH1200\r\n-N0450F350 TUDLO M611 NOSLI\r\n-ESSA0105\r\n-DOF/261214\r\n)", fpl);

                // TestFPL is static and is the plan the dialog's auto test submits.
                WebTestRoute.TestFPL = fpl;
                // AutoTest starts validation once the dialog shows; KeepOpenIfValidationFails
                // keeps it open after the failed answer so Response can be read.
                using (var dialog = new WebTestRoute { CurrentUser = Pilot, AutoTest = true, KeepOpenIfValidationFails = true })
                {
                    dialog.SetNAVCycle(nav);
                    var watch = Stopwatch.StartNew();
                    Assert.Equal("", Dismissing(() =>
                    {
                        dialog.Show();
                        // Pumps messages every 20 ms until TestInprogress clears or 30 seconds
                        // pass, because the test itself runs on the message loop.
                        do { Application.DoEvents(); System.Threading.Thread.Sleep(20); } while (dialog.TestInprogress && watch.Elapsed < TimeSpan.FromSeconds(30));
                    }));
                    Assert.Equal("FPL validation failed\r\nERRORS:\r\nPROF204: RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE", WebTestRoute.Response);
                    Assert.False(WebTestRoute.FPLValidationSucceeded);
                }

                using (var timer = new Timer { Interval = 100 })
                {
                    // ShowValidationWindow does not return while its dialog is open, so the timer
                    // closes every WebTestRoute each 100 ms.
                    timer.Tick += (s, e) => Application.OpenForms.OfType<WebTestRoute>().ToList().ForEach(f => f.Close());
                    timer.Start();
                    RouteTester.RouteTester.Instance(nav).ShowValidationWindow(Pilot, fpl, "", null, null, false);
                }
                // Closing the dialogs must remove their handlers from the static event, leaving it
                // null.
                Assert.Null(ViaNotViaHandlers());
            }
        }

        /// <summary>A route test given no level plans at the route's level, else at the aircraft's, 400, and its speed there.</summary>
        [Theory]
        [InlineData("TUDLO M611 NOSLI", "N0450F400 TUDLO M611 NOSLI")]
        [InlineData("TUDLO/M078F350 M611 NOSLI", "N0450F350 TUDLO/M078F350 M611 NOSLI")]
        public void RouteTestWithoutALevelPlansAtTheRoutesOrTheAircraftsLevel(string route, string item15)
        {
            UserAirportTemplates();
            // TestRoute loads the aircraft by the name TST738 from the account's assets folder, so
            // the records are written there first and deleted at the end.
            string file = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(PPS2CBSettings.get_AssetsDir(Pilot.CurrentAccount)).FullName, "TST738.ac6");
            System.IO.File.WriteAllBytes(file, AircraftFile());
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var nav = new ENAVDataSet("059", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "059", _catalog);
                // Level 0 leaves the choice to the tester: a plain route gets the aircraft's 400
                // (F400), while "TUDLO/M078F350" gives F350.
                Assert.Equal("", Dismissing(() => RouteTester.RouteTester.Instance(nav).TestRoute(Pilot, "TST738", 0, new clsAPT(new clsPosition(55.618, 12.656), "EKCH"),
                    new clsAPT(new clsPosition(59.651, 17.918), "ESSA"), route, new DateTime(2026, 12, 14, 12, 0, 0), TimeSpan.FromMinutes(65), EDTOATCFlightRules.InstrumentFlightRules)));
                // TestRoute leaves its dialog open; closing it here must also clear the static
                // event's handlers.
                foreach (var dialog in Application.OpenForms.OfType<WebTestRoute>().ToList())
                    dialog.Close();
                Assert.Null(ViaNotViaHandlers());
                // Item 7 reads B738, as TestRoute is given no callsign.
                Assert.Equal("(FPL-B738-IS\r\n-B738/M-SDFGRW/S\r\n-EKCH1200\r\n-" + item15 + "\r\n-ESSA0105\r\n-DOF/261214\r\n)", WebTestRoute.TestFPL);
            }
            System.IO.File.Delete(file);
        }

        /// <summary>A Z plan starts as "N0450VFR" and changes to IFR at its first navaid, here its last token.</summary>
        [Fact]
        public void ZFlightPlanChangesToIFRAtItsLastPoint()
        {
            UserAirportTemplates();
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var nav = new ENAVDataSet("059", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "059", _catalog);
                string fpl = null;
                Assert.Equal("", Dismissing(() => fpl = RouteTester.RouteTester.Instance(nav).GetATCFPL(Pilot, Aircraft(), "EKCH", "ESSA", 350, "DCT NOSLI", new DateTime(2026, 12, 14, 12, 0, 0), TimeSpan.FromMinutes(65), "ACM123", EDTOATCFlightRules.ModifiedInstrumentFlightRules)));
                // ModifiedInstrumentFlightRules gives a Z plan: item 15 opens with N0450VFR, and
                // NOSLI, the last token, carries the change to N0450F350 IFR.
                Assert.Contains("\r\n-N0450VFR DCT NOSLI/N0450F350 IFR\r\n", fpl);
            }
        }

        /// <summary>The flight log of a super heavy aircraft gives wake turbulence category J in item 9.</summary>
        [Fact]
        public void FlightLogOfASuperHeavyAircraftHasWakeCategoryJ()
        {
            UserAirportTemplates();
            // Built directly as a flight log, without aircraft records, so only the type and wake
            // category feed item 9.
            var spec = new EDTOFlightSpecification
            {
                ATCCallsign = "ACM380",
                ATCData = new EDTOFlightATCData { FlightRules = EDTOATCFlightRules.InstrumentFlightRules, ATCOtherItemFieldList = new EDTOATCOtherItemFieldList { ATCOtherItemFields = new EDTOATCOtherItemField[0] } },
                Aircraft = new EDTOAircraft { AircraftTypeSpecification = new EDTOAircraftTypeSpecification { AircraftType = new EDTOAircraftType { AircraftICAOId = "A388", WakeTurbulenceCategory = EDTOAircraftWakeTurbulenceCategory.SuperHeavy } } },
                DepartureAirport = new EDTOAirport { ICAOCode = "EKCH" },
                DestinationAirport = new EDTOAirport { ICAOCode = "ESSA" },
                DepartureTime = new DateTime(2026, 12, 14, 12, 0, 0),
                Flightlevel = 350,
                FlightRoute = new EDTORoute { ATCRoute = "TUDLO M611 NOSLI" },
            };
            // The 65-minute ActualTime is the flight time the plan uses.
            var log = new EDTOFlightLog { FlightSpecification = spec, FlightTimes = new EDTOFlightTimes { ActualTime = new EDTOTime { Unit = TimeUnit.Minutes, Value = 65 } } };
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(_catalog)))
            {
                var nav = new ENAVDataSet("059", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "059", _catalog);
                string fpl = null;
                Assert.Equal("", Dismissing(() => fpl = RouteTester.RouteTester.Instance(nav).GetATCFPL(Pilot, log)));
                // SuperHeavy is written as J, and item 10 is left as a bare "/" since no equipment
                // is given.
                Assert.Contains("\r\n-A388/J-/\r\n", fpl);
            }
        }
    }
}
