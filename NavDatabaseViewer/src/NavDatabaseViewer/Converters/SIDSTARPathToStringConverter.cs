/*
 * Renders a SID or STAR path as the identifiers of its points joined by commas in list order. For
 * example, three points give "ABC, DEF, GHI".
 */
using SelnoTix.NavigationDatabase.Entity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace NavDatabaseViewer.Converters
{
    public class SIDSTARPathToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == null)
            {
                return string.Empty;
            }

            // Only a concrete List<ESIDSTARPoint> matches this cast. Arrays and other enumerable
            // types fall through to an empty string.
            var segments = value as List<ESIDSTARPoint>;

            if (segments == null || !segments.Any())
            {
                return string.Empty;
            }

            var result = new System.Text.StringBuilder();

            foreach (var seg in segments)
            {
                // The builder is empty only until something is appended, so the first point gets
                // no leading separator. If that identifier is null or empty, the builder stays
                // empty and the next point also gets none.
                if (result.Length == 0)
                {
                    result.AppendFormat("{0}", seg.Identifier);
                }
                else
                {
                    result.AppendFormat(", {0}", seg.Identifier);
                }
            }
            
            return result.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
