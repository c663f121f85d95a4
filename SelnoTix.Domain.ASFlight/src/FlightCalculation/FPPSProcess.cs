using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SelnoTix.Domain.ASFlight.Ressources;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    /// <summary>What an engine process is started with.</summary>
    public class PPSInitilizationParameters
    {
        public PPSInitilizationParameters(ASDirectory path, EFlightCalculationType calculationType, INAVDataSet navDataSet, bool fastStart)
        {
            Path = path;
            CalculationType = calculationType;
            NavDataSet = navDataSet;
            FastStart = fastStart;
        }

        /// <summary>The folder holding the engine (pps.exe).</summary>
        public ASDirectory Path { get; }
        public EFlightCalculationType CalculationType { get; }
        public INAVDataSet NavDataSet { get; }
        public bool FastStart { get; }
    }

    /// <summary>
    /// The PPS.EXE engine process. Each process works in its own folder under the application's PPS
    /// communication folder: Input (FLT file, action.win, signal.win), Output\&lt;calculation id&gt;
    /// (result files, and signal.win once they are complete) and Temp (PPS_ERR.txt on an error).
    /// The engine is started with that folder, the weather data folder and the NAV data path.
    /// </summary>
    public class FPPSProcess : Process
    {
        public const string EngineFileName = "pps.exe";

        private readonly Guid m_InstanceId = Guid.NewGuid();

        public FPPSProcess(EFlightCalculationType calculationType, INAVDataSet navDataSet)
        {
            CalculationType = calculationType;
            NavDataSet = navDataSet;
        }

        public EFlightCalculationType CalculationType { get; }
        public INAVDataSet NavDataSet { get; }
        /// <summary>The weather data folder the engine was started with.</summary>
        public string InitWxDataPath { get; private set; }

        public bool IsRunning
        {
            get
            {
                try { return !HasExited; }
                catch (InvalidOperationException) { return false; }
            }
        }

        public ASDirectory GetPPSCommunicationBaseDir(bool create) =>
            new ASDirectory(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.TempPPSCommunicationsFolder.Path, "", create);

        public ASDirectory GetPPSCommunicationDir() => new ASDirectory(GetPPSCommunicationBaseDir(true), m_InstanceId.ToString(), true);
        public ASDirectory GetInputDataDir() => new ASDirectory(GetPPSCommunicationDir(), "Input", true);
        public ASDirectory GetPPSTempDataDir() => new ASDirectory(GetPPSCommunicationDir(), "Temp", true);
        public ASDirectory GetOutputDataDirName(string calculationId) => new ASDirectory(new ASDirectory(GetPPSCommunicationDir(), "Output", true), calculationId, true);

        /// <summary>Starts the engine found in the folder; false when it is missing or exits at once.</summary>
        public bool Launch(string enginePath)
        {
            string engine = System.IO.Path.Combine(enginePath, EngineFileName);
            if (!File.Exists(engine))
                return false;

            InitWxDataPath = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.WXDataPath.Path;
            StartInfo = new ProcessStartInfo(engine, string.Format("\"{0}\" \"{1}\" \"{2}\"", GetPPSCommunicationDir().Path, InitWxDataPath, NavDataSet?.LegacyPath))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WorkingDirectory = enginePath
            };
            return Start() && IsRunning;
        }

        public bool IsPPSAlive(int timeoutInSeconds)
        {
            Refresh();
            return IsRunning && Directory.Exists(GetInputDataDir().Path);
        }

        public bool IsPPSAlive(Guid flightId, int timeoutInSeconds) => IsPPSAlive(timeoutInSeconds);

        /// <summary>Clears an error file of an earlier calculation and writes signal.win.</summary>
        public virtual bool SendSignal()
        {
            File.Delete(System.IO.Path.Combine(GetPPSTempDataDir().Path, Strings.PPSProgramErrorFileName));
            File.WriteAllText(System.IO.Path.Combine(GetInputDataDir().Path, Strings.SignalWinFileName), DateTime.UtcNow.ToString("o"));
            return true;
        }

        /// <summary>
        /// Waits until the engine has signalled the results of the calculation complete. An error
        /// file of the engine, the engine's exit or the timeout end the wait with false.
        /// </summary>
        public virtual bool WaitForSignal(int timeoutInSeconds, Guid calculationId)
        {
            string done = System.IO.Path.Combine(GetOutputDataDirName(calculationId.ToString()).Path, Strings.SignalWinFileName);
            string error = System.IO.Path.Combine(GetPPSTempDataDir().Path, Strings.PPSProgramErrorFileName);
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutInSeconds);
            while (DateTime.UtcNow < end)
            {
                if (File.Exists(done))
                    return true;
                if (File.Exists(error) || !IsRunning)
                    return false;
                Thread.Sleep(50);
            }
            return File.Exists(done);
        }
    }

    /// <summary>
    /// An engine process that takes a semaphore shared by all engines of the application from the
    /// signal to the end of the wait, so that one engine calculates at a time.
    /// </summary>
    public class PPSSemaphoreEnabledProcess : FPPSProcess
    {
        private static readonly SemaphoreSlim s_CalculationSemaphore = new SemaphoreSlim(1, 1);

        public PPSSemaphoreEnabledProcess(EFlightCalculationType calculationType, INAVDataSet navDataSet)
            : base(calculationType, navDataSet)
        {
        }

        public override bool SendSignal()
        {
            s_CalculationSemaphore.Wait();
            try
            {
                return base.SendSignal();
            }
            catch
            {
                s_CalculationSemaphore.Release();
                throw;
            }
        }

        public override bool WaitForSignal(int timeoutInSeconds, Guid calculationId)
        {
            try
            {
                return base.WaitForSignal(timeoutInSeconds, calculationId);
            }
            finally
            {
                s_CalculationSemaphore.Release();
            }
        }
    }
}
