/*
 * Contract that returns the ATC remarks entities an implementing adapter supplies.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightATCRemarks;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.ATCRemarks
{
    public interface IMATCRemarksAdapter
    {
        IEnumerable<EATCRemarks> GetATCRemarks();
    }
}
