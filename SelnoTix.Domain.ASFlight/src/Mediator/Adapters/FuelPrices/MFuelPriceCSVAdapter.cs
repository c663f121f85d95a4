using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Entity.FuelPrice;
using SelnoTix.Utility.ASGenericConverters;
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FuelPrices
{
    /// <summary>
    /// The account's fuel prices, ppsprice.csv (4 columns): the airports (ICAO codes), the price per
    /// US gallon (decimal point), the currency (USD or EUR; empty for USD) and the aircraft types
    /// it holds for (empty for any). A row gives one price at each of its airports.
    /// </summary>
    public class MFuelPriceCSVAdapter : IMFuelPriceAdapter
    {
        private readonly string m_File;
        private readonly IUser m_User;

        public MFuelPriceCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "ppsprice.csv");
            m_User = user;
        }

        public IEnumerable<EFuelPrice> GetFuelPrices()
        {
            var airportManager = AirportManager.GetInstance(DateTime.UtcNow, m_User);
            return MFlightRuleCSVReader.Read(m_File, 4, r =>
            {
                double price;
                if (!double.TryParse(r[1], NumberStyles.Float, CultureInfo.InvariantCulture, out price))
                {
                    throw new InvalidDataException(string.Format("'{0}' - Price '{1}' of '{2}' is no number", Path.GetFileName(m_File), r[1], r[0]));
                }
                ICurrencyUnit currency = r[2].Trim().ToUpperInvariant() == "EUR" ? (ICurrencyUnit)new Euro() : new Dollar();
                return GenericCSVConverters.GetAirportList(r[0], airportManager, true)
                    .Select(a => new EFuelPrice { Airport = a, Price = ASMoney.Create(currency, price), AircraftTypes = MFlightRuleCSVReader.List(r[3]) }).ToList();
            }).SelectMany(p => p).ToList();
        }
    }
}
