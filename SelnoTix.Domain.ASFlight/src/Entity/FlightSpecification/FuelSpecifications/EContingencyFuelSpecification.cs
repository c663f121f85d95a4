using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>
    /// Contingency fuel of a flight: a percentage of the trip fuel with a minimum amount, or a
    /// number of minutes (the lesser of the two when ContingencyMinutesIsLesser), optionally fixed
    /// and carried to the alternates and into the endurance.
    /// </summary>
    public class EContingencyFuelSpecification
    {
        public int ContigencyPercentage { get; set; }
        public ASMass MinimumContingencyFuel { get; set; }
        public int ContigencyMinutes { get; set; }
        public bool IncludeContigencencyToAlternates { get; set; }
        public bool IncludeContigencyFuelInEndurance { get; set; }
        public bool ContingencyFuelIsFixed { get; set; }
        public bool ContingencyMinutesIsLesser { get; set; }

        /// <summary>
        /// Reads an aircraft's route reserve code: a percentage of the trip fuel, a plus sign and a
        /// time in minutes or hours:minutes, e.g. "1+00:45" (1 %, 45 minutes) or "0+45". The minimum
        /// is none, in the aircraft's weight unit. False for an empty or malformed code.
        /// </summary>
        public static bool TryParse(string routeReserve, IMassUnit weightUnit, out EContingencyFuelSpecification specification)
        {
            specification = null;
            int percentage, minutes;
            if (!TryParseCode(routeReserve, out percentage, out minutes))
            {
                return false;
            }
            specification = new EContingencyFuelSpecification
            {
                ContigencyPercentage = percentage,
                ContigencyMinutes = minutes,
                MinimumContingencyFuel = ASMass.Create(0, weightUnit)
            };
            return true;
        }

        protected static bool TryParseCode(string code, out int percentage, out int minutes)
        {
            percentage = minutes = 0;
            var parts = (code ?? string.Empty).Trim().Split('+');
            if (parts.Length != 2 || !int.TryParse(parts[0], out percentage))
            {
                return false;
            }
            var time = parts[1].Split(':');
            int hours = 0;
            if (time.Length > 2 || !int.TryParse(time[time.Length - 1], out minutes) || (time.Length == 2 && !int.TryParse(time[0], out hours)))
            {
                return false;
            }
            minutes += hours * 60;
            return true;
        }
    }

    /// <summary>
    /// Reduced contingency fuel for decision-point planning: also a percentage towards the DPP
    /// alternate.
    /// </summary>
    public class EDPPContigencyFuelSpecification : EContingencyFuelSpecification
    {
        public int ContigencyPercentageToDPPAlternate { get; set; }

        /// <summary>
        /// Reads the DPP route reserve code and the DPP alternate route reserve code (the same form
        /// as EContingencyFuelSpecification.TryParse); the alternate code gives the percentage to the
        /// DPP alternate. False when either code is malformed.
        /// </summary>
        public static bool TryParse(string routeReserve, string alternateRouteReserve, IMassUnit weightUnit, out EContingencyFuelSpecification specification)
        {
            specification = null;
            int percentage, minutes, alternatePercentage, alternateMinutes;
            if (!TryParseCode(routeReserve, out percentage, out minutes) || !TryParseCode(alternateRouteReserve, out alternatePercentage, out alternateMinutes))
            {
                return false;
            }
            specification = new EDPPContigencyFuelSpecification
            {
                ContigencyPercentage = percentage,
                ContigencyMinutes = minutes,
                ContigencyPercentageToDPPAlternate = alternatePercentage,
                MinimumContingencyFuel = ASMass.Create(0, weightUnit)
            };
            return true;
        }
    }
}
