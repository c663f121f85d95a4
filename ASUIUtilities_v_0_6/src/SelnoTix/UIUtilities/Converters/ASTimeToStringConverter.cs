/*
 * Formats an ASTime for display and parses typed text back into one, for use as a WPF binding
 * converter. The formatting options live in dependency properties on the converter itself, so they
 * can be set or bound in XAML. The binding's ConverterParameter can override the unit or the
 * decimal count for a single use. Convert and ConvertBack share no state beyond those properties.
 */
using System;
using System.Windows;
using System.Windows.Data;

using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.UIUtilities.Converters
{
    /// <summary>
    /// Deriving from FrameworkElement is what lets the converter own dependency properties.
    /// </summary>
    public class ASTimeToStringConverter : FrameworkElement, IValueConverter
    {
        #region Depdenency properties

        public static readonly DependencyProperty IncludeTimeUnitProperty = DependencyProperty.Register(
            "IncludeTimeUnit",
            typeof(bool),
            typeof(ASLengthToStringConverter),
            new UIPropertyMetadata(true));

        public bool IncludeTimeUnit
        {
            get
            {
                return (bool)GetValue(IncludeTimeUnitProperty);
            }
            set
            {
                SetValue(IncludeTimeUnitProperty, value);
            }
        }

        /// <summary>
        /// Decimal count used when the parameter is a unit or gives no valid count of its own;
        /// defaults to 0.
        /// </summary>
        public static readonly DependencyProperty NumberOfDecimalsProperty = DependencyProperty.Register(
            "NumberOfDecimals",
            typeof(int),
            typeof(ASLengthToStringConverter),
            new UIPropertyMetadata(0));

        public int NumberOfDecimals
        {
            get
            {
                return (int)GetValue(NumberOfDecimalsProperty);
            }
            set
            {
                SetValue(NumberOfDecimalsProperty, value);
            }
        }

        /// <summary>
        /// Unit used whenever the parameter is not an ITimeUnit. The Minute instance in the
        /// metadata is one default shared by every converter that does not set its own.
        /// </summary>
        public static readonly DependencyProperty DefaultUnitProperty = DependencyProperty.Register(
            "DefaultTimeUnit",
            typeof(ITimeUnit),
            typeof(ASLengthToStringConverter),
            new UIPropertyMetadata((new Minute()))); //default unit to Minute()

        public ITimeUnit DefaultUnit
        {
            get
            {
                return (ITimeUnit)GetValue(DefaultUnitProperty);
            }
            set
            {
                SetValue(DefaultUnitProperty, value);
            }
        }
        #endregion Dependency properties

        /// <summary>
        /// Checks the parameter in a fixed order. A unit comes first, then a non-negative integer,
        /// then the text groupHeader. Anything else falls back to DefaultUnit and NumberOfDecimals.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //init input/ouput
            ASTime door = value as ASTime;

            if (door == null)
            {
                return Binding.DoNothing;
            }

            // Parameter contains unit
            if (parameter != null && parameter is ITimeUnit)
            {
                return door.ToString((ITimeUnit)parameter, NumberOfDecimals);
            }

            if (parameter != null)
            {
                int numOfDecimals;

                //parameter is number
                if (int.TryParse(parameter.ToString(), out numOfDecimals) && numOfDecimals >= 0)
                {
                    return door.ToString(DefaultUnit, numOfDecimals);
                }                

                // parameter contains string
                if (parameter is string && (String)parameter == "groupHeader")
                {
                    // Shows only TimeSpan.Hours and Minutes, padded to two digits, so 1 h 5 min
                    // gives 01:05. Because Hours leaves out whole days, 25 h gives 01:00.
                    return $"{door.TimeSpan.Hours:00}:{door.TimeSpan.Minutes:00}";
                }
            }

            return door.ToString(DefaultUnit, NumberOfDecimals);
        }

        /// <summary>
        /// Expects a non-null string. Surrounding whitespace is trimmed before parsing, and text
        /// that does not parse leaves the source unchanged through Binding.DoNothing.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = (String)value;
            result = result.Trim();

            Measurement<ITimeUnit> output = null;
            if (!Measurement<ITimeUnit>.TryParse(result, out output))
            {
                return Binding.DoNothing;
            }

            return (ASTime)output;
        }
    }
}
