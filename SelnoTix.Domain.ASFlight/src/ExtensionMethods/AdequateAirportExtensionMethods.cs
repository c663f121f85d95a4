using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    /// <summary>
    /// The rules that narrow a list of adequate airports down to those a flight can use.
    /// </summary>
    public static class AdequateAirportExtensionMethods
    {
        private const double EarthRadiusInMeters = 6371000;

        /// <summary>The airports whose longest runway is at least the aircraft type's minimum runway length (all when it has none).</summary>
        public static IEnumerable<IAirport> ApplyRunWayRule(this IEnumerable<IAirport> airports, EFlightSpecification flightSpec)
        {
            var minRunwayLength = flightSpec?.AircraftType?.MinRunwayLength;
            return airports.Where(a => a != null && (minRunwayLength == null || !(a.LongestRunwayLength() < minRunwayLength))).ToList();
        }

        /// <summary>
        /// The airports within the buffer distance (metres) of the route's path: departure airport,
        /// resolved route points, destination airport, joined by great circles.
        /// </summary>
        public static IEnumerable<IAirport> ApplyInsideFlightPathRule(this IEnumerable<IAirport> airports, EFlightRoute route, int bufferInMeters)
        {
            var path = new List<ICoordinate>();
            if (route.DepartureAirport?.Airport?.Position != null)
                path.Add(route.DepartureAirport.Airport.Position);
            path.AddRange(route.GetCompleteRoutePath().Select(p => (ICoordinate)new ASSphereCoord2D(p.Lat, p.Lon)));
            if (route.DestinationAirport?.Airport?.Position != null)
                path.Add(route.DestinationAirport.Airport.Position);

            return airports.Where(a => a?.Position != null && path.Count > 0 && DistanceToPathInMeters(a.Position, path) <= bufferInMeters).ToList();
        }

        private static double DistanceToPathInMeters(ICoordinate point, List<ICoordinate> path)
        {
            if (path.Count == 1)
                return AngularDistance(path[0], point) * EarthRadiusInMeters;
            double min = double.MaxValue;
            for (int i = 1; i < path.Count; i++)
                min = Math.Min(min, DistanceToSegment(point, path[i - 1], path[i]));
            return min;
        }

        /// <summary>Cross-track distance to the great circle segment, or the distance to its nearer end when the point lies beyond it.</summary>
        private static double DistanceToSegment(ICoordinate point, ICoordinate start, ICoordinate end)
        {
            double d13 = AngularDistance(start, point);
            double d12 = AngularDistance(start, end);
            double delta = Bearing(start, point) - Bearing(start, end);
            double crossTrack = Math.Asin(Math.Sin(d13) * Math.Sin(delta));
            double alongTrack = Math.Acos(Math.Max(-1, Math.Min(1, Math.Cos(d13) / Math.Cos(crossTrack))));
            if (Math.Cos(delta) < 0)
                return d13 * EarthRadiusInMeters;
            if (alongTrack > d12)
                return AngularDistance(end, point) * EarthRadiusInMeters;
            return Math.Abs(crossTrack) * EarthRadiusInMeters;
        }

        private static double AngularDistance(ICoordinate a, ICoordinate b)
        {
            double lat1 = Rad(a.Latitude), lat2 = Rad(b.Latitude), dLat = lat2 - lat1, dLon = Rad(b.Longitude - a.Longitude);
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * Math.Atan2(Math.Sqrt(h), Math.Sqrt(1 - h));
        }

        private static double Bearing(ICoordinate a, ICoordinate b)
        {
            double lat1 = Rad(a.Latitude), lat2 = Rad(b.Latitude), dLon = Rad(b.Longitude - a.Longitude);
            return Math.Atan2(Math.Sin(dLon) * Math.Cos(lat2), Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon));
        }

        private static double Rad(double degrees) => degrees * Math.PI / 180;
    }
}
