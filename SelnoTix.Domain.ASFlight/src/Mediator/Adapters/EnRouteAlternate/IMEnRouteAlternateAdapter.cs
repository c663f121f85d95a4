/*
 * Contract that returns all the en-route alternate entities an implementing adapter provides.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.EnRouteAlternate;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.EnRouteAlternate
{
    public interface IMEnRouteAlternateAdapter
    {
        IEnumerable<EEnRouteAlternate> GetEnRouteAlternates();
    }
}
