using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.Mel;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Mel
{
    /// <summary>
    /// The account's open MEL/CDL items, mel.csv (27 columns): the aircraft (columns 1-4), item
    /// number, remarks, description, limitation (5-8), pax limit, ETOPS allowed (Y/N), ETOPS
    /// minutes and additional fuel in percent (9-12); an empty restriction restricts nothing.
    /// </summary>
    public class MMelCSVAdapter : IMMelAdapter
    {
        private readonly string m_File;

        public MMelCSVAdapter(string directory)
        {
            m_File = Path.Combine(directory, "mel.csv");
        }

        public IEnumerable<IEMel> GetMels() =>
            MFlightRuleCSVReader.ReadRules(m_File, 27, r => new EMel
            {
                MelItemNo = r[4].Trim(),
                Remarks = r[5].Trim(),
                Description = r[6].Trim(),
                Limitation = r[7].Trim(),
                PaxLimit = Number(r[8]),
                EtopsAllowed = string.IsNullOrWhiteSpace(r[9]) ? (bool?)null : MFlightRuleCSVReader.Flag(r[9]),
                EtopsMinutes = Number(r[10]),
                AddFuelDeviation = Number(r[11])
            }).Cast<IEMel>().ToList();

        private static int? Number(string field) => int.TryParse((field ?? string.Empty).Trim(), out int value) ? value : (int?)null;
    }
}
