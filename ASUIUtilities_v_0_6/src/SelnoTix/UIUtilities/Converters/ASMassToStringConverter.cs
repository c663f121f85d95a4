using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.Converters
{
    /// <summary>
    ///     Converts a value from SelnoTix mass type to sting using the spesified unit
    /// </summary>
    public class ASMassToStringConverter : FrameworkElement, IValueConverter
    {
        #region DependencyProperties

        /// <summary>
        ///     Identifies the <see cref="IncludeUnit" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IncludeUnitProperty =
            DependencyProperty.Register("IncludeUnit", typeof(bool), typeof(ASMassToStringConverter),
                new UIPropertyMetadata(true));

        /// <summary>
        ///     Identifies the <see cref="Decimals" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty DecimalsProperty =
            DependencyProperty.Register("Decimals", typeof(int), typeof(ASMassToStringConverter),
                new UIPropertyMetadata(0));

        /// <summary>
        ///     Identifies the <see cref="DefaultUnit" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultUnitProperty =
            DependencyProperty.Register("DefaultUnit", typeof(IMassUnit), typeof(ASMassToStringConverter),
                new UIPropertyMetadata(new Pound()));

        /// <summary>
        ///     Identifies the <see cref="IsMassDifference" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMassDifferenceProperty =
            DependencyProperty.Register("IsMassDifference", typeof(bool), typeof(ASMassToStringConverter),
                new UIPropertyMetadata(false));

        #endregion

        #region Properties

        /// <summary>
        ///     Ger/set if the unit should be included in the conversion
        /// </summary>
        public bool IncludeUnit
        {
            get => (bool)GetValue(IncludeUnitProperty);
            set => SetValue(IncludeUnitProperty, value);
        }


        /// <summary>
        ///     Set the number of decimals to use in the ToString method
        /// </summary>
        public int Decimals
        {
            get => (int)GetValue(DecimalsProperty);
            set => SetValue(DecimalsProperty, value);
        }

        /// <summary>
        ///     Set the default unit to use of the return type is string.
        ///     see: <seealso cref="SelnoTix.Utility.ASUnits.IUnit" /> for units.
        /// </summary>
        public IMassUnit DefaultUnit
        {
            get => (IMassUnit)GetValue(DefaultUnitProperty);
            set => SetValue(DefaultUnitProperty, value);
        }

        /// <summary>
        ///     Gets/sets if the value is a mass difference. That is it can be negative
        /// </summary>
        public bool IsMassDifference
        {
            // This is passed to the parser in ConvertBack, so the sign rule applies only when text
            // is converted back.
            get => (bool)GetValue(IsMassDifferenceProperty);
            set => SetValue(IsMassDifferenceProperty, value);
        }

        #endregion

        #region Implementation of IValueConverter

        /// <summary>
        ///     Converts the value to the spesified unit
        /// </summary>
        /// <param name="value">ASMass value to convert</param>
        /// <param name="targetType">Not used, asumes a string</param>
        /// <param name="parameter">if <see cref="SelnoTix.Utility.ASUnits.IUnit"></see> is included will be used instead of Unit / DefaultUnit</param>
        /// <param name="culture">Not used</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion works out of boxes
            var conVal = (ASMass)value;

            // The cast above throws InvalidCastException for a value that is not an ASMass. Only
            // null reaches this check.
            if (conVal == null)
            {
                return Binding.DoNothing;
            }

            // Check if param includes asunit
            // Param is includes unit type switch to default
            if (parameter != null && parameter is IMassUnit)
            {
                // A unit passed as the parameter always uses ToString, so IncludeUnit has no
                // effect on this path. Otherwise IncludeUnit chooses between ToString and In.
                return conVal.ToString((IMassUnit)parameter, Decimals);
            }

            // include unit in converstion
            return IncludeUnit ? conVal.ToString(DefaultUnit, Decimals) : conVal.In(DefaultUnit, Decimals);
        }

        /// <summary>
        ///     Converts a value from a string to a ASMass type, not used in onlyt one way (OneWay) converter
        /// </summary>
        /// <param name="value">string to convert to ASMass type</param>
        /// <param name="targetType">Not used, assumes an ASMass type</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not used</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert string to utility
            var utilStr = (string)value;
            utilStr.Trim();

            Measurement<IMassUnit> conVal = null;
            // IsMassDifference is passed through so the parser can accept a negative mass.
            if (!Measurement<IMassUnit>.TryParse(utilStr, out conVal, IsMassDifference, null))
            {
                return Binding.DoNothing;
            }

            return conVal as ASMass;
        }

        #endregion
    }
}
