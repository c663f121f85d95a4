/*
 * Contract that returns the fuel price entities from an implementing adapter.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FuelPrice;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FuelPrices
{
    public interface IMFuelPriceAdapter
    {
        IEnumerable<EFuelPrice> GetFuelPrices();

    }
}
