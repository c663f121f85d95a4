namespace SelnoTix.Domain.ASFlight.Entity.FlightATCCallsign
{
    /// <summary>
    /// An ATC callsign rule of the account (callsign.csv).
    /// </summary>
    public class EATCCallsign
    {
    }
}
