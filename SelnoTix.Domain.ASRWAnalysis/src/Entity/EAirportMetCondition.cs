using System.Text.RegularExpressions;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.Domain.ASRWAnalysis.Entity
{
    /// <summary>
    /// The current conditions at an airport: temperature (degrees Celsius), QNH and the wind as
    /// "direction/speed" in degrees and knots (the form CRunwayAnalysisDataController.WindString reads).
    /// </summary>
    public class EAirportMetCondition : IEAirportMetCondition
    {
        private static readonly Regex s_MetarWind = new Regex(@"^(\d{3}|VRB)(\d{2,3})(G\d{2,3})?(KT|MPS)$");

        public EAirportMetCondition(int temperature, ASPressure pressure, string metarWind)
        {
            Temperature = temperature;
            Pressure = pressure;
            WindString = ToWindString(metarWind);
        }

        public int Temperature { get; }
        public ASPressure Pressure { get; }
        public string WindString { get; }

        /// <summary>
        /// "27015G25KT" gives "270/15", "VRB03KT" "/3", "12008MPS" "120/16" (knots); anything else calm ("").
        /// </summary>
        private static string ToWindString(string metarWind)
        {
            Match match = s_MetarWind.Match((metarWind ?? string.Empty).Trim().ToUpperInvariant());
            if (!match.Success)
            {
                return string.Empty;
            }
            double speed = int.Parse(match.Groups[2].Value);
            if (match.Groups[4].Value == "MPS")
            {
                speed = speed * 3600 / 1852;
            }
            string direction = match.Groups[1].Value == "VRB" ? string.Empty : int.Parse(match.Groups[1].Value).ToString();
            return direction + "/" + (int)System.Math.Round(speed);
        }
    }
}
