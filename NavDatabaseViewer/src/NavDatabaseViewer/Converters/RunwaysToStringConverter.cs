/*
 * Lists runways as one comma-separated line of entries shaped like "Identifier (length ft)", with
 * each length converted to feet before printing.
 */
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace NavDatabaseViewer.Converters
{
    public class RunwaysToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var runways = value as IEnumerable<IRunway>;

            // A null or non-runway value gives blank text. An empty sequence also gives an empty
            // string, through Join.
            if(runways == null)
            {
                return string.Empty;
            }

            // The feet figure prints with its own default formatting; the culture argument is not
            // passed to it.
            return string.Join(", ", runways.Select(r => string.Format("{0} ({1} ft)", r.Identifier, r.Length.In(new Feet())))); ;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
