/*
 * Drives the SpecifyApts form of the ETOPS alternates specifier end to end. It reads the ini file,
 * fills the airport grid, validates an airport code through the web service, loads an area's
 * airports and writes the ticked ones to EROPSAlt.txt. xUnit builds a new instance per test, so
 * the constructor seeds the web-service fixture with a user and an airport list before each test.
 * Find looks up named controls anywhere in the form, and Pump lets queued work and message boxes
 * run on this thread while a test waits. The last test also changes thread-wide settings and
 * restores them in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Legacy;
using UsableEROPSAlternatesSpecifier;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>ETOPS alternates specifier (under Xvfb), signed in as the installation's pilot, against the web-service stand-in.</summary>
    [Collection("WebServices")]
    public class UsableEROPSAlternatesSpecifierTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public UsableEROPSAlternatesSpecifierTests(DomainInstallationFixture installation, WebServicesFixture ws)
        {
            _ws = ws;
            // One user and four airports, with fields separated by semicolons and one record per
            // line.
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR;admin\n");
            _ws.Put("airports.txt", "EGLL;LHR;London Heathrow\nBIKF;KEF;Keflavik\nCYQX;YQX;Gander International\nEINN;SNN;Shannon\n");
        }

        /// <summary>
        /// Single throws unless exactly one control, child containers included, has the name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Runs the action and pumps messages until done, closing each message box and keeping its caption.</summary>
        private static List<string> Pump(Func<List<string>, bool> done, Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks on this thread while messages are pumped, including
            // inside a modal box's own loop.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied first, since closing a box changes
                    // Application.OpenForms.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
                var watch = Stopwatch.StartNew();
                while (!done(captions) && watch.Elapsed < TimeSpan.FromSeconds(30)) { Application.DoEvents(); Thread.Sleep(20); }
            }
            return captions;
        }

        [Fact]
        public void IniSeedsTheCurrentListAndTheTickedAlternatesAreWrittenToEropsAltTxt()
        {
            // A fresh directory per test keeps the EROPSAlt.txt files apart.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eropsalt-" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "C:"));
            var ini = Path.Combine(dir, @"C:\flight.ini");
            // The ini holds key;value lines: the output directory and the current airport list.
            File.WriteAllText(ini, "OUTPUTDIR;" + dir + "\r\nCURRENTAPTLIST;EGLL,BIKF\r\n");
            using (var form = new SpecifyApts())
            {
                form.InitializeCommDir(ini);
                // InitializeCommDir already writes the current list, before anything is ticked.
                Assert.Equal("EGLL,BIKF", File.ReadAllText(Path.Combine(dir, "EROPSAlt.txt")));
                form.LoadAptICAOsFromFile(true);
                var grid = Find<DataGridView>(form, "dgrApts");
                // Keying by ICAO lets the check ignore grid order; a repeated code would throw
                // here.
                var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["ICAO"].Value);
                Assert.Equal(new[] { "BIKF", "EGLL" }, rows.Keys.OrderBy(k => k));
                // Only BIKF is ticked, so the file is rewritten to hold just BIKF.
                rows["BIKF"].Cells["Usable"].Value = true;
                Assert.True(form.WriteSpecifiedEROPSAlternatesToFile(form.GetUsableAlternatesSpecified()));
            }
            Assert.Equal("BIKF", File.ReadAllText(Path.Combine(dir, "EROPSAlt.txt")));
        }

        [Fact]
        public void UnknownAirportCodeIsRefused()
        {
            // The static HTTPPath is pointed at the fixture before the client is made.
            PPS2CBSettings.HTTPPath = _ws.Url;
            // The service's answer to the look-up, handed to the form's completion handler as its async call does.
            var answer = WebServiceFactoryFacade.GetEROPSAltsSpecifierService().Client.AptCodeValidationAndLookup("ZZZZ", "ABCPILOT", "secret");
            using (var form = new SpecifyApts())
            {
                // The completion handler is called directly with args wrapping the answer, so the
                // refusal box shows at once, and Pump records and closes it.
                var captions = Pump(c => c.Count > 0, () => form.oWS_AptCodeValidationAndLookupCompleted_btnAddApt_ActionOf(null,
                    new SelnoTix.Foundation.BeldeZa.EROPSAltsSpecifierServiceReference.AptCodeValidationAndLookupCompletedEventArgs(new object[] { answer }, null, false, null)));
                Assert.Equal(new[] { "ICAO Code Not Found" }, captions);
                var grid = Find<DataGridView>(form, "dgrApts");
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => (r.Cells["ICAO"].Value as string) == "ZZZZ");
            }
        }

        [Fact]
        public void TickedAlternatesOfAChosenAreaAreWrittenToEropsAltTxt()
        {
            PPS2CBSettings.HTTPPath = _ws.Url;
            ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            foreach (var icao in new[] { "EGLL", "BIKF", "CYQX", "EINN" })
            {
                // Each airport gets a METAR and a NOTAM at the fixture, for the form's weather and
                // NOTAM panes.
                _ws.Put("metar/" + icao + ".txt", "METAR " + icao + " 021020Z 24010KT 9999 FEW030 12/08 Q1015");
                _ws.Put("notam/" + icao + ".txt", "A0001/26 NOTAMN " + icao + " RWY 09/27 CLSD");
            }
            var service = WebServiceFactoryFacade.GetEROPSAltsSpecifierService().Client;
            service.InsertAreaNameInDB("NAT", "ABCPILOT", "secret", "ABCAIR");
            // Creates area NAT and gives it three airports separated by '>'; the update must
            // return 1.
            Assert.Equal(1, service.UpdateAreaNameAptsInDB("NAT", "BIKF>CYQX>EINN", "ABCPILOT", "secret", "ABCAIR"));
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eropsalt-" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "C:"));
            var ini = Path.Combine(dir, @"C:\flight.ini");
            File.WriteAllText(ini, "OUTPUTDIR;" + dir + "\r\nCURRENTAPTLIST;EGLL,BIKF\r\n");
            // As the program starts (My.MyProject.Main): no UI synchronization context on the form's thread.
            var context = SynchronizationContext.Current;
            // The context and the AutoInstall flag are saved for the finally block; with
            // AutoInstall off, creating the form installs no WindowsFormsSynchronizationContext.
            bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // With no context, event-based asynchronous calls raise their completions through a
            // default context, which posts them to the thread pool.
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                using (var form = new SpecifyApts())
                {
                    form.InitializeCommDir(ini);
                    var areas = Find<ComboBox>(form, "ddlEROPSArea");
                    var grid = Find<DataGridView>(form, "dgrApts");
                    var wx = Find<RichTextBox>(form, "rtxWXBody");
                    var notams = Find<RichTextBox>(form, "rtxNOTAMsBody");
                    // Started on the current list; then the area is chosen, and its airports, weather and NOTAMs load.
                    Assert.Empty(Pump(c => c.Count > 0 || (wx.Text.Contains("METAR EGLL") && notams.Text.Contains("EGLL")), form.Show));
                    // The area is chosen in the list, so the focus leaves the grid first, as a click there does.
                    areas.Focus();
                    // The wait ends when the area's weather and NOTAMs appear, or early if a box
                    // opens, which Assert.Empty then reports.
                    Assert.Empty(Pump(c => c.Count > 0 || (wx.Text.Contains("METAR CYQX") && notams.Text.Contains("EINN")), () => areas.SelectedValue = "NAT"));
                    var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["ICAO"].Value);
                    // The area's three airports replace the current list, so EGLL is gone.
                    Assert.Equal(new[] { "BIKF", "CYQX", "EINN" }, rows.Keys.OrderBy(k => k));
                    rows["EINN"].Cells["Usable"].Value = true;
                    rows["CYQX"].Cells["Usable"].Value = true;
                    Find<Button>(form, "btnApply").PerformClick();
                }
            }
            finally
            {
                // The form's load hands the process's unhandled UI-thread exceptions to the program's handler, which ends the program: not past this test.
                Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), typeof(SpecifyApts).Assembly.GetType("UsableEROPSAlternatesSpecifier.Main").GetMethod("UnhandledEvents"));
                // Later tests on this thread find the context and the flag as they were.
                WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                SynchronizationContext.SetSynchronizationContext(context);
            }
            // Only the two ticked airports are written, comma-separated.
            Assert.Equal("CYQX,EINN", File.ReadAllText(Path.Combine(dir, "EROPSAlt.txt")));
        }
    }
}
