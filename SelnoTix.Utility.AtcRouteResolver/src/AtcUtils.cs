/*
 * Converts flight-plan altitude and speed strings into flight levels and knots, using the ISA
 * temperature profile to turn Mach numbers into true airspeed.
 */
using System;

namespace SelnoTix.Utility.AtcRouteResolver
{
    static class AtcUtils
    {
        /// <summary>
        /// Strings shorter than 4 characters give 0. F and A values are used as they are, while S
        /// and M hold tens of metres; for example, "S1130" is 11300 m / 0.3048 = 37073 ft, so FL
        /// 371. Any other first letter returns the digits unconverted, and non-digits make
        /// short.Parse throw.
        /// </summary>
        internal static short AltitudeToFL(string altitude) {
            if (string.IsNullOrEmpty(altitude) || altitude.Length < 4) {
                return (short)0;
            }
            char al = altitude[0];
            short value = short.Parse(altitude.Substring(1));
            switch (al) {
                case 'A':
                case 'F':
                    break;
                case 'M':
                case 'S':
                    value = (short)Math.Round(value * 10 / 0.3048 / 100.0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// N is already in knots and K is divided by 1.852. M is hundredths of Mach times the speed
        /// of sound at the altitude, e.g. "M082" at "F350" gives 0.82 × 576.4 ≈ 473 kt. Unknown
        /// units and strings under 4 characters give 0.
        /// </summary>
        internal static short SpeedToKnots(string speed, string altitude) {
            if (string.IsNullOrEmpty(speed) || speed.Length < 4) {
                return (short)0;
            }
            char unit = speed[0];
            double value = double.Parse(speed.Substring(1));
            switch (unit) {
                case 'N':
                    break; // nothing to convert
                case 'K':
                    value /= 1.852;
                    break;
                case 'M':
                    short fl = AtcUtils.AltitudeToFL(altitude);
                    value = (value / 100.0 * GetSpeedOfSound(fl * 100, 0)); // velocity
                    break;
                default:
                    return 0;
            }
            return (short)Math.Round(value);
        }

        /// <summary>
        /// 38.967854 × √(temperature in kelvin) gives the speed of sound in knots; isaDeviation
        /// shifts the temperature.
        /// </summary>
        internal static double GetSpeedOfSound(double altitudeInFeet, int isaDeviation) {
            double atmosphericTemperature = GetIsaTemperature(altitudeInFeet) + isaDeviation;
            return 38.967854 * Math.Sqrt(atmosphericTemperature - (-273.15));
        }
        /// <summary>
        /// Temperature falls by 1.9812 K per 1000 ft up to 36089.24 ft and stays at −56.5 °C above
        /// that.
        /// </summary>
        internal static double GetIsaTemperature(double altitudeInFeet) {
            if (altitudeInFeet <= 36089.24) { // 11km = 36089.24 Ft // Troposphere (avg lapse rate is  6.5K/km)
                return 15.0 - (altitudeInFeet * 1.9812) / 1000.0;
            } else { // Stratosphere (temperature is constant)
                return -56.5;
            }
        }
    }
}
