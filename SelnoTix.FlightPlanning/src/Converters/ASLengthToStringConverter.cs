/*
 * Converts an ASLength to display text made of its base value and unit abbreviation, for one-way
 * bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.FlightPlanning.Converters
{
   public class ASLengthToStringConverter : IValueConverter
   {
      #region IValueConverter Members

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         ASLength mass = value as ASLength;

         if (mass == null)
            return Binding.DoNothing;

         // For example, a base value of 12.5 with abbreviation "m" gives "12.5 m"; the number is
         // formatted with the current culture, not the binding culture.
         return String.Format("{0} {1}", mass.BaseValue, mass.Unit.Abrevation);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }

      #endregion
   }
}
