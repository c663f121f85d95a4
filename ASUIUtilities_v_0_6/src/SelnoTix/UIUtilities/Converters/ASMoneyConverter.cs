/*
 * Formats a money value in a currency unit for a two-value binding, with no decimals. Converting
 * back is not supported.
 */
using System;
using System.Windows.Data;
using SelnoTix.Utility.ASUnits.Currency;
using System.Globalization;

namespace SelnoTix.UIUtilities.Converters
{
    public class ASMoneyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            ASMoney val = values[0] as ASMoney;
            ICurrencyUnit unit = values[1] as ICurrencyUnit;
            // If either value is missing or of the wrong type, the target keeps its current text.
            if (val == null || unit == null)
            {// do nothing if no value or unit is given
                return Binding.DoNothing;
            }

            return val.ToString(unit, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Throwing here means the binding has to stay one way.
            throw new NotSupportedException();
        }
    }
}
