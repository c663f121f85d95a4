using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Exposes methods of the FlightPlanValidation and/or RouteAssistance SOAP Web Service.
    /// </summary>
    public class RouteAssistanceService : IRouteAssistanceService
    {
        private NMServiceSoapClient _client;

        public RouteAssistanceService(NMServiceSoapClient client)
        {
            _client = client;
        }

        #region IRouteAssistanceService Members

        /// <summary>
        /// viaPoints and notViaPoints are copied into the SOAP list type; null lists make AddRange
        /// throw.
        /// </summary>
        public clsRouteAssistanceReply RouteAssistance(EDTOFlightLog flightPlanAsFlightLog, 
            int speed, 
            System.Collections.Generic.IReadOnlyList<string> viaPoints,
            System.Collections.Generic.IReadOnlyList<string> notViaPoints,
            int numberOfRoutes)
        {
            //NOTE: NMService and RouteAssistance are the names exposed by the WebServiceDescription file (optionally opened in internet explorer).
            NMServiceSoapClient nmServiceSoapClient = _client;
            
            ArrayOfString viaPointList = new ArrayOfString();
            viaPointList.AddRange(viaPoints);

            ArrayOfString notViaPointList = new ArrayOfString();
            notViaPointList.AddRange(notViaPoints);

            // Direct call with no offline check; exceptions propagate to the caller.
            var response = nmServiceSoapClient.RouteAssistance(flightPlanAsFlightLog, speed, viaPointList, notViaPointList, numberOfRoutes);
            return response;
        }

        #endregion
    }
}
