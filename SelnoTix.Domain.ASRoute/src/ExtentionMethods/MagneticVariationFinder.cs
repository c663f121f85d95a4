/*
 * Finds a magnetic variation string for a route point by trying sources in order and stopping at
 * the first one within 20 distance units of the point, as measured by CalcDistanceTo. The order is
 * earlier results held by this instance, then the nearest airport, then the nearest waypoint. If
 * none is close enough, it takes an inverse-distance weighted average from surrounding airports
 * and waypoints. Airports and waypoints whose string starts with "T" are skipped everywhere. Each
 * new result is cached under the queried point's own position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.TalnoRex;

namespace SelnoTix.Domain.ASRoute.ExtentionMethods
{
    public class MagneticVariationFinder : IMagneticVariationFinder
    {
        /// <summary>
        /// Keyed by the queried route point's position, not the airport's or waypoint's, so a later
        /// query within 20 units of an earlier query reuses that query's answer, even when it came
        /// from the weighted average or is empty.
        /// </summary>
        private List<CachedPoint> CachedPoints { get; } = new List<CachedPoint>();

        public MagneticVariationFinder()
        {
        }

        public string GetMagneticVariationFromClosestNavElements(ResolvedATCRoutePoint point)
        {
            if (CachedPoints.Any())
            {
                // Every cached entry is sorted on each call. First cannot throw here because Any
                // was checked just before.
                var closestPoint = CachedPoints.OrderBy(p => CalculateDistance(point, p.Position)).First();

                if (CalculateDistance(point, closestPoint.Position) <= 20)
                {
                    return closestPoint.MagneticVariationString;
                }
            }

            var navigationManager = NavigationDataManagerAccessor.Instance(DateTime.UtcNow, true);

            // First throws InvalidOperationException if no airport passes the "T" filter. The
            // waypoint lookup below behaves the same way.
            var closestAirport = navigationManager.Repository.Airports.Where(a =>
                !a.MagneticVariationString.StartsWith("T")).OrderBy(a => CalculateDistance(point, a.Position))
                .First();

            if (CalculateDistance(point, closestAirport.Position) <= 20)
            {
                CachedPoints.Add(new CachedPoint(new ASSphereCoord2D(point.Lat, point.Lon),
                    closestAirport.MagneticVariationString));

                return closestAirport.MagneticVariationString;
            }

            var closestWaypoint = navigationManager.Repository.AllWayPoints.Where(p =>
                    !p.MagneticVariationString.StartsWith("T"))
                .OrderBy(p => CalculateDistance(point, p.Position)).First();

            if (CalculateDistance(point, closestWaypoint.Position) <= 20)
            {
                CachedPoints.Add(new CachedPoint(new ASSphereCoord2D(point.Lat, point.Lon),
                    closestWaypoint.MagneticVariationString));

                return closestWaypoint.MagneticVariationString;
            }

            var magneticVariationString = CalculateWeightedAverageMagneticVariation(point);

            CachedPoints.Add(new CachedPoint(new ASSphereCoord2D(point.Lat, point.Lon),
                magneticVariationString));

            return magneticVariationString;
        }

        private string CalculateWeightedAverageMagneticVariation(ResolvedATCRoutePoint point)
        {
            var navigationManager = NavigationDataManagerAccessor.Instance(DateTime.UtcNow, true);

            // Takes the nearest airport strictly north, south, east and west of the point. A
            // direction with no match yields null, and those nulls are dropped at the Where below.
            // One airport can win several directions and then counts once per direction.
            var closestElements = new List<IPoint>
            {
                navigationManager.Repository.Airports
                    .Where(a => !a.MagneticVariationString.StartsWith("T") && a.Position.Latitude > point.Lat)
                    .OrderBy(a => CalculateDistance(point, a.Position)).FirstOrDefault(),
                navigationManager.Repository.Airports
                    .Where(a => !a.MagneticVariationString.StartsWith("T") && a.Position.Latitude < point.Lat)
                    .OrderBy(a => CalculateDistance(point, a.Position)).FirstOrDefault(),
                navigationManager.Repository.Airports
                    .Where(a => !a.MagneticVariationString.StartsWith("T") && a.Position.Longitude > point.Lon)
                    .OrderBy(a => CalculateDistance(point, a.Position)).FirstOrDefault(),
                navigationManager.Repository.Airports
                    .Where(a => !a.MagneticVariationString.StartsWith("T") && a.Position.Longitude < point.Lon)
                    .OrderBy(a => CalculateDistance(point, a.Position)).FirstOrDefault()
            };

            // The ten nearest waypoints are added next to the airports, so waypoints can outnumber
            // airports in the average.
            closestElements.AddRange(navigationManager.Repository.AllWayPoints
                .Where(p => !p.MagneticVariationString.StartsWith("T"))
                .OrderBy(a => CalculateDistance(point, a.Position)).Take(10));

            // Each element is weighted by the reciprocal of its distance, so one 10 units away
            // weighs three times as much as one 30 units away.
            var averageMagneticVariation = WeightedAverageCalculator.CalculateWeightedAverage(closestElements
                .Where(a => a != null)
                .Select(a => new WeightedAverageInput(a.MagneticVariation,
                    1.0 / CalculateDistance(point, a.Position))).ToList());

            var magneticVariatoinString = ConvertMagneticVariationToString(averageMagneticVariation);
            return magneticVariatoinString;
        }

        /// <summary>
        /// Turns degrees into a direction letter and four digits in tenths of a degree.
        /// </summary>
        private string ConvertMagneticVariationToString(double averageMagneticVariation)
        {
            // A NaN average becomes an empty string, and the caller caches it like any other
            // result.
            if (double.IsNaN(averageMagneticVariation))
            {
                return string.Empty;
            }

            var magneticVariationNumber =
                Math.Abs((int) (Math.Round(averageMagneticVariation, 1) *
                                10d)).ToString("D4");

            // Zero counts as east, so 0.0 gives "E0000".
            var directionLetter = averageMagneticVariation < 0 ? "W" : "E";
            var convertMagneticVariationToString = directionLetter + magneticVariationNumber;
            return convertMagneticVariationToString;
        }

        private double CalculateDistance(ResolvedATCRoutePoint fromPoint, ISphericalCoordinate toCoordinate)
        {
            // Returns infinity for a null input, so that element sorts last and never passes a
            // 20-unit check.
            if (fromPoint == null || toCoordinate == null)
            {
                return double.PositiveInfinity;
            }

            var fromSphereCoords = new ASSphereCoord2D(fromPoint.Lat, fromPoint.Lon);
            var toSphereCoords = new ASSphereCoord2D(toCoordinate.Latitude, toCoordinate.Longitude);

            var distance = fromSphereCoords.CalcDistanceTo(toSphereCoords, false);
            return distance;
        }
    }

    class CachedPoint
    {
        public CachedPoint(ISphericalCoordinate position, string magneticVariationString)
        {
            Position = position;
            MagneticVariationString = magneticVariationString;
        }

        public ISphericalCoordinate Position { get; set; }
        
        public string MagneticVariationString { get; set; }
    }
}
