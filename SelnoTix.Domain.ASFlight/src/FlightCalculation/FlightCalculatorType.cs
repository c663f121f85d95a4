/*
 * Names the flight calculator kinds; DefaultFlightCalculator, at 0, is its default.
 */
namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    using SelnoTix.Utility.ASErrorHandling;

    public enum FlightCalculatorType
    {
        DefaultFlightCalculator = 0
    }
}
