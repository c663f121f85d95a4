/*
 * Moves a route point in place to the position Destination.Offset computes from its current
 * coordinates, the distance and the degrees argument; all other point properties stay unchanged.
 */
using SelnoTix.Geography.Calculations;
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Utility.AtcRouteResolver.Extensions
{
    static class AtcRoutePointExtensions
    {
        public static void Extendpoint( this RoutePoint point, int degrees, int distance )
        {
            var dst = new Position { Latitude = point.Latitude, Longitude = point.Longitude };
            var point1 = Destination.Offset( dst, distance, degrees );
            point.Latitude = point1.Latitude;
            point.Longitude = point1.Longitude;
        }
    }
}
