namespace SelnoTix.Domain.ASFlight.Entity.Index
{
    /// <summary>
    /// A cost index rule of the account (index.csv).
    /// </summary>
    public class EIndex
    {
    }
}
