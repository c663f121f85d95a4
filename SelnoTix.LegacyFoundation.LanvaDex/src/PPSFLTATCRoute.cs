/*
 * Maps one line of the alternate ATC routes block to typed fields and back.
 */
namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// A line of the standard alternate ATC routes block: ICAO;ROUTESOURCE;FL;DIST;ATCROUTE.
    /// </summary>
    public class PPSFLTATCRoute
    {
        public string ICAOCode { get; set; }
        public string RouteSource { get; set; }
        public string ATCRoute { get; set; }
        public string FlightLevel { get; set; }
        public double Distance { get; set; }

        public PPSFLTATCRoute()
        {
        }

        public PPSFLTATCRoute(string ATCRouteLine)
        {
            // Fields are taken by position in the order ICAO, source, level, distance, route. Only
            // Distance is parsed to a number.
            string[] f = FLTLineFields.Split(ATCRouteLine, 5);
            ICAOCode = f[0];
            RouteSource = f[1];
            FlightLevel = f[2];
            Distance = FLTLineFields.ToDouble(f[3]);
            ATCRoute = f[4];
        }

        public string ToFLTLine()
        {
            // Writes the fields in the same order the constructor reads them, so a parsed line can
            // be written back.
            return FLTLineFields.Join(ICAOCode, RouteSource, FlightLevel, Distance, ATCRoute);
        }
    }
}
