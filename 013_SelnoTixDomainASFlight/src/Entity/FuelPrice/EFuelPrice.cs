using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASFlight.Entity.FuelPrice
{
    /// <summary>
    /// A fuel price of the account (ppsprice.csv) at an airport.
    /// </summary>
    public class EFuelPrice : IEFuelPrice
    {
        public IAirport Airport { get; set; }
        public ASMoney Price { get; set; }
    }
}
