using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightViaNotVia
{
    /// <summary>
    /// A via/not-via routing rule of the account (stdvianotvia.csv).
    /// </summary>
    public class EViaNotVia : IEViaNotVia
    {
    }
}
