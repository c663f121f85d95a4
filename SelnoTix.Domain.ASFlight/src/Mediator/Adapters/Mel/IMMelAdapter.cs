/*
 * Contract that returns IEMel items as a sequence from an implementing adapter.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Mel
{
    public interface IMMelAdapter
    {
        IEnumerable<IEMel> GetMels();
    }
}
