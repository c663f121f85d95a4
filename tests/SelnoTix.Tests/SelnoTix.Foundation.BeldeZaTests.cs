/*
 * Checks WebServiceFactoryFacade and the TELREREX helper without a service behind them. Reflection
 * proves that every client is built on the configured host, the control panel URL follows
 * registration first and then the settings, and small cases pin the helper's parsing of plan text.
 * The last test runs a one-request HttpListener on a free loopback port to capture the SOAP body
 * that the scheduled-flight client sends. WithHttpPath sets the static PPS2CBSettings.HTTPPath
 * around a call and restores it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    public class BeldeZaTests
    {
        /// <summary>
        /// Binding to port 0 lets the system choose an unused port. The listener is stopped at once
        /// so that HttpListener can take the port.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static T WithHttpPath<T>(string path, Func<T> action)
        {
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = path;
            try { return action(); }
            finally { PPS2CBSettings.HTTPPath = old; }
        }

        [Fact]
        public void FacadeBuildsEveryClientOnTheConfiguredHost()
        {
            // Every public static parameterless method whose name starts with Get and ends with
            // Service counts as a client factory; there must be exactly 13 of them.
            var getters = typeof(WebServiceFactoryFacade).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.Name.StartsWith("Get") && m.Name.EndsWith("Service") && m.GetParameters().Length == 0).ToList();
            Assert.Equal(13, getters.Count);
            var endpoints = WithHttpPath("http://127.0.0.1:8088/", () => getters.Select(m =>
            {
                object wrapper = m.Invoke(null, null);
                // Each wrapper keeps its client in exactly one non-public instance field that
                // implements ICommunicationObject. Single fails if there are none or several.
                var client = wrapper.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Select(f => f.GetValue(wrapper)).OfType<ICommunicationObject>().Single();
                // Endpoint is read by reflection because the client is known here only as an
                // ICommunicationObject.
                return ((System.ServiceModel.Description.ServiceEndpoint)client.GetType().GetProperty("Endpoint").GetValue(client)).Address.Uri;
            }).ToList());
            Assert.All(endpoints, uri => Assert.Equal("127.0.0.1", uri.Host));
            Assert.Contains(new Uri("http://127.0.0.1:8088/ControlPanel.asmx"), endpoints);
            Assert.Contains(new Uri("http://127.0.0.1:8088/TELREREXService.asmx"), endpoints);
        }

        [Fact]
        public void ControlPanelFollowsTheRegisteredUrlThenTheChangedSettings()
        {
            // A registered URL is used exactly as given, including a path the settings would not
            // produce.
            WebServiceFactoryFacade.RegisterControlPanelService("http://127.0.0.1:9/cp/ControlPanel.asmx");
            Assert.Equal("http://127.0.0.1:9/cp/ControlPanel.asmx", WebServiceFactoryFacade.GetControlPanelService().ControlPanelServiceEndpoint);
            // Registering null clears the URL, and the endpoint is then built from HTTPPath plus
            // /ControlPanel.asmx. A path with no trailing slash still gets one before the file
            // name.
            WebServiceFactoryFacade.RegisterControlPanelService(null);
            Assert.Equal("http://127.0.0.1:7/ControlPanel.asmx",
                WithHttpPath("http://127.0.0.1:7", () => WebServiceFactoryFacade.GetControlPanelService().ControlPanelServiceEndpoint));
        }

        /// <summary>
        /// The DOF in item 18 is found in any letter case and returned in upper case. A six-digit
        /// date is kept; a four-digit one is dropped, leaving "DOF/". No DOF gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("-EGLL0800 -DOF/240315 RMK/X", "DOF/240315")]
        [InlineData("-EGLL0800 -dof/2403", "DOF/")]
        [InlineData("-EGLL0800 -RMK/X", "")]
        public void DateOfFlightIsTakenFromItem18(string atc, string dof) =>
            Assert.Equal(dof, new Foundation.BeldeZa.Helpers.TELREREXServiceReferenceHelper().GetDOFFromATCString(atc));

        /// <summary>
        /// Each address must be eight characters with no dash. Extra spaces collapse to one, and a
        /// single bad address empties the whole result.
        /// </summary>
        [Theory]
        [InlineData("EGLLZPZX  EDDFZQZX ", "EGLLZPZX EDDFZQZX")]
        [InlineData("EGLLZPZX EDDF", "")]
        [InlineData("EGLL-PZX EDDFZQZX", "")]
        public void AddressListKeepsEightCharacterAddresses(string list, string valid) =>
            Assert.Equal(valid, new Foundation.BeldeZa.Helpers.TELREREXServiceReferenceHelper().CheckValidATCAddrList(list));

        /// <summary>
        /// The cancel keeps the identifier, departure and destination, and removes the four-digit
        /// time after the departure and the DOF field.
        /// </summary>
        [Fact]
        public void IcaoCancelDropsTheTimeAndDateOfFlight() =>
            Assert.Equal("(CNL-SLX123-EGLL-EDDF)",
                new Foundation.BeldeZa.Helpers.TELREREXServiceReferenceHelper().GetICAOCancelstring("(CNL-SLX123-EGLL0800-EDDF-DOF/240315)"));

        // A CHG whose changed field cannot be read (no dash or ")" after it) leaves the plan's
        // field as it was instead of deleting it.
        [Fact]
        public void UnreadableChangeKeepsTheFlightPlanField()
        {
            const string fpl = "(FPL-SLX123-IS-A320/M-SDFG/C-EGLL0800-N0450F350 DCT-EDDF0100-DOF/240315 REG/OYABC)";
            var messages = new System.Collections.Generic.List<Foundation.BeldeZa.TELREREXServiceReference.FPLMessage>
            {
                new Foundation.BeldeZa.TELREREXServiceReference.FPLMessage { Type = "FPL", Addr = "EGLLZPZX", MsgDate = new DateTime(2024, 3, 15, 6, 0, 0), Text = fpl },
                new Foundation.BeldeZa.TELREREXServiceReference.FPLMessage { Type = "CHG", Addr = "EGLLZPZX", MsgDate = new DateTime(2024, 3, 15, 7, 0, 0), Text = "(CHG-SLX123-EGLL0800-EDDF-DOF/240315-18/DOF/240315 REG/OYXYZ" },
            };
            // The messages are in time order, the FPL at 06:00 and then the CHG at 07:00, so the
            // CHG is applied last. The result must still be the filed text, unchanged.
            var latest = new Foundation.BeldeZa.Helpers.TELREREXServiceReferenceHelper().GetLatestFPLMsgItem(null, messages, false, "", false);
            Assert.Equal(fpl, latest.Text);
        }

        [Fact]
        public void ScheduledFlightUploadCarriesTheCredentialsHeader()
        {
            int port = FreePort();
            var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            // The listener answers the first request with status 500 and returns its body. The
            // client throws after sending, but the request has already been captured.
            var received = Task.Run(() =>
            {
                var context = http.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.StatusCode = 500;
                context.Response.Close();
                return body;
            });
            WithHttpPath($"http://127.0.0.1:{port}", () =>
            {
                // The upload must fail on the 500 reply; only the request it sent is checked.
                using (var service = WebServiceFactoryFacade.GetScheduledFlightService())
                    Assert.ThrowsAny<Exception>(() => service.UploadScheduledFlightsAsync("partner", "secret", "ACME", new SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.Flight[0]).GetAwaiter().GetResult());
                return 0;
            });
            // Result blocks until the request has arrived, and the listener is stopped only after
            // that.
            string request = received.Result;
            http.Stop();
            // The credentials header element, its namespace, and the partner and account values
            // must all appear in the body.
            Assert.Contains("SelnoTixCredentials", request);
            Assert.Contains("http://www.selnotix.dk/security", request);
            Assert.Contains("partner", request);
            Assert.Contains("ACME", request);
        }
    }
}
