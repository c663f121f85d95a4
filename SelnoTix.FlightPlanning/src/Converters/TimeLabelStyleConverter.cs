using System;
using System.Windows;
using System.Windows.Data;

namespace SelnoTix.FlightPlanning.Converters
{
    /// <summary>
    /// Converts the style of a label depending on whether the value of current value is greater than a threshold or not
    /// </summary>
    public class TimeLabelStyleConverter : IMultiValueConverter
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
            // Values are read by position: 0 normal style, 1 highlight style, 2 actual time, 3
            // threshold time. At least four values are required.
            Style style = values[0] as Style;
            Style highlightStyle = values[1] as Style;
            // A value that is not a TimeSpan counts as zero. So a missing threshold with any
            // positive actual time highlights the label.
            TimeSpan actual = (values[2] is TimeSpan) ? (TimeSpan)values[2] : default(TimeSpan);
            TimeSpan threshold = (values[3] is TimeSpan) ? (TimeSpan)values[3] : default(TimeSpan);

            if (style == null && highlightStyle == null)
            {
                return null;
            }

            if (style == null)
            {
                return highlightStyle;
            }

            if (highlightStyle == null)
            {
                return style;
            }

            // Strict comparison: an actual of 01:30 against a threshold of 01:00 highlights, but
            // 01:00 against 01:00 does not.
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
