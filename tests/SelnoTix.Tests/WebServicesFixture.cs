/*
 * Runs the stubs/WebServices program as a child dotnet process for a test class. The fixture picks
 * a free loopback port by binding a listener to port 0, reading the port and releasing it. It
 * finds WebServices.dll, building it once if needed, and launches it with the port, a fresh temp
 * data folder and this process's id. The constructor blocks until a stdout line contains
 * "listening", or fails after 60 seconds with everything the child printed. Dispose kills the
 * child, waits up to five seconds and deletes the data folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SelnoTix.Tests
{
    /// <summary>
    /// Starts stubs/WebServices (the stand-in for the back-end web services) on a free port of
    /// 127.0.0.1 with a temp data folder, and stops it on Dispose. Use as
    /// IClassFixture&lt;WebServicesFixture&gt;: put the test's look-up data in with Put (e.g.
    /// "metar/EGLL.txt"), point the program at Url (PPS2CBSettings.HTTPPath) and read what it kept
    /// under Kept.
    /// </summary>
    public sealed class WebServicesFixture : IDisposable
    {
        private readonly Process _process;
        /// <summary>
        /// Filled from both output streams; the handlers run on other threads, so every access
        /// takes a lock on the list.
        /// </summary>
        private readonly List<string> _output = new List<string>();

        public int Port { get; }
        public string DataFolder { get; }
        /// <summary>
        /// CallerFilePath is fixed at compile time, so this is the source path on the build
        /// machine, two folders up from tests/SelnoTix.Tests.
        /// </summary>
        public static string RepoRoot { get; } = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ThisFile()), "..", ".."));

        public WebServicesFixture()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "selnotix-ws-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // The operating system chose this port when binding to 0; it is stopped again so the
            // child can bind it.
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var start = new ProcessStartInfo("dotnet", "\"" + StandInDll() + "\" " + Port + " \"" + DataFolder + "\" --parent " + Process.GetCurrentProcess().Id)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            _process = Process.Start(start);
            var listening = new ManualResetEventSlim();
            // Both handlers are attached before BeginOutputReadLine and BeginErrorReadLine start
            // async reading, so no early line is missed; a null Data marks the end of a stream.
            _process.OutputDataReceived += (s, e) => { if (e.Data == null) return; lock (_output) _output.Add(e.Data); if (e.Data.Contains("listening")) listening.Set(); };
            _process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (_output) _output.Add(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            if (!listening.Wait(TimeSpan.FromSeconds(60)))
            {
                // Dispose kills the child and removes the folder before the exception is thrown,
                // because a throwing constructor leaves xUnit no fixture to dispose.
                Dispose();
                throw new InvalidOperationException("WebServices stand-in did not start: " + string.Join("\n", _output));
            }
        }

        private static string ThisFile([CallerFilePath] string path = "") => path;

        /// <summary>The stand-in's WebServices.dll, built by the solution build (or here, if missing),
        /// in SELNOTIX_BUILD_DIR's bin/WebServices or else in stubs/WebServices/bin.</summary>
        private static string StandInDll()
        {
            string buildDir = Environment.GetEnvironmentVariable("SELNOTIX_BUILD_DIR");
            string bin = string.IsNullOrEmpty(buildDir) ? Path.Combine(RepoRoot, "stubs", "WebServices", "bin") : Path.Combine(buildDir, "bin", "WebServices");
            // Picks whichever of the Debug and Release builds was written last.
            string Newest() => new[] { "Debug", "Release" }.Select(c => Path.Combine(bin, c, "WebServices.dll"))
                .Where(File.Exists).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
            // The static lock stops fixtures that are built in parallel from running two builds of
            // the same project at once; a second caller finds the finished dll.
            lock (BuildLock)
            {
                string dll = Newest();
                if (dll != null) return dll;
                var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + Path.Combine(RepoRoot, "stubs", "WebServices", "WebServices.csproj") + "\" -nologo -v q")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                // The output is read to the end before WaitForExit, so a full pipe buffer cannot
                // stall the build.
                string log = build.StandardOutput.ReadToEnd();
                build.WaitForExit();
                return Newest() ?? throw new InvalidOperationException("WebServices stand-in did not build: " + log);
            }
        }

        private static readonly object BuildLock = new object();

        public string Url => "http://127.0.0.1:" + Port;

        /// <summary>
        /// The path of a file the child kept in the "kept" subfolder of the data folder.
        /// </summary>
        public string Kept(string path) => Path.Combine(DataFolder, "kept", path);

        /// <summary>Writes a file of the data folder (a path relative to it).</summary>
        public void Put(string path, string text)
        {
            string file = Path.Combine(DataFolder, path);
            // Creates any subfolders in the relative path, such as "metar", before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        public void Dispose()
        {
            try
            {
                // HasExited or Kill throws InvalidOperationException when the process has already
                // gone; that is caught below.
                if (!_process.HasExited) _process.Kill();
                _process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            _process.Dispose();
            // IOException is ignored, so a folder that is still locked does not fail the test run.
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
