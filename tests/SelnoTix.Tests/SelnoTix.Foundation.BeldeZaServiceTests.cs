/*
 * Tests the BeldeZa service wrappers from WebServiceFactoryFacade against the HTTP service that
 * WebServicesFixture runs. Each client is created through Client, which points the static
 * PPS2CBSettings.HTTPPath at the fixture's URL only while the client is being made. Tests place
 * input files with _ws.Put and read files the service stored through _ws.Kept. The "WebServices"
 * collection keeps xUnit from running these tests in parallel with others in that collection.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The SelnoTix.Foundation.BeldeZa service wrappers against the back-end stand-in (stubs/WebServices).</summary>
    [Collection("WebServices")]
    public class BeldeZaServiceTests : IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;
        /// <summary>
        /// The name, password and account match the users.txt line written in the constructor.
        /// </summary>
        private readonly IUser _user = new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", null), true);

        public BeldeZaServiceTests(WebServicesFixture ws)
        {
            _ws = ws;
            // xUnit creates a new instance for each test, so this file is rewritten before every
            // test.
            _ws.Put("users.txt", "pilot;secret;ACME\n");
        }

        /// <summary>A client of the facade, made while PPS2CBSettings.HTTPPath points at the stand-in.</summary>
        private T Client<T>(Func<T> get)
        {
            // HTTPPath is static. It is restored in finally even if creation throws, so the client
            // has to capture the address when it is created.
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try { return get(); }
            finally { PPS2CBSettings.HTTPPath = old; }
        }

        [Fact]
        public void FiledFlightPlanIsInTheMessageListAndTheFlightList()
        {
            const string fpl = "(FPL-ACM123-IG -C560/M-SDFGRW/C -EGLL1200 -N0450F350 DCT -LFPG0100 -DOF/261214)";
            using (var telrerex = Client(WebServiceFactoryFacade.GetTELREREXService))
            {
                // Id 42 links the sent message to the message and flight lists queried below.
                Assert.True(telrerex.Send(_user, fpl, 42));
                var message = Assert.Single(telrerex.GetMsgsForFlight(_user, 42));
                Assert.Equal("FPL", message.Type);
                Assert.Equal(fpl, message.Text);
                Assert.Equal("ACM123", telrerex.GetPPSUserFPLListWithInterval(_user, "24").Single(f => f.Id == 42).ATCId);
            }
        }

        [Fact]
        public void WeatherComesFromTheDataFolderAndAnUnknownAirportFaults()
        {
            _ws.Put("metar/EGLL.txt", "EGLL 140450Z 24010KT 9999 SCT030 08/04 Q1012");
            var wx = Client(WebServiceFactoryFacade.GetWXDataService);
            Assert.Contains("24010KT", wx.GetWXForAptICAO(_user, "EGLL"));
            // ThrowsAny also accepts subclasses such as FaultException<T>.
            var fault = Assert.ThrowsAny<FaultException>(() => wx.GetWXForAptICAO(_user, "ZZZZ"));
            Assert.Contains("Unknown airport ZZZZ", fault.Message);
        }

        [Fact]
        public void NotamsOfAnUnreachableServiceFault()
        {
            // The lambda overrides the fixture URL with port 1 on loopback, where no connection is
            // expected to succeed. Client restores the old path afterwards.
            using (var notams = Client(() => { PPS2CBSettings.HTTPPath = "http://127.0.0.1:1"; return WebServiceFactoryFacade.GetNotamDataService(); }))
                Assert.ThrowsAny<CommunicationException>(() => notams.GetNonFlightAirfieldNotams(_user, new[] { "EGLL" }, true));
        }

        [Fact]
        public void EtopsAreaIsAddedRenamedAndDeleted()
        {
            var eta = Client(WebServiceFactoryFacade.GetEROPSAltsSpecifierService);
            // Re-read after every change, taking the AreaName column of the first table.
            string[] Names() => eta.GetEROPSAreaNamesFromDB(false, _user).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => (string)r["AreaName"]).ToArray();
            Assert.Equal(1, eta.InsertAreaNameInDB("NAT", _user));
            Assert.Equal(new[] { "NAT" }, Names());
            eta.UpdateAreaNameInDB("NAT", "North Atlantic", _user);
            Assert.Equal(new[] { "North Atlantic" }, Names());
            Assert.Equal(1, eta.DeleteAreaNameInDB("North Atlantic", _user));
            Assert.Empty(Names());
        }

        [Fact]
        public void ErrorReportAndItsFileAreUploaded()
        {
            var feedback = Client(WebServiceFactoryFacade.GetErrorFeedbackService);
            long id = feedback.GetErrorId("pilot", "ACME", "PC1", "Crash", "Stack trace", "PPS_v8.0");
            // The two chunks are stored in order and joined with no separator, giving "first
            // second".
            Assert.True(feedback.SendErrorFile(id, Convert.ToBase64String(Encoding.UTF8.GetBytes("first "))));
            Assert.True(feedback.SendErrorFile(id, Convert.ToBase64String(Encoding.UTF8.GetBytes("second"))));
            // Saving writes the joined chunks as errors/<id>/log.txt next to report.xml.
            Assert.True(feedback.SaveErrorFileToDatabase(id, "log.txt"));
            Assert.Equal("first second", File.ReadAllText(_ws.Kept("errors/" + id + "/log.txt")));
            Assert.Contains("Stack trace", File.ReadAllText(_ws.Kept("errors/" + id + "/report.xml")));
        }
    }
}
