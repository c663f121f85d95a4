/*
 * Contract that returns the standard ViaNotVia entities from an implementing adapter.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightViaNotVia;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.ViaNotVia
{
    public interface IMViaNotViaAdapter
    {
        IEnumerable<EViaNotVia> GetStandardViaNotVia();
    }
}
