/*
 * Formats a number for a fixed-width text field. Whole numbers and values of 10 or more become
 * rounded integers, and other values keep one decimal. The text is then padded to the field width,
 * and text longer than the width throws instead of being cut.
 */
using System;
using System.Globalization;
using System.Windows;

namespace AircraftEditor
{
    public class StringFunctions
    {

        /// <summary>
        /// Returns the value as a string, maximum maxlength. Throws exception if this is not possible
        /// </summary>
        public static string GetValueAsString(double value, int maxLength, PaddingType padding, bool shouldZeroReturnBlank)
        {
            // The blank case applies only when the flag is set, so zero without the flag is
            // written as "0".
            if (shouldZeroReturnBlank && value == 0)
            {
                return AddPadding("", padding, maxLength);
            }
            // Rounding goes away from zero, so 2.5 becomes 3 and -2.5 becomes -3.
            int intvalue = (int)Math.Round(value, 0, MidpointRounding.AwayFromZero);
            // The value 12.4 takes this path and gives "12", but -12.4 is below 10 and keeps its
            // decimal as "-12.4".
            if (Math.Abs(intvalue - value) < double.Epsilon || value >= 10)
            {
                string retvalue = intvalue.ToString();
                if (retvalue.Length > maxLength)
                {
                    throw new Exception("The value as string (" + retvalue + ") is longer than the maximum length that can be used to store the data in the file");
                }
                return AddPadding(retvalue, padding, maxLength);
            }
            // The value 3.14 gives "3.1", and 9.96 rounds up to "10". Invariant culture keeps the
            // decimal point a dot.
            double tenthvalue = Math.Round(value, 1, MidpointRounding.AwayFromZero);
            string tenthstring = tenthvalue.ToString(CultureInfo.InvariantCulture);
            if (tenthstring.Length > maxLength)
            {
                throw new Exception("The value as string (" + tenthstring + ") is longer than the maximum length that can be used to store the data in the file");
            }
            return AddPadding(tenthstring, padding, maxLength);
        }

        /// <summary>
        /// PadLeft right-aligns the text in the field. Padding never shortens text, and any other
        /// padding type returns the text unchanged.
        /// </summary>
        private static string AddPadding(string retval, PaddingType padding, int length)
        {
            switch (padding)
            {
                case PaddingType.PadLeft:
                    return retval.PadLeft(length);
                case PaddingType.PadRight:
                    return retval.PadRight(length);
                default:
                    return retval;
            }
        }
    }
}
