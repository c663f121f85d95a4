/*
 * Declares two ways to validate a flight plan, from an EDTOFlightLog or from plan text under a PPS
 * name, and both return a clsFlightPlanValidationReply.
 */
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightPlanValidationService
    {
        clsFlightPlanValidationReply ValidateViaFlightLog(EDTOFlightLog flightPlanAsFlightLog);
        clsFlightPlanValidationReply ValidateViaFPLString(string ppsName, string flightPlanAsText);
    }
}
