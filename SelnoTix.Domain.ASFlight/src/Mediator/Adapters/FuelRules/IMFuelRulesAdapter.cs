/*
 * Contract that returns the fuel rule entities an implementing adapter supplies.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightFuelRules;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FuelRules
{
    public interface IMFuelRulesAdapter
    {
        IEnumerable<EFuelRule> GetFuelRules();
    }
}
