/*
 * Parses a decimal from text that may group digits with '.' or ','. Whichever separator appears
 * last is taken as the decimal point and the others are dropped. Empty or unparseable input gives
 * 0.
 */
using System;
using System.Linq;
using System.Globalization;

namespace SelnoTix.UIUtilities.Common
{
    public static class DecimalStringSnitizer
    {
        public static decimal FormatDecimalValue(string value)
        {
            decimal retVal = 0;


            if (string.IsNullOrEmpty(value)) return retVal;

            var lastSep = value.LastIndexOf(".");
            var lastComma = value.LastIndexOf(",");

            var parseSep = lastSep > lastComma ? lastSep : lastComma;

            // A separator at index 0, or no separator at all, falls back to parsing with the
            // current culture.
            if (parseSep > 0)
            {
                // Split string
                string strPrim = value.Substring(0, parseSep);
                string strSec = value.Substring(parseSep + 1);

                // For "1.234,56" the last comma wins. "1.234" becomes "1234", and the invariant
                // parse of "1234.56" gives 1234.56.
                decimal.TryParse(strPrim.Replace(",", "").Replace(".", "") + "." + strSec, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out retVal);
            }
            else
            {
                decimal.TryParse(value, out retVal);
            }
           

            return retVal;
        }
    }
}
