/*
 * Checks the PPSData readers and writers against input built in code inside a temporary folder
 * made for each test. The inputs are fixed-width stored route lines, semicolon CSV files with and
 * without a .csc schema, aircraft files of 1000-byte records, NAT track files and headers,
 * restricted-airspace shapes and the Fastrouting.ini start file. Each test runs the reader or
 * writer and compares parsed fields or written lines. The installation fixture supplies the
 * configuration folder, and schema files must be written there before a CSV is loaded. Two further
 * classes delete a route from a freshly created database table and read a flight's aircraft
 * through the web service fixture.
 */
using System;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using PPSData;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// xUnit builds one instance per test, so each test gets its own empty temporary folder, which
    /// Dispose removes; only the installation fixture is shared across the class.
    /// </summary>
    public class PPSDataTests : IDisposable, IClassFixture<DomainInstallationFixture>
    {
        private readonly DomainInstallationFixture m_Installation;
        public PPSDataTests(DomainInstallationFixture installation) => m_Installation = installation;

        /// <summary>
        /// The folder is created as the instance is constructed; the GUID in "N" format (32 hex
        /// digits, no hyphens) keeps the folders of parallel or repeated runs apart.
        /// </summary>
        private readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PPSData_" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// The recursive flag also removes files left inside, such as the .old copy a CSV save
        /// leaves behind.
        /// </summary>
        public void Dispose() => Directory.Delete(m_Dir, true);

        /// <summary>
        /// Minimal IUser for the Fastrouting test; its name "ABCPILOT" is what the USER line of the
        /// written ini is expected to show.
        /// </summary>
        class User : IUser
        {
            public long Id => 1;
            public IUserName UserName { get; } = new EUserName("ABCPILOT");
            public string UserNameString => "ABCPILOT";
            public IUserLicense UserLicense => null;
            public string Password => "";
            public string EncodedPassword => "";
            public IAccount CurrentAccount { get; set; }
            public bool IsValid => true;
        }

        // A stored route line is parsed field by field and written back unchanged.
        [Fact]
        public void StoredRouteLineReadAndWrittenBack()
        {
            // F pads each value with spaces on the right to its field width, so the concatenation
            // rebuilds a fixed-column record; a value longer than its width would not be cut and
            // would shift every later column.
            string F(string v, int w) => v.PadRight(w);
            // The 15-wide field "EKCHEGLL01A1" is split by the reader into route name, type and
            // variant, and "  812" is the distance field; the second of the three 10-wide date
            // fields is the one read as ValidFrom.
            var line = F("EKCH", 5) + F("EGLL", 5) + F("EKCHEGLL01A1", 15) + F("330", 5) + F("EKBI", 5) + F("200", 5) + F("EGSS", 5) + F("150", 5)
                + F("MAIN ROUTE", 30) + F("250", 5) + F("390", 5) + F("1234567", 10) + F("20240101", 10) + F("20240115", 10) + F("20241231", 10)
                + F("2402", 10) + F("", 20) + "  812" + "0 " + Guid.NewGuid() + " 0 " + F("LANGO1A", 8) + " " + F("OTMET1H", 8);
            // The header part is padded to 320 characters and the route text to 678, so the line
            // is 998 characters long; Route is read back without its trailing spaces, yet the
            // write-back must restore them.
            line = F(line, 320) + F("LANGO UL620 OTMET", 678);
            var item = new ClsRouteListItem(line);
            // Route name, type and variant come from one slice: the first ten characters, then one
            // character each; "  812" is parsed as the number 812.
            Assert.Equal(("EKCH", "EGLL", "EKCHEGLL01", "A", "1", "330", 812d), (item.Adep, item.Dest, item.RouteName, item.RouteType, item.RouteVariant, item.Flightlevel, item.Dist));
            Assert.Equal(new DateTime(2024, 1, 15), item.ValidFrom);
            Assert.Equal("LANGO UL620 OTMET", item.Route);
            // For the round trip to match, GetStoredRouteFileLine must rebuild every column,
            // including the padding and the GUID.
            Assert.Equal(line, item.GetStoredRouteFileLine());
        }

        // UserNav.csv: a user waypoint written from the list and read back with its position.
        [Fact]
        public void UserWaypointWrittenAndReadBack()
        {
            var file = new FileInfo(Path.Combine(m_Dir, "usernav.csv"));
            const string columns = "ID;FIR;Freq;Lat;Lon;Var;Type;Name;NotInUse;Remark\r\n";
            // The schema is looked up under the name usernav.csc in the installation's
            // configuration folder, so it is written there before the save; the data file starts
            // with the same header.
            File.WriteAllText(Path.Combine(m_Installation.Root, "ProgramData", "Configuration", "usernav.csc"), columns);
            File.WriteAllText(file.FullName, columns);
            // Worked position: 55.5 degrees becomes N55:30.0 (0.5 × 60 = 30.0 minutes) and 12.25
            // becomes E012:15.0, with longitude degrees padded to three digits. The ICAO set after
            // construction, not the "EKCH" argument, lands in the second column.
            var wp = new clsUDWPData("MYWP1", "HOME", 2, 55.5, 12.25, 0, "U", "EKCH", "") { ICAO = "EKDK" };
            new UDWPCSVFile().saveCSV(file, new[] { wp }.ToList());
            // Index 1 is the first data line, under the header.
            Assert.Equal("MYWP1;EKDK;0;N55:30.0;E012:15.0;2;U;HOME;;", File.ReadAllLines(file.FullName)[1]);
            var csv = new UDWPCSVFile();
            csv.loadCSV(file);
            // Read back through the table (GetUDWPList's position parse waits for SelnoTix.Legacy.NavItems' clsPosition to read "N55:30.0").
            var row = csv.CSVDataset.Tables[0].Rows.Cast<System.Data.DataRow>().Single();
            // Skip(1) passes over the table's leading column, which is not written to the file
            // (compare the 11 dropped in the SID/STAR test); the next eight columns are the file's
            // fields, read back as strings.
            Assert.Equal(new object[] { "MYWP1", "EKDK", "0", "N55:30.0", "E012:15.0", "2", "U", "HOME" }, row.ItemArray.Skip(1).Take(8).ToArray());
        }

        // SIDSTARAvlb.csv: a row added to the semicolon file, saved (a .old copy kept) and read back.
        [Fact]
        public void SidStarAvailabilityRowWrittenAndReadBack()
        {
            // The schema (.csc) comes from the configuration folder, written from the embedded default.
            var resources = new System.Resources.ResourceManager("PPSData.Resources", typeof(CSVFile).Assembly);
            // Schema and data templates come from the PPSData assembly's embedded resources. The
            // data file gets one EKCH row, so the table holds one row before the test adds a
            // second.
            File.WriteAllText(Path.Combine(m_Installation.Root, "ProgramData", "Configuration", "sidstaravlb.csc"), resources.GetString("sidstaravlbcsc"));
            var path = Path.Combine(m_Dir, "sidstaravlb.csv");
            File.WriteAllText(path, resources.GetString("sidstaravlbcsv") + "EKCH;ALL;ALL;SID;True;;;;;;\r\n");
            var csv = new CSVFile();
            csv.loadCSV(new FileInfo(path));
            var row = csv.CSVDataset.Tables[0].NewRow();
            // Twelve values: the first goes into the leading column that saveCSV leaves out, and
            // the other eleven become the eleven fields of the written line.
            var values = new object[] { 11, "EKCH", "LANGO1A", "LANGO", "SID", "False", "EGLL", "22R", "1234567", "", "", "closed" };
            row.ItemArray = values;
            csv.CSVDataset.Tables[0].Rows.Add(row);
            // saveCSV writes back to the same file loadCSV read.
            csv.saveCSV();
            // The backup is accepted either as path + ".old" or as any file in the folder whose
            // name contains ".old".
            Assert.True(File.Exists(path + ".old") || Directory.GetFiles(m_Dir, "*.old*").Any());
            Assert.Equal("EKCH;LANGO1A;LANGO;SID;False;EGLL;22R;1234567;;;closed", File.ReadAllLines(path)[2]);
            var back = new CSVFile();
            back.loadCSV(new FileInfo(path));
            Assert.Equal(2, back.CSVDataset.Tables[0].Rows.Count);
            // CSCDescription is indexed like the table's columns, leading column included, so
            // index 3 is the fourth column's schema description.
            Assert.Equal("Point identifier, or ALL", back.CSCDescription[3]);
            // Rows[1] is the added row; column 2 holds the value that followed "EKCH" in the list.
            Assert.Equal("LANGO1A", back.CSVDataset.Tables[0].Rows[1][2]);
        }

        // SIDSTARAvlb.csv in the older five-column layout: loading gives it the newer columns.
        [Fact]
        public void SidStarAvailabilityFileInTheOlderLayoutLoaded()
        {
            // Single throws unless exactly one installed user is named ABCPILOT.
            var user = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            string configuration = Path.Combine(m_Installation.Root, "ProgramData", "Configuration");
            const string columns = "AptId;SIDSTARId;PtId;Toa;Open\r\n";
            File.WriteAllText(Path.Combine(configuration, "PPS8CSV.CSV"), "SIDSTARAvlb.csv\r\n");
            File.WriteAllText(Path.Combine(configuration, "SIDSTARAvlb.csc"), columns);
            // The data file lives in the company data directory of the user's current account,
            // which is created if absent.
            string path = Path.Combine(Directory.CreateDirectory(SelnoTix.Legacy.PPS2CBSettings.get_CompanyDataDir(user.CurrentAccount)).FullName, "SIDSTARAvlb.csv");
            File.WriteAllText(path, columns + "EKCH;LANGO1A;LANGO;SID;False\r\n");

            // Single requires Load to yield exactly one record from the one data line.
            var closure = new clsSIDSTARAvlbCSV(user).Load().Single();

            Assert.Equal(("EKCH", "LANGO1A", "LANGO", false, ""), (closure.AptId, closure.SIDSTARId, closure.PtId, closure.Open, closure.Rwy));
            // Loading rewrites the file in the newer layout: the five-field row gains six empty
            // fields, eleven in all. Rwy reads as empty because the old row had no such column.
            Assert.Equal("EKCH;LANGO1A;LANGO;SID;False;;;;;;", File.ReadAllLines(path)[1]);
        }

        // An aircraft file of 1000-byte records: name and tail from record 1, ident from record 2,
        // cruise speed from the level table (record 10) and speed table (record 12).
        [Fact]
        public void AircraftFileRead()
        {
            // Twelve records of 1000 bytes; record n begins at byte offset (n − 1) × 1000.
            var data = new byte[12 * 1000];
            void Text(int record, int start, string s) => System.Text.Encoding.ASCII.GetBytes(s).CopyTo(data, (record - 1) * 1000 + start);
            // BitConverter writes the short in the machine's byte order, which the reader is
            // expected to match.
            void Short(int record, int pos, short v) => BitConverter.GetBytes(v).CopyTo(data, (record - 1) * 1000 + pos);
            Text(1, 99, "BOEING 737-800");
            Text(1, 212, "OYABC");
            Text(2, 0, "B738");
            short[] levels = { 100, 200, 300, 370 }, speeds = { 280, 400, 450, 460 };
            // Levels sit 30 bytes apart from offset 99 of record 10, and speeds 40 bytes apart
            // from offset 99 of record 12; entry i of one table pairs with entry i of the other.
            for (int i = 0; i < 4; i++) { Short(10, 99 + i * 30, levels[i]); Short(12, 99 + i * 40, speeds[i]); }
            var file = Path.Combine(m_Dir, "OYABC.ac6");
            File.WriteAllBytes(file, data);

            var acft = new clsAcftData();
            // LoadByteArray only returns the bytes; the test slices them into Configurations keyed
            // 1 to 12, the record numbers the getters use.
            var bytes = acft.LoadByteArray(file);
            for (int i = 1; i <= 12; i++)
                acft.Configurations.Add(i, new clsAcftConfiguration(bytes.Skip((i - 1) * 1000).Take(1000).ToArray()));
            Assert.Equal(("BOEING 737-800", "OYABC", "B738"), (acft.GetName(), acft.GetTailnumber(), acft.GetIdent()));
            // 250 is 50 from level 200 and 50 from level 300; the tie goes to the higher level,
            // giving 450. 400 is nearest 370, giving 460.
            Assert.Equal(450, acft.GetCruiseSpeed(250));
            Assert.Equal(460, acft.GetCruiseSpeed(400));
        }

        // A NAT track file: one row per track line, the NAR line's routes as rows too and kept on its track.
        [Fact]
        public void NatTrackFileLoaded()
        {
            var file = Path.Combine(m_Dir, "TRACKE.PPS");
            File.WriteAllText(file, "A 59/20 60/30 61/40 62/50 PRAWN\r\nNAR N123A N125B-\r\nB 58/20 59/30 60/40 61/50 PIDSO\r\n");
            var tracks = new clsNATFile().Load(file);
            // Results keep file order: the NAR line's two routes follow track A as entries of
            // their own, with IDs prefixed "NAR ".
            Assert.Equal(new[] { "NAT TRACK A", "NAR N123A", "NAR N125B", "NAT TRACK B" }, tracks.Select(t => t.ID));
            Assert.Equal(new[] { "59/20", "60/30", "61/40", "62/50", "PRAWN" }, tracks[0].NATPoints);
            // The same two NAR routes are also attached to the track above them, track A.
            Assert.Equal(2, tracks[0].NATNAR.NATList.Count);
        }

        // The cruise speed is taken at the filled level nearest the request (the higher one on a tie).
        [Fact]
        public void AircraftCruiseSpeedAtTheNearestLevel()
        {
            var data = new byte[12 * 1000];
            short[] levels = { 100, 200, 300, 370 }, speeds = { 280, 400, 450, 460 };
            for (int i = 0; i < 4; i++)
            {
                // Offsets 9 × 1000 and 11 × 1000 are the starts of records 10 and 12, the level
                // and speed tables used in AircraftFileRead.
                BitConverter.GetBytes(levels[i]).CopyTo(data, 9 * 1000 + 99 + i * 30);
                BitConverter.GetBytes(speeds[i]).CopyTo(data, 11 * 1000 + 99 + i * 40);
            }
            var acft = new clsAcftData();
            for (int i = 1; i <= 12; i++)
                acft.Configurations.Add(i, new clsAcftConfiguration(data.Skip((i - 1) * 1000).Take(1000).ToArray()));
            // 210 is nearest 200 (400), 290 nearest 300 (450) and 360 nearest 370 (460).
            Assert.Equal((400, 450, 460), (acft.GetCruiseSpeed(210), acft.GetCruiseSpeed(290), acft.GetCruiseSpeed(360)));
        }

        // A NAT header whose times follow a space ("DEC 15 0100Z"), or whose day comes before the month ("15 DEC/0100Z"), gives the validity period.
        [Fact]
        public void NatHeaderWithSpaceSeparatedTimesRead()
        {
            var nat = new clsNATFile();
            // LoadNATHeader returns true when it parses the header. "DEC 15 0100Z" gives month 12,
            // day 15, hour 1; the "TO" part gives hour 8.
            Assert.True(nat.LoadNATHeader("(NAT-1/3 TRACKS FLS 310/390 INCLUSIVE\r\nDEC 15 0100Z TO DEC 15 0800Z\r\nPART ONE OF THREE PARTS-"));
            Assert.Equal((12, 15, 1, 12, 15, 8), (nat.ValidFrom.Month, nat.ValidFrom.Day, nat.ValidFrom.Hour, nat.ValidTo.Month, nat.ValidTo.Day, nat.ValidTo.Hour));
            // The same instance is reused, so this second header must overwrite both times to
            // yield the same values.
            Assert.True(nat.LoadNATHeader("(NAT-1/3 TRACKS FLS 310/390 INCLUSIVE\r\n15 DEC/0100Z TO 15 DEC/0800Z\r\nPART ONE OF THREE PARTS-"));
            Assert.Equal((12, 15, 1, 12, 15, 8), (nat.ValidFrom.Month, nat.ValidFrom.Day, nat.ValidFrom.Hour, nat.ValidTo.Month, nat.ValidTo.Day, nat.ValidTo.Hour));
        }

        // A CSV file without a .csc schema keeps its header line when saved.
        [Fact]
        public void CsvWithoutSchemaKeepsItsHeaderWhenSaved()
        {
            var path = Path.Combine(m_Dir, "noschema.csv");
            File.WriteAllText(path, "ID;NAME;LAT\r\nMYWP1;HOME;55.5\r\n");
            var csv = new CSVFile();
            csv.loadCSV(new FileInfo(path));
            csv.saveCSV();
            // With no schema, the first line is kept as the header and written back, so the file
            // is unchanged after load and save.
            Assert.Equal(new[] { "ID;NAME;LAT", "MYWP1;HOME;55.5" }, File.ReadAllLines(path));
        }

        // A route's joining DCTs do not make it differ from the same fixes without them.
        [Fact]
        public void StoredRouteWithDctIsTheSameUniqueRoute()
        {
            // The DCT tokens must not count, so both routes give the same UniqueRoute.
            Assert.Equal(new clsStoredRoute { Route = "LANGO KEMAX ALS" }.UniqueRoute, new clsStoredRoute { Route = "LANGO DCT KEMAX DCT ALS" }.UniqueRoute);
        }

        // A restricted airspace of two parts is drawn as its larger part; an implausibly large one is not drawn.
        [Fact]
        public void RestrictedAirspaceDrawnAsItsLargestPart()
        {
            // Geography WKT lists longitude before latitude, and SRID 4326 is WGS 84.
            SelnoTix.NavigationDatabase.Entity.ERestrictedAirspace Airspace(string wkt) => new SelnoTix.NavigationDatabase.Entity.ERestrictedAirspace(1, "EKR1", "R1", 100, 0,
                Microsoft.SqlServer.Types.SqlGeography.STGeomFromText(new System.Data.SqlTypes.SqlChars(wkt), 4326), SelnoTix.NavigationDatabase.Entity.RestrictedAirspaceType.RESTRICTED);
            // Two squares: one 0.1 by 0.1 degrees near longitude 12, and one 1 by 1 degree at
            // longitudes 10 to 11, which is the larger.
            var two = Airspace("MULTIPOLYGON(((12 55, 12.1 55, 12.1 55.1, 12 55.1, 12 55)), ((10 55, 11 55, 11 56, 10 56, 10 55)))");
            var shape = PPSData.FastroutingData.RestrAreaData.GetMapShape(two);
            // The shape follows the larger ring: five positions (the closing point repeated)
            // spanning longitudes 10 to 11, labelled with the "R1" argument.
            Assert.Equal(("R1", 5, 10d, 11d), (shape.LabelText, shape.Positions.Count, shape.Positions.Min(p => p.Longitude), shape.Positions.Max(p => p.Longitude)));
            Assert.True(PPSData.FastroutingData.RestrAreaData.IsValidShape(two));
            // A 120 by 80 degree polygon must be rejected.
            Assert.False(PPSData.FastroutingData.RestrAreaData.IsValidShape(Airspace("POLYGON((-60 -40, 60 -40, 60 40, -60 40, -60 -40))")));
        }

        // Fastrouting.ini carries the start data; the argument is its quoted path.
        [Fact]
        public void FastroutingIniWrittenWithTheStartData()
        {
            var factory = FastroutingIniFactory.Instance();
            // IniFileDir decides where Fastrouting.ini is written, so it is pointed at the test
            // folder.
            factory.IniFileDir = new ASDirectory(m_Dir);
            // STD is written as yyyyMMddHHmm, so the 14:05 departure ends the 12-digit value with
            // 1405.
            var args = factory.GetFastRoutingArgs(FastroutingIniFactory.StartUpMode.Normal, new User(), Guid.Empty, "EKCH", "EGLL", 350,
                new DateTime(2024, 3, 15, 14, 5, 0), "OYABC", new ASDirectory(m_Dir), true, "EKBI EGSS", "", "");
            var ini = Path.Combine(m_Dir, "Fastrouting.ini");
            // The returned argument is the ini path in double quotes, so a path with spaces stays
            // one command-line argument.
            Assert.Equal("\"" + ini + "\"", args);
            var lines = File.ReadAllLines(ini);
            // The lines must come in exactly this order. ATCROUTE reads NewRoute although no route
            // text is passed, and the EROPS list is the "EKBI EGSS" argument.
            Assert.Equal(new[] { "UniqueId;" + Guid.Empty, "ADEP;EKCH", "DEST;EGLL", "FLIGHTLEVEL;350", "STD;202403151405", "ACFT;OYABC",
                "ATCROUTE;NewRoute", "OUTPUTDIR;" + m_Dir, "ISEROPSFLIGHT;True", "EROPSAIRPORTLIST;EKBI EGSS", "USER;ABCPILOT" }, lines);
        }
    }
}

