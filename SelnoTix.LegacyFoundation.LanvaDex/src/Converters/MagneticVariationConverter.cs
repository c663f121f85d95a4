using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace SelnoTix.LegacyFoundation.LanvaDex.Converters
{
    public class MagneticVariationConverter
    {
        /// <summary>
        /// Converts the magnetic variation.
        /// </summary>
        /// <param name="magneticVariation">The magnetic variation.</param>
        /// <returns></returns>
        /// <exception cref="Exception">Could not convert Magnetic Variation value: {0} to double</exception>
        /// <exception cref="System.Exception">Could not convert Magnetic Variation value: {0} to double</exception>
        public static double ConvertMagneticVariationValue(string magneticVariation)
        {
            // Null or empty input means no variation and yields zero rather than an error.
            if (string.IsNullOrEmpty(magneticVariation))
                return 0.0;
            // A single character carries no digits after the direction letter, so only "0" is
            // accepted on its own.
            if (magneticVariation.Length <= 1)
            {
                if (magneticVariation.Length == 1 && magneticVariation == "0")
                    return 0.0;
                throw new Exception(string.Format("Could not convert Magnetic Variation value: {0} to double", magneticVariation));
            }
            // Any first character other than "W" counts as positive, so "E", "X" or a digit all
            // give +1; the first character is always dropped before parsing.
            double sign = Conversions.ToDouble(Interaction.IIf(magneticVariation.StartsWith("W"), -1.0, 1.0));
            string str = magneticVariation.Substring(1);
            int result;
            if (!(int.TryParse(str, out result)))
                throw new System.Exception(string.Format("Could not convert Magnetic Variation value: {0} to double", magneticVariation));
            // The digits are tenths of a degree, so "W125" gives 125 / 10 * -1 = -12.5 and "E030"
            // gives 3.0.
            return (double)result / 10.0 * sign;
        }
    }
}
