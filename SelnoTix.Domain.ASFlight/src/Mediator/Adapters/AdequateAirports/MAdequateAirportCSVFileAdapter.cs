using System;
using System.Collections.Generic;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Entity.FlightAdequateAirport;
using SelnoTix.Utility.ASGenericConverters;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.AdequateAirports
{
    /// <summary>
    /// The account's own adequate airports, adequate.csv (13 columns): the flights (columns 1-4),
    /// the adequate airports (5, ICAO codes) and whether they are drift-down airports (6, Y).
    /// </summary>
    public class MAdequateAirportCSVFileAdapter : IMAdequateAirportAdapter
    {
        private readonly string m_File;
        private readonly IUser m_User;

        /// <param name="mustExist">Whether a missing file is an error; otherwise the account has no own list.</param>
        public MAdequateAirportCSVFileAdapter(string directory, IUser user, bool mustExist)
        {
            m_File = Path.Combine(directory, "adequate.csv");
            m_User = user;
            if (mustExist && !File.Exists(m_File))
            {
                throw new FileNotFoundException(string.Format("{0} not found", m_File), m_File);
            }
        }

        public IEnumerable<EAdequateAirport> GetAdequateAirports()
        {
            var airportManager = AirportManager.GetInstance(DateTime.UtcNow, m_User);
            return MFlightRuleCSVReader.ReadRules(m_File, 13, r => new EAdequateAirport
            {
                AdequateAirports = GenericCSVConverters.GetAirportList(r[4], airportManager, true),
                IsDriftdown = MFlightRuleCSVReader.Flag(r[5])
            });
        }
    }
}
