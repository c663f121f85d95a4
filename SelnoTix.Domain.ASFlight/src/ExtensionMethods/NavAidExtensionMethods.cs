/*
 * Returns a point's radio frequency as text: NDB and VHF navaids format their numeric frequency
 * value, any other point returns its own frequency string, and a null point yields an empty
 * string.
 */
using System.Globalization;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    public static class NavAidExtensionMethods
    {
        public static string GetFrequency(this IPoint point)
        {
            if (point is null)
            {
                return "";
            }

            switch (point)
            {
                case ENDBNavaid _:
                    var ndb = point as ENDBNavaid;

                    // Invariant culture keeps the decimal separator a dot whatever the thread's
                    // culture.
                    return ndb.FrequencyValue.ToString(CultureInfo.InvariantCulture);
                case EVHFNavaid _:
                    var vhf = point as EVHFNavaid;
                    return vhf.FrequencyValue.ToString(CultureInfo.InvariantCulture);
                default:
                    return point.Frequency;
            }
        }
    }
}
