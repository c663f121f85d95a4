/*
 * Maps a message SeverityLevel to a vector Geometry parsed from path markup. INFO and Warn each
 * get their own geometry, while Error, Fatal and any other value share a third. A value that is
 * not a SeverityLevel yields null, and so does a geometry that fails to parse, after a warning is
 * logged. Conversion works one way only.
 */
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.UIUtilities.ColorHandling;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace SelnoTix.UIUtilities.Converters
{
    public class MessageSeverityLevelToPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and values of other types skip the switch and reach the null return.
            if (value is SeverityLevel)
            {
                SeverityLevel severityLevel = (SeverityLevel)value;
                // Geometry.Parse throws on malformed markup; catching here turns that into a
                // logged warning and a null result.
                try
                {
                    switch (severityLevel)
                    {
                        case SeverityLevel.INFO:
                            // Each call parses the markup again and returns a new Geometry;
                            // nothing is cached between conversions.
                            return System.Windows.Media.Geometry.Parse("F1 M 4.288,8.471 L 6.547,10.545 C 6.876,10.848 7.386,10.832 7.696,10.512 L 11.725,6.655 C 12.052,6.340 12.063,5.818 11.747,5.491 C 11.432,5.163 10.911,5.153 10.583,5.468 L 7.093,8.810 L 5.404,7.258 C 5.069,6.950 4.548,6.972 4.240,7.307 C 3.932,7.641 3.953,8.163 4.288,8.471 L 4.288,8.471 Z M 8.000,0.070 C 12.380,0.070 15.930,3.620 15.930,8.000 C 15.930,12.380 12.380,15.930 8.000,15.930 C 3.620,15.930 0.070,12.380 0.070,8.000 C 0.070,3.620 3.620,0.070 8.000,0.070 Z");
                        case SeverityLevel.Warn:
                            return System.Windows.Media.Geometry.Parse("F1 M 8.812,8.431 C 8.812,8.880 8.449,9.244 8.000,9.244 C 7.551,9.244 7.188,8.880 7.188,8.431 L 7.188,4.153 C 7.188,3.704 7.551,3.341 8.000,3.341 C 8.449,3.341 8.812,3.704 8.812,4.153 L 8.812,8.431 Z M 8.000,12.602 C 7.551,12.602 7.188,12.238 7.188,11.789 C 7.188,11.341 7.551,10.977 8.000,10.977 C 8.449,10.977 8.812,11.341 8.812,11.789 C 8.812,12.238 8.449,12.602 8.000,12.602 Z M 8.000,0.000 C 3.589,0.000 0.000,3.589 0.000,8.000 C 0.000,12.411 3.589,16.000 8.000,16.000 C 12.411,16.000 16.000,12.411 16.000,8.000 C 16.000,3.589 12.411,0.000 8.000,0.000 Z");

                        // Error or fatal
                        case SeverityLevel.Error:
                        case SeverityLevel.Fatal:
                        // Default also takes values outside the named members, such as an integer
                        // cast to SeverityLevel, so they show the same geometry as Error and
                        // Fatal.
                        default:
                            return System.Windows.Media.Geometry.Parse("F1 M 11.301,10.358 C 11.562,10.619 11.562,11.041 11.301,11.302 C 11.171,11.432 11.000,11.497 10.830,11.497 C 10.659,11.497 10.488,11.432 10.358,11.302 L 8.000,8.943 L 5.643,11.301 C 5.512,11.431 5.342,11.496 5.172,11.496 C 5.001,11.496 4.830,11.431 4.700,11.301 C 4.439,11.040 4.439,10.618 4.700,10.358 L 7.057,8.000 L 4.699,5.642 C 4.439,5.381 4.439,4.959 4.699,4.699 C 4.960,4.438 5.382,4.438 5.643,4.699 L 8.000,7.057 L 10.358,4.699 C 10.619,4.438 11.040,4.438 11.301,4.699 C 11.562,4.959 11.562,5.381 11.301,5.642 L 8.943,8.000 L 11.301,10.358 Z M 13.660,2.341 C 10.538,-0.780 5.462,-0.780 2.340,2.341 C -0.780,5.461 -0.780,10.539 2.340,13.660 C 3.901,15.220 5.951,16.000 8.000,16.000 C 10.050,16.000 12.099,15.220 13.660,13.660 C 16.780,10.539 16.780,5.461 13.660,2.341 Z");
                    }
                }
                catch (Exception e)
                {
                    // The warning goes through the logger obtained for the ColorHandler type and
                    // includes the level name and the full exception text.
                    ASLogManager.Instance.GetLogger(typeof(ColorHandler)).Warning($"Unable to get severity path for severity level: '{ severityLevel.ToString()}'{Environment.NewLine}{e}");
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Turning a geometry back into a severity level is not supported, so bindings must not
            // write back through this converter.
            throw new NotSupportedException();
        }
    }
}
