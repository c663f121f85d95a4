/*
 * Tests FlightDataCompletionEngine against a freshly made account. The constructor writes
 * Users.xml and the PPS8 path settings under a unique temp root, then starts the application so
 * the test user can be found. Each test writes the account's CSV lists or registers settings and
 * ERA handlers, runs one stage or filler type, and checks the flight specification or the main-log
 * text. Pre fillers run before the calculation, while Post fillers and the document fillers work
 * on a calculated log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASConfiguration;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ManagerFactory;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using Unity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// The flight data completion engine and its fillers over a new account's files.
    /// </summary>
    public class FlightDataFillerTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        private readonly SqlServerFixture m_Sql;
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "FlightFillers_" + Guid.NewGuid().ToString("N"));
        private readonly GlobalState m_State = new GlobalState();
        private readonly ASInterfaces.UserInterfaces.IUser m_User;
        private readonly string m_AccountDir;

        public FlightDataFillerTests(SqlServerFixture sql)
        {
            m_Sql = sql;
            // The account name gets eight random upper-case hex characters, so accounts from
            // different test instances do not collide.
            string account = "FIL" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            var configuration = Directory.CreateDirectory(Path.Combine(m_Root, "ProgramData", "Configuration")).FullName;
            m_AccountDir = Directory.CreateDirectory(Path.Combine(m_Root, "Shared", account)).FullName;
            File.WriteAllText(Path.Combine(configuration, "Users.xml"),
                $"<Users><Account Id='2' ICAO='FIL' Name='{account}' Path='{m_AccountDir}'><User Id='8' Name='FILLPILOT' Password='#c2VjcmV0'/></Account></Users>");
            // The path settings are saved before StartApplication runs, so the started application
            // resolves the account under this test's root.
            foreach (var (key, value) in new[] { ("ProgramFilesPath", Path.Combine(m_Root, "ProgramFiles")), ("ProgramDataPath", Path.Combine(m_Root, "ProgramData")),
                         ("SharedDataPath", Path.Combine(m_Root, "Shared")), ("AppVersionPath", "SelnoTixTests\\" + Path.GetFileName(m_Root)) })
                MSettingsManager.Instance().SaveSetting("PPS", "PPS8", key, value);
            EApplication.StartApplication(MManagerFactory.Instance);
            m_User = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "FILLPILOT");
        }

        public void Dispose() => m_State.Dispose();

        /// <summary>
        /// Only OYABC and type C525 match rows in the account lists below. The departure time is
        /// the source of the date of flight in item 18.
        /// </summary>
        private EFlightSpecification Flight() => new EFlightSpecification(m_User, Guid.Empty)
        {
            AircraftState = (EAircraftState)new EAircraft { Type = new EAircraftType { ICAOId = "C525" }, TailNumber = "OYABC" }.CreateStateObject(),
            FLTNumber = "ABC123",
            Flightlevel = 300,
            DepartureTime = new DateTime(2024, 2, 1, 10, 0, 0)
        };

        private static EFlightLog Log(EFlightSpecification spec, string mainLog) =>
            new EFlightLog(spec) { MainLogContent = new EFlightLogFileContent { MainlogFileContent = mainLog } };

        // Before the calculation only the Pre fillers run (the aircraft's open MEL items, the
        // strictest restriction, the route above the MEL ceiling invalid); the ATC item 18 is
        // completed only by PostFillData.
        [Fact]
        public void PreFillDataRunsThePreFillersAndPostFillDataThePostOnes()
        {
            // Fifteen semicolons pad every line with empty trailing columns.
            string empty = new string(';', 15);
            File.WriteAllLines(Path.Combine(m_AccountDir, "mel.csv"), new[] { "Reg;Type;Dep;Dest;Item;Remarks;Description;Limitation;Pax;Etops;EtopsMin;AddFuel" + empty,
                "OYABC;;;;21-1;PACK 1;Pack inop;MAX FL250;8;N;;3" + empty, ";C525;;;34-2;TCAS;;;10;;;2" + empty, "OYXYZ;;;;30-1;ICE;;MAX FL100;;;;" + empty });
            var spec = Flight();
            var engine = new FlightDataCompletionEngine(m_User);
            engine.SetupDefaultFillers();

            engine.PreFillData(spec);
            Assert.Equal(new[] { "21-1", "34-2" }, spec.MelSpecification.MelLimitations.Select(l => l.MelItemNo).OrderBy(n => n));
            Assert.Equal(8, spec.MelSpecification.PaxLimit.Value);
            Assert.Equal(250, spec.MelSpecification.MaxFlightLevel.Value);
            Assert.Equal(5, spec.MelSpecification.AddFuelDeviation.Value);
            Assert.False(spec.MelSpecification.EtopsAllowed.Value);
            Assert.False(spec.MelSpecification.MaxDestRouteFlightLevel.Valid);
            Assert.DoesNotContain("DOF/", spec.ATCOtherInfoItem18.ToString());

            engine.PostFillData(spec);
            // The date of flight is written as two-digit year, month and day from DepartureTime.
            Assert.Contains("DOF/240201", spec.ATCOtherInfoItem18.ToString());
        }

        // The recalculated log is prepared for upload: the footer's upload reason filled in and,
        // unless the pilot skipped signing, the user's signature added to flight and main log.
        [Theory]
        [InlineData(ESignatureSignoffMethodType.DefaultSignature, true)]
        [InlineData(ESignatureSignoffMethodType.SkippedByPilot, false)]
        public void PreparationDocSignsTheLogAndFillsTheFooter(ESignatureSignoffMethodType signoff, bool signed)
        {
            string tempDir = EApplication.GenericInstance.ApplicationSettings.GetUserTempDir().Path;
            Directory.CreateDirectory(tempDir);
            // The bytes 1, 2, 3 are "AQID" in Base64, the value expected in the signature block
            // and on the specification.
            File.WriteAllBytes(Path.Combine(tempDir, "signature.png"), new byte[] { 1, 2, 3 });
            var spec = Flight();
            spec.SignatureSignoffMethod = signoff;
            spec.UploadReason = "NEWP";
            // The %PPS_UREASON% placeholder in the footer is replaced by the upload reason.
            var log = Log(spec, "@@DEP EKCH\r\nREASON %PPS_UREASON%");

            new FlightDataCompletionEngine(m_User).GetAndFillData(FillerDataTypes.PreparationDoc, spec, log);

            Assert.Contains("REASON NEWP", log.MainLogContent.MainlogFileContent);
            // The signature block is added only when the sign-off method is not SkippedByPilot.
            Assert.Equal(signed, log.MainLogContent.MainlogFileContent.Contains("@@STARTSIGNATURE\r\nAQID\r\n@@ENDSIGNATURE"));
            Assert.Equal(signed ? "AQID" : null, spec.SignatureAsBase64);
        }

        // The dispatch log is addressed to the recipients of every e-mail rule naming the flight,
        // the best match first.
        [Fact]
        public void EmailFillerAddressesTheMainLog()
        {
            var dir = Directory.CreateDirectory(Path.Combine(m_AccountDir, "Configuration")).FullName;
            // The header row is followed by three rules: one with blank keys that matches any
            // flight, one for OYABC, and one for OYXYZ that does not match. The OYABC rule's
            // recipients come first, and the address it shares with the catch-all rule appears
            // only once, joined with semicolons.
            File.WriteAllLines(Path.Combine(dir, "email.csv"), new[] { "Reg;Type;Dep;Dest;To;6;7;8;9;10;11;12;13;14",
                ";;;;ops@abc.dk;;;;;;;;;", "OYABC;;;;crew@abc.dk ops@abc.dk;;;;;;;;;", "OYXYZ;;;;other@abc.dk;;;;;;;;;" });
            var spec = Flight();
            var log = Log(spec, "@@DEP EKCH");

            new FlightDataCompletionEngine(m_User).GetAndFillData(FillerDataTypes.Email, spec, log);

            Assert.Contains("@@MAILRECIPIENTS crew@abc.dk;ops@abc.dk", log.MainLogContent.MainlogFileContent);
            Assert.Contains("@@MAILSUBJECT ABC123 DEP-DEST", log.MainLogContent.MainlogFileContent);
        }

        // Settings answering true for the filing and ERA preferences only.
        private class FilingSettings : System.Runtime.Remoting.Proxies.RealProxy
        {
            public FilingSettings() : base(typeof(IUserSettings)) { }
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                var type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                object value = type == typeof(bool) ? (object)new[] { "get_UseEnRouteAlternate", "get_IncludeEETInRemarks" }.Contains(call.MethodName)
                    : type.IsValueType ? Activator.CreateInstance(type) : null;
                return new System.Runtime.Remoting.Messaging.ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void UserSettingsDecideEraAndFilingOfTheFlight()
        {
            // The proxy is registered in the service locator, where SetUserSettingsData resolves
            // the user settings.
            ASServiceLocator.Services.RegisterInstance(typeof(IUserSettings), new FilingSettings().GetTransparentProxy());
            var spec = Flight();
            spec.IncludeSIDSTARInATCRoute = true;

            new FlightDataCompletionEngine(m_User).SetUserSettingsData(spec);

            Assert.True(spec.IsERAFlight);
            Assert.True(spec.IncludeEETInATCRemarks);
            // The flag was set to true beforehand, but the settings overwrite it, because the
            // proxy answers false.
            Assert.False(spec.IncludeSIDSTARInATCRoute);
        }

        // The ERA search of the flight: here every airport but ESGG lies within its area.
        private class EraArea : IEERAHandler, IEFlightDataFillerHandler
        {
            public IEnumerable<IAirport> GetUserERAAirports(List<IAirport> airportList) => airportList.Where(a => a.Identifier != "ESGG");
            public IEnumerable<IAirport> GetUserERAAirports_NoRunwayLengthFilter(List<IAirport> airportList) => GetUserERAAirports(airportList);
            public IEnumerable<IAirport> GetERAAirports(string searchString) => Enumerable.Empty<IAirport>();
            public IEnumerable<IAirport> GetERAAirports_NoRunwayLengthFilter(string searchString) => Enumerable.Empty<IAirport>();
            public ICoordinate GetDecisionPosition() => null;
            public ASPoint GetDecisionPoint() => null;
        }

        // An ERA flight gets the first of the account's en-route alternates for it that the ERA
        // search accepts; a flight without ERA keeps none.
        [Theory]
        [InlineData(true, "ENGM")]
        [InlineData(false, null)]
        public void EnrouteAlternateFromTheAccountsListWithinTheEraArea(bool eraFlight, string eraAirport)
        {
            string catalog = "NAV2_" + Guid.NewGuid().ToString("N");
            // Each run gets its own NAV2 catalog built from the schema, holding the two airports
            // used below.
            m_Sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            m_Sql.Execute(catalog, "INSERT INTO Point (Id, Latitude, Longitude, Identifier, ICAO, MagneticVariation, Name) VALUES " +
                "(1, 57.663, 12.280, 'ESGG', 'ES', '3', 'LANDVETTER'), (2, 60.194, 11.100, 'ENGM', 'EN', '2', 'GARDERMOEN');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR, LongestRunwayLength) VALUES (1, 1, 'GOT', 1, 108), (2, 2, 'OSL', 1, 118);");
            // The account lists ESGG and then ENGM for OYABC. The handler rejects ESGG, so ENGM is
            // the first one accepted.
            File.WriteAllLines(Path.Combine(m_AccountDir, "eraalt.csv"), new[] { "Reg;Type;Dep;Dest;Airports;6;7;8;9;10;11", "OYABC;;;;ESGG ENGM;;;;;;" });
            var spec = Flight();
            spec.IsERAFlight = eraFlight;

            // The configured NAV2 points at this catalog only for the duration of the fill.
            using (ASRouteTests.UseAsConfiguredNAV2(m_Sql.ConnectionString(catalog)))
                new FlightDataCompletionEngine(m_User).GetAndFillData(FillerDataTypes.EnrouteAlternate, spec, null, new EraArea());

            // A flight without ERA gets no airport, so the identifier is null.
            Assert.Equal(eraAirport, spec.ERAAirport?.Identifier);
        }
    }
}
