namespace SelnoTix.Domain.ASFlight.Entity.FlightNoUpload
{
    /// <summary>
    /// A no-upload rule of the account (NoUpload.csv).
    /// </summary>
    public class EFlightNoUpload
    {
    }
}
