/*
 * Value converter that binds an enum property to a group of radio buttons, each button passing an
 * enum member name as the converter parameter. Convert reports whether the bound value equals that
 * member. ConvertBack turns a checked button back into the member.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Converts an enum value to a bool value for radio button
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter as string;
            if (parameterString == null)
                return DependencyProperty.UnsetValue;

            // A value with no defined member, such as an integer cast outside the declared
            // members, yields UnsetValue rather than false.
            if (Enum.IsDefined(value.GetType(), value) == false)
                return DependencyProperty.UnsetValue;

            var parameterValue = Enum.Parse(value.GetType(), parameterString);

            return parameterValue.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter as string;
            var boolValue = (bool)value;

            // An unchecked button or a missing parameter falls back to enum value 0, because
            // Enum.Parse accepts the numeric string "0". A failed parse yields UnsetValue.
            if (parameterString == null || !boolValue)
            {
                try
                {
                    return Enum.Parse(targetType, "0");
                }
                catch (Exception)
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            // Enum.Parse throws if the parameter does not name a member of targetType.
            return Enum.Parse(targetType, parameterString);
        }
    }
}
