using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FastRouting;
using Map;
using PPSData.FastroutingData;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDataManager;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so no other class in it changes
    /// StartData while a test here runs.
    /// </summary>
    [Collection("NAV2 as configured")] // the start data is static, as the Map tests use it
    public class FastRoutingTests : IDisposable, IClassFixture<SqlServerFixture>, IClassFixture<DomainInstallationFixture> // the application started, as Main does
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own temp folder, which
        /// Dispose removes with everything written into it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fr-" + Guid.NewGuid().ToString("N"));
        private readonly SqlServerFixture _sql;

        public FastRoutingTests(SqlServerFixture sql)
        {
            _sql = sql;
            Directory.CreateDirectory(_dir);
            StartData.StartUpMode = PPSData.FastroutingMode.Normal; // as the program starts (the Map tests leave BuildRoute)
        }
        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// The parsers take only a path holding ":\" and ".ini": here a file named "C:\start.ini" in a
        /// temp folder (also written where MONO_IOMAP turns the backslash into a folder).
        /// </summary>
        private string Ini(params string[] lines)
        {
            // Where the backslash is no path separator (as on Linux), Path.Combine keeps
            // "C:\start.ini" as one file name inside _dir. That name holds both ":\" and ".ini",
            // which the parsers require.
            string path = Path.Combine(_dir, @"C:\start.ini");
            Directory.CreateDirectory(Path.Combine(_dir, "C:"));
            File.WriteAllLines(path, lines);
            // Both copies get the same lines, so either lookup of the path reads the same INI.
            File.WriteAllLines(Path.Combine(_dir, "C:", "start.ini"), lines);
            return path;
        }

        /// <summary>
        /// ParseIniFile fills the ref argument and returns whether it parsed. This helper turns a
        /// false result into null, so callers only test for null.
        /// </summary>
        private static IniFileBase Parse(string path)
        {
            var parser = new IniFileParser();
            parser.InitializeParser();
            IniFileBase result = null;
            return parser.ParseIniFile(path, ref result) ? result : null;
        }

        [Fact]
        public void EachIniFormGoesToItsParserWithItsKeys()
        {
            // Keys are matched regardless of case: "dest" is found as DEST. A key the Normal form
            // does not know (UNKNOWN) reads back as "", and so does a key given with an empty
            // value (USER).
            var normal = Parse(Ini("ADEP;EKCH", "dest;ESSA", "ATCROUTE;DCT HMS DCT/", "UNKNOWN;x", "USER;"));
            Assert.IsType<NormalIniFile>(normal);
            Assert.Equal("EKCH", normal.GetValue("ADEP"));
            Assert.Equal("ESSA", normal.GetValue("DEST"));
            Assert.Equal("", normal.GetValue("UNKNOWN"));

            // A SHOWROUTE line makes the ShowRoute form. ACFT is not one of its keys, so its value
            // reads as "".
            var route = Parse(Ini("SHOWROUTE;", "ATCROUTE;A B", "ACFT;B738"));
            Assert.IsType<ShowRouteIniFile>(route);
            Assert.Equal("A B", route.GetValue("ATCROUTE"));
            Assert.Equal("", route.GetValue("ACFT"));

            // The SHOWAIRWAY value is kept whole, "=" included, and STD stays as the raw text.
            var airway = Parse(Ini("SHOWAIRWAY;MAINID=42", "STD;202601021030"));
            Assert.IsType<ShowAirwayIniFile>(airway);
            Assert.Equal("MAINID=42", airway.GetValue("SHOWAIRWAY"));
            Assert.Equal("202601021030", airway.GetValue("STD"));
        }

        [Fact]
        public void MissingFileOrAPathWithoutDriveOrIniIsNoIniFile()
        {
            // Only the "C:\start.ini" file exists here, so the first path fails because the file
            // is missing. The next two fail on the path alone: one has no ":\", the other has no
            // ".ini".
            Ini("ADEP;EKCH");
            Assert.Null(Parse(Path.Combine(_dir, @"C:\missing.ini")));
            File.WriteAllText(Path.Combine(_dir, "start.ini"), "ADEP;EKCH");
            Assert.Null(Parse(Path.Combine(_dir, "start.ini")));
            File.WriteAllText(Path.Combine(_dir, @"C:\start.txt"), "ADEP;EKCH");
            Assert.Null(Parse(Path.Combine(_dir, @"C:\start.txt")));
        }

        [Fact]
        public void RepeatedKeyThrows()
        {
            // The same key in another case counts as a repeat. The exception comes out of
            // ParseIniFile itself, because Parse does not catch it.
            Assert.Throws<ArgumentException>(() => Parse(Ini("ADEP;EKCH", "adep;ESSA")));
        }

        /// <summary>
        /// ParseIniFile is private and static on clsMain, so it is reached through reflection.
        /// Invoke wraps any exception it throws in a TargetInvocationException.
        /// </summary>
        private static bool MainParses(string path) =>
            (bool)typeof(clsMain).GetMethod("ParseIniFile", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { path });

        [Fact]
        public void NormalIniSetsTheStartData()
        {
            // An empty ATCROUTE becomes "NEWROUTE". STD as yyyyMMddHHmm gives the date and time:
            // 202601021030 becomes 2026-01-02 10:30.
            Assert.True(MainParses(Ini("ADEP;EKCH", "DEST;ESSA", "FLIGHTLEVEL;350", "STD;202601021030", "ATCROUTE;", "OUTPUTDIR;" + _dir)));
            Assert.Equal(PPSData.FastroutingMode.Normal, StartData.StartUpMode);
            Assert.Equal("EKCH", StartData.StrAdep);
            Assert.Equal(350, StartData.ATCFlightLevel);
            Assert.Equal(new DateTime(2026, 1, 2, 10, 30, 0), StartData.STDDate);
            Assert.Equal("NEWROUTE", StartData.ATCRoute);
            Assert.Equal(_dir, StartData.OutputDir);

            // An eight-digit STD (MMddHHmm) is also accepted: 01021030 gives month 1. The year is
            // not checked here. SHOWAIRWAY's value becomes StartData.AirwayId.
            Assert.True(MainParses(Ini("SHOWAIRWAY;UN872", "STD;01021030")));
            Assert.Equal(PPSData.FastroutingMode.ShowAirway, StartData.StartUpMode);
            Assert.Equal("UN872", StartData.AirwayId);
            Assert.Equal(1, StartData.STDDate.Month);

            // The trailing "/" of the ATC route is cut off: "DCT HMS/" gives "DCT HMS".
            Assert.True(MainParses(Ini("SHOWROUTE;", "ATCROUTE;DCT HMS/", "ADEP;EKCH")));
            Assert.Equal(PPSData.FastroutingMode.ShowRoute, StartData.StartUpMode);
            Assert.Equal("DCT HMS", StartData.ATCRoute);
        }
    
        /// <summary>PPSData's FastroutingIniFactory writes a ShowRoute INI with the route on its SHOWROUTE line: the start takes that route.</summary>
        [Fact]
        public void ShowRouteIniOfTheIniFactoryCarriesItsRoute()
        {
            // ABCPILOT is one of the users that DomainInstallationFixture installs; Single fails
            // if it is missing or appears twice.
            var pilot = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            var factory = PPSData.FastroutingIniFactory.Instance();
            // The INI folder points into this test's temp folder. The finally block clears it
            // again, because the object Instance() returns is used after this test and _dir is
            // deleted in Dispose.
            factory.IniFileDir = new SelnoTix.Utility.ASIoUtility.ASDirectory(_dir, @"C:\fr", true);
            try
            {
                // The factory returns the INI path in quotes as a command-line argument. The
                // quotes are trimmed before the path is handed to ParseIniFile, and the route "HMS
                // DCT NOR" must come back unchanged.
                string args = factory.GetFastRoutingArgs(PPSData.FastroutingIniFactory.StartUpMode.ShowRoute, pilot, Guid.NewGuid(), "EKCH", "ESSA", 350,
                    new DateTime(2026, 1, 2, 10, 30, 0), "B738", new SelnoTix.Utility.ASIoUtility.ASDirectory(_dir), false, "", "HMS DCT NOR", "");
                Assert.True(MainParses(args.Trim('"')));
                Assert.Equal(PPSData.FastroutingMode.ShowRoute, StartData.StartUpMode);
                Assert.Equal(("EKCH", "HMS DCT NOR"), (StartData.StrAdep, StartData.ATCRoute));
            }
            finally
            {
                factory.IniFileDir = null;
            }
        }

        /// <summary>The routes list (under Xvfb) keeps routes of equal distance, shortest first, in their found order.</summary>
        [Fact]
        public void RoutesListShowsRoutesOfEqualDistance()
        {
            // Distances 20, 10, 20 must list as routes[1], routes[0], routes[2]. The sort by
            // distance is stable, and neither of the two equal routes is dropped.
            var routes = new[] { 20.0, 10.0, 20.0 }.Select(d => new AutorouteClasses.clsRoute { RouteDistance = d }).ToList();
            using (var form = new frmRoutes { Routes = routes })
            {
                Assert.Equal(0, LanraBexTests.Dismissing(form.Show));
                // Items are compared with the clsRoute objects themselves, so the list holds the
                // routes and not copies of their text.
                Assert.Equal(new[] { routes[1], routes[0], routes[2] }, ((ListBox)form.Controls.Find("_lstRoutes", false).Single()).Items.Cast<object>());
            }
        }

        /// <summary>
        /// The main path (under Xvfb): a Normal INI EKCH-ESSA over HMS and NOR, the main window opened as
        /// clsMain does it, the route drawn through the navaids, the map's layers toggled.
        /// </summary>
        [Fact]
        public void NormalIniOpensTheMapWithTheRouteDrawn()
        {
            // A fresh catalog name for each run keeps this test's navigation data apart from other
            // tests' catalogs.
            string catalog = "NAV2_" + Guid.NewGuid().ToString("N");
            _sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Points 1–2 become the airports EKCH and ESSA. Points 3–5 become VOR navaids: HMS and
            // NOR lie on the route, and OFF lies away from it.
            _sql.Execute(catalog, "INSERT INTO Point (Id, Latitude, Longitude, Identifier, ICAO, Name) VALUES (1, 55.618, 12.656, 'EKCH', 'EK', 'KASTRUP'), (2, 59.652, 17.919, 'ESSA', 'ES', 'ARLANDA')," +
                " (3, 56.5, 14.5, 'HMS', 'ES', ''), (4, 58.4, 16.0, 'NOR', 'ES', ''), (5, 57.3, 13.4, 'OFF', 'ES', '');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR) VALUES (1, 1, 'CPH', 1), (2, 2, 'ARN', 1); INSERT INTO VHFNavaid VALUES (1, 3, 1), (2, 4, 1), (3, 5, 1);");
            // The NAV2 connection is configured only inside this using block.
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(catalog)))
            {
                // The navigation data set is valid from today for 28 days, so the flight planned
                // now falls inside it.
                var navDataSet = new ENAVDataSet(catalog, DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "027", catalog);
                NAVDataHelper.Instance(navDataSet).NavigationDataHelperInstance = NavigationDataHelper.Instance(_sql.ConnectionString(catalog));
                ViewHandler.CurrentView = new PPSData.clsView();
                // Airports and user are cleared so that only the parse and the start fill them,
                // not an earlier test.
                StartData.ADEP = null;
                StartData.DEST = null;
                StartData.CurrentUser = null;
                MSettingsManager.Instance().SaveCurrentUserAppVarSetting("CurrentUser", "ABCPILOT"); // as the PPS login sets it
                Assert.True(MainParses(Ini("ADEP;EKCH", "DEST;ESSA", "FLIGHTLEVEL;350", "ATCROUTE;DCT HMS DCT NOR DCT", "USER;ABCPILOT")));
                StartData.NAVDataSet = navDataSet;
                StartData.BorderDataSet = new EBorderDataSet("B", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "027", _sql.ConnectionString(catalog));
                clsMain.Splash = new frmSplash();
                // StartData.CurrentUser was nulled above and is set again during the parse; its
                // account needs the CSV files before the map opens.
                FastRoutingAutorouteTests.AccountCsvFiles(StartData.CurrentUser);
                string errors = "";
                // A WinForms Timer ticks only while a message loop runs. It therefore fires inside
                // the modal loops that StartFastRouting and ShowLayers enter, and answers their
                // dialogs from there.
                using (var timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f =>
                    {
                        // Message box titles are collected as errors. Any open items dialog gets
                        // VORs unchecked and is confirmed.
                        if (f.GetType().Name.Contains("MessageBox")) { errors += f.Text; f.Close(); }
                        if (f is frmShowItems) { ((CheckBox)f.Controls.Find("chkVOR", true).Single()).Checked = false; ((Button)f.Controls.Find("btnOK", true).Single()).PerformClick(); }
                    });
                    timer.Start();
                    // StartFastRouting is private and static; it opens the main window and sets
                    // clsMain.MainForm.
                    typeof(clsMain).GetMethod("StartFastRouting", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                    var main = (frmMain)clsMain.MainForm;
                    Assert.Equal("", errors);
                    Assert.Equal(new[] { "EKCH", "HMS", "NOR", "ESSA" }, StartData.RouteObjects.Items.Select(i => i.Id));
                    // Both VOR positions and the midpoint of the HMS–NOR leg must differ from the
                    // water colour. A pixel halfway between the two VORs is non-water only if the
                    // leg between them is drawn.
                    foreach (var (lat, lon) in new[] { (56.5, 14.5), (58.4, 16.0), ((56.5 + 58.4) / 2, (14.5 + 16.0) / 2) })
                    {
                        var p = MapData.NewMapPoint(new clsPosition(lat, lon));
                        Assert.NotEqual(SelnoTix.Legacy.MapItems.Colors.WaterColor.ToArgb(), main.Map.Image.GetPixel(p.x, p.y).ToArgb());
                    }
                    // The VOR OFF, away from the route, is drawn as a map layer until the items dialog turns VORs off.
                    bool OffDrawn()
                    {
                        var p = MapData.NewMapPoint(new clsPosition(57.3, 13.4));
                        // A 9×9 pixel square (offsets −4 to +4) around OFF is searched, so a
                        // symbol drawn a little off the exact point still counts.
                        return Enumerable.Range(-4, 9).Any(dx => Enumerable.Range(-4, 9).Any(dy => main.Map.Image.GetPixel(p.x + dx, p.y + dy).ToArgb() != SelnoTix.Legacy.MapItems.Colors.WaterColor.ToArgb()));
                    }
                    Assert.True(OffDrawn());
                    // ShowLayers opens the dialog it is given. The timer unchecks chkVOR in it and
                    // presses OK, after which OFF must be gone from the map.
                    main.ShowLayers(new frmShowItems());
                    Assert.False(OffDrawn());
                    Assert.Equal("", errors);
                }
                // Dispose, not Close: closing ends the program (Application.Exit), which would close other tests' forms.
                clsMain.MainForm.Dispose();
                clsMain.Splash.Dispose();
            }
        }

        /// <summary>
        /// A ShowAirway INI (airway UN1 of the small airway network) started as clsMain does it: no
        /// ADEP or DEST, the airway drawn (UN1 by NEARO; UN2 by FARRO is not).
        /// </summary>
        [Fact]
        public void ShowAirwayIniDrawsTheAirway()
        {
            // Reuses the airway network of the autoroute tests; the pilot it returns is not needed
            // here.
            string catalog = FastRoutingAutorouteTests.AirwayNetwork(_sql, out _);
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(catalog)))
            {
                var navDataSet = new ENAVDataSet(catalog, DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "027", catalog);
                NAVDataHelper.Instance(navDataSet).NavigationDataHelperInstance = NavigationDataHelper.Instance(_sql.ConnectionString(catalog));
                ViewHandler.CurrentView = new PPSData.clsView();
                // No ADEP, DEST or ATC route is left over, since the ShowAirway start must work
                // without them.
                StartData.ADEP = StartData.DEST = null;
                StartData.StrAdep = StartData.StrDest = null;
                StartData.ATCRoute = null;
                // STD is the current UTC time in the 12-digit form, inside the data set's 28-day
                // validity.
                Assert.True(MainParses(Ini("SHOWAIRWAY;UN1", "STD;" + DateTime.UtcNow.ToString("yyyyMMddHHmm"), "USER;ABCPILOT")));
                StartData.NAVDataSet = navDataSet;
                StartData.BorderDataSet = new EBorderDataSet("B", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "027", _sql.ConnectionString(catalog));
                string errors = "";
                using (var timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => { errors += f.Text; f.Close(); });
                    timer.Start();
                    // ShowAirway runs inside the timer's using block, so any message box it opens
                    // is closed and recorded. Once the block ends the timer is disposed and no
                    // longer answers dialogs.
                    typeof(clsMain).GetMethod("ShowAirway", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                var main = (frmMain)clsMain.MainForm;
                Assert.Equal("", errors);
                bool Drawn(double lat, double lon)
                {
                    var p = MapData.NewMapPoint(new clsPosition(lat, lon));
                    return main.Map.Image.GetPixel(p.x, p.y).ToArgb() != SelnoTix.Legacy.MapItems.Colors.WaterColor.ToArgb();
                }
                // The midpoint of DEPPO (55.9, 13.2) to NEARO (57.5, 15.3) lies on UN1 and must be
                // drawn. The midpoint of DEPPO to FARRO (56.4, 17.6) lies on UN2 and must not be
                // drawn.
                Assert.True(Drawn((55.9 + 57.5) / 2, (13.2 + 15.3) / 2));
                Assert.False(Drawn((55.9 + 56.4) / 2, (13.2 + 17.6) / 2));
                main.Dispose();
                // These static airway flags are set back to false so later tests start with both
                // off.
                PPSData.FastroutingData.AWYData.AirwayAllDirections = PPSData.FastroutingData.AWYData.OtherLevels = false;
            }
        }
    }

    /// <summary>The autoroute dialog (under Xvfb) on a small airway network, for the installation's pilot.</summary>
    [Collection("NAV2 as configured")]
    public class FastRoutingAutorouteTests : IClassFixture<DomainInstallationFixture>, IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _sql;
        public FastRoutingAutorouteTests(DomainInstallationFixture installation, SqlServerFixture sql) { _sql = sql; }

        /// <summary>
        /// The small airway network in a new NAV2 catalog (DEPPO, then UN1 by NEARO (shorter) or UN2 by
        /// FARRO (a VOR), to ARRPO), for the installation's pilot with the account's CSV files.
        /// </summary>
        internal static string AirwayNetwork(SqlServerFixture _sql, out ASInterfaces.UserInterfaces.IUser pilot)
        {
            // Point ids 10–15 are DEPPO, NEARO, FARRO, ARRPO, ALPHA and BRAVO. UN1 runs 10→11→13
            // and UN2 runs 10→12→13, and only FARRO (12) is a VHF navaid. ALPHA and BRAVO lie
            // close to DEPPO, so a click there has several objects to choose from.
            string catalog = "NAV2_" + Guid.NewGuid().ToString("N");
            _sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            _sql.Execute(catalog, "INSERT INTO Point VALUES (1,55.618,12.656,'EKDK','','EKCH','EK','3','','KASTRUP'),(2,59.652,17.919,'ESAA','','ESSA','ES','5','','ARLANDA')," +
                "(10,55.9,13.2,'EKDK','','DEPPO','EK','3','',''),(11,57.5,15.3,'ESAA','','NEARO','ES','4','',''),(12,56.4,17.6,'ESAA','','FARRO','ES','4','',''),(13,59.3,17.5,'ESAA','','ARRPO','ES','5','','')," +
                "(14,55.8,13.4,'ESAA','','ALPHA','ES','3','',''),(15,56.0,13.0,'ESAA','','BRAVO','ES','3','','');" +
                "INSERT INTO Airport VALUES (1,1,'CPH',1,3600,1,17,1),(2,2,'ARN',1,3300,1,137,1); INSERT INTO Waypoint VALUES (10,10,'C',0),(11,11,'C',0),(13,13,'C',0),(14,14,'C',0),(15,15,'C',0); INSERT INTO VHFNavaid VALUES (1,12,1);" +
                "INSERT INTO Airway VALUES (1,'UN1'),(2,'UN2'); INSERT INTO AirwaySegment VALUES (1,1,1,10,11,0,'FL245','FL460','',''),(2,1,2,11,13,0,'FL245','FL460','',''),(3,2,1,10,12,0,'FL245','FL460','',''),(4,2,2,12,13,0,'FL245','FL460','','');");
            pilot = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            AccountCsvFiles(pilot);
            // The connection string is saved with "{0}" in place of the catalog name rather than
            // with this catalog.
            MSettingsManager.Instance().SaveSetting("PPS", "PPS8", "NAV2ConnectionString", _sql.ConnectionString("{0}"));
            // The map's data views are read for the current account: the current user as the PPS login sets it.
            MSettingsManager.Instance().SaveCurrentUserAppVarSetting("CurrentUser", pilot.UserName.UserName);
            return catalog;
        }

        /// <summary>
        /// The map EKCH to ESSA on a small airway network (DEPPO, then UN1 by NEARO (shorter) or UN2 by
        /// FARRO (a VOR), to ARRPO), opened as clsMain does it; Answer fills each dialog that opens meanwhile.
        /// </summary>
        private void OnMap(Action<Form> Answer, Action<frmMain> Body)
        {
            string catalog = AirwayNetwork(_sql, out var pilot);
            using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(catalog)))
            {
                var navDataSet = new ENAVDataSet(catalog, DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "027", catalog);
                NAVDataHelper.Instance(navDataSet).NavigationDataHelperInstance = NavigationDataHelper.Instance(_sql.ConnectionString(catalog));
                ViewHandler.CurrentView = new PPSData.clsView();
                // The start data is set directly, as a Normal INI EKCH–ESSA at FL350 with a new
                // route would set it, instead of parsing an INI.
                StartData.ADEP = StartData.DEST = null;
                StartData.StrAdep = "EKCH";
                StartData.StrDest = "ESSA";
                StartData.ATCRoute = "NEWROUTE";
                StartData.FlightLevel = 350;
                StartData.CurrentUser = pilot;
                StartData.NAVDataSet = navDataSet;
                // The via and not-via lists are static on frmMain, so they are emptied before the
                // run and again after it.
                frmMain.AutorouteViaList.Clear();
                frmMain.AutorouteNotViaList.Clear();
                StartData.BorderDataSet = new EBorderDataSet("B", DateTime.UtcNow.Date, DateTime.UtcNow.Date.AddDays(28), DateTime.UtcNow.Date, "027", _sql.ConnectionString(catalog));
                var main = new frmMain();
                clsMain.MainForm = main;
                string errors = "";
                using (var timer = new Timer { Interval = 200 })
                {
                    // Every form other than the main window is either a message box, closed and
                    // recorded, or a dialog handed to the caller's Answer.
                    timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != main).ToList().ForEach(f => { if (f.GetType().Name.Contains("MessageBox")) { errors += f.Text; f.Close(); } else Answer(f); });
                    timer.Start();
                    // LoadForm, Start and the test body all run inside the timer's using block, so
                    // dialogs opened by Body are answered too.
                    main.LoadForm();
                    main.Start();
                    Body(main);
                }
                frmMain.AutorouteViaList.Clear();
                frmMain.AutorouteNotViaList.Clear();
                Assert.Equal("", errors);
                main.Dispose();
            }
        }

        /// <summary>The account's SID/STAR closures and user waypoints files, made from their templates.</summary>
        internal static void AccountCsvFiles(ASInterfaces.UserInterfaces.IUser user)
        {
            string configuration = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetProgramDataDir(SelnoTix.Domain.ASInterfaces.SettingsInterfaces.PPSDataType.Configuration).Path;
            // PPS8CSV.CSV names the two account CSV files. Each gets a .csc template holding only
            // the shared header line.
            File.WriteAllText(Path.Combine(configuration, "PPS8CSV.CSV"), "SIDSTARAvlb.csv\r\nUserNav.csv\r\n");
            foreach (var csc in new[] { "SIDSTARAvlb", "UserNav" })
                File.WriteAllText(Path.Combine(configuration, csc + ".csc"), "ID;SID;PointId;Status;Remarks;Enabled;FromToApt;Rwy;DOW;ValidFrom;ValidTo;Remarks2\r\n");
            // The account's company data folder must exist before the map reads from it.
            Directory.CreateDirectory(PPS2CBSettings.get_CompanyDataDir(user.CurrentAccount));
        }

        /// <summary>
        /// Searches only the form's direct controls; Single throws if the button is missing.
        /// </summary>
        private static void Click(Form f, string Name) => ((Button)f.Controls.Find(Name, false).Single()).PerformClick();

        /// <summary>A user-defined waypoint entered as 000 30 00 W lies west of Greenwich.</summary>
        [Fact]
        public void UserDefinedWaypointAtZeroDegreesWestIsWest()
        {
            using (var f = new frmCreateUserDefinedWaypoint())
            {
                f.Show();
                foreach (var (name, text) in new[] { ("txtIdent", "MYWPT"), ("txtIcao", "EG"), ("LatDeg", "51"), ("LatMin", "30"), ("LatSec", "0"), ("LonDeg", "0"), ("LonMin", "30"), ("LonSec", "0"), ("cmbEW", "W") })
                    f.Controls.Find(name, false).Single().Text = text;
                Click(f, "btnOK");
                // 000° 30' 00" W must give −0.5. The W sign applies even when whole degrees are 0,
                // so the result is not 0.5.
                Assert.Equal(-0.5, f.Pos.Longitude, 6);
            }
        }

        [Fact]
        public void AutorouteFindsTheShortestRouteAndTheRoutesListShowsShortestFirst()
        {
            string viaNotVia = "";
            // A leading "-" in viaNotVia marks a not-via point. The dialog gets the id without the
            // dash, with optNotVia checked to match.
            OnMap(f => { if (f is frmAutorouteAddNew add) { add.txtId.Text = viaNotVia.TrimStart('-'); add.optNotVia.Checked = viaNotVia.StartsWith("-"); add.AcceptButton.PerformClick(); } }, main =>
            {
                main.StartAutoRoute();
                // With no via points, the one route found is the shorter UN1 by NEARO. Its text
                // ends at ARRPO, while the route objects also hold ESSA.
                Assert.Equal("EKCH, DEPPO, NEARO, ARRPO", main.AutorouteRoutes.Single().ToString());
                Assert.Equal(new[] { "EKCH", "DEPPO", "NEARO", "ARRPO", "ESSA" }, StartData.RouteObjects.Items.Select(i => i.Id));
                // Via ARRPO, not via NEARO (the via/not-via dialog): the longer airway; the routes list shows the two shortest first.
                foreach (var entry in new[] { "ARRPO", "-NEARO" })
                {
                    // viaNotVia must be set before each AddAutorouteViaNotVia call, because the
                    // dialog that call opens is answered with its current value.
                    viaNotVia = entry;
                    main.AddAutorouteViaNotVia();
                }
                main.StartAutoRoute();
                // 13 is ARRPO's point id and 11 is NEARO's, so the dialog answers reached the via
                // and not-via lists as point ids.
                Assert.Equal(new[] { 13 }, frmMain.AutoRouteStartData.ViaList.Select(p => p.PointId));
                Assert.Equal(new[] { 11 }, frmMain.AutoRouteStartData.NotViaList.Select(p => p.PointId));
                Assert.Equal("EKCH, DEPPO, FARRO, ARRPO", main.AutorouteRoutes.Last().ToString());
                Assert.Equal("FARRO", StartData.RouteObjects.Items[2].Id);
                using (var routes = new frmRoutes { Routes = main.AutorouteRoutes })
                {
                    routes.Show();
                    // The routes list shows both routes found, the shorter NEARO route first, even
                    // though the FARRO route was found last.
                    Assert.Equal(new[] { "EKCH, DEPPO, NEARO, ARRPO", "EKCH, DEPPO, FARRO, ARRPO" }, ((ListBox)routes.Controls.Find("_lstRoutes", false).Single()).Items.Cast<object>().Select(r => r.ToString()));
                }
                // Undo brings back the route that was in place before the second autoroute, the
                // one through NEARO.
                main.Undo();
                Assert.Equal("NEARO", StartData.RouteObjects.Items[2].Id);
            });
        }

        /// <summary>
        /// The route found, accepted (File > Accept route): SelnoTix.Legacy's result file in the start's output
        /// folder holds it in the start INI's lines, the ATC route from the first point to the last.
        /// </summary>
        [Fact]
        public void AcceptedRouteIsWrittenToTheOutputFolder()
        {
            // A separate temp folder serves as the start's output folder and is removed in finally
            // even when an assert fails.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fr-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                OnMap(f => { }, main =>
                {
                    StartData.OutputDir = dir;
                    main.StartAutoRoute();
                    main.AcceptRoute();
                });
                // The file repeats the start data and writes the airway between its points (DEPPO
                // UN1 NEARO UN1 ARRPO). FLIGHTLEVEL 350 comes from OnMap's StartData.FlightLevel.
                Assert.Equal(new[] { "ADEP;EKCH", "DEST;ESSA", "FLIGHTLEVEL;350", "ATCROUTE;DEPPO UN1 NEARO UN1 ARRPO" }, File.ReadAllLines(Path.Combine(dir, "ATCOUT.PPS")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Clicks on DEPPO (nearest of the navaids there, frmChooseObject), then on ARRPO, which DEPPO
        /// reaches by UN1 and UN2: frmChooseConnAwy's UN2 goes into the route; then FARRO found by id, a
        /// user-defined waypoint by lat/lon.
        /// </summary>
        [Fact]
        public void MapClicksPutTheChosenNavaidAndConnectingAirwayIntoTheRoute()
        {
            OnMap(f =>
            {
                if (f is frmFindNAV)
                {
                    // After pressing _btnFindSel the handler does not return, so it goes on to the
                    // list check below.
                    f.Controls.Find("_txtNAVId", false).Single().Text = "FARRO";
                    Click(f, "_btnFindSel");
                }
                if (f is frmCreateUserDefinedWaypoint)
                {
                    foreach (var (name, text) in new[] { ("txtIdent", "MYWPT"), ("txtIcao", "ES"), ("LatDeg", "58"), ("LatMin", "30"), ("LatSec", "0"), ("LonDeg", "17"), ("LonMin", "0"), ("LonSec", "0") })
                        f.Controls.Find(name, false).Single().Text = text;
                    Click(f, "btnOK");
                }
                // Any dialog with a direct lstObjects list box is answered there. frmChooseConnAwy
                // gets UN2, any other gets its first entry, and then cmdOk is pressed.
                var list = f.Controls.Find("lstObjects", false).OfType<ListBox>().SingleOrDefault();
                if (list == null) return;
                list.SelectedIndex = f is frmChooseConnAwy ? list.Items.IndexOf("UN2") : 0;
                Click(f, "cmdOk");
            }, main =>
            {
                // Left clicks on DEPPO and then ARRPO. The second click lets the airway dialog
                // join the two points by UN2.
                foreach (var (lat, lon) in new[] { (55.9, 13.2), (59.3, 17.5) })
                    main.Map_Clicked(new clsPosition(lat, lon), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // Find NAV and select FARRO: on UN2 from ARRPO, the one airway they share.
                main.FindNAV();
                // A user-defined waypoint at 58 30N 017 00E.
                main.CreateUserDefinedWaypoint();
                Assert.Equal(new[] { "EKCH", "DEPPO", "ARRPO", "FARRO", "MYWPT", "ESSA" }, StartData.RouteObjects.Items.Select(i => i.Id));
                // The first column of the route table holds one airway entry per route object, in
                // the same order as the ids above.
                Assert.Equal(new[] { "DCT", "DCT", "UN2", "UN2", "DCT", "DCT" }, StartData.RouteDataSet.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
                // The waypoint entered as 58° 30' 00" N must come back as 58.5.
                Assert.Equal(58.5, StartData.RouteObjects.Items[4].Position.Latitude, 6);
            });
        }
    }

    /// <summary>Navigation > ADEP/DEST WX/NOTAMs of the main window (under Xvfb), against the web-service stand-in.</summary>
    [Collection("WebServices")]
    public class FastRoutingWXNotamTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;
        public FastRoutingWXNotamTests(DomainInstallationFixture installation, WebServicesFixture ws) { _ws = ws; }

        private static string Body(Form form, string name) => form.Controls.Find(name, true).Single().Text;

        [Fact]
        public void AdepAndDestMenuItemsShowTheAirportsWeatherAndNotams()
        {
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR;admin\n");
            _ws.Put("airports.txt", "EDDH;HAM;Hamburg\nESGG;GOT;Goteborg Landvetter\n");
            _ws.Put("metar/EDDH.txt", "METAR EDDH 021020Z 24010KT 9999 FEW030 12/08 Q1015");
            _ws.Put("taf/ESGG.txt", "TAF ESGG 021100Z 0212/0312 22012KT 9999 BKN020");
            _ws.Put("notam/ESGG.txt", "A0002/26 NOTAMN ESGG RWY 03/21 CLSD");
            PPS2CBSettings.HTTPPath = _ws.Url;
            StartData.StrAdep = "EDDH";
            StartData.StrDest = "ESGG";
            StartData.CurrentUser = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            // As the program starts (clsMain.Main): no UI synchronization context on the forms' thread.
            var context = System.Threading.SynchronizationContext.Current;
            bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            // AutoInstall set to false keeps the new frmMain from installing a
            // WindowsFormsSynchronizationContext. With the current context also cleared, the web
            // calls run without a UI context, as they do when the program starts.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                using (var main = new frmMain())
                {
                    main.Show();
                    var nav = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Navigation");
                    string errors = "";
                    // Clicks the menu item, fails the test if the click took 20 s or more, and
                    // returns the newest WX/NOTAM form owned by the main window.
                    frmAPTWXNotam Open(string item)
                    {
                        var watch = System.Diagnostics.Stopwatch.StartNew();
                        nav.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
                        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "the web calls waited " + watch.Elapsed);
                        return main.OwnedForms.OfType<frmAPTWXNotam>().Last();
                    }
                    using (var timer = new Timer { Interval = 200 })
                    {
                        timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => { errors += f.Text; f.Close(); });
                        timer.Start();
                        using (var adep = Open("ADEP &WX/NOTAMs..."))
                        {
                            Assert.Contains("METAR EDDH", Body(adep, "txtWX"));
                            Assert.Equal("", Body(adep, "txtNOTAM").Trim());
                        }
                        using (var dest = Open("DEST W&X/NOTAMs..."))
                        {
                            Assert.Contains("TAF ESGG", Body(dest, "txtWX"));
                            Assert.Contains("RWY 03/21 CLSD", Body(dest, "txtNOTAM"));
                            // The DEST window's title ends with the airport code.
                            Assert.EndsWith("ESGG", dest.Text);
                        }
                    }
                    Assert.Equal("", errors);
                }
            }
            finally
            {
                // The saved context and AutoInstall are restored even when an assert fails, and
                // the airports are cleared for later tests.
                WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                StartData.StrAdep = StartData.StrDest = null;
            }
        }
    }
}
