using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightAutoUpload
{
    /// <summary>
    /// An auto-upload rule (autoupload.csv).
    /// </summary>
    public class EFlightAutoUpload : IEFlightAutoUpload
    {
    }
}
