/*
 * Combines an edit-mode value and a bool from a multi-binding into one flag. The flag is true only
 * when the mode is ViewEditMode.Edit and the bool is true, and the two values may come in either
 * order. ConvertBack returns null.
 */
using System;
using System.Windows.Data;

using SelnoTix.UIUtilities.EditableViewerControl;

namespace SelnoTix.UIUtilities.Converters
{
    public class AircraftViewEditModeAndBoolToEditableMultiConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Reads only values[0] and values[1], so the multi-binding needs at least two bindings;
        /// any further values are ignored.
        /// </summary>
        public Object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] is ViewEditMode && values[1] is bool)
            {
                ViewEditMode editState = (ViewEditMode)values[0];
                bool isInEditMode = (bool)values[1];

                return editState == ViewEditMode.Edit && isInEditMode;
            }
            else if (values[0] is bool && values[1] is ViewEditMode)
            {
                bool isInEditMode = (bool)values[0];
                ViewEditMode editState = (ViewEditMode)values[1];

                return editState == ViewEditMode.Edit && isInEditMode;
            }

            // Reached when the pair is not one ViewEditMode and one bool, for example while a
            // binding still yields UnsetValue. The target then keeps its current value.
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
