/*
 * Turns a wind type into a visibility: Visible for a fixed component wind type, Collapsed for any
 * other IEWindType, and no update for anything else.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.FlightPlanning.Converters
{
   public class IsFixedWindTypeVisibilityConverter : IValueConverter
   {
      #region IValueConverter Members

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Null or a value that is not an IEWindType returns Binding.DoNothing, so the target
         // keeps its current visibility.
         if (value is IEWindType == false)
            return Binding.DoNothing;
         if (value is FixedComponentWindType)
            return Visibility.Visible;

         return Visibility.Collapsed;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }

      #endregion
   }
}