namespace SelnoTix.Tests
{
    /// <summary>
    /// Each test creates its own catalog from the Routes schema script, so row IDs start fresh.
    /// </summary>
    public class PPSDataRoutesTableTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture m_Sql;
        public PPSDataRoutesTableTests(SqlServerFixture sql) => m_Sql = sql;

        // A route deleted from the list goes from the TELREREX Routes table by its ID; the others stay.
        [Fact]
        public void RouteDeletedFromTheRoutesTable()
        {
            string catalog = "telrerex_" + Guid.NewGuid().ToString("N");
            m_Sql.CreateCatalog(catalog, "PPSData/schema/TELREREX_Routes.sql");
            // The test relies on the two inserts receiving IDs 1 and 2.
            m_Sql.Execute(catalog, "INSERT INTO Routes (ValidForNavCycle, ValidationError, Dist) VALUES ('2402', '', 81.2)");
            m_Sql.Execute(catalog, "INSERT INTO Routes (ValidForNavCycle, ValidationError, Dist) VALUES ('2402', '', 50)");
            // DeleteFromDB reaches its database through the CONNECT_TELREREX setting, so the
            // setting is pointed at the new catalog before the delete.
            SelnoTix.Legacy.SelnoTixSettings.SaveSelnoTixSetting("CONNECT_TELREREX", m_Sql.ConnectionString(catalog));

            // Only Id is set; the row with ID 1 is the one removed.
            new ClsRouteListItem { Id = 1 }.DeleteFromDB();

            // A MIN(ID) of 2 and a count of 1 show that row 1 went and row 2 stayed.
            Assert.Equal(2, m_Sql.Scalar(catalog, "SELECT MIN(ID) FROM Routes"));
            Assert.Equal(1, m_Sql.Scalar(catalog, "SELECT COUNT(*) FROM Routes"));
        }
    }
}

