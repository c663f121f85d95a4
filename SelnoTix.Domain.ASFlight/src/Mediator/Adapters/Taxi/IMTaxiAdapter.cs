/*
 * Contract that returns the taxi entities an implementing adapter supplies.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightTaxi;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Taxi
{
    public interface IMTaxiAdapter
    {
        IEnumerable<ETaxi> GetTaxiItems();
    }
}
