/*
 * Delegate for events that carry a flt file path.
 */
namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    public delegate void FltFileEventHandler(object sender, string fltFilePath);
}
