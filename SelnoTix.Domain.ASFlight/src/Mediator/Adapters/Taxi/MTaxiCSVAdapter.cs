/*
 * Gives the taxi manager the account's taxi rules, read from taxi.csv through
 * MFlightRuleCSVReader.ReadRules. Columns 5 to 8 become taxi-out and taxi-in minutes and fuel in
 * kg. Empty numbers count as zero, while text that is not a number fails the read.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightTaxi;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Taxi
{
    /// <summary>
    /// The account's taxi rules, taxi.csv (14 columns): the flights (columns 1-4), taxi-out and
    /// taxi-in minutes (5, 6) and fuel in kg (7, 8); empty numbers are 0.
    /// </summary>
    public class MTaxiCSVAdapter : IMTaxiAdapter
    {
        private readonly string m_File;

        public MTaxiCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "taxi.csv");
        }

        /// <summary>
        /// The casts to int drop the fraction, so "12.7" minutes becomes 12.
        /// </summary>
        public IEnumerable<ETaxi> GetTaxiItems() =>
            MFlightRuleCSVReader.ReadRules(m_File, 14, r => new ETaxi
            {
                TimeOut = (int)Number(r[4]),
                TimeIn = (int)Number(r[5]),
                FuelOutKg = Number(r[6]),
                FuelInKg = Number(r[7])
            });

        /// <summary>
        /// Unlike the index adapter's parser, a blank field here gives 0 instead of an error. Other
        /// fields are parsed with the invariant culture, so "1,5" throws.
        /// </summary>
        private double Number(string field)
        {
            if (string.IsNullOrWhiteSpace(field))
                return 0;
            double value;
            if (!double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw new InvalidDataException(string.Format("'{0}' - '{1}' is no number", Path.GetFileName(m_File), field));
            return value;
        }
    }
}
