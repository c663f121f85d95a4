/*
 * Holds one line of the single-engine airports block. The line constructor parses it by position
 * into four typed properties, and ToFLTLine writes them back in the same order.
 */
using System.Globalization;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// A line of the single-engine airports block: ICAO;GLIDERANGE(NM);FL;SAFETYMARGIN.
    /// </summary>
    public class PPSFLTSEOpsAirport
    {
        public string AirportIcaoCode { get; set; }
        public double SingleEngineGlideRange { get; set; }
        public int BasedOnFlightlevel { get; set; }
        public double SafetyMargin { get; set; }

        public PPSFLTSEOpsAirport()
        {
        }

        public PPSFLTSEOpsAirport(string AirportLine)
        {
            string[] f = FLTLineFields.Split(AirportLine, 4);
            AirportIcaoCode = f[0];
            SingleEngineGlideRange = FLTLineFields.ToDouble(f[1]);
            // The flight level must be a whole number: int.Parse with the invariant culture throws
            // FormatException for "350.0" or an empty field.
            BasedOnFlightlevel = int.Parse(f[2], CultureInfo.InvariantCulture);
            SafetyMargin = FLTLineFields.ToDouble(f[3]);
        }

        public string ToFLTLine()
        {
            return FLTLineFields.Join(AirportIcaoCode, SingleEngineGlideRange, BasedOnFlightlevel, SafetyMargin);
        }
    }
}
