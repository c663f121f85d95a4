/*
 * Formats an ASMass in its own unit for display, with an optional number of decimals taken from
 * the converter parameter; values that are not an ASMass leave the target unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.FlightPlanning.Converters
{
   public class GroupMassConverter : IValueConverter
   {
      #region IValueConverter Members

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         ASMass mass = value as ASMass;

         if (mass == null)
            return Binding.DoNothing;

         int numberOfDecimals;
         // The parameter must be null or a string. "2" gives two decimals, while null or text that
         // is not an integer falls back to the unit's default formatting.
         if (Int32.TryParse((string)parameter, out numberOfDecimals))
         {
            return mass.ToString(mass.Unit, numberOfDecimals);
         }

         return mass.ToString(mass.Unit);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }

      #endregion
   }
}
