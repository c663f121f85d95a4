using System;
using System.Linq;

using System.Windows;
using System.Windows.Data;
using System.Globalization;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.UIUtilities.Converters
{
    /// <summary>
    /// Converts a value from SelnoTix length type to sting using the spesified unit
    /// </summary>
    public class ASLengthToStringConverter : FrameworkElement, IValueConverter
    {

        #region DependencyProperties

        /// <summary>
        /// Identifies the <see cref="IncludeUnit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IncludeUnitProperty =
            DependencyProperty.Register("IncludeUnit", typeof(bool), typeof(ASLengthToStringConverter),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="Decimals"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DecimalsProperty =
            DependencyProperty.Register("Decimals", typeof(int), typeof(ASLengthToStringConverter),
            new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the <see cref="DefaultUnit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultUnitProperty =
            DependencyProperty.Register("DefaultUnit", typeof(ILengthUnit), typeof(ASLengthToStringConverter),
            new UIPropertyMetadata(new Feet()));

        #endregion

        #region Properties

        /// <summary>
        /// Ger/set if the unit should be included in the conversion
        /// </summary>
        public bool IncludeUnit
        {
            get { return (bool)GetValue(IncludeUnitProperty); }
            set { SetValue(IncludeUnitProperty, value); }
        }

        /// <summary>
        /// Set the number of decimals to use in the ToString method
        /// </summary>
        public int Decimals
        {
            get { return (int)GetValue(DecimalsProperty); }
            set { SetValue(DecimalsProperty, value); }
        }

        /// <summary>
        /// Set the default unit to use of the return type is string.
        /// see: <seealso cref=" SelnoTix.Utility.ASUnits.IUnit"/> for units.
        /// </summary>
        public ILengthUnit DefaultUnit
        {
            // The Feet default is registered in the property metadata, so every converter that
            // does not set DefaultUnit shares that one instance.
            get { return (ILengthUnit)GetValue(DefaultUnitProperty); }
            set { SetValue(DefaultUnitProperty, value); }
        }

        #endregion

        #region Implementation of IValueConverter

        /// <summary>
        /// Converts the value to the spesified unit
        /// </summary>
        /// <param name="value">ASLength value to convert, no conversion if otherwise</param>
        /// <param name="targetType">Not used, asumes a string</param>
        /// <param name="parameter">if <see cref="SelnoTix.Utility.ASUnits.IUnit"/> is included will be used instead of Unit / DefaultUnit</param>
        /// <param name="culture">Not used</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion works out of boxes
            ASLength conVal = value as ASLength;

            // Anything that is not an ASLength, null included, leaves the target unchanged.
            if (conVal == null)
            {
                return Binding.DoNothing;
            }

            // Check if param includes asunit
            // Param is includes unit type switch to default
            if (parameter != null && parameter is ILengthUnit)
            {
                return conVal.ToString((ILengthUnit)parameter, Decimals);
            }
            // include unit in converstion
            else
            {
                return conVal.ToString(DefaultUnit, Decimals);
            }



        }

        /// <summary>
        /// Converts a value from a string to a ASLength type, not used in onlyt one way (OneWay) converter
        /// </summary>
        /// <param name="value">string to convert to ASLength type</param>
        /// <param name="targetType">Not used, assumes an ASLength type</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not used</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Convert string to utility
            string utilStr = (string)value;
            utilStr.Trim();

            Measurement<ILengthUnit> conVal = null;
            // If the text cannot be parsed, the source keeps its old value.
            if (!Measurement<ILengthUnit>.TryParse(utilStr, out conVal, false, null))
            {
                return Binding.DoNothing;
            }

            // The "as" cast gives null when the parsed measurement is not an ASLength.
            return conVal as ASLength;

        }

        #endregion
    }
}
