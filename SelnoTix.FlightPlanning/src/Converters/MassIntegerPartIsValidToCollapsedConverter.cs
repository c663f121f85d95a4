/*
 * Returns Visible only when the actual mass (first bound value) exceeds the maximum mass (second
 * bound value); when either is missing, the target is left unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.FlightPlanning.Converters
{
   public class MassIntegerPartIsValidToCollapsedConverter : IMultiValueConverter
   {
      public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         ASMass actualMass = values[0] as ASMass;
         ASMass maxMass = values[1] as ASMass;

         if (actualMass == null || maxMass == null)
            return Binding.DoNothing;

         // Both masses are converted to pounds so that different units compare correctly: 1000 kg
         // is about 2204.6 lb, which exceeds a 2000 lb maximum and gives Visible, while equal
         // values give Collapsed.
         double actualMassInteger = actualMass.In<Pound>();
         double maxMassInteger = maxMass.In<Pound>();

         if (actualMassInteger > maxMassInteger)
            return Visibility.Visible;

         return Visibility.Collapsed;
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
