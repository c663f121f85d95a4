/*
 * Runs the PPS32 tray program in two ways: as separate mono processes and in-process as a
 * TrayForm. The first test starts two tray processes one after the other and expects the older to
 * exit cleanly while the newer keeps running. The others call the tray's context-menu handlers by
 * name through LanraBexTests helpers. They check that the main-program item appears only when
 * FlightPlanningSystem.exe exists under the installation root's ProgramFiles/PPS8Program, and that
 * clicking it starts that program with its folder as the working directory.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PPS32;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The tray (PPS32Tray.exe) under Xvfb.</summary>
    public class PPS32Tests : IClassFixture<DomainInstallationFixture>
    {
        private readonly DomainInstallationFixture _installation;

        public PPS32Tests(DomainInstallationFixture installation)
        {
            _installation = installation;
        }

        /// <summary>
        /// Starts PPS32Tray.exe from the test output folder under mono, with the path quoted in
        /// case it holds spaces. UseShellExecute is false, so the returned Process is mono itself.
        /// </summary>
        private static Process StartTray() =>
            Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PPS32Tray.exe") + "\"") { UseShellExecute = false });

        [Fact]
        public void ANewerTrayMakesTheOlderOneExitOnItsTimerTick()
        {
            using (var older = StartTray())
            {
                // Waits six seconds, so the older tray is already running when the newer one
                // starts.
                Thread.Sleep(6000);
                using (var newer = StartTray())
                {
                    try
                    {
                        // The older tray gets up to 15 seconds to exit, and it must exit with code
                        // 0 while the newer one is still alive.
                        Assert.True(older.WaitForExit(15000));
                        Assert.Equal(0, older.ExitCode);
                        Assert.False(newer.HasExited);
                    }
                    finally
                    {
                        // Kills the newer tray on every outcome, so no tray process outlives the
                        // test.
                        if (!newer.HasExited) newer.Kill();
                    }
                }
            }
        }

        [Fact]
        public void TheMainProgramItemShowsOnlyWhenItsFileExistsAndDoesNothingWithout()
        {
            using (var tray = new TrayForm())
            {
                var item = (System.Windows.Forms.ToolStripMenuItem)LanraBexTests.Member(tray, "ToolStripMenuItemPPS");
                // The Opening handler decides whether the item is shown. With no program file it
                // must hide the item, and clicking the item then must not throw.
                LanraBexTests.Call(tray, "ContextMenuStrip1_Opening", null, new CancelEventArgs());
                Assert.False(item.Available);
                tray.EventPPS(item, EventArgs.Empty);

                // CreateDirectory does nothing if the folder exists. An empty file is enough,
                // because only the file's existence is checked.
                var exe = Path.Combine(Directory.CreateDirectory(Path.Combine(_installation.Root, "ProgramFiles", "PPS8Program")).FullName, "FlightPlanningSystem.exe");
                File.WriteAllText(exe, "");
                try
                {
                    LanraBexTests.Call(tray, "ContextMenuStrip1_Opening", null, new CancelEventArgs());
                    Assert.True(item.Available);
                }
                finally
                {
                    // Removed even on failure, so later tests see no program file again.
                    File.Delete(exe);
                }
            }
        }

        [Fact]
        public void TheMainProgramItemStartsTheProgramInItsFolder()
        {
            string folder = Directory.CreateDirectory(Path.Combine(_installation.Root, "ProgramFiles", "PPS8Program")).FullName;
            string exe = Path.Combine(folder, "FlightPlanningSystem.exe"), ran = Path.Combine(folder, "ran.txt");
            File.WriteAllText(exe, "#!/bin/sh\npwd > ran.txt\n"); // the program: notes where it runs
            // chmod makes the script runnable, so clicking the item really executes it.
            Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            try
            {
                using (var tray = new TrayForm())
                {
                    var item = (System.Windows.Forms.ToolStripMenuItem)LanraBexTests.Member(tray, "ToolStripMenuItemPPS");
                    LanraBexTests.Call(tray, "ContextMenuStrip1_Opening", null, new CancelEventArgs());
                    LanraBexTests.Call(tray, "ContextMenuStrip1_ItemClicked", null, new System.Windows.Forms.ToolStripItemClickedEventArgs(item));
                }
                // Polls up to 100 times at 100 ms, about ten seconds, until ran.txt exists and is
                // not empty, because the started program runs on its own.
                for (int i = 0; i < 100 && !(File.Exists(ran) && new FileInfo(ran).Length > 0); i++) Thread.Sleep(100);
                // pwd writes the process's working directory, so equality shows the item started
                // the program in its own folder.
                Assert.Equal(folder, File.ReadAllText(ran).Trim());
            }
            finally
            {
                File.Delete(exe);
                File.Delete(ran);
            }
        }
    }
}
