using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Airport;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Utility.ASGenericConverters
{
    /// <summary>
    /// Turns the fields of the account's CSV files into domain values.
    /// </summary>
    public static class GenericCSVConverters
    {
        /// <summary>
        /// The airports a field names: ICAO codes separated by blanks or commas; a code ending in '*'
        /// names every airport whose ICAO code starts with the rest (EK* for Denmark), VFR-only
        /// airports included when asked for. Unknown codes are left out.
        /// </summary>
        public static List<IAirport> GetAirportList(string field, AirportManager airportManager, bool shouldIncludeVFRAirports)
        {
            var airports = new List<IAirport>();
            foreach (var code in (field ?? "").ToUpperInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (code.EndsWith("*"))
                {
                    var prefix = code.TrimEnd('*');
                    airports.AddRange(airportManager.GetAirports(prefix, shouldIncludeVFRAirports).Values.Where(a => a.Identifier.StartsWith(prefix)));
                }
                else
                {
                    var airport = airportManager.GetAirportByICAO(code);
                    if (airport != null)
                    {
                        airports.Add(airport);
                    }
                }
            }
            return airports.GroupBy(a => a.Identifier).Select(g => g.First()).ToList();
        }
    }
}
