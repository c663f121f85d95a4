/*
 * Drives the crew-briefing upload code against the local service fixture: reading tagged values
 * from a main log, the recalc-route and FMS handlers, the two-phase flight-log upload, the tray
 * log and the e-mail described by a file. The fixture records each request under its kept folder
 * and can return canned answers per operation from answers, which the tests write before
 * uploading. Assertions then read the recorded request files. Both classes take the installed
 * users from DomainInstallationFixture and point the static HTTPPath at their own service fixture
 * in the constructor. The second class has its own fixture, so its kept folder holds only its own
 * requests.
 */
using System;
using System.IO;
using System.Linq;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Entity;
using ASConfiguration;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>Crew-briefing uploader: main-log values and the uploads through the back-end stand-in.</summary>
    [Collection("WebServices")]
    public class CBFlightlogUploaderTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        /// <summary>
        /// The log holds a one-line tag with its value after the tag on the same line, a block
        /// between STARTFMSTEXT and END, and a STARTOPEN block that never ends. Lines are separated
        /// by CRLF.
        /// </summary>
        internal const string Mainlog = "@@FMSUPLOAD ARINC\r\n@@STARTFMSTEXT\r\nRTE EKCH ESSA\r\nFL350\r\n@@END\r\n@@STARTOPEN\r\nno end";
        private readonly WebServicesFixture _ws;

        public CBFlightlogUploaderTests(DomainInstallationFixture installation, WebServicesFixture ws)
        {
            _ws = ws;
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR\n");
            // This is set and not restored: every test in the class uploads to this fixture.
            PPS2CBSettings.HTTPPath = _ws.Url;
        }

        [Fact]
        public void SnabelValueAndBlockAreReadFromTheMainlog()
        {
            // A one-line tag returns the rest of its line.
            Assert.Equal("ARINC", MainlogHelperClass.GetSnabelValueFromMainlog("FMSUPLOAD", Mainlog));
            // A block returns the lines between its start tag and @@END, joined with CRLF, without
            // the marker lines.
            Assert.Equal("RTE EKCH ESSA\r\nFL350", MainlogHelperClass.GetSnabelValueFromMainlog("FMSTEXT", Mainlog));
            // A tag absent from the log gives an empty string, while a block with no @@END throws
            // CBFlightUploadException.
            Assert.Equal("", MainlogHelperClass.GetSnabelValueFromMainlog("ETOPS", Mainlog));
            Assert.Throws<CBFlightUploadException>(() => MainlogHelperClass.GetSnabelValueFromMainlog("OPEN", Mainlog));
        }

        [Fact]
        public void RecalcRouteIsUploadedAsXml()
        {
            // This is the account of the ABCPILOT user that the users.txt line names, so the
            // fixture accepts its calls.
            var account = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT").CurrentAccount;
            var data = new CBUploadMainLogData { MainLog = Mainlog, FlightInfo = new FlightInfo { PPSName = "ABCAIR", FlightLogID = "ABC123", STD = "202612140600", MissionID = 1 },
                RecalcRouteObject = new RecalcRoute { ATCIdent = "ABC123", AcftTail = "OYABC", Route = "EKCH M611 ESSA" } };
            // DoWork returns a task; Result waits for it, and the outcome must be Success.
            Assert.Equal(CBUploadResult.Success, new RecalcRouteFlightUploadHandler().DoWork(account, data).Result);
            // The request is recorded as an XML file under kept with UploadRecalcRoute in its
            // path, and one such file must carry the tail number.
            Assert.Contains(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept"), "*.xml", SearchOption.AllDirectories).Where(f => f.Contains("UploadRecalcRoute")),
                f => File.ReadAllText(f).Contains("OYABC"));
            // The FMS provider is checked before anything is sent.
            Assert.Equal("FMS Upload data in mainlog is missing", new FMSFlightUploadHandler().DoWork(account, data).ErrorDescription);
        }

        // The two phases: AddFlight gives the flight info, the FMS and recalc-route handlers send
        // their parts, and the flight is committed with the id crew briefing gives back.
        [Fact]
        public void FlightlogIsUploadedInTwoPhases()
        {
            // These are canned replies. AddFlight echoes the flight identity, and PPS8CommitFlight
            // reports success with crew-briefing id 4711.
            _ws.Put("answers/PPS2CB/AddFlight.xml", "<PPSName>ABCAIR</PPSName><FlightLogID>ABC123</FlightLogID><STD>202612140600</STD>");
            _ws.Put("answers/PPS2CB/PPS8CommitFlight.xml", "<TypeOfUpload>Commit</TypeOfUpload><Result>Success</Result><CBFlightLogIdInt>4711</CBFlightLogIdInt>");
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            // ScheduleFlightId 42 and OptimizedRouteId 9 let the asserts find these values in the
            // AddFlight and commit requests.
            var spec = new EFlightSpecification(user, Guid.Empty) { ScheduleFlightId = 42 };
            spec.FlightRoute = new EFlightRoute(new EAirport(1, new EPoint(1, 55, 12, "", "", "EKCH", "EK", "0", "", "EKCH")),
                new EAirport(2, new EPoint(2, 59, 18, "", "", "ESSA", "ES", "0", "", "ESSA")), "M611") { OptimizedRouteId = 9 };
            // The main log content comes from LogContent, so the recalc and route texts are in the
            // form the uploader reads back.
            var log = new EFlightLog(spec) { MainLogContent = LogContent(Mainlog) };

            var result = new PPS8CBFlightlogUploader { CurrentUser = user }.UploadFlightlog(log);

            Assert.True(result.Result == CBUploadResult.Success, result.ResultMessage + result.ErrorDescription);
            // The committed id is the one taken from the canned commit answer.
            Assert.Equal(4711, result.FlightlogIdInt);
            string Kept(string op) => File.ReadAllText(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept", "PPS2CB", op)).Single());
            Assert.Contains("<ScheduledFlightId>42</ScheduledFlightId>", Kept("AddFlight"));
            Assert.Contains("<OptimizedRouteId>9</OptimizedRouteId>", Kept("PPS8CommitFlight"));
            // The FMS block from the main log reaches the fms folder with its spaces written as +.
            Assert.Contains("RTE+EKCH+ESSA", File.ReadAllText(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept", "fms")).Single()));
        }

        // Recalc and route files as RecalcRoute writes them, so that the uploader reads them back.
        internal static EFlightLogFileContent LogContent(string mainlog)
        {
            // The ATC ident equals the flight log id in the canned AddFlight answer.
            var recalc = new RecalcRoute { ATCIdent = "ABC123", Route = "EKCH M611 ESSA" };
            // Temporary files are needed because RecalcRoute writes to a path; their text is then
            // read back into the content object.
            string recalcFile = Path.GetTempFileName(), routeFile = Path.GetTempFileName();
            recalc.WriteRecalcFile(recalcFile);
            recalc.WriteRouteFile(routeFile);
            return new EFlightLogFileContent { MainlogFileContent = mainlog, RecalcFileContent = File.ReadAllText(recalcFile), RouteFileContent = File.ReadAllText(routeFile) };
        }

        // The tray log names the flight NUMBER-ADEP-ADES with the aircraft's maximum take-off mass
        // in whole pounds and the STD as yyyyMMddHHmm; the user info is saved after it.
        [Fact]
        public void TrayLogEntryIsUploadedForTheFlight()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { FLTNumber = "ABC123", DepartureTime = new DateTime(2026, 12, 14, 6, 0, 0) };
            // A maximum take-off mass of 79015.8 kg is 79015.8 × 2.20462 ≈ 174200.0 lb, which is
            // sent as 174200.
            spec.AircraftState = (EAircraftState)new EAircraft { Name = "OY-ABC", TailNumber = "OYABC",
                Type = new EAircraftType { ICAOId = "B738", MaxTakeOffMass = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Kilogram>(79015.8) } }.CreateStateObject();
            spec.DepartureAirport = new EAirport(1, new EPoint(1, 55, 12, "", "", "EKCH", "EK", "0", "", "EKCH"));
            spec.DestinationAirport = new EAirport(2, new EPoint(2, 59, 18, "", "", "ESSA", "ES", "0", "", "ESSA"));

            // The tray log and then the user info are sent, and each is recorded once in its own
            // operation folder.
            new PPS8CBFlightlogUploader().UploadTraylog(new EFlightLog(spec));

            string sent = File.ReadAllText(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept", "PPS2CB", "UploadTrayLog")).Single());
            // The flight name is the number, departure and destination joined with dashes. The
            // surrounding > and < make it match a whole element value.
            Assert.Contains(">ABC123-EKCH-ESSA<", sent);
            Assert.Contains(">174200<", sent);
            Assert.Contains(">202612140600<", sent);
            Assert.Single(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept", "PPS2CB", "SaveUserInfo")));
        }

        // The e-mail file gives the addresses and subject line by line, then the body; a
        // "program:" line in it names the sending program.
        [Fact]
        public void EmailDescribedByATextFileIsSent()
        {
            // The current account must be set before sending, because the e-mail is sent for that
            // account.
            PPS2CBSettings.SetCurrentAccount(EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT").CurrentAccount);
            string file = Path.Combine(_ws.DataFolder, "mail.txt");
            // Two addresses come first, then the subject, then a program line, then the body, each
            // on its own CRLF line.
            File.WriteAllText(file, "ops@abc.example\r\npilot@abc.example\r\nUnderfuel ABC123\r\nprogram: FastRouting\r\nABC123 EKCH-ESSA is underfuelled.\r\n");

            new VBNameSpaceSucks.ASEmailer().Email(file);

            // The request goes to SendEmailWithMachineAndAppName and is recorded once under that
            // operation.
            string sent = File.ReadAllText(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept", "PPS2CB", "SendEmailWithMachineAndAppName")).Single());
            Assert.Contains(">ops@abc.example<", sent);
            // The program line's value, without its "program:" label, is sent as the application
            // name.
            Assert.Contains(">FastRouting<", sent);
            Assert.Contains("is underfuelled.", sent);
        }
    }
    /// <summary>A flight log whose recalc data cannot be read is not committed (own stand-in, so nothing is kept beside the other uploads).</summary>
    [Collection("WebServices")]
    public class CBFlightlogUploaderRecalcTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public CBFlightlogUploaderRecalcTests(DomainInstallationFixture installation, WebServicesFixture ws)
        {
            _ws = ws;
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR\n");
            PPS2CBSettings.HTTPPath = _ws.Url;
        }

        [Fact]
        public void UnreadableRecalcDataFailsTheUploadBeforeCommit()
        {
            // The commit also gets a success answer. A missing commit request therefore shows that
            // the upload stopped on its own, not that the fixture refused it.
            _ws.Put("answers/PPS2CB/AddFlight.xml", "<PPSName>ABCAIR</PPSName><FlightLogID>ABC123</FlightLogID><STD>202612140600</STD>");
            _ws.Put("answers/PPS2CB/PPS8CommitFlight.xml", "<TypeOfUpload>Commit</TypeOfUpload><Result>Success</Result><CBFlightLogIdInt>4711</CBFlightLogIdInt>");
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { ScheduleFlightId = 42 };
            spec.FlightRoute = new EFlightRoute(new EAirport(1, new EPoint(1, 55, 12, "", "", "EKCH", "EK", "0", "", "EKCH")),
                new EAirport(2, new EPoint(2, 59, 18, "", "", "ESSA", "ES", "0", "", "ESSA")), "M611");
            var content = CBFlightlogUploaderTests.LogContent(CBFlightlogUploaderTests.Mainlog);
            // The recalc text is replaced with two fields only, which the uploader cannot read as
            // recalc data.
            content.RecalcFileContent = "VER002,ABC123";

            var result = new PPS8CBFlightlogUploader { CurrentUser = user }.UploadFlightlog(new EFlightLog(spec) { MainLogContent = content });

            Assert.Equal(CBUploadResult.Failure, result.Result);
            // No PPS8CommitFlight folder under kept means the commit request was never sent.
            Assert.False(Directory.Exists(_ws.Kept(Path.Combine("PPS2CB", "PPS8CommitFlight"))));
        }
    }
}
