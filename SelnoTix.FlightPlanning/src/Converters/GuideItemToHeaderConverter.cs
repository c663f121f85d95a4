/*
 * Maps a guide item type to its localized header text from the Strings resources, for one-way
 * bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;

namespace SelnoTix.FlightPlanning.Converters
{
   public class GuideItemToHeaderConverter : IValueConverter
   {
      #region IValueConverter Members

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // This is an unboxing cast, so the value must be a boxed GuideItemTypes; null or any
         // other type throws.
         var val = (GuideItemTypes)value;
         switch (val)
         {
            case GuideItemTypes.FlightData:
               return Strings.FlightView_ItemHeader_Flight;
            case GuideItemTypes.Route:
               return Strings.FlightView_ItemHeader_RouteData;
            case GuideItemTypes.Crew:
               return Strings.FlightView_ItemHeader_Crew;
            case GuideItemTypes.Fuel:
               return Strings.FlightView_ItemHeader_Fuel;
            case GuideItemTypes.MassAndBalance:
               return Strings.FlightView_ItemHeader_MassAndBalance;
            case GuideItemTypes.BorderIntersection:
               return Strings.FlightView_ItemHeader_BorderIntersection;
            case GuideItemTypes.Dispatch:
               return Strings.FlightView_ItemHeader_Dispatch;
         }
         // Any value not listed above falls back to the flight header.
         return Strings.FlightView_ItemHeader_Flight;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }

      #endregion
   }
}
