namespace SelnoTix.Domain.ASFlight.Entity.EnRouteAlternate
{
    /// <summary>
    /// An en-route alternate rule of the account (eraalt.csv).
    /// </summary>
    public class EEnRouteAlternate
    {
    }
}
