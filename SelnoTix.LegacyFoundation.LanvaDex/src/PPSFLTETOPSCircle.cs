/*
 * Reads and writes one ETOPS circle line of the FLT file: the line constructor splits it into four
 * text fields, and ToFLTLine joins them back with ';' in the same order.
 */
namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// A line of the ETOPS circles block, in the order of its header APT;TYPE;DIST;TIME.
    /// </summary>
    public class PPSFLTETOPSCircle
    {
        public string AirportICAOCode { get; set; }
        public string TypeOfCircle { get; set; }
        public string FlightDistance { get; set; }
        public string FlightTime { get; set; }

        public PPSFLTETOPSCircle()
        {
        }

        public PPSFLTETOPSCircle(string CircleLine)
        {
            // A line with fewer than four fields throws FormatException; extra fields are ignored,
            // so ToFLTLine drops them.
            string[] f = FLTLineFields.Split(CircleLine, 4);
            AirportICAOCode = f[0];
            TypeOfCircle = f[1];
            FlightDistance = f[2];
            FlightTime = f[3];
        }

        public string ToFLTLine()
        {
            return FLTLineFields.Join(AirportICAOCode, TypeOfCircle, FlightDistance, FlightTime);
        }
    }
}
