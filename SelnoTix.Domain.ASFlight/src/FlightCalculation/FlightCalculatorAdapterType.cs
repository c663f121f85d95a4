/*
 * Names the flight calculator adapter kinds; its single member is 0.
 */
namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    public enum FlightCalculatorAdapterType
    {
        PPSFlightCalculatorAdapter = 0
    }
}
