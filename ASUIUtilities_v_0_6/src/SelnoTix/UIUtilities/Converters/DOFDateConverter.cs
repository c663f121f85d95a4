/*
 * Converts six-digit yyMMdd date text into a DateTime and formats a DateTime back into that text.
 * Input that is missing, not six characters long, not numeric or not a valid date becomes
 * DateTime.MinValue.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SelnoTix.UIUtilities.Converters
{
    public class DOFDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If input is null return Mindate
            if (value == null)
            {
                return DateTime.MinValue.Date;
            }

            //Get input
            string input = value.ToString();
            if (string.IsNullOrEmpty(input))
            {
                return DateTime.MinValue.Date;
            }

            // Make sure input is as expected
            if (input.Length != 6)
            {
                return DateTime.MinValue.Date;
            }

            int checkInt;
            // Rejects text such as 24a305 early. A signed value such as +24030 still passes here
            // and is caught by the exact parse below.
            if (!int.TryParse(input, out checkInt))
            {
                return DateTime.MinValue.Date;
            }

            // All ok, then return
            DateTime result;
            // The parse result is ignored because a failed parse leaves result at
            // default(DateTime), which equals DateTime.MinValue. For example, 241305 has month 13
            // and returns MinValue.
            DateTime.TryParseExact(input, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If null, return empty
            if (value == null)
            {
                return string.Empty;
            }

            // A DateTime of 5 March 2024 becomes 240305; a value that is not a DateTime throws on
            // the cast.
            return ((DateTime)value).ToString("yyMMdd");
        }
    }
}
