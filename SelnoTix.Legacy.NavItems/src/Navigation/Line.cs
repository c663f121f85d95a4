/*
 * Tests whether two legs cross by treating longitude and latitude as flat x and y. Every longitude
 * is first shifted to lie within 180 degrees of this leg's start, so legs across the 180th
 * meridian compare as neighbours.
 */
using SelnoTix.Legacy.Navigation;

namespace SelnoTix
{
    /// <summary>A straight leg between two positions (latitude/longitude plane).</summary>
    public class Line
    {
        public clsPosition From { get; private set; }
        public clsPosition To { get; private set; }

        public Line(clsPosition From, clsPosition To)
        {
            this.From = From;
            this.To = To;
        }

        /// <summary>True when this leg and the other cross or touch (longitudes taken across the 180th meridian near this leg's start).</summary>
        public bool Intersects(Line Other)
        {
            // This leg's start is the origin of the shifted x axis, which is why x1 is 0. The y
            // values are the raw latitudes.
            double x1 = 0, y1 = From.Latitude, x2 = Lon(To), y2 = To.Latitude, x3 = Lon(Other.From), y3 = Other.From.Latitude, x4 = Lon(Other.To), y4 = Other.To.Latitude;
            // Each value's sign tells which side of one leg an end of the other leg lies on. A
            // product at or below zero means the two ends lie on opposite sides, or one of them
            // touches the line.
            double d1 = Cross(x3, y3, x4, y4, x1, y1), d2 = Cross(x3, y3, x4, y4, x2, y2), d3 = Cross(x1, y1, x2, y2, x3, y3), d4 = Cross(x1, y1, x2, y2, x4, y4);
            // When d1 and d2 are both zero, the legs lie on one line. They then count as meeting
            // only if their x and y ranges overlap.
            return d1 * d2 <= 0 && d3 * d4 <= 0 && !(d1 == 0 && d2 == 0 && (System.Math.Max(x1, x2) < System.Math.Min(x3, x4) || System.Math.Max(x3, x4) < System.Math.Min(x1, x2)
                || System.Math.Max(y1, y2) < System.Math.Min(y3, y4) || System.Math.Max(y3, y4) < System.Math.Min(y1, y2)));
        }

        private double Lon(clsPosition Position)
        {
            // For example, with From at 179 and a point at -179: -358 % 360 is -358, +540 gives
            // 182, %360 gives 182, and -180 gives 2. The point therefore sits 2 degrees east
            // instead of 358 west.
            return ((Position.Longitude - From.Longitude) % 360 + 540) % 360 - 180;
        }

        private static double Cross(double ax, double ay, double bx, double by, double px, double py)
        {
            // This is the z component of (b - a) × (p - a). It is positive when p lies left of the
            // line from a to b and zero when p is on it.
            return (bx - ax) * (py - ay) - (by - ay) * (px - ax);
        }
    }
}
