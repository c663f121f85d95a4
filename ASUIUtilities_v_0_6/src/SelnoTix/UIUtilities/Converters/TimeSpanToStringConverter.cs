using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SelnoTix.UIUtilities.Converters
{
    /// <summary>
    ///     Converts a time span to an understandable format.
    /// </summary>
    public class TimeSpanToStringConverter : FrameworkElement, IValueConverter
    {
        #region DependencyProperties

        /// <summary>
        ///     Identifies the <see cref="IncludeSeconds" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IncludeSecondsProperty =
            DependencyProperty.Register("IncludeSeconds", typeof(bool), typeof(TimeSpanToStringConverter),
                new UIPropertyMetadata(false));

        #endregion

        #region Properties

        /// <summary>
        ///     Set if the seconds should be added in the convertion.
        /// </summary>
        public bool IncludeSeconds
        {
            get => (bool)GetValue(IncludeSecondsProperty);
            set => SetValue(IncludeSecondsProperty, value);
        }

        #endregion

        #region Implementation of IValueConverter

        /// <summary>
        ///     Converts the time span to an understandible string.
        /// </summary>
        /// <param name="value">Timespan, no conversion done if not</param>
        /// <param name="targetType">Not used</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not used</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TimeSpan returnSpan;
            if (value is TimeSpan)
            {
                returnSpan = (TimeSpan)value;
            }
            else
            {
                return Binding.DoNothing;
            }

            // A zero span shows nothing. An empty string clears any previous text on the target.
            if (returnSpan == TimeSpan.Zero)
            {
                return string.Empty;
            }

            // The colons are quoted literals. "hh" is only the hours part (0-23), so whole days
            // are not shown: 1 day 2 h 5 min gives "02:05".
            var format = IncludeSeconds ? "hh':'mm':'ss" : "hh':'mm";
            return returnSpan.ToString(format);
        }

        /// <summary>
        ///     Not used
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
