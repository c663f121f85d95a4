/*
 * Contract that sends an EDTOFlightLog for validation and returns the flight plan validation
 * service reply.
 */
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Domain.ASFlight.NMValidationHandling.Interfaces
{
    public interface INMValidationCaller
    {
        clsFlightPlanValidationReply CallForValidation(EDTOFlightLog input);
    }
}
