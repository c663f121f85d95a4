/*
 * Exercises the settings, user validation, file formats and aircraft records of the legacy layer
 * against a fake application. Each test instance installs a GlobalState built from proxy fakes
 * whose settings put every folder under a temporary home directory. It also registers
 * TestSettingsAdapter, so local-machine settings come from a static dictionary, and Dispose
 * releases the state afterwards. Database tests take a fresh catalog from the shared
 * SqlServerFixture and point CONNECT_CB at it before they create the objects under test. Aircraft
 * records are zeroed byte arrays with values copied to fixed offsets.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ASInterfaces;
using ASInterfaces.UserInterfaces;
using Microsoft.Win32;
using SelnoTix.Domain.ASInterfaces.ApplicationInterface;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASIoUtility;
using Unity;
using Xunit;

namespace SelnoTix.Tests
{
    public class SelnoTixLegacyTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        private readonly SqlServerFixture _sql;
        /// <summary>
        /// This is an instance initializer, so it runs before the constructor for every test. xUnit
        /// creates one instance per test and calls Dispose when the test ends.
        /// </summary>
        private readonly GlobalState _state = Install();
        /// <summary>
        /// Static, so the whole run and every test in the class share one folder. The GUID suffix
        /// keeps separate runs apart.
        /// </summary>
        private static readonly string Home = Path.Combine(Path.GetTempPath(), "selnotix-005-" + Guid.NewGuid().ToString("N"));

        /// <summary>The registry adapter, with the local-machine AppVars (the SQL connection strings)
        /// answered from the test instead of throwing as PPS8 does.</summary>
        public class TestSettingsAdapter : PPS8SettingsAdapter, ISettingsAdapter
        {
            /// <summary>
            /// Static and shared. Each database test writes its CONNECT_CB entry before creating
            /// the objects that read it, and xUnit runs the tests of this class one at a time.
            /// </summary>
            public static readonly Dictionary<string, string> LocalMachine = new Dictionary<string, string>();
            /// <summary>
            /// Implemented explicitly, so only calls made through ISettingsAdapter reach the
            /// dictionary. A key with no entry returns Default.
            /// </summary>
            object ISettingsAdapter.GetLocalMachineAppVarSetting(string Key, string Default) => LocalMachine.TryGetValue(Key, out var v) ? v : Default;
        }

        /// <summary>An interface answered by name from a dictionary.</summary>
        private class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, object> _answers;
            private Fake(Dictionary<string, object> answers) : base(typeof(T)) { _answers = answers; }
            /// <summary>
            /// GetTransparentProxy returns an object typed as T, and every call on it goes to
            /// Invoke.
            /// </summary>
            public static T Of(Dictionary<string, object> answers) => (T)new Fake<T>(answers).GetTransparentProxy();
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // Answers are keyed by CLR member name, so property getters appear as "get_Name".
                // A member with no entry throws KeyNotFoundException from the indexer.
                object answer = _answers[call.MethodName];
                // An answer of type Func<object[], object> is called with the call's arguments;
                // any other answer is returned as it stands. No out arguments are passed back.
                return new ReturnMessage(answer is Func<object[], object> f ? f(call.Args) : answer, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>A fake application on the home folder and the test settings adapter, until Dispose.</summary>
        internal static GlobalState Install()
        {
            // CreateDirectory does nothing when the folder already exists, so every instance can
            // call it.
            Directory.CreateDirectory(Home);
            // The temp communications folder is the home itself, program files sit beneath it, and
            // shared data goes under Shared by requested name. The file-location and ini tests
            // assert paths built from these values.
            var settings = Fake<IDomainSettings>.Of(new Dictionary<string, object>
            {
                ["get_TempCommunicationsFolder"] = new ASDirectory(Home),
                ["get_ProgramFilesPath"] = new ASDirectory(Path.Combine(Home, "Program Files")),
                ["GetSharedDataDir"] = (Func<object[], object>)(a => new ASDirectory(Path.Combine(Home, "Shared", a[0].ToString()))),
            });
            var generic = Fake<IGenericManagersRepository>.Of(new Dictionary<string, object> { ["get_ApplicationSettings"] = settings });
            // Settings are reached through application, then generic manager repository, then
            // ApplicationSettings, and the fakes answer exactly that chain.
            var state = new GlobalState(Fake<IASApplication>.Of(new Dictionary<string, object> { ["get_GenericManagerRepository"] = generic }));
            // Registered on every install, so the service locator resolves ISettingsAdapter to the
            // test adapter.
            ASServiceLocator.Services.RegisterType<ISettingsAdapter, TestSettingsAdapter>();
            return state;
        }

        public SelnoTixLegacyTests(SqlServerFixture sql) { _sql = sql; }

        public void Dispose() => _state.Dispose();

        [Theory]
        [InlineData("200", SettingsLegacyTypes.PPS8)]
        [InlineData("100", SettingsLegacyTypes.PrePPS8)]
        public void SettingIsWrittenAndReadBackInEachMode(string registryMode, SettingsLegacyTypes mode)
        {
            // CreateSubKey opens the key with write access, creating it if needed. Writing under
            // HKLM needs rights to change the machine registry.
            var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\SELNOTIX");
            object previous = key.GetValue("SettingsLegacyType");
            // "200" is expected to select PPS8 and "100" to select PrePPS8. The old value was read
            // first so the finally block can put it back.
            key.SetValue("SettingsLegacyType", registryMode);
            try
            {
                Assert.Equal(mode, MSettingsManager.Instance().GetSettingsLegacyType());

                MSettingsManager.Instance().SaveSetting("PPS", "Test" + registryMode, "Key", "Value " + mode);
                // Section and key are saved in one case and read in another, so lookups must
                // ignore case in both modes. A key that is missing returns the default.
                Assert.Equal("Value " + mode, MSettingsManager.Instance().GetSetting("PPS", "TEST" + registryMode, "key", "none"));
                Assert.Equal("none", MSettingsManager.Instance().GetSetting("PPS", "Test" + registryMode, "Missing", "none"));
            }
            finally
            {
                // The mode is machine-wide: the next tests run in the one they found.
                if (previous == null) key.DeleteValue("SettingsLegacyType", false); else key.SetValue("SettingsLegacyType", previous);
                key.Dispose();
            }
        }

        /// <summary>Settings read on two threads at once (as the dispatch's uploads do) all come back.</summary>
        [Fact]
        public void SettingsAreReadOnTwoThreadsAtOnce()
        {
            MSettingsManager.Instance().SaveSetting("PPS", "TestThreads", "Key", "Value");
            // Two tasks make 200 reads each, and All stops with false at the first wrong value.
            var readers = Enumerable.Range(0, 2).Select(_ => System.Threading.Tasks.Task.Run(() =>
                Enumerable.Range(0, 200).All(i => "Value".Equals(MSettingsManager.Instance().GetSetting("PPS", "TestThreads", "Key", "none"))))).ToArray();
            // Result waits for each task. An exception in a read would surface here as an
            // AggregateException.
            Assert.All(readers, r => Assert.True(r.Result));
        }

        [Fact]
        public void LocalMachineSettingsOtherThanServerNavConnectThrowInPPS8()
        {
            // Created directly rather than through the locator, so this is the base adapter.
            var adapter = new PPS8SettingsAdapter();
            Assert.Equal("FALSE", adapter.GetLocalMachineAppVarSetting("USESERVERNAVCONNECT"));
            Assert.Throws<NotSupportedException>(() => adapter.GetLocalMachineAppVarSetting("CONNECT_CB"));
        }

        /// <summary>
        /// Each row pairs a company ValidTo string and an active flag with a password to try and
        /// the status expected. The stored password is "Secret", so the upper-case attempt passing
        /// and "wrong" failing show that the comparison ignores case.
        /// </summary>
        [Theory]
        [InlineData("active", "999999999999", true, "SECRET", CBUser.UserStatus.VALID)]
        [InlineData("active", "999999999999", true, "wrong", CBUser.UserStatus.USER_PASSWORD_INVALID)]
        [InlineData("inactive", "999999999999", false, "secret", CBUser.UserStatus.USER_ACCOUNT_INACTIVE)]
        [InlineData("closed", "000000000000", true, "secret", CBUser.UserStatus.COMPANY_ACCOUNT_CLOSED)]
        [InlineData("expired", "202001010000", true, "secret", CBUser.UserStatus.COMPANY_ACCOUNT_TIMEOUT)]
        [InlineData("valid", "209912312359", true, "secret", CBUser.UserStatus.VALID)]
        public void CBUserIsValidatedFromItsDatabaseRow(string name, string validTo, bool active, string password, CBUser.UserStatus expected)
        {
            // A GUID-named catalog for each case keeps the rows of different cases apart.
            string catalog = "brarafen_" + Guid.NewGuid().ToString("N");
            _sql.CreateCatalog(catalog, "SelnoTix.Legacy/schema/brarafen.sql");
            _sql.Execute(catalog, "INSERT INTO CBCompanies (PPSName, ThreeLetterICAOCode, ValidTo) VALUES ('ACME', 'ACM', @v)", new SqlParameter("@v", validTo));
            _sql.Execute(catalog, "INSERT INTO CBUsers (UserName, PPSName, Password, ActiveUser) VALUES ('JDOE', 'ACME', 'Secret', @a)", new SqlParameter("@a", active));
            TestSettingsAdapter.LocalMachine["CONNECT_CB"] = _sql.ConnectionString(catalog);

            // The lower-case name must match the upper-case row, and the ICAO code comes from the
            // company row that shares its PPSName.
            var user = new CBUser("jdoe");

            Assert.Equal("ACM", user.ThreeLetterICAOCode);
            Assert.Equal(expected, user.Validate(password));
        }

        [Fact]
        public void UrlTokenIsValidOnceAndPortalCodeNeedsThePassword()
        {
            string catalog = "brarafen_" + Guid.NewGuid().ToString("N");
            _sql.CreateCatalog(catalog, "SelnoTix.Legacy/schema/brarafen.sql");
            _sql.Execute(catalog, "INSERT INTO CBUsers (UserName, PPSName, Password, Code) VALUES ('JDOE', 'ACME', 'Secret', 'C0DE')");
            TestSettingsAdapter.LocalMachine["CONNECT_CB"] = _sql.ConnectionString(catalog);
            Guid token = Guid.NewGuid();

            // The token is stored for the user. The first check accepts it and the second refuses
            // it, so a token is good only once.
            Assert.True(Validation.WriteIDToDb(ref token, "JDOE"));
            Assert.True(Validation.ValidateURLRequest(token.ToString()));
            Assert.False(Validation.ValidateURLRequest(token.ToString()));
            // GetCode returns the user's Code column only when the password matches, ignoring
            // case, and null otherwise.
            Assert.Equal("C0DE", Validation.GetCode("JDOE", "SECRET"));
            Assert.Null(Validation.GetCode("JDOE", "wrong"));
        }

        [Fact]
        public void RecalcFileIsWrittenAndReadBack()
        {
            // FL and pax are shorts, so the expected array below boxes them as (short). A boxed
            // int 90 would not equal a boxed short 90.
            var route = new RecalcRoute { ATCIdent = "ABC123", PPSName = "ACME", Acft = "C172", Route = "EKCH DCT ESSA", FL = 90, Fuel = 120.5, pax = 3 };
            route.DEST.Ident = "ESSA";
            route.DEST.ELEV = 137;
            route.ATCValues[0] = new ATC { ATCField = "RMK", ATCData = "TCAS, RVSM" };
            string file = Path.Combine(Home, "recalc.csv");
            route.WriteRecalcFile(file);

            var read = new RecalcRoute();
            read.ReadRecalcFile(file);

            Assert.Equal(new object[] { "ABC123", "ACME", "C172", "EKCH DCT ESSA", (short)90, 120.5, (short)3 }, new object[] { read.ATCIdent, read.PPSName, read.Acft, read.Route, read.FL, read.Fuel, read.pax });
            Assert.Equal("ESSA", read.DEST.Ident);
            Assert.Equal(137, read.DEST.ELEV);
            Assert.Equal("TCAS, RVSM", read.ATCValues[0].ATCData);
        }

        [Fact]
        public void FuelFillsTheTanksInRecordOrderUpToEachMaximum()
        {
            // A zeroed 1000-byte record with two tank names and their float maximums, 100 and 200,
            // placed at the offsets this test uses.
            byte[] record = new byte[1000];
            System.Text.Encoding.ASCII.GetBytes("LEFT").CopyTo(record, 99);
            BitConverter.GetBytes(100f).CopyTo(record, 109);
            System.Text.Encoding.ASCII.GetBytes("RIGHT").CopyTo(record, 129);
            BitConverter.GetBytes(200f).CopyTo(record, 139);
            var configuration = new clsAcftConfiguration(record);
            var tanks = configuration.GetFuelStations();

            // Tanks fill in record order: LEFT takes its full 100, and RIGHT takes the remaining
            // 150.
            configuration.TotalFuel = 250;

            Assert.Equal(new[] { 100.0, 150.0 }, tanks.Select(t => t.WeightKg));
            // 301 exceeds the combined maximum of 300 and throws. The earlier 250 stays in place,
            // as the last assert shows.
            Assert.Throws<TotalFuelWeightExceededException>(() => configuration.TotalFuel = 301);
            Assert.Equal(250, configuration.GetTotalFuel());
        }

        [Fact]
        public void RouteFileDecimalsAreReadBackUnscaled()
        {
            var route = new RecalcRoute();
            route.RoutePoints.Add(new RoutePoint { Ident = "EKCH", LegNAME = "DCT", LegCourse = 123.5, RemainingFuel = 1500.5 });
            string file = Path.Combine(Home, "route.csv");
            // The same file is read twice, once by path and once as text through LoadRouteData.
            // Both must give back 123.5 and 1500.5 unchanged.
            route.WriteRouteFile(file);

            var read = new RecalcRoute();
            read.ReadRouteFile(file);
            var loaded = new RecalcRoute();
            loaded.LoadRouteData(File.ReadAllText(file));

            Assert.Equal(new[] { 123.5, 1500.5 }, new[] { read.RoutePoints[0].LegCourse, read.RoutePoints[0].RemainingFuel });
            Assert.Equal(new[] { 123.5, 1500.5 }, new[] { loaded.RoutePoints[0].LegCourse, loaded.RoutePoints[0].RemainingFuel });
        }

        [Fact]
        public void TenCrewGetTwoPilotsFiveCabinAttendantsAndThreeMore()
        {
            byte[] record = new byte[1000];
            // Only the crew count "10" is written. The expected stations are filled in order: two
            // pilots, then five cabin attendants, then three additional crew.
            System.Text.Encoding.ASCII.GetBytes("10").CopyTo(record, 34);

            var stations = new clsAcftConfiguration(record).GetCrewStations();

            Assert.Equal(new[] { "Pilot", "Co-Pilot" }.Concat(Enumerable.Repeat("Cabin Att.", 5)).Concat(Enumerable.Repeat("Add. Crew", 3)), stations.Select(s => s.Name));
        }

        /// <summary>
        /// Three stations of 10 seats each hold 15 passengers. With the priorities "1","1","2" the
        /// test expects 10, 5, 0, and with "A","A","B" it expects 5, 5, 5.
        /// </summary>
        [Theory]
        [InlineData("1", "1", "2", new[] { 10, 5, 0 })]
        [InlineData("A", "A", "B", new[] { 5, 5, 5 })]
        public void PassengerTotalIsSeatedWhenStationsShareAPriority(string first, string second, string third, int[] expected)
        {
            byte[] record = new byte[1000];
            string[] priorities = { first, second, third };
            for (int n = 0; n < 3; n++)
            {
                // Stations lie 44 bytes apart, each with its name, a short seat count and a
                // priority string at the same relative places.
                System.Text.Encoding.ASCII.GetBytes("ROW" + n).CopyTo(record, 99 + n * 44);
                BitConverter.GetBytes((short)10).CopyTo(record, 107 + n * 44);
                System.Text.Encoding.ASCII.GetBytes(priorities[n]).CopyTo(record, 113 + n * 44);
            }
            var configuration = new clsAcftConfiguration(record);

            configuration.TotalPax = 15;

            Assert.Equal(expected, configuration.GetPaxStations().Select(s => s.ActualPaxNb));
        }

        [Fact]
        public void AircraftEditorIniFileHoldsTheGivenValues()
        {
            var account = new LegacyPPSAccount(1, "ACM", true, "ACME", new ASDirectory(Path.Combine(Home, "ACME")));
            // The ini takes its directories from the fake settings: Shared\Assets for the
            // aircraft, the home for temp files, and Program Files for the PDF tool.
            var ini = new PPSAcftStandAloneIniFile(new LegacyPPSUser(1, "jdoe", "pw", account, true), "C172");

            string path = ini.Save(false, false);
            string file = File.ReadAllText(path);

            // Four lines, each ended by Environment.NewLine; the empty last element adds the final
            // one. The directory values end with a backslash.
            Assert.Equal(string.Join(Environment.NewLine,
                "AcftName;C172",
                "AcftDirectoryPath;" + Path.Combine(Home, "Shared", "Assets") + "\\",
                "TempDirectoryPath;" + Home + "\\",
                "PdfProgram;" + Path.Combine(Home, "Program Files") + "Flightplanning\\PDFUTILITIES.EXE", ""), file);
            Assert.Equal("ACFT.CFG", Path.GetFileName(path));
        }

        [Fact]
        public void FileLocationsResolveUnderTheHomePath()
        {
            // The home path comes from the fake's TempCommunicationsFolder.
            Assert.Equal(Home, PPSFileSystem.GetHomepath());
            Assert.Equal(Path.Combine(Home, "PPSToTrayFiles"), MFileLocationsManager.Instance().PPS2PDFTempDir());
            Guid flight = Guid.NewGuid();
            // Asking for the directory also creates it, which the last assert checks.
            string dir = MFileLocationsManager.Instance().EROPSCommDir(flight);
            Assert.Equal(Path.Combine(Home, "EROPSAlts Communication", flight.ToString()), dir);
            Assert.True(Directory.Exists(dir));
        }
    }
}
