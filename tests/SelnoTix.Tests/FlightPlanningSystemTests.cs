/*
 * Exercises the planning shell against the shared web service fixture: licence lookup, user
 * settings read from the account's stored data file, error reports that zip the logs and upload
 * them, runway selection answers applied to a flight, and log folder path resolution. Every test
 * that talks to a service points the static PPS2CBSettings.HTTPPath at the fixture's URL and
 * restores it in a finally block, because the setting is process-wide. Canned answers are written
 * with Put, and what the service received is read back from Kept folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using FlightPlanningSystem.ErrorReport;
using Ionic.Zip;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The FlightPlanningSystem shell: an automatic error report, the log files zipped and sent in Base64 chunks to the error-feedback service stand-in.</summary>
    [Collection("WebServices")]
    public class FlightPlanningSystemTests : IClassFixture<WebServicesFixture>, IClassFixture<DomainInstallationFixture>
    {
        private readonly WebServicesFixture _ws;

        public FlightPlanningSystemTests(WebServicesFixture ws, DomainInstallationFixture installation) => _ws = ws;

        /// <summary>The licence gating RWY2RWY: the account's customer codes from the stand-in (which grants nothing) unlock no module; a user of no installed account has no licence.</summary>
        [Fact]
        public void LicenceManagerRefusesAnUnlicensedModule()
        {
            // Saved before redirecting so the finally block can restore the previous address even
            // when an assertion fails.
            string oldUrl = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                var licences = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager();
                var pilot = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
                var license = licences.GetUserLicense(pilot, true);
                Assert.False(license.LicensedModules.RunwayToRunway);
                Assert.False(license.LicensedModules.ICAOFlightPlanning);
                // A user built in code whose account matches no installed account gets a null
                // licence rather than an empty one.
                Assert.Null(licences.GetUserLicense(new LegacyPPSUser(9, "x", "y", new LegacyPPSAccount(9, "ZZZ", true, "NOSUCH", null), true), true));
            }
            finally { PPS2CBSettings.HTTPPath = oldUrl; }
        }

        /// <summary>A user's preferences (flight calculation, fuel price, FMS providers) come from the stam data settings of the user's account.</summary>
        [Fact]
        public void UserSettingsComeFromTheAccountsStamData()
        {
            var settings = ASConfiguration.EApplication.GenericInstance.ApplicationSettings;
            var pilot = settings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            // The settings file goes into the account's company shared data folder before
            // UserInstance is asked for its settings.
            var dir = settings.GetSharedDataDir(SelnoTix.Domain.ASInterfaces.SettingsInterfaces.PPSDataType.CompanySettings, pilot.CurrentAccount).Path;
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "StamDataSettings.json"), "{ \"AutoPax\": true, \"JetFuelPrice\": 2.5, \"FMSProviders\": [ \"GarminF\" ] }");
            var user = ASConfiguration.EApplication.UserInstance(pilot).UserSettings;
            Assert.True(user.AutoPax);
            // UseDYNA is absent from the file and comes back false, while the three keys that are
            // present are reflected.
            Assert.False(user.UseDYNA);
            Assert.Equal(2.5, user.JetFuelPrice);
            Assert.Equal(SelnoTix.Domain.ASInterfaces.EntityInterfaces.FMSProviderType.GarminF, user.GetFMSProviders.Single().FMSType);
        }

        /// <summary>
        /// Raises one error report and blocks until the handler's done event hands back its status
        /// message, failing if none arrives within 60 seconds. The event may fire on another
        /// thread, so the result travels through a captured variable and is signalled with the
        /// reset event.
        /// </summary>
        private static string Report(ErrorReportType type)
        {
            string result = null;
            var done = new ManualResetEventSlim();
            var handler = new ErrorReportHandler();
            handler.ErrorHandlingDoneEvent += r => { result = r; done.Set(); };
            handler.HandleErrorReport(new ErrorReportDataObject(new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", null), true), type));
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            return result;
        }

        [Fact]
        public void UnexpectedShutdownReportZipsTheLogsAndUploadsThemInChunks()
        {
            // A uniquely named temp folder keeps this run's logs apart and is deleted in the
            // finally block.
            string logs = Path.Combine(Path.GetTempPath(), "selnotix-037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(logs, "FlightPlanningSystem"));
            // Seeded random bytes barely compress, so the zipped log stays larger than one chunk
            // and the upload must be split. The fixed seed gives the same content on every run.
            var log = new byte[150000];
            new Random(37).NextBytes(log);
            File.WriteAllBytes(Path.Combine(logs, "FlightPlanningSystem", "FlightPlanningSystem.log"), log);
            var settings = global::FlightPlanningSystem.Properties.Settings.Default;
            string oldLogs = settings.LogFilePath, oldUrl = PPS2CBSettings.HTTPPath;
            settings.LogFilePath = logs;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                Assert.Equal("Error report sent: Unexpected shutdown of PPS8", Report(ErrorReportType.UnexpectedShutdown));
                // Single requires this to be the only report the fixture kept under errors.
                string report = Directory.GetDirectories(_ws.Kept("errors")).Single();
                Assert.Contains("Unexpected shutdown of PPS8", File.ReadAllText(Path.Combine(report, "report.xml")));
                // the zip of more than two 60000-byte chunks, joined again, holds the log as it was
                using (var zip = ZipFile.Read(Directory.GetFiles(report, "FlightPlanningDebug *.zip").Single()))
                using (var entry = new MemoryStream())
                {
                    zip["Log files/FlightPlanningSystem.log"].Extract(entry);
                    Assert.Equal(log, entry.ToArray());
                }

                // With offline mode on, the handler reports that nothing was sent instead of
                // uploading. The flag is static, so the finally block switches it off again.
                SelnoTix.Foundation.BeldeZa.Settings.OfflineModeEnabled = true;
                Assert.Equal("Error report not sent: Offline mode enabled!", Report(ErrorReportType.UnexpectedModuleClose));
            }
            finally
            {
                SelnoTix.Foundation.BeldeZa.Settings.OfflineModeEnabled = false;
                settings.LogFilePath = oldLogs;
                PPS2CBSettings.HTTPPath = oldUrl;
                Directory.Delete(logs, true);
            }
        }

        /// <summary>
        /// Namespace attribute spliced into the canned answer so its elements match the service's
        /// data contract namespace.
        /// </summary>
        private const string RunwayData = " xmlns=\"http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data\"";

        /// <summary>A flight from EKCH (runways 04L and 22R) whose take-off runway the runway selection stand-in answers.</summary>
        private SelnoTix.Domain.ASFlight.FlightSpecification.EFlightSpecification RunwaySelectionFlight(bool noUseSid)
        {
            // The answer names 22R as the preferred take-off runway with one SID whose NoUse flag
            // follows the argument. The airport gets both runway ends so that 22R has a matching
            // RW22R.
            _ws.Put("answers/RunwaySelectionService/CalculateSelectedRunwayForTakeOff.xml", "<SelectedRunway" + RunwayData + "><Runway>22R</Runway><Preferred>true</Preferred>"
                + "<Sids><SidInfo><Exit>LANGO</Exit><Identifier>LANGO1C</Identifier><NoUse>" + (noUseSid ? "true" : "false") + "</NoUse></SidInfo></Sids></SelectedRunway>");
            var pilot = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var ekch = new SelnoTix.NavigationDatabase.Entity.EAirport(1, new SelnoTix.NavigationDatabase.Entity.EPoint(1, 55.618, 12.656, "", "", "EKCH", "EK", "0", "", "EKCH"));
            foreach (var rwy in new[] { "RW04L", "RW22R" })
                ekch.AddRunway(new SelnoTix.NavigationDatabase.Entity.ERunway(new SelnoTix.NavigationDatabase.Entity.EPoint(2, 55.6, 12.6, "", "", rwy, "EK", "0", "", rwy), ekch, 2, 10000));
            return new SelnoTix.Domain.ASFlight.FlightSpecification.EFlightSpecification(pilot, Guid.Empty) { DepartureAirport = ekch };
        }

        /// <summary>
        /// Runs the call with the service address pointed at the fixture, always restores the
        /// previous address, and returns whatever the call returns.
        /// </summary>
        private T OnStandIn<T>(Func<T> call)
        {
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try { return call(); }
            finally { PPS2CBSettings.HTTPPath = old; }
        }

        /// <summary>The runway selection service's take-off runway becomes the flight's departure runway.</summary>
        [Fact]
        public void PreferredRunwayFromTheRunwaySelectionService()
        {
            var flight = RunwaySelectionFlight(false);
            var manager = ASConfiguration.EApplication.UserInstance(flight.User).RunwaySelectionManager;

            // The lambda returns 0 only so that the void call fits OnStandIn's Func signature.
            OnStandIn(() => { manager.GetPreferredRunways(flight, true); return 0; });

            // The answer's 22R is resolved to the airport's RW22R runway object.
            Assert.Equal("RW22R", flight.DepartureRunway.Identifier);
            // The last request file the fixture kept must carry the departure ICAO code, showing
            // the airport was sent.
            Assert.Contains("EKCH", File.ReadAllText(Directory.GetFiles(_ws.Kept("RunwaySelectionService/CalculateSelectedRunwayForTakeOff")).Last()));
        }

        /// <summary>The SID/STAR availability rules apply (with RWY2RWY) only when the selection marks a procedure as not to be used.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void NoUseSidStarsFollowTheSelectionsNoUseFlags(bool noUse)
        {
            var flight = RunwaySelectionFlight(noUse);
            // GetNoUseSidStars must return true exactly when the canned SID is flagged NoUse.
            Assert.Equal(noUse, OnStandIn(() => ASConfiguration.EApplication.UserInstance(flight.User).RunwaySelectionManager.GetNoUseSidStars(flight)));
        }

        /// <summary>A log folder setting on a network share keeps its leading double backslash; doubled ones inside are collapsed.</summary>
        [Fact]
        public void LogFolderOnANetworkShareStaysOnTheShare()
        {
            // The helper is private and static, so it is reached through reflection.
            var resolve = typeof(global::FlightPlanningSystem.LogFileHelper).GetMethod("ResolveLogFilePathSetting", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The leading backslash pair stays, the doubled pair before the placeholder collapses
            // to one, and %ApplicationName% becomes FlightPlanningSystem.
            Assert.Equal(@"\\logserver\pps\FlightPlanningSystem", resolve.Invoke(null, new object[] { @"\\logserver\pps\\%ApplicationName%" }));
        }
    }
}
