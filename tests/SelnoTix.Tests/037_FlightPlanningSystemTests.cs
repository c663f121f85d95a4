using System;
using System.IO;
using FlightPlanningSystem;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>037 shell: the error report file sent in Base64 chunks to the error-feedback service stand-in.</summary>
    [Collection("WebServices")]
    public class FlightPlanningSystemTests : IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public FlightPlanningSystemTests(WebServicesFixture ws) => _ws = ws;

        private ErrorFileUploadRequest Request(string file) => new ErrorFileUploadRequest
        {
            User = new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", null), true),
            FileName = file,
            ProductName = "FlightPlanningSystem",
            ProductVersion = "8.0",
            MachineName = "PC1",
            ErrorSubject = "Crash",
            ErrorText = "Stack trace",
        };

        [Fact]
        public void ErrorReportIsUploadedInChunksAndSaved()
        {
            string file = Path.Combine(Path.GetTempPath(), "FlightPlanningDebug " + Guid.NewGuid().ToString("N") + ".zip");
            var bytes = new byte[150000];
            new Random(37).NextBytes(bytes);
            File.WriteAllBytes(file, bytes);
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                ErrorFileUploader.Instance().UploadErrorFile(Request(file));
                string[] reports = Directory.GetDirectories(_ws.Kept("errors"));
                Assert.Single(reports);
                // three chunks (60000, 60000, 30000 bytes) joined again into the whole file
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(reports[0], Path.GetFileName(file))));
                Assert.Contains("Stack trace", File.ReadAllText(Path.Combine(reports[0], "report.xml")));

                SelnoTix.Foundation.BeldeZa.Settings.OfflineModeEnabled = true;
                Assert.Equal("Offline mode enabled!", Assert.Throws<Exception>(() => ErrorFileUploader.Instance().UploadErrorFile(Request(file))).Message);
            }
            finally
            {
                SelnoTix.Foundation.BeldeZa.Settings.OfflineModeEnabled = false;
                PPS2CBSettings.HTTPPath = old;
                File.Delete(file);
            }
        }
    }
}
