using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The user's default aircraft configuration manager (acconfig.csv), registered with the manager
    /// factory for the upload type of the flights it serves.
    /// </summary>
    [UserSpecific]
    public class MFlightDefaultAircraftConfigurationManager : IMFlightDefaultAircraftConfigurationManager
    {
        private readonly PPSCalcUploadType m_CalcUploadType;

        private MFlightDefaultAircraftConfigurationManager(PPSCalcUploadType calcUploadType)
        {
            m_CalcUploadType = calcUploadType;
        }

        public static MFlightDefaultAircraftConfigurationManager CreateManagerInstance(IUserSpecificManagersRepository owner, PPSCalcUploadType calcUploadType) => new MFlightDefaultAircraftConfigurationManager(calcUploadType);
    }
}
