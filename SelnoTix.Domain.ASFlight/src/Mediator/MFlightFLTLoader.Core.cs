using System;
using System.Globalization;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The loader's state for one user: the user, the aircraft repository of that user, and the
    /// helpers the loading steps share.
    /// </summary>
    public partial class MFlightFLTLoader
    {
        private readonly IUser m_user;
        private readonly IMAircraftRepository m_aircraftRepository;
        private bool m_HasPaxBeenInitialized;
        private const string m_UserAirportNotValidMessage = "User airport '{0}' is not valid: it needs an identifier and a FIR";

        public MFlightFLTLoader(IUser user)
        {
            m_user = user;
            m_aircraftRepository = ASConfiguration.EApplication.UserInstance(user).AircraftManager.GetAircraftRepository();
            m_ATCCallsignManager = (IMATCCallsignManager)ASConfiguration.EApplication.UserInstance(user).ResolveManager(typeof(IMATCCallsignManager));
        }

        /// <summary>Names the step about to run, so a failure reports that step.</summary>
        private static void SetErrorResultErrorCodeAndErrorString(ref FlightSpecificationErrorResult errorResult, FlightSpecificationErrorCode errorCode, string errorString)
        {
            errorResult.ErrorCode = errorCode;
            errorResult.ErrorString = errorString;
        }

        /// <summary>Numbers in an FLT file use a decimal point, whatever the machine's culture.</summary>
        private static bool parsePPSDouble(string value, out double result)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>Airports valid at the flight's departure time, user airports included.</summary>
        private AirportManager GetAirportManagerInstance(DateTime departureTime)
        {
            return AirportManager.GetInstance(departureTime, m_user);
        }
    }
}
