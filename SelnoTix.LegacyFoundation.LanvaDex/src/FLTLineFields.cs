using System;
using System.Globalization;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// Splits and joins the ';'-separated block lines of the FLT file. A line with fewer fields
    /// than its block needs throws, which ends the block in FLTFileReader.
    /// </summary>
    internal static class FLTLineFields
    {
        internal static string[] Split(string line, int count)
        {
            string[] fields = line.Split(';');
            if (fields.Length < count)
                throw new FormatException(string.Format("FLT line '{0}' has {1} fields, {2} expected", line, fields.Length, count));
            return fields;
        }

        internal static double ToDouble(string value)
        {
            return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        internal static string Join(params object[] values)
        {
            return string.Join(";", Array.ConvertAll(values, v => Convert.ToString(v, CultureInfo.InvariantCulture)));
        }
    }
}
