using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASUploadScheduleFlight.Entity;

namespace SelnoTix.Domain.ASUploadScheduleFlight.Manager
{
    /// <summary>
    /// Builds the flight specification of a scheduled flight from the FLT record the schedule
    /// delivers, as a "Scheduled Flights" flight (its masses in the aircraft's weight unit).
    /// </summary>
    public class MFlightScheduleLoader
    {
        private readonly IUser m_User;

        public MFlightScheduleLoader(IUser user)
        {
            m_User = user;
        }

        /// <summary>A flight without an FLT record cannot be built: errorResult says so and null is returned.</summary>
        public EFlightSpecification ToFlightSpec(IEScheduledFlightAuto flight, ref FlightSpecificationErrorResult errorResult)
        {
            var scheduledFlight = flight as EScheduledFlightAuto;
            if (scheduledFlight?.FLT == null)
            {
                errorResult.ErrorOccurred = true;
                errorResult.ErrorCode = FlightSpecificationErrorCode.Unexpected;
                errorResult.ErrorString = string.Format("Scheduled flight {0} has no FLT record", flight?.MagicString);
                return null;
            }
            return new MFlightFLTLoader(m_User).ToFlightSpec(scheduledFlight.FLT, "Scheduled Flights", ref errorResult);
        }
    }
}
