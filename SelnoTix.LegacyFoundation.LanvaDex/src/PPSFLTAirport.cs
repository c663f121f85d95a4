/*
 * Holds one airport record of the FLT airport blocks and converts it between a semicolon-separated
 * line and typed properties. The line constructor reads the eight fields by position, in the order
 * given in the class summary. ToFLTLine writes them back in that same order, so a parsed object
 * round-trips to a line with the same field order.
 */
using System.Globalization;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// An airport line of the ETOPS, standard alternate, adequate and driftdown blocks:
    /// ICAO;IATA;NAME;LAT;LON;VARIATION;ELEVATION;LONGESTRWYLENGTH.
    /// </summary>
    public class PPSFLTAirport
    {
        public string Identifier { get; set; }
        public string IATACode { get; set; }
        public string Name { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Variation { get; set; }
        public int Elevation { get; set; }
        public double LongestRwyLength { get; set; }

        public PPSFLTAirport()
        {
        }

        public PPSFLTAirport(string AirportLine)
        {
            string[] f = FLTLineFields.Split(AirportLine, 8);
            Identifier = f[0];
            IATACode = f[1];
            Name = f[2];
            Latitude = FLTLineFields.ToDouble(f[3]);
            Longitude = FLTLineFields.ToDouble(f[4]);
            Variation = FLTLineFields.ToDouble(f[5]);
            // Elevation is the only integer field here; int.Parse throws FormatException on a
            // decimal or empty value such as "12.5".
            Elevation = int.Parse(f[6], CultureInfo.InvariantCulture);
            LongestRwyLength = FLTLineFields.ToDouble(f[7]);
        }

        public string ToFLTLine()
        {
            return FLTLineFields.Join(Identifier, IATACode, Name, Latitude, Longitude, Variation, Elevation, LongestRwyLength);
        }
    }
}
