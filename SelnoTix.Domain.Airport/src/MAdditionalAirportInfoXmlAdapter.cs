/*
 * Reads two optional files of extra airport information from one directory: an XML file of
 * important notes and a semicolon-separated CSV of frequencies. Each entry becomes an
 * EAdditionalAirportInfo tied to the airport found by its ICAO code. Both adapters look airports
 * up through the AirportManager for the current UTC time and the user, and drop entries whose code
 * matches no airport. A missing file gives an empty list, and both files are read again on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ASInterfaces.UserInterfaces;
using LumenWorks.Framework.IO.Csv;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASMediator.Adapters
{
    /// <summary>
    /// The important information about airports, aptinfo.xml:
    /// &lt;Airports&gt;&lt;Airport ICAO="EKCH"&gt;text&lt;/Airport&gt;...&lt;/Airports&gt;. No file, no information.
    /// </summary>
    public class MAdditionalAirportInfoXmlAdapter : IMAdditionalAirportInfoXmlAdapter
    {
        private readonly string m_File;
        private readonly IUser m_User;

        public MAdditionalAirportInfoXmlAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "aptinfo.xml");
            m_User = user;
        }

        public List<IEAdditionalAirportInfo> GetAdditionalAirportInformation()
        {
            if (!File.Exists(m_File))
                return new List<IEAdditionalAirportInfo>();
            // Only fetched once the file is known to exist.
            var airportManager = AirportManager.GetInstance(DateTime.UtcNow, m_User);
            // A missing ICAO attribute becomes empty text, which finds no airport and is dropped.
            // Codes are upper-cased, so "ekch" matches EKCH, and element text is trimmed. An
            // airport listed twice gives two entries.
            return XDocument.Load(m_File).Root.Elements("Airport")
                .Select(e => new EAdditionalAirportInfo { Airport = airportManager.GetAirportByICAO(((string)e.Attribute("ICAO") ?? "").ToUpperInvariant()), ImportantInformation = e.Value.Trim() })
                .Where(i => i.Airport != null).Cast<IEAdditionalAirportInfo>().ToList();
        }
    }

    /// <summary>
    /// The radio frequencies of airports, aptfreq.csv (';', header row): ICAO code, then the
    /// frequencies, one a column.
    /// </summary>
    public class MAdditionalAirportFrequencyInfoCSVAdapter : IMAdditionalAirportFrequencyInfoCSVAdapter
    {
        private readonly string m_File;
        private readonly IUser m_User;

        public MAdditionalAirportFrequencyInfoCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "aptfreq.csv");
            m_User = user;
        }

        public List<IEAdditionalAirportInfo> GetAdditionalAirportInformation()
        {
            var infos = new List<IEAdditionalAirportInfo>();
            if (!File.Exists(m_File))
                return infos;
            var airportManager = AirportManager.GetInstance(DateTime.UtcNow, m_User);
            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing; true makes the first row the header.
            using (var csvReader = new CachedCsvReader(new StreamReader(new FileStream(m_File, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)), true, ';'))
            {
                while (csvReader.ReadNextRecord())
                {
                    // Column 0 is the ICAO code, trimmed and upper-cased, and rows for unknown
                    // airports are skipped.
                    var airport = airportManager.GetAirportByICAO(csvReader[0].Trim().ToUpperInvariant());
                    if (airport == null)
                        continue;
                    // Takes columns 1 to header count minus 1, so header "ICAO;F1;F2" gives
                    // columns 1 and 2. Blank cells are left out, so a row can give an empty list.
                    var frequencies = Enumerable.Range(1, csvReader.GetFieldHeaders().Length - 1).Select(i => csvReader[i].Trim()).Where(f => f.Length > 0).ToList();
                    infos.Add(new EAdditionalAirportInfo { Airport = airport, FrequencyInformation = new EAdditionalAirportFrequencyInformation(frequencies) });
                }
            }
            return infos;
        }
    }
}

namespace SelnoTix.Domain.Airport
{
    /// <summary>The radio frequencies of an airport.</summary>
    public class EAdditionalAirportFrequencyInformation : IEAdditionalAirportFrequencyInformation
    {
        /// <summary>
        /// ToList copies the given sequence, so later changes to the source do not show here.
        /// </summary>
        public EAdditionalAirportFrequencyInformation(IEnumerable<string> frequencies)
        {
            Frequencies = frequencies.ToList();
        }

        public IReadOnlyList<string> Frequencies { get; }
    }
}
