/*
 * Shows a signed integer as text and reads it back. Negatives become "H" plus their magnitude and
 * positives become "T" plus the value, so -5 shows as "H5". Zero, null and non-int values show as
 * "0". ConvertBack reverses this, and a plain int passes through unchanged.
 */
using System;

using System.Windows.Data;

namespace SelnoTix.UIUtilities.Converters
{
    public class ASIntToHeadTailWindConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            string returnStr = "0";

            if (value == null) return returnStr;

            // Values that are not boxed ints keep the "0" default.
            if (value is int)
            {
                if ((int)value < 0)
                {
                    returnStr = "H" + Math.Abs((int)value).ToString();
                }
                else if ((int)value > 0)
                {
                    returnStr = "T" + ((int)value).ToString();
                }
            }

            return returnStr;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            int returnInt = 0;
            bool isHead = false;

            if (value == null) return 0;

            if (value is string)
            {
                string str;
                // The prefix check ignores case, so "h12" is stripped to "12" and then negated to
                // -12.
                if (value.ToString().ToUpper().StartsWith("H") || value.ToString().ToUpper().StartsWith("T"))
                {
                    if (value.ToString().ToUpper().StartsWith("H")) isHead = true;
                    str = value.ToString().Substring(1);
                }
                else
                {
                    str = value.ToString();
                }
                
                // A bare "H" or "T" leaves nothing to parse and gives 0.
                if (string.IsNullOrEmpty(str)) return 0;

                // A failed parse leaves returnInt at 0, so text like "Tx" gives 0.
                int.TryParse(str, out returnInt);
                if (isHead) returnInt = -returnInt;
                return returnInt;
            }
            else if (value is int)
            {
                return (int)value;
            }
            else
            {
                return returnInt;
            }
        }
    }
}
