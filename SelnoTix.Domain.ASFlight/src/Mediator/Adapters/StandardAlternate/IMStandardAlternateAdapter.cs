/*
 * Contract that returns, as a sequence, the standard alternate entities an implementing adapter
 * supplies.
 */
using SelnoTix.Domain.ASFlight.Entity.StandardAlternate;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.StandardAlternate
{
    public interface IMStandardAlternateAdapter
    {
       IEnumerable<EStandardAlternate> GetStandardAlternates();
    }
}
