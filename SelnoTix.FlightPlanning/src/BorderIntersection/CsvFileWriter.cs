using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SelnoTix.Domain.BorderIntersection.Entity;

namespace SelnoTix.FlightPlanning.BorderIntersection
{
   /// <summary>
   /// Writes the crossings as a semicolon separated text file: one header row, then one row per item
   /// with the columns of the PDF table.
   /// </summary>
   public static class CsvFileWriter
   {
      private const string Separator = ";";

      public static void WriteCsvFile(string fileName, IEnumerable<BorderIntersectionItem> items)
      {
         using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
         {
            writer.WriteLine(string.Join(Separator, "EET", "ETA", "Way point", "Airway", "Position", "ISO", "Country name", "FIR ICAO", "Distance", "Permit"));
            foreach (BorderIntersectionItem item in items)
            {
               // As in the PDF: only an unnamed way point shows its position in ICAO form.
               string wayPoint = item.BorderIntersectionItemType == BorderIntersectionItemType.WayPoint && string.IsNullOrEmpty(item.WayPoint) ? item.Position.ToIcaoString() : item.WayPoint;
               writer.WriteLine(string.Join(Separator, new[]
               {
                  item.EET.ToString(@"hh\:mm"), item.ETA.ToString("HH:mm", CultureInfo.InvariantCulture), wayPoint, item.ConnectionToNextItem,
                  item.Position.ToIcaoString(), item.CountryISO, item.CountryName, item.FIRICAOCode,
                  item.DistanceFromStart.ToString("F2", CultureInfo.InvariantCulture), item.Permit
               }.Select(Escape)));
            }
         }
      }

      private static string Escape(string value)
      {
         value = value ?? string.Empty;
         return value.Contains(Separator) || value.Contains("\"") ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
      }
   }
}
