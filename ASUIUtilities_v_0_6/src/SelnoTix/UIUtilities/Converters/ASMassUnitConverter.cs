using System;

using System.Windows;
using System.Windows.Data;
using System.Globalization;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.Converters
{
    /// <summary>
    /// Converts a given ASMass value and mass unit to the corresponding string.
    /// </summary>
    public class ASMassUnitConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        /// <summary>
        /// Converts the mass in the first value to a string in the unit given as the second value.
        /// If no unit is given, pounds are used. The parameter gives the number of decimals,
        /// if it is null or not a number no decimals are used.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Check for null values, return null.
            if (values[0] == null || values[0] == DependencyProperty.UnsetValue)
            {
                // Null or unset in the first slot happens while the bindings are still resolving.
                // The target keeps its current text.
                return Binding.DoNothing;
            }

            // Cast to ASMass
            ASMass mass = (values[0] as ASMass);
            if (mass == null)
            {
                return Binding.DoNothing;
            }

            int dec = 0;
            if (parameter != null)
            {
                // The parameter can be any object whose text is an integer. If it does not parse,
                // dec stays 0.
                int.TryParse(parameter.ToString(), out dec);
            }

            // Check for unit and return
            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                // This is a direct cast, so a second value that is not an IMassUnit throws
                // InvalidCastException.
                IMassUnit unit = (IMassUnit)values[1];
                // Every comma in the output becomes a point, whatever the culture, and this
                // includes any group separators.
                return mass.ToString(unit, dec).Replace(",", ".");
            }
            else
            {
                return mass.ToString(new Pound(), dec).Replace(",", ".");
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        } 

        #endregion
    }
}
