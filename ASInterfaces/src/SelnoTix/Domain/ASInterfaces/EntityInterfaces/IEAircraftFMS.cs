namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// The aircraft's FMS set-up.
    /// </summary>
    public interface IEAircraftFMS
    {
        bool UploadFlightsToFMSAsDefault { get; }
    }
}
