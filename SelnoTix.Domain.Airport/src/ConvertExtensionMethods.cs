/*
 * Extension methods on navigation-database airports: one copies identifier, IATA code, name and
 * position into an EDTOAirport transfer object, and the other finds the airport's longest runway
 * length as an ASLength.
 */
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.Airport
{

    using ServiceInterfaces.Entity;

    using NavigationDatabase.Interfaces;

    public static class ConvertExtensionMethods
    {
        /// <summary>
        /// Converts top nav db airport object to a dto
        /// </summary>
        /// <param name="airport">Nav db airport object</param>
        /// <returns>DTO airport</returns>
        public static EDTOAirport ToDTOAirport(this IAirport airport)
        {
            // Returns null when the airport or its Identifier is null, so callers of ToDTOAirport
            // must handle a null result.
            if (airport != null && airport.Identifier != null)
            {
                EDTOAirport dtoAirport = new EDTOAirport();
                dtoAirport.Identifier = airport.Identifier;
                dtoAirport.IATACode = airport.IATA;
                dtoAirport.Name = airport.Name;

                // Elevation comes from AirportElevation, not from Position. It is copied only when
                // a position exists, so a DTO without a position carries no elevation either.
                if (airport.Position != null)
                {
                    EDTOSphericPoint position = new EDTOSphericPoint();
                    position.Latitude = airport.Position.Latitude;
                    position.Longitude = airport.Position.Longitude;
                    position.Elevation = airport.AirportElevation;

                    dtoAirport.Position = position;
                }

                return dtoAirport;
            }

            return null;
        }

        /// <summary>
        /// Get the length of the airport's longest runway
        /// </summary>
        public static ASLength LongestRunwayLength(this IAirport airport)
        {
            // A null airport yields zero feet.
            var longestRunwayLength = ASLength.Create(new Feet(), 0);
            if (airport != null)
            {
                // The starting value is the airport's stored figure times 100, taken as feet. For
                // example, 85 becomes 8500 ft. A runway replaces it only if it is strictly longer
                // by ASLength's comparison.
                longestRunwayLength = ASLength.Create(new Feet(), airport.LongestRunwayLength * 100.0);

                foreach (var runway in airport.Runways)
                {
                    if (runway.Length > longestRunwayLength)
                    {
                        // The result may be the runway's own ASLength object, in whatever unit
                        // that object holds, rather than the starting feet value.
                        longestRunwayLength = runway.Length;
                    }
                }
                
            }
            return longestRunwayLength;
        }
    }
}
