/*
 * Models a path of great-circle legs over its own copy of the points. Length sums the leg
 * distances in nautical miles. CalculateIntermediatePoint turns the fraction into a distance and
 * walks the legs, subtracting each one until a leg holds the rest, then projects from that leg's
 * start along its initial bearing.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Geography.Calculations;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.Utility.ASGeometry.Shapes
{
    /// <summary>A path of great-circle legs through the given points.</summary>
    public class ASPolyline
    {
        private readonly List<ICoordinate> points;

        public ASPolyline(IEnumerable<ICoordinate> points)
        {
            this.points = points.ToList();
        }

        /// <summary>Total length in nautical miles.</summary>
        public double Length => Enumerable.Range(1, System.Math.Max(0, points.Count - 1)).Sum(i => points[i - 1].CalcDistanceTo(points[i]));

        /// <summary>The point at <paramref name="fraction"/> (0 to 1) of the length along the path, or null for an empty path.</summary>
        public ASPoint CalculateIntermediatePoint(double fraction)
        {
            if (points.Count == 0)
                return null;
            // E.g. legs of 10 and 30 NM with fraction 0.5 give 20; the first leg leaves 10, so the
            // point lies 10 NM into the second leg.
            double remaining = Length * fraction;
            for (int i = 1; i < points.Count; i++)
            {
                ICoordinate from = points[i - 1], to = points[i];
                double leg = from.CalcDistanceTo(to);
                // Zero-length legs from repeated points are skipped.
                if (remaining <= leg && leg > 0)
                {
                    double course = GreatCircleDistance.InitialBearing(from.Latitude, from.Longitude, to.Latitude, to.Longitude);
                    Destination.Calculate(from.Latitude, from.Longitude, remaining / GreatCircleDistance.EarthRadiusNM, course, out double lat, out double lon);
                    return new ASPoint(new ASSphereCoord2D(lat, lon));
                }
                remaining -= leg;
            }
            // A single point, only zero-length legs or a distance past the end give the last
            // point.
            return new ASPoint(points[points.Count - 1]);
        }
    }
}
