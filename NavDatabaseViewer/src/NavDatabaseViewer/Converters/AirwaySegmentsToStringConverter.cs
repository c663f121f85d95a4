/*
 * Turns a sequence of airway segments into a short route label for WPF bindings. The label shows
 * only where the first segment starts and where the last one ends.
 */
using SelnoTix.NavigationDatabase.Entity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace NavDatabaseViewer.Converters
{
    public class AirwaySegmentsToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var segments = value as IEnumerable<EAirwaySegment>;

            // A value that is not a segment sequence, or an empty one, shows as blank text.
            if (segments == null || !segments.Any())
            {
                return string.Empty;
            }

            var result = new System.Text.StringBuilder();
            if(segments.Count() == 1)
            {
                // With one segment, First and Last are the same item, so segment A→B prints "A-B".
                result.AppendFormat("{0}-{1}", segments.First().FromIdentifier, segments.Last().ToIdentifier);
            }
            else
            {
                // Intermediate points are elided. Segments A→B, B→C and C→D give "A-...-D".
                result.AppendFormat("{0}-...-{1}", segments.First().FromIdentifier, segments.Last().ToIdentifier);
            }

            return result.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
