using System.IO;
using System.Linq;
using ASConfiguration;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>030 crew-briefing uploader: main-log values and the uploads through the back-end stand-in.</summary>
    [Collection("WebServices")]
    public class CBFlightlogUploaderTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        private const string Mainlog = "@@FMSUPLOAD ARINC\r\n@@STARTFMSTEXT\r\nRTE EKCH ESSA\r\nFL350\r\n@@END\r\n@@STARTOPEN\r\nno end";
        private readonly WebServicesFixture _ws;

        public CBFlightlogUploaderTests(DomainInstallationFixture installation, WebServicesFixture ws)
        {
            _ws = ws;
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR\n");
            PPS2CBSettings.HTTPPath = _ws.Url;
        }

        [Fact]
        public void SnabelValueAndBlockAreReadFromTheMainlog()
        {
            Assert.Equal("ARINC", MainlogHelperClass.GetSnabelValueFromMainlog("FMSUPLOAD", Mainlog));
            Assert.Equal("RTE EKCH ESSA\r\nFL350", MainlogHelperClass.GetSnabelValueFromMainlog("FMSTEXT", Mainlog));
            Assert.Equal("", MainlogHelperClass.GetSnabelValueFromMainlog("ETOPS", Mainlog));
            Assert.Throws<CBFlightUploadException>(() => MainlogHelperClass.GetSnabelValueFromMainlog("OPEN", Mainlog));
        }

        [Fact]
        public void RecalcRouteIsUploadedAsXml()
        {
            var account = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT").CurrentAccount;
            var data = new CBUploadMainLogData { MainLog = Mainlog, FlightInfo = new FlightInfo { PPSName = "ABCAIR", FlightLogID = "ABC123", STD = "202612140600", MissionID = 1 },
                RecalcRouteObject = new RecalcRoute { ATCIdent = "ABC123", AcftTail = "OYABC", Route = "EKCH M611 ESSA" } };
            Assert.Equal(CBUploadResult.Success, new RecalcRouteFlightUploadHandler().DoWork(account, data).Result);
            string kept = File.ReadAllText(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept"), "*.xml", SearchOption.AllDirectories).Single(f => f.Contains("UploadRecalcRoute")));
            Assert.Contains("EKCH M611 ESSA", kept);
            // The FMS provider is checked before anything is sent.
            Assert.Equal("FMS Upload data in mainlog is missing", new FMSFlightUploadHandler().DoWork(account, data).ErrorDescription);
        }
    }
}
