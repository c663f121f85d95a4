/*
 * Runs the scheduled-flight batch of CAutoDispatchController against the flight engine of
 * PPSFlightCalculatorAdapterTests, the web services fixture and an SMTP listener on the loopback
 * address. The test first prepares the FLTPILOT account on disk: planning settings, aircraft file
 * and company route. It then registers a proxy IUserSettings and feeds one FLT-defined flight
 * through the Schedule source. The results are read back from the progress messages, the mails the
 * listener kept, and the requests kept by the fixture and the TELREREX service. The constructor
 * points the shared PPS2CBSettings.HTTPPath at the fixture and does not restore it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading.Tasks;
using ASConfiguration;
using SelnoTix.Controller.AutoUploadService.Interfaces;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASUploadScheduleFlight.ASEmailHandler;
using SelnoTix.Domain.ASUploadScheduleFlight.ASUser;
using SelnoTix.Domain.ASUploadScheduleFlight.Entity;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Legacy;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Utility.ASIoUtility;
using Unity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The batch dispatch of the scheduled flights: calculated, uploaded to crew briefing, filed, warnings e-mailed.</summary>
    [Collection("NAV2 as configured")]
    public class AutoDispatchTests : IClassFixture<SqlServerFixture>, IClassFixture<WebServicesFixture>, IDisposable
    {
        /// <summary>An SMTP server on this machine (port 25) that keeps the messages it is given.</summary>
        private sealed class Smtp : IDisposable
        {
            /// <summary>
            /// Bound to the loopback address only. The constructor sets ReuseAddress before Start
            /// so that the next instance can bind the port again.
            /// </summary>
            private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 25);
            /// <summary>
            /// Each entry is the text of one DATA section, with its lines joined by the platform
            /// line ending.
            /// </summary>
            public readonly List<string> Mails = new List<string>();

            public Smtp()
            {
                m_Listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                m_Listener.Start();
                // A single task serves the accepted clients one after another.
                Task.Run(() =>
                {
                    while (true)
                    {
                        TcpClient client;
                        // Stop in Dispose makes AcceptTcpClient throw, which ends the task.
                        try { client = m_Listener.AcceptTcpClient(); } catch (Exception) { return; }
                        using (client)
                        using (var reader = new StreamReader(client.GetStream()))
                        using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            writer.WriteLine("220 localhost");
                            StringBuilder data = null;
                            // A session ends on QUIT or when the client closes the stream.
                            for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
                            {
                                // While DATA is open, every line except the lone dot is message
                                // text.
                                if (data != null && line != ".") { data.AppendLine(line); continue; }
                                // The lone dot ends the message: the collected text is kept, and
                                // the dot is then answered like a command, with 250.
                                if (data != null) lock (Mails) Mails.Add(data.ToString());
                                data = line == "DATA" ? new StringBuilder() : null;
                                // Every line other than DATA gets 250. DATA gets 354 and starts
                                // collecting.
                                writer.WriteLine(data != null ? "354 go on" : "250 OK");
                            }
                            writer.WriteLine("221 bye");
                        }
                    }
                });
            }

            public void Dispose() => m_Listener.Stop();
        }

        /// <summary>The user's settings: the documents go to the given folder, every other member its type's default.</summary>
        private sealed class Settings : RealProxy
        {
            private readonly string m_Output;
            public Settings(string output) : base(typeof(IUserSettings)) { m_Output = output; }
            /// <summary>
            /// Every IUserSettings member called through the transparent proxy arrives here.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // GetUserFriendlyOutputDir returns the folder given to the constructor. Other
                // members with a value-type result return that type's default, such as 0 or false;
                // void and reference-typed members return null.
                object value = call.MethodName == "GetUserFriendlyOutputDir" ? new ASDirectory(m_Output) : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                // No out arguments are passed back.
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private sealed class Schedule : IScheduledFlightSource
        {
            public List<IEScheduledFlightAuto> Flights = new List<IEScheduledFlightAuto>();
            /// <summary>
            /// Returns the same list whatever the user; the user argument is not read.
            /// </summary>
            public CScheduledFlightAutoCollection GetScheduledFlights(ASInterfaces.UserInterfaces.IUser user) => new CScheduledFlightAutoCollection(Flights);
        }

        private readonly PPSFlightCalculatorAdapterTests m_Engine;
        private readonly WebServicesFixture m_Ws;

        public AutoDispatchTests(SqlServerFixture sql, WebServicesFixture ws)
        {
            // The engine setup is borrowed from PPSFlightCalculatorAdapterTests and disposed with
            // this class's instance.
            m_Engine = new PPSFlightCalculatorAdapterTests(sql);
            m_Ws = ws;
            m_Ws.Put("users.txt", "FLTPILOT;secret;FLTAIR\n");
            PPS2CBSettings.HTTPPath = m_Ws.Url;
        }

        public void Dispose() => m_Engine.Dispose();

        // A new scheduled flight, short of fuel: where the schedule allows it, it is calculated by
        // the engine, filed with TELREREX, uploaded to crew briefing and the shortage e-mailed as a
        // warning; where it does not, the flight is skipped with that e-mail.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ScheduledFlightShortOfFuelIsUploadedAndFiledOnlyWhereAllowed(bool allowUnderfuel)
        {
            // Answers for the two crew briefing calls. The commit answer carries 4712 as the crew
            // briefing flight id.
            m_Ws.Put("answers/PPS2CB/AddFlight.xml", "<PPSName>FLTAIR</PPSName><FlightLogID>ABC123</FlightLogID><STD>203001010930</STD>");
            m_Ws.Put("answers/PPS2CB/PPS8CommitFlight.xml", "<TypeOfUpload>Commit</TypeOfUpload><Result>Success</Result><CBFlightLogIdInt>4712</CBFlightLogIdInt>");
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "FLTPILOT");
            new SelnoTix.Domain.Configurations.ECorporateSettings(EApplication.GenericInstance.ApplicationSettings).SaveFeaturesSettings(user.CurrentAccount,
                new SelnoTix.Domain.Configurations.Entity.Settings.EFeaturesSettings { PPSConsoleTimeoutSeconds = 30 });
            string companySettings = Directory.CreateDirectory(EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.CompanySettings, user.CurrentAccount).Path).FullName;
            // The theory's parameter goes straight into the account's planning settings file,
            // which the batch reads.
            File.WriteAllText(Path.Combine(companySettings, "ScheduledFlightPlanningSettings.json"), "{ \"AllowUnderfuel\": " + (allowUnderfuel ? "true" : "false") + ", \"AcceptNoWind\": true }");
            // The aircraft's registration for item 18 comes with its configuration's remark (its other-info line left empty); its max zero fuel mass takes the pax.
            string ac6 = Path.Combine(user.CurrentAccount.Path.Path, "Assets", "OYABC.AC6");
            // The aircraft file is changed in place at fixed byte offsets and written back before
            // the batch reads it.
            var bytes = File.ReadAllBytes(ac6);
            Array.Clear(bytes, 1074, 54);
            Encoding.ASCII.GetBytes("REG/OYABC").CopyTo(bytes, 3074);
            Encoding.ASCII.GetBytes("B738").CopyTo(bytes, 1009); // its ICAO type, for the flight plan
            bytes[453] = (byte)'Y'; // it prints the single engine report
            Encoding.ASCII.GetBytes("CABIN").CopyTo(bytes, 3099); // a cabin for 150 pax
            BitConverter.GetBytes((short)150).CopyTo(bytes, 3107);
            BitConverter.GetBytes(130000f).CopyTo(bytes, 2008); // its max zero fuel mass
            File.WriteAllBytes(ac6, bytes);
            // A folder named by a new Guid keeps each run's documents apart. The proxy is then
            // registered so that code resolving IUserSettings gets it.
            var settings = (IUserSettings)new Settings(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).GetTransparentProxy();
            ASServiceLocator.Services.RegisterInstance(typeof(IUserSettings), settings);
            // The account's company routes (the flight's own route is given; the alternate has none).
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(PPS2CBSettings.get_CompanyDataDir(user.CurrentAccount)).FullName, "PPSRoute.pps"),
                SelnoTix.Controller.RouteDataController.StoredRouteExtensions.ToPPSStoredRoute(new SelnoTix.StoredRoutesFoundation.clsStoredRoute { Adep = "EKCH", Dest = "ESSA", Name = "EKCHESSA1", RouteType = "A", FL = "330", Route = "LANGO DCT ALS" }) + "\r\n");
            // The FLT names the alternate ESGG, the AFTN address ESSAZQZX and one single engine
            // operations airport block, all of which the asserts below look for.
            var flt = new FLTFileReader().GetFLTFileFromString(string.Join("\r\n", "ppsfltver;5", "FLT;ABC123", "DOF;20300101", "STD;0930", "DEP;EKCH", "DEST;ESSA",
                "ALT;ESGG", "ACFT;OYABC", "FL;330", "CMD;JDOE", "PAX;120", "FUELPOLICYCODE;1", "FUELPOLICYVALUE;1000", "ATC;LANGO DCT ALS", "SID;LANGO1A",
                "DEPRWY;RW22R", "CRUISEPROFILE;1", "ATCTYPEOFFLIGHT;S", "AFTNAddresses;ESSAZQZX",
                "STARTSEOPSAPTS;", "EKCH;400;350;1000", "ENDSEOPSAPTS;"));
            // The scheduled flight wraps the parsed FLT, and ReadyForCalculation marks it for the
            // batch.
            var schedule = new Schedule();
            schedule.Flights.Add(new EScheduledFlightAuto { FLT = flt, MagicString = "ABC123 EKCH-ESSA", Std = new DateTime(2030, 1, 1, 9, 30, 0), Registration = "OYABC",
                Cmd = "JDOE", TotalPax = 120, ReadyForCalculation = true });
            var progress = new List<string>();

            using (var smtp = new Smtp())
            {
                var controller = new CAutoDispatchController(user, "8.0", settings, schedule,
                    new MSendEmailManager { SmtpServer = "127.0.0.1", To = "ops@fltair.example" }, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".stop"));
                controller.ProgressUpdated += (s, e) => progress.Add(e.Message);
                controller.CalculateAndUploadFlights();

                // In both cases the single engine data and the payload must pass: no error mail
                // and no offload mail.
                Assert.DoesNotContain(smtp.Mails, m => m.Contains("[SingleEngineOpsError]") || m.Contains("OFFLOADED"));
                if (!allowUnderfuel)
                {
                    // The skip is reported by mail, and neither upload is started.
                    Assert.Contains(smtp.Mails, m => m.Contains("Subject: [RouteCheckWarning] Skip flight - Flight Underfueled - ABC123 EKCH-ESSA"));
                    Assert.DoesNotContain("Uploading to TELREREX", progress);
                    Assert.DoesNotContain("Uploading to BraraFen", progress);
                    // Returning inside the using block still stops the SMTP listener.
                    return;
                }
                // Filing with TELREREX comes before the crew briefing upload.
                Assert.Equal(new[] { "Uploading to TELREREX", "Uploading to BraraFen" }, progress.Where(m => m.StartsWith("Uploading")));
                Assert.Contains(smtp.Mails, m => m.Contains("Subject: [RouteCheckWarning] Warning - Flight Underfueled - ABC123 EKCH-ESSA"));
                Assert.DoesNotContain(smtp.Mails, m => m.Contains("Skip flight"));
            }
            // Exactly one commit request reached the fixture.
            Assert.Single(Directory.GetFiles(Path.Combine(m_Ws.DataFolder, "kept", "PPS2CB", "PPS8CommitFlight")));
            // The aircraft prints a single engine report: it goes to the documents portal with the log.
            string report = Assert.Single(Directory.GetFiles(Path.Combine(m_Ws.DataFolder, "kept", "documents"), "SingleEngineOps_*.pdf", SearchOption.AllDirectories));
            // The first four bytes must be the PDF file signature.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(report), 0, 4));
            using (var telrerex = WebServiceFactoryFacade.GetTELREREXService())
            {
                // Filed before the crew briefing upload, so under no crew briefing id yet.
                var filed = telrerex.GetMsgsForFlight(user, 0).Single().Text.Replace("\r", "");
                // IS comes from IFR and the scheduled flight type S in the FLT.
                Assert.StartsWith("(FPL-ABC123-IS\n-B738/", filed);
                Assert.Contains("-EKCH0930\n", filed);
                Assert.Matches(@"\n-ESSA\d{4} ESGG\n", filed); // the engine gives no ATC alternate: the flight's own, by its four-letter code
                Assert.Contains("REG/OYABC", filed);
                // The address comes from the FLT's AFTNAddresses line.
                Assert.Equal("ESSAZQZX", telrerex.GetAllOutgoingFPLAddressesForFlight(user, 0));
            }
        }
    }
}
