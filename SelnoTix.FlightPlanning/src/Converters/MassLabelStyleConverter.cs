using System;
using System.Windows;
using System.Windows.Data;

namespace SelnoTix.FlightPlanning.Converters
{
    /// <summary>
    /// Converts the style of a label depending on whether the value of current value is greater than a threshold or not
    /// </summary>
    public class MassLabelStyleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the labels style
        /// </summary>
        /// <param name="values">Index 0 is the style for the label being converted</param>
        /// <param name="targetType">Target type of the result</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not yet used</param>
        /// <returns>converted result</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values are read by position: 0 normal style, 1 highlight style, 2 actual mass, 3
            // threshold mass. The binding must supply at least four values or indexing throws.
            Style style = values[0] as Style;
            Style highlightStyle = values[1] as Style;
            var actual = values[2] as Utility.ASUnits.ASMass.ASMass;
            var threshold = values[3] as Utility.ASUnits.ASMass.ASMass;

            // Without both masses there is nothing to compare, so the normal style is returned,
            // even when it is null.
            if (actual == null || threshold == null)
            {
                return style;
            }

            if (style == null && highlightStyle == null)
            {
                return null;
            }

            // With only one style available, that style is used whatever the masses are.
            if (style == null)
            {
                return highlightStyle;
            }

            if (highlightStyle == null)
            {
                return style;
            }

            if (actual == null || threshold == null)
            {
                return highlightStyle;
            }

            // Only a strictly greater mass highlights. A mass equal to the threshold keeps the
            // normal style.
            if (actual > threshold)
            {
                return highlightStyle;
            }

            return style;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
