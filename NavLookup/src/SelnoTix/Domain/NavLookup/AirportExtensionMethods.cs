/*
 * Adds a DisplayName extension that formats an airport's identifier, IATA code and name into one
 * labelled line, or returns an empty string for a null airport.
 */
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.NavLookup
{
    public static class AirportExtensionMethods
    {
        public static string DisplayName(this IAirport airport)
        {
            if (airport == null)
            {
                return string.Empty;
            }

            return string.Format("Airport ICAO: {0}, Airport IATA: {1}, Airport Name: {2}", airport.Identifier,
                                 airport.IATA, airport.Name);
        }
    }
} 
