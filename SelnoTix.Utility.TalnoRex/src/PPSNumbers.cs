/*
 * Parses decimal text written with either a comma or a dot as the decimal mark, using the current
 * culture.
 */
using System;
using System.Globalization;

namespace SelnoTix.Utility.TalnoRex
{
    public class PPSNumbers
    {
        public static bool TryParsePPSDouble(string inputString, out double returnValue)
        {
            // NaN marks failure, so text that itself parses to NaN also returns false.
            returnValue = ParsePPSDouble(inputString, Double.NaN);
            return !Double.IsNaN(returnValue);
        }
        public static double ParsePPSDouble(string inputString, double returnValueOnFailure = 0d)
        {
            // Both marks become the culture's separator, so "1,5" and "1.5" give 1.5, but
            // "1,000.5" gets two separators and fails.
            var usableString = inputString.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                .Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            double newReturnValue = returnValueOnFailure;
            if (!Double.TryParse(usableString, out newReturnValue))
            {
                return returnValueOnFailure;
            }

            return newReturnValue;
        }
    }
}
