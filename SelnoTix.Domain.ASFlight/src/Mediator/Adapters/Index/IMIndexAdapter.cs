/*
 * Contract that returns the index entities an implementing adapter supplies.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.Index;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Index
{
    public interface IMIndexAdapter
    {
        IEnumerable<EIndex> GetIndexes();
    }
}
