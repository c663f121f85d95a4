using System;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.FlightValidation;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Domain.ASFlight.Mediator.Validation
{
    /// <summary>
    /// Validates a flight plan given as the NM service's flight log (the ICAO FPL lite form's data)
    /// with the Network Manager through the flight-plan validation web service.
    /// </summary>
    public class MNMDTOFlightValidationManager
    {
        public static MNMDTOFlightValidationManager Instance { get; } = new MNMDTOFlightValidationManager();

        /// <summary>
        /// Valid when the service answers valid; otherwise the IFPS errors, or else the input
        /// validation errors, one "code: description" a line.
        /// </summary>
        public EFlightValidationResult ValidateFlight(EDTOFlightLog flightLog)
        {
            clsFlightPlanValidationReply reply = WebServiceFactoryFacade.GetFlightPlanValidationService().ValidateViaFlightLog(flightLog);
            var errors = (reply.IfpsErrors ?? new IFPSError[0]).Select(e => e.Code + ": " + e.Description)
                .Concat((reply.InputValidationErrors ?? new InputValidationError[0]).Select(e => e.Code + ": " + e.Description));
            return new EFlightValidationResult
            {
                IsNMValid = reply.IsValid,
                NMValidationError = reply.IsValid ? string.Empty : string.Join(Environment.NewLine, errors),
            };
        }
    }
}
