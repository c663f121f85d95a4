/*
 * Declares a distinct EAirport subtype for user-defined airports whose only constructor forwards
 * every argument unchanged to the base.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.Airport
{
    public class EUserAirport : EAirport
    {
        #region constructors
        public EUserAirport(IPoint point, bool ifr, string longestRunwayLength, AirportTypeEnum airportType, string airportElevation, bool isAirportOfEntry, string iata) : base(point, ifr, longestRunwayLength, airportType, airportElevation, isAirportOfEntry, iata)
        {

        }
        #endregion
    }
}
