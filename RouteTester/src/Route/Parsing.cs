using System;
using System.Text.RegularExpressions;

namespace SelnoTix.Business.Logic.Aviation.Route
{
    /// <summary>
    /// Speed and level groups of ICAO ATC route strings. Metric levels are in the ICAO form: tens
    /// of metres, as after "S" in "K0830S1100" (11 000 m).
    /// </summary>
    public static class Parsing
    {
        private const double FeetToMetres = 0.3048;

        /// <summary>The metric level (tens of metres) of a flight level, e.g. FL350 gives 1067.</summary>
        public static int GetAltitudeMeters(int flightLevel)
        {
            return (int)Math.Round(flightLevel * 100 * FeetToMetres / 10);
        }

        /// <summary>The flight level of a metric level (tens of metres), e.g. 1100 gives FL361.</summary>
        public static int GetFlightlevelFromAltitudeMeter(int altitudeMeter)
        {
            return (int)Math.Round(altitudeMeter * 10 / FeetToMetres / 100);
        }

        /// <summary>
        /// Removes a leading speed/level group ("N0450F350", "K0830S1100", "M082F350", "N0450VFR")
        /// and the spaces after it.
        /// </summary>
        public static string RemoveSpeedFlightlevelFromStartOfAtcString(string atcRoute)
        {
            if (atcRoute == null)
                return null;
            return Regex.Replace(atcRoute, @"^\s*(N\d{4}|K\d{4}|M\d{3})(F\d{3}|A\d{3}|S\d{4}|M\d{4}|VFR)(\s+|$)", "");
        }
    }
}
