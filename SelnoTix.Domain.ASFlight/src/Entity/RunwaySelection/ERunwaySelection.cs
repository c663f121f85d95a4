namespace SelnoTix.Domain.ASFlight.Entity.RunwaySelection
{
    /// <summary>
    /// A runway selection rule of the account.
    /// </summary>
    public class ERunwaySelection
    {
    }
}
