using System.Globalization;

namespace SelnoTix.Utility.ASStringUtility
{
    public static class StringExtensions
    {
        /// <summary>
        /// The number the text spells in invariant notation ("1234.5"); empty or unreadable text
        /// gives the default.
        /// </summary>
        public static double ParseToDouble(this string text, double defaultValue = 0d)
        {
            return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var value)
                ? value
                : defaultValue;
        }
    }
}
