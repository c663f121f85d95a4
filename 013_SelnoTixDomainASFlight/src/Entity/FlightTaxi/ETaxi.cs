namespace SelnoTix.Domain.ASFlight.Entity.FlightTaxi
{
    /// <summary>
    /// A taxi time rule of the account (taxi.csv).
    /// </summary>
    public class ETaxi
    {
    }
}
