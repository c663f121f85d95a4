/*
 * Returns the runtime type name of a navaid for display, whether the binding supplies the entity
 * itself or one of four view-item wrappers around it. Plain entities are tested first, then each
 * wrapper in turn, unwrapping it to its inner navaid. An unrecognised value yields an empty
 * string, and so does any exception raised along the way.
 */
using SelnoTix.NavigationDatabase.Entity;
using System;
using System.Globalization;
using System.Windows.Data;

namespace NavDatabaseViewer.Converters
{
    public class NavaidToTypeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var returnValue = string.Empty;

            try
            {
                
                if (value is ENDBNavaid || value is EVHFNavaid || value is EWaypoint || value is ETerminalPoint)
                {
                    // This is the concrete class name, so a subclass of one of these entities
                    // shows its own name rather than the base name.
                    return value.GetType().Name;
                }

                var ndbViewItem = value as NavigationDatabaseEditor.ViewModel.Navaids.NdbNavaidViewItem;
                if(ndbViewItem != null)
                {
                    // If the wrapped NdbNavaid is null, GetType throws and the catch below turns
                    // that into an empty result. The same applies to the other wrappers.
                    return ndbViewItem.NdbNavaid.GetType().Name;
                }

                var vhfViewItem = value as NavigationDatabaseEditor.ViewModel.Navaids.VhfNavaidViewItem;
                if(vhfViewItem != null)
                {
                    return vhfViewItem.VhfNavaid.GetType().Name;
                }

                var waypointViewItem = value as NavigationDatabaseEditor.ViewModel.Navaids.WaypointViewItem;
                if(waypointViewItem != null)
                {
                    return waypointViewItem.Waypoint.GetType().Name;
                }

                var termViewItem = value as NavigationDatabaseEditor.ViewModel.Navaids.TerminalPointViewItem;
                if (termViewItem != null)
                {
                    return termViewItem.TerminalPoint.GetType().Name;
                }

            }
            catch (Exception)
            {
            }
            // Reached only when nothing matched or an exception was caught, because returnValue is
            // never reassigned.
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
