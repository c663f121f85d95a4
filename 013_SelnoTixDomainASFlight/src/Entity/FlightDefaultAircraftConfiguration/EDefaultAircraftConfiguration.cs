namespace SelnoTix.Domain.ASFlight.Entity.FlightDefaultAircraftConfiguration
{
    /// <summary>
    /// A default aircraft configuration rule of the account (acconfig.csv).
    /// </summary>
    public class EDefaultAircraftConfiguration
    {
    }
}
