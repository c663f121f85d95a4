using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels
{
    /// <summary>
    /// Builds the flight log the NM validation is given from the form's flight specification and times.
    /// </summary>
    public static class TempHelper
    {
        public static EDTOFlightLog CreateEDTOFlightLog(EDTOFlightSpecification flightSpecification, EDTOFlightTimes flightTimes)
        {
            return new EDTOFlightLog { FlightSpecification = flightSpecification, FlightTimes = flightTimes };
        }
    }
}