namespace SelnoTix.Tests
{
    /// <summary>
    /// Joins the WebServices collection, so these tests do not run in parallel with the other
    /// classes in that collection, which also change the service base URL.
    /// </summary>
    [Collection("WebServices")]
    public class PPSDataTelrerexTests : IClassFixture<WebServicesFixture>, IClassFixture<DomainInstallationFixture>
    {
        private readonly WebServicesFixture m_Ws;
        /// <summary>
        /// The installation fixture is requested only so the installation exists; it is not stored.
        /// </summary>
        public PPSDataTelrerexTests(WebServicesFixture ws, DomainInstallationFixture installation) => m_Ws = ws;

        // The aircraft of a flight is the REG/ of its latest filed FPL (TELREREX service) that has an .ac6 file.
        [Fact]
        public void FlightAircraftFromTheLatestFiledFlightPlan()
        {
            var user = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            // Registers ABCPILOT with the web service fixture so calls made as that user are
            // accepted.
            m_Ws.Put("users.txt", "ABCPILOT;secret;ABCAIR\n");
            ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser = user; // signed in, as a program run is
            SelnoTix.Legacy.MSettingsManager.Instance().SetCurrentAccount(user.CurrentAccount);
            var assets = Directory.CreateDirectory(SelnoTix.Legacy.PPS2CBSettings.get_AssetsDir()).FullName;
            // An all-zero 1000-byte OYABC.ac6 in the assets folder is enough, since only a
            // registration that has an .ac6 file is taken.
            File.WriteAllBytes(Path.Combine(assets, "OYABC.ac6"), new byte[1000]);
            string old = SelnoTix.Legacy.PPS2CBSettings.HTTPPath;
            // HTTPPath is a static setting; the finally block restores it so later tests reach
            // their own URL.
            SelnoTix.Legacy.PPS2CBSettings.HTTPPath = m_Ws.Url;
            try
            {
                using (var telrerex = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetTELREREXService())
                    Assert.True(telrerex.Send(user, "(FPL-ABC123-IS -B738/M-SDFGRW/S -EKCH1200 -N0450F350 DCT -EGLL0100 -REG/OYABC DOF/261214)", 7));
                // The list item carries the same Id 7, which ties it to the filed plan.
                Assert.Equal("OYABC", FlightListMethods.GetFPLAcft(user, new SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.FPLListItem { Id = 7, ATCId = "ABC123" }));
            }
            finally { SelnoTix.Legacy.PPS2CBSettings.HTTPPath = old; }
        }
    }
}
