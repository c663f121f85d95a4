/*
 * Checks that the viewer model trims the typed airport codes, turns an IATA code into its ICAO
 * code using the navigation catalog, and shows the document whose link the control-panel answer
 * returns. The constructor points HTTPPath at the test web server and gives the user folder an
 * empty user airport file. Dispose restores the previous path and removes the folder. The
 * settings' current user is shared, so the test swaps in its own user only inside try and restores
 * it in finally.
 */
using System;
using System.IO;
using System.Text;
using SelnoTix.AcuKwikViewer;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>AC-U-KWIK viewer: typed codes (IATA turned into ICAO over NAV2 data) sent to the control-panel stand-in, its link fetched as the document.</summary>
    [Collection("WebServices")]
    public class AcuKwikViewerTests : IClassFixture<DomainInstallationFixture>, IClassFixture<SqlServerFixture>, IClassFixture<WebServicesFixture>, IDisposable
    {
        private readonly SqlServerFixture _sql;
        private readonly WebServicesFixture _ws;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "acukwik_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The path is captured at construction so Dispose can put it back for later tests.
        /// </summary>
        private readonly string _oldPath = PPS2CBSettings.HTTPPath;

        public AcuKwikViewerTests(DomainInstallationFixture installation, SqlServerFixture sql, WebServicesFixture ws)
        {
            _sql = sql;
            _ws = ws;
            Directory.CreateDirectory(Path.Combine(_dir, "PilotCsvData"));
            // With a header-only file, the user holds no airports of their own.
            File.WriteAllText(Path.Combine(_dir, "PilotCsvData", "userapt.csv"), "ID;Name;Lat;Lon;Var;Elev;RwyL;Iata;Remark\n");
            PPS2CBSettings.HTTPPath = _ws.Url;
        }

        public void Dispose()
        {
            PPS2CBSettings.HTTPPath = _oldPath;
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void IataCodeIsSentAsIcaoAndTheLinkedDocumentIsShown()
        {
            string catalog = "NAV2_" + Guid.NewGuid().ToString("N");
            _sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            _sql.Execute(catalog, "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES (1, 55.618, 12.656, 'EKDK', 'EKCH', 'EK', '3', 'KASTRUP');" +
                                  "INSERT INTO Airport (Id, Point, IATA, IFR) VALUES (1, 1, 'CPH', 1);");
            _ws.Put("users.txt", "pilot;secret;ACME\n");
            // The answer file is named after the codes sent, so it only matches if CPH went out as
            // EKCH. Its body is the link to the PDF served on the next line.
            _ws.Put("answers/ControlPanel/CBGetAcuquickLink/EKCH,ESSA.xml", _ws.Url + "/acukwik/EKCH.pdf");
            _ws.Put("answers/rest/acukwik/EKCH.pdf", "%PDF-1.4 EKCH ESSA");
            var settings = ASConfiguration.EApplication.GenericInstance.ApplicationSettings;
            var before = settings.CurrentUser;
            settings.CurrentUser = new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", new ASDirectory(_dir)), true);
            try
            {
                using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(catalog)))
                {
                    // A null argument and a plain property assignment are enough to trigger the
                    // lookup and the fetch checked below.
                    var viewModel = new AcuKwikViewerViewModel(null) { ICAOCodes = " CPH, ESSA " };
                    // The setter trims spaces around and between codes, so " CPH, ESSA " becomes
                    // "CPH,ESSA".
                    Assert.Equal("CPH,ESSA", viewModel.ICAOCodes);
                    Assert.Equal("%PDF-1.4 EKCH ESSA", Encoding.UTF8.GetString(viewModel.DocumentSource));
                }
            }
            finally
            {
                settings.CurrentUser = before;
            }
        }
    }
}
