using System.Collections.Generic;
using System.IO;
using SelnoTix.Domain.ASFlight.Entity.FlightViaNotVia;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.ViaNotVia
{
    /// <summary>
    /// The account's standard via/not-via rules, stdvianotvia.csv (11 columns): the flights
    /// (columns 1-4), the points to route via (5) and not via (6), space or comma separated.
    /// </summary>
    public class MViaNotViaCSVAdapter : IMViaNotViaAdapter
    {
        private readonly string m_File;

        public MViaNotViaCSVAdapter(string directory)
        {
            m_File = Path.Combine(directory, "stdvianotvia.csv");
        }

        public IEnumerable<EViaNotVia> GetStandardViaNotVia() =>
            MFlightRuleCSVReader.ReadRules(m_File, 11, r => new EViaNotVia
            {
                ViaPoints = MFlightRuleCSVReader.List(r[4]),
                NotViaPoints = MFlightRuleCSVReader.List(r[5])
            });
    }
}
