using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    public partial class PPSFlightCalculatorAdapter
    {
        /// <summary>
        /// Starts an engine from the PPS program folder (MFileLocationsManager.PPSDOSProgramPath:
        /// setting PPS\PPS8\ProgramFilesPath + "PPS Console") with the NAV data set, or the newest
        /// one valid now when none is given. True when the engine runs.
        /// </summary>
        protected bool startProcess(bool bFastStart, EFlightCalculationType flightCalculationType, INAVDataSet navDataSet)
        {
            lock (m_processLock)
            {
                if (navDataSet == null)
                    navDataSet = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data()
                        .GetMostRecentValidNAVDataSet(System.DateTime.UtcNow, useBackupData: false);

                initialiseAdapter(new PPSInitilizationParameters(new ASDirectory(MFileLocationsManager.Instance().PPSDOSProgramPath()),
                    flightCalculationType, navDataSet, bFastStart));

                return isInitialised;
            }
        }
    }
}
