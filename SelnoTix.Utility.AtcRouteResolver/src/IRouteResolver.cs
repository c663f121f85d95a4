using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Every overload returns ResolveSuccess, ResolvePartialSuccess or ResolveFailure.
    /// </summary>
    public interface IRouteResolver
    {
        /// <summary>
        /// Given information about the ATC route, the ICAO identifier for the origin and destination aerodromes,
        /// calculate the routing that is expressed in the ATC route string.
        /// </summary>
        /// <param name="dep">ICAO code of departure airport</param>
        /// <param name="dest">ICAO code of destination airport</param>
        /// <param name="atcRoute">A full string of the route that is being taken</param>
        /// <returns>A resolved route and the ATC route formatted in a way the AC2 can understand</returns>
        ResolveResult ResolveAtcRoute( string dep, string dest, string atcRoute );

        /// <summary>
        /// Given information about the ATC route, the ICAO identifier for the origin and destination aerodromes,
        /// calculate the routing that is expressed in the ATC route string.
        /// </summary>
        /// <param name="dep">ICAO code of departure airport</param>
        /// <param name="dest">ICAO code of destination airport</param>
        /// <param name="atcRoute">A full string of the route that is being taken</param>
        /// <param name="sidstar">Further information about the SID and STAR that should be used</param>
        /// <returns>A resolved route and the ATC route formatted in a way the AC2 can understand</returns>
        ResolveResult ResolveAtcRoute( string dep, string dest, string atcRoute, SidStarInfo sidstar );

        /// <summary>
        /// Given information about the ATC route, the ICAO identifier for the origin and destination aerodromes,
        /// calculate the routing that is expressed in the ATC route string.
        /// </summary>
        /// <param name="dep">ICAO code of departure airport</param>
        /// <param name="dest">ICAO code of destination airport</param>
        /// <param name="atcRoute">A full string of the route that is being taken</param>
        /// <param name="initialFlightlevel">Initial flight level to use for the trip</param>
        /// <returns>A resolved route and the ATC route formatted in a way the AC2 can understand</returns>
        ResolveResult ResolveAtcRoute( string dep, string dest, string atcRoute, string initialFlightlevel );

        /// <summary>
        /// Given information about the ATC route, the ICAO identifier for the origin and destination aerodromes,
        /// calculate the routing that is expressed in the ATC route string.
        /// </summary>
        /// <param name="dep">ICAO code of departure airport</param>
        /// <param name="dest">ICAO code of destination airport</param>
        /// <param name="atcRoute">A full string of the route that is being taken</param>
        /// <param name="initialFlightlevel">Initial flight level to use for the trip</param>
        /// <param name="sidstar">Further information about the SID and STAR that should be used</param>
        /// <returns>A resolved route and the ATC route formatted in a way the AC2 can understand</returns>
        ResolveResult ResolveAtcRoute( string dep, string dest, string atcRoute, string initialFlightlevel, SidStarInfo sidstar );

        /// <summary>
        /// Given information about the ATC route, the ICAO identifier for the origin and destination aerodromes,
        /// calculate the routing that is expressed in the ATC route string.
        /// </summary>
        /// <param name="dep">ICAO code of departure airport</param>
        /// <param name="dest">ICAO code of destination airport</param>
        /// <param name="atcRoute">A full string of the route that is being taken</param>
        /// <param name="initialFlightlevel">Initial flight level to use for the trip</param>
        /// <param name="initialSpeed">Initial speed to use for the trip</param>
        /// <returns>A resolved route and the ATC route formatted in a way the AC2 can understand</returns>
        ResolveResult ResolveAtcRoute( string dep, string dest, string atcRoute, string initialFlightlevel, string initialSpeed );

        /// <summary>
        /// Given information about the ATC route, the ICAO identifier for the origin and destination aerodromes,
        /// calculate the routing that is expressed in the ATC route string.
        /// </summary>
        /// <param name="dep">ICAO code of departure airport</param>
        /// <param name="dest">ICAO code of destination airport</param>
        /// <param name="atcRoute">A full string of the route that is being taken</param>
        /// <param name="initialFlightlevel">Initial flight level to use for the trip</param>
        /// <param name="initialSpeed">Initial speed to use for the trip</param>
        /// <param name="sidstar">Further information about the SID and STAR that should be used</param>
        /// <returns>A resolved route and the ATC route formatted in a way the AC2 can understand</returns>
        ResolveResult ResolveAtcRoute( string dep, string dest, string atcRoute, string initialFlightlevel, string initialSpeed, SidStarInfo sidstar );
    }
}
