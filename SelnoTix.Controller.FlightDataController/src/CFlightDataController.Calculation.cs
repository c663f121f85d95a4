/*
 * Calculates the flight's main log from its specification and route and stores it in FlightLog.
 */
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.Controller.FlightDataController
{
    public partial class CFlightDataController
    {
        /// <summary>The flight's main route is calculated by the default (PPS) calculator.</summary>
        partial void calculateFlightLog(EFlightSpecification flightSpec)
        {
            // The calculator is disposed as soon as the log is made.
            using (IFlightCalculator calculator = MFlightCalculatorFactory.Instance.CreateCalculator(FlightCalculatorType.DefaultFlightCalculator, flightSpec))
            {
                // The cast throws InvalidCastException if the calculator returns anything other
                // than an EFlightLog.
                FlightLog = (EFlightLog)calculator.CalculateFlightLog(flightSpec, flightSpec.FlightRoute, EFlightCalculationType.Main);
            }
        }
    }
}
