namespace SelnoTix.Domain.ASFlight.Entity.FlightRaimSettings
{
    /// <summary>
    /// RAIM prediction settings of an aircraft (raim.csv).
    /// </summary>
    public class EAircraftRaimSettings
    {
    }
}
