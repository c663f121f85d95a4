using System;
using System.Linq;

namespace SelnoTix.Utility.ASAviationCodes.ICAO
{
    /// <summary>Whether an airport lies in the EUROCONTROL flight plan processing zone (IFPZ).</summary>
    public static class EurocontrolAirport
    {
        // ICAO region letters wholly inside the zone, and the two-letter prefixes of the other
        // member areas (Canary Islands, Armenia, Georgia, Ukraine).
        private static readonly char[] s_Regions = { 'E', 'L' };
        private static readonly string[] s_Prefixes = { "GC", "UD", "UG", "UK" };

        /// <summary>
        /// True for an ICAO airport code of the zone. The flight level and the end latitudes are
        /// the flight's; the zone is decided by the airport's ICAO location indicator.
        /// </summary>
        public static bool IsEUROCONTROLAirport(this string icaoCode, int flightLevel, double departureLatitude, double destinationLatitude)
        {
            if (string.IsNullOrEmpty(icaoCode) || icaoCode.Length != 4)
            {
                return false;
            }
            string code = icaoCode.ToUpperInvariant();
            return s_Regions.Contains(code[0]) || s_Prefixes.Contains(code.Substring(0, 2));
        }
    }
}
