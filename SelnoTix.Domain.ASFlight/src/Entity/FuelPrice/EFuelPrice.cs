using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASFlight.Entity.FuelPrice
{
    /// <summary>
    /// A fuel price of the account (ppsprice.csv) at an airport, per US gallon, for the aircraft
    /// types it names (any when none).
    /// </summary>
    public class EFuelPrice : EFlightMatchRule, IEFuelPrice
    {
        public IAirport Airport { get; set; }
        public ASMoney Price { get; set; }
    }

    /// <summary>The prices at the flight's departure airport that apply to its aircraft.</summary>
    public class EFuelPriceMatcher : EFlightMatchRuleMatcher<EFuelPrice>
    {
        public EFuelPriceMatcher(IEnumerable<EFuelPrice> prices) : base(prices) { }

        public IEnumerable<IEFuelPrice> GetFuelPrices(EFlightSpecification flightSpec) =>
            GetMatches(flightSpec).Where(p => p.Airport != null && p.Airport.Identifier == flightSpec.DepartureAirport?.Identifier).ToList();
    }
}
