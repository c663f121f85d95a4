namespace SelnoTix.Domain.ASFlight.Entity.StandardAlternate
{
    /// <summary>
    /// A standard alternate rule of the account (stdalt.csv).
    /// </summary>
    public class EStandardAlternate
    {
    }
}
