using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Exposes methods of the FlightPlanValidation and/or RouteAssistance SOAP Web Service.
    /// </summary>
    public class FlightPlanValidationService : IFlightPlanValidationService
    {
        private NMServiceSoapClient _client;

        public FlightPlanValidationService(NMServiceSoapClient client)
        {
            _client = client;
        }

        public clsFlightPlanValidationReply ValidateViaFlightLog(EDTOFlightLog flightPlanAsFlightLog)
        {
            //NOTE: NMService and FPLValidation are the names exposed by the WebServiceDescription file (optionally opened in internet explorer).
            NMServiceSoapClient nmServiceSoapClient = _client;
            // Validation by flight log: the name and text arguments are sent as null, so the
            // service works from the log alone.
            var response = nmServiceSoapClient.FPLValidation(null, flightPlanAsFlightLog, null);
            return response;
        }

        public clsFlightPlanValidationReply ValidateViaFPLString(string ppsName, string flightPlanAsText)
        {
            NMServiceSoapClient nmServiceSoapClient = _client;
            // Validation by text: the flight log argument is null, so the service uses the PPS
            // name and plan text.
            var response = nmServiceSoapClient.FPLValidation(ppsName, null, flightPlanAsText);
            return response;
        }
    }
}
