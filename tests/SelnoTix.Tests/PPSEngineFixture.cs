using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ASConfiguration;
using SelnoTix.Domain.ASFlight.FlightCalculation;

namespace SelnoTix.Tests
{
    /// <summary>
    /// An installation (DomainInstallationFixture) whose PPS program folder ("PPS Console" under
    /// the ProgramFilesPath setting, where FPPSProcess looks for pps.exe) holds stubs/PPS, the
    /// stand-in for the PPS.EXE engine, with its aircraft table (A320: 450 kt, 5500 kg/h) and, in the
    /// NAV data folder of set 2401, the points EKCH, NOR, ESSA. Engines still running are stopped on
    /// Dispose.
    /// </summary>
    public sealed class PPSEngineFixture : IDisposable
    {
        private readonly System.Collections.Generic.List<FPPSProcess> m_Started = new System.Collections.Generic.List<FPPSProcess>();

        public DomainInstallationFixture Installation { get; } = new DomainInstallationFixture();
        public string EngineFolder { get; }

        public PPSEngineFixture()
        {
            EngineFolder = EApplication.GenericInstance.ApplicationSettings.ProgramFilesPath.Path + @"\PPS Console";
            Directory.CreateDirectory(Path.Combine(EngineFolder, "2401"));
            File.Copy(StandInExe(), Path.Combine(EngineFolder, FPPSProcess.EngineFileName));
            File.WriteAllText(Path.Combine(EngineFolder, "aircraft.txt"), "A320;450;5500;KG\r\n");
            File.WriteAllText(Path.Combine(EngineFolder, "2401", "navpoints.txt"), "EKCH;55.618;12.656\r\nNOR;56.1;13.2\r\nESSA;59.652;17.918\r\n");
        }

        /// <summary>An engine process for the calculation type, started on NAV data set 2401.</summary>
        public FPPSProcess Start(EFlightCalculationType type)
        {
            var navSet = EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(new DateTime(2024, 2, 1));
            var process = new PPSSemaphoreEnabledProcess(type, navSet);
            if (!process.Launch(EngineFolder))
                throw new InvalidOperationException("The PPS stand-in did not start");
            m_Started.Add(process);
            return process;
        }

        internal static string StandInExe()
        {
            string buildDir = Environment.GetEnvironmentVariable("SELNOTIX_BUILD_DIR");
            string bin = string.IsNullOrEmpty(buildDir) ? Path.Combine(WebServicesFixture.RepoRoot, "stubs", "PPS", "bin") : Path.Combine(buildDir, "bin", "PPS");
            string exe = Path.Combine(bin, "Debug", "pps.exe");
            if (!File.Exists(exe))
            {
                var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + Path.Combine(WebServicesFixture.RepoRoot, "stubs", "PPS", "PPS.csproj") + "\" -nologo -v q") { UseShellExecute = false });
                build.WaitForExit();
            }
            return exe;
        }

        public void Dispose()
        {
            foreach (FPPSProcess process in m_Started.Where(p => p.IsRunning))
                process.Kill();
            Installation.Dispose();
        }
    }
}
