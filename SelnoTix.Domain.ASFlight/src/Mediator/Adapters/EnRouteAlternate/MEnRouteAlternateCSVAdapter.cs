using System.Collections.Generic;
using System.IO;
using SelnoTix.Domain.ASFlight.Entity.EnRouteAlternate;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.EnRouteAlternate
{
    /// <summary>
    /// The account's en-route alternate rules, eraalt.csv (11 columns): the flights (columns 1-4)
    /// and their en-route alternate airports (5), space or comma separated ICAO codes.
    /// </summary>
    public class MEnRouteAlternateCSVAdapter : IMEnRouteAlternateAdapter
    {
        private readonly string m_File;

        public MEnRouteAlternateCSVAdapter(string directory)
        {
            m_File = Path.Combine(directory, "eraalt.csv");
        }

        public IEnumerable<EEnRouteAlternate> GetEnRouteAlternates() =>
            MFlightRuleCSVReader.ReadRules(m_File, 11, r => new EEnRouteAlternate { Airports = MFlightRuleCSVReader.List(r[4]) });
    }
}
