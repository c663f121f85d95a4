/*
 * Returns fuel prices for one flight specification or all of them, and recalculates for a given
 * flight specification.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMFuelPriceManager
    {
        IEnumerable<IEFuelPrice> GetFuelPrices(IEFlightSpecification iFlightSpec);
        IEnumerable<IEFuelPrice> GetAllFuelPrices();
        void Recalculate(IEFlightSpecification flightSpecification);
    }
}
