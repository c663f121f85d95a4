/*
 * Tests drive the LanraBex control panel in-process. Each test seeds stored settings or the
 * web-service fixture's files, then starts Form1 on a page argument passed through the Visual
 * Basic application object's command line. It then works the page's private controls and handlers
 * by reflection and checks what was shown or stored. Any call that may raise message boxes runs
 * inside Dismissing, which closes and counts them. Static settings such as PPS2CBSettings.HTTPPath
 * are shared with the code under test, so each test sets what it relies on and resets some values
 * at its end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanraBex;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>LanraBex under Xvfb: a page from the command line, the proxy test, the database manager.</summary>
    [Collection("WebServices")]
    public class LanraBexTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>, IClassFixture<SqlServerFixture>, IDisposable
    {
        private readonly WebServicesFixture _ws;
        private readonly SqlServerFixture _sql;
        /// <summary>
        /// Captured per test because StartedOn switches AutoInstall off; Dispose puts this value
        /// back.
        /// </summary>
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;

        public LanraBexTests(DomainInstallationFixture installation, WebServicesFixture ws, SqlServerFixture sql)
        {
            _ws = ws;
            _sql = sql;
            // xUnit builds a new instance for each test, so every test starts with the settings
            // pointing at the fixture's web service.
            PPS2CBSettings.HTTPPath = _ws.Url;
        }

        public void Dispose() => WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;

        /// <summary>
        /// Reads a field first and a property of the same name only when no field yields a non-null
        /// value; with neither present, the property lookup gives null and reading it throws.
        /// </summary>
        internal static object Member(object o, string name) =>
            (object)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(o)
            ?? o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Picks the first method whose name and parameter count match, without checking types. A
        /// call with no extra arguments passes an empty array and so matches a parameterless
        /// method.
        /// </summary>
        internal static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);

        /// <summary>Runs the action, closing each message box it opens; gives how many it closed.</summary>
        internal static int Dismissing(Action action)
        {
            // Counts each form closed across every tick while the action runs.
            int closed = 0;
            // A Windows Forms timer ticks only while a message loop pumps, which a modal message
            // box's own loop does inside the action. The using block stops it once the action
            // returns.
            using (var timer = new Timer { Interval = 100 })
            {
                // Boxes are found by type name and copied to a list first, because closing a form
                // removes it from OpenForms during the loop.
                timer.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList()) { box.Close(); closed++; } };
                timer.Start();
                action();
            }
            return closed;
        }

        /// <summary>The control panel as started with the page's argument, its user signed in as a program run is.</summary>
        private static Form1 StartedOn(string page) => StartedOn(page, out _);

        /// <summary>
        /// Signs in ABCPILOT, and Single throws unless exactly one installed user has that name.
        /// The page name becomes the whole command line that Form1 reads.
        /// </summary>
        private static Form1 StartedOn(string page, out int boxes)
        {
            var domain = ASConfiguration.EApplication.GenericInstance.ApplicationSettings;
            domain.CurrentUser = domain.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            // The VB My.MyProject.Application object is private, so it is read by reflection.
            var app = typeof(Form1).Assembly.GetType("LanraBex.My.MyProject").GetField("Application", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            typeof(Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase).GetProperty("InternalCommandLine", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(app, new System.Collections.ObjectModel.ReadOnlyCollection<string>(new[] { page }));
            // As the program starts (Form1.Main): no UI synchronization context on the forms' thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // The thread's current context is cleared as well, since turning AutoInstall off alone
            // does not remove one already set.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            var form = new Form1();
            // Boxes raised while the form loads are closed and their count is returned through the
            // out parameter.
            boxes = Dismissing(form.Show);
            return form;
        }

        /// <summary>
        /// The stored AvoidFIR value must reach the PropertyGrid, and the edited value must survive
        /// into a freshly loaded settings object.
        /// </summary>
        [Fact]
        public void ProgramSettingsPageOpensFromItsArgumentWithTheStoredSettingsAndSavesThemBack()
        {
            var domain = ASConfiguration.EApplication.GenericInstance.ApplicationSettings;
            var user = domain.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            new clsPPSSettings(user) { AvoidFIR = "EGTT LFFF" }.Save();
            using (var form = StartedOn("ppsProgramSettings"))
            {
                var page = Assert.IsType<PPSProgramSettings>(Assert.Single(form.MdiChildren));
                var settings = (clsPPSSettings)((PropertyGrid)Member(page, "PropertyGrid1")).SelectedObject;
                Assert.Equal("EGTT LFFF", settings.AvoidFIR);
                settings.AvoidFIR = "EDGG";
                Dismissing(() => Call(page, "btnSavePPSSettings_Click", null, EventArgs.Empty));
            }
            var saved = new clsPPSSettings(user);
            saved.Load();
            Assert.Equal("EDGG", saved.AvoidFIR);
        }

        [Fact]
        public void CredentialsPageKeepsAnAccountOnlyUnderTheNameTheServiceAnswersForItsPassword()
        {
            // Each line is semicolon-separated and starts with user name and password. The third
            // field is the name the service answers for that password.
            _ws.Put("users.txt", "ABCPILOT;fresh;ABCAIR\n"); // the user's password, changed on the portal
            // First round: a wrong password must leave the PPS name empty. Second round: the right
            // one must give ABCAIR.
            foreach (var (password, ppsName) in new[] { ("wrong", ""), ("fresh", "ABCAIR") })
            {
                using (var form = StartedOn("credentials"))
                {
                    var page = Assert.IsType<Credentials>(Assert.Single(form.MdiChildren));
                    var user = PPS2CBSettings.GetCurrentUser();
                    ((TextBox)Member(page, "TextDescription")).Text = "Desk one";
                    ((TextBox)Member(page, "TextContactName")).Text = "Ann";
                    ((TextBox)Member(page, "TbPassword")).Text = password;
                    Dismissing(() => Call(page, "UiButtonOK_Click", null, EventArgs.Empty));
                    // A null PPSName counts as empty, so the rejected round compares with "".
                    Assert.Equal(ppsName, (string)Member(page, "PPSName") ?? "");
                    Assert.Equal(ppsName, ((Label)Member(page, "LabelPPSName")).Text);
                    // A rejected password leaves the same current-user object in place. An
                    // accepted one replaces it.
                    Assert.Equal(ppsName == "", ReferenceEquals(user, PPS2CBSettings.GetCurrentUser())); // saved only when accepted
                }
            }
        }

        [Fact]
        public void AdvancedSettingsFirstTabShowsTheStoredUploadSettingAndSavesItBack()
        {
            // This user line carries a fourth field, admin, which the advanced-settings tests use.
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR;admin\n");
            // Seeds true so the checkbox must show it. The final assert proves OK wrote back
            // false.
            PPS2CBSettings.ForceSilent = true;
            using (var form = StartedOn("advancedSettings"))
            {
                var page = Assert.IsType<AdvancedSettings>(Assert.Single(form.MdiChildren));
                var silent = (CheckBox)Member(page, "CheckBoxSilent");
                Assert.True(silent.Checked);
                silent.Checked = false;
                Dismissing(() => Call(page, "UiButtonOK_Click", null, EventArgs.Empty));
            }
            Assert.False(PPS2CBSettings.ForceSilent);
        }

        // Cleanup days of 0 or not a number are refused on OK (one message, the form kept open) and not stored.
        [Fact]
        public void AdvancedSettingsRefusesAndDoesNotStoreCleanupDaysOfZeroOrNotANumber()
        {
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR;admin\n");
            // Seeded to 7 so each refused value can be checked against it.
            TraySettings.FlightListDraftFlightsCleanUp = 7;
            using (var form = StartedOn("advancedSettings"))
            {
                var page = Assert.IsType<AdvancedSettings>(Assert.Single(form.MdiChildren));
                var tab = (Janus.Windows.UI.Tab.UITabPage)Member(page, "UITabFlightList");
                tab.TabVisible = true; // shown where the settings are the control panel's
                ((Janus.Windows.UI.Tab.UITab)Member(page, "UiTab1")).SelectedTab = tab;
                ((CheckBox)Member(page, "cbActivateCleanupOldFlight")).Checked = true;
                // Both values must give exactly one message, leave 7 stored and keep the same page
                // open.
                foreach (var days in new[] { "0", "seven" })
                {
                    ((TextBox)Member(page, "txtDraftFlightsCleanup")).Text = days;
                    Assert.Equal(1, Dismissing(() => Call(page, "UiButtonOK_Click", null, EventArgs.Empty)));
                    Assert.Equal(7, TraySettings.FlightListDraftFlightsCleanUp);
                    Assert.Same(page, Assert.Single(form.MdiChildren));
                }
            }
            // Clears the active flag that ticking the checkbox may have stored.
            TraySettings.FlightListDraftFlightsCleanUpActive = false;
        }

        // The settings password set on the Security tab is not kept as its GetHashCode text, and
        // the password box at the start takes it as typed, as it still does one stored that way.
        [Fact]
        public void SettingsPasswordSetOnTheSecurityTabIsAcceptedAsTyped()
        {
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR;admin\n");
            try
            {
                using (var form = StartedOn("advancedSettings"))
                {
                    // Set before OK on the Security tab, ahead of checking the stored password.
                    form.PasswordValidationOk = true;
                    var page = Assert.IsType<AdvancedSettings>(Assert.Single(form.MdiChildren));
                    ((Janus.Windows.UI.Tab.UITab)Member(page, "UiTab1")).SelectedTab = (Janus.Windows.UI.Tab.UITabPage)Member(page, "UITabSecurity");
                    ((TextBox)Member(page, "txtSettingsPassword")).Text = "letmein";
                    Dismissing(() => Call(page, "UiButtonOK_Click", null, EventArgs.Empty));
                    // The stored value must not equal the GetHashCode text of the typed password.
                    Assert.NotEqual("letmein".GetHashCode().ToString(), PPS2CBSettings.LocalSettingsPassword);
                    // Tries both stored forms, the new one and the hash text. Each must accept
                    // "letmein" with no message and a DialogResult of OK.
                    foreach (var stored in new[] { PPS2CBSettings.LocalSettingsPassword, "letmein".GetHashCode().ToString() })
                    {
                        PPS2CBSettings.LocalSettingsPassword = stored;
                        using (var box = new frmPassword())
                        {
                            ((TextBox)Member(box, "TextPassword")).Text = "letmein";
                            Assert.Equal(0, Dismissing(() => Call(box, "OK_Button_Click", null, EventArgs.Empty)));
                            Assert.Equal(DialogResult.OK, box.DialogResult);
                        }
                    }
                }
            }
            finally
            {
                // Cleared even on failure so no password is left stored.
                PPS2CBSettings.LocalSettingsPassword = "";
            }
        }

        [Fact]
        public void AmexsysPageOpensEmptyForAUserWithNoSettingsAndShowsWhatItSaved()
        {
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR;admin\n");
            _ws.Put("telrerex/notifytypes.txt", "FPL\nDLA\n");
            // The out count shows that opening the page for a user with no settings raises no
            // message.
            using (var form = StartedOn("amexsySettings", out int boxes))
            {
                var page = Assert.IsType<TELREREXSettings>(Assert.Single(form.MdiChildren));
                Assert.Equal(0, boxes);
                Assert.Empty(((ListBox)Member(page, "lstEmailSelectMsg")).Items);
                ((CheckBox)Member(page, "CheckBoxNotifyEmail")).Checked = true;
                ((TextBox)Member(page, "txtEmailAddress")).Text = "ops@abc.example";
                // Picks DLA from the types the fixture lists in notifytypes.txt.
                Call(page, "SelectEmailMessageType", "DLA");
                Assert.Equal(0, Dismissing(() => Call(page, "UiButtonOK_Click", null, EventArgs.Empty)));
                // A successful OK both saves the settings and closes the page.
                Assert.Empty(form.MdiChildren); // saved and closed
            }
            // A second start reads back the saved state.
            using (var form = StartedOn("amexsySettings"))
            {
                var page = Assert.IsType<TELREREXSettings>(Assert.Single(form.MdiChildren));
                Assert.True(((CheckBox)Member(page, "CheckBoxNotifyEmail")).Checked);
                Assert.Equal("ops@abc.example", ((TextBox)Member(page, "txtEmailAddress")).Text);
                Assert.Equal(new[] { "DLA" }, ((ListBox)Member(page, "lstEmailSelectMsg")).Items.Cast<string>());
            }
        }

        [Fact]
        public void ProxyPageTestReachesTheControlPanelServiceOnlyWhereItListens()
        {
            // The first URL is the fixture's listening service, the second an address the test
            // expects no service on.
            foreach (var (url, reached) in new[] { (_ws.Url, true), ("http://127.0.0.1:9", false) })
            {
                PPS2CBSettings.HTTPPath = url;
                // Registered again after HTTPPath changes, before the page's connection test runs.
                WebServiceFactoryFacade.RegisterControlPanelService(null);
                using (var page = new ProxyServer())
                {
                    Dismissing(() => Call(page, "TestConnect"));
                    Assert.Equal(reached, (bool)Member(page, "ConnectionSucceeded"));
                }
            }
        }

        [Fact]
        public void DatabaseManagerListsAPpsCatalogDropsItAndDeletesItsFiles()
        {
            // A catalog named pn0042 on the SQL fixture's server, with a matching empty .mdf file
            // in the temp folder.
            _sql.CreateCatalog("pn0042");
            // Pointing at master lets the manager list every catalog on the server.
            MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "LocalSQLConnectString", _sql.ConnectionString("master"));
            var temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lanrabex-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(temp, "pn0042.mdf"), "");
            try
            {
                using (var manager = new frmDbMngr())
                {
                    ((TextBox)Member(manager, "txtPPSTempDir")).Text = temp;
                    var databases = (ListBox)Member(manager, "lstDatabases");
                    // ShowFiles reads the temp folder typed in, and ShowDatabases fills
                    // lstDatabases.
                    Dismissing(() => { Call(manager, "ShowFiles"); Call(manager, "ShowDatabases"); });
                    Assert.Contains("pn0042", databases.Items.Cast<string>());
                    // Drop and delete run before the list is refreshed, so both the catalog and
                    // its file must be gone.
                    Dismissing(() => { Call(manager, "DropDatabases"); Call(manager, "DeleteDBFiles"); Call(manager, "ShowDatabases"); });
                    Assert.DoesNotContain("pn0042", databases.Items.Cast<string>());
                    Assert.False(File.Exists(Path.Combine(temp, "pn0042.mdf")));
                }
            }
            finally
            {
                // Resets the stored connection string and removes the temp folder even when an
                // assert fails.
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "LocalSQLConnectString", "");
                Directory.Delete(temp, true);
            }
        }
    }
}
