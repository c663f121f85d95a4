/*
 * Contract that returns, as a sequence, the SIDSTAR availability entities an implementing adapter
 * supplies.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightSIDSTARAvailability;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.SIDSTARAvailability
{
    public interface IMSIDSTARAvailabilityAdapter
    {
        IEnumerable<ESIDSTARAvailability> GetSIDSTARAvailability();
    }
}
