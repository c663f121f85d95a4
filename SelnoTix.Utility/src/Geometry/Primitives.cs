using System;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Utility.ASGeometry.Primitives
{
    /// <summary>A point given by a 2D spherical position.</summary>
    public class ASPoint
    {
        public ASPoint(ICoordinate position)
        {
            SpherePos2D = position as ISphericalCoordinate ?? (position == null ? null : new ASSphereCoord2D(position.Latitude, position.Longitude));
        }

        public ISphericalCoordinate SpherePos2D { get; }
        public ICoordinate Coordinate => SpherePos2D;

        /// <summary>Great-circle distance in nautical miles between the 2D positions.</summary>
        public double Calculate2DDistance(ASPoint other) => SpherePos2D.CalcDistanceTo(other.SpherePos2D);
    }

    /// <summary>A latitude/longitude box. Left is the west edge and Right the east edge; the box crosses the
    /// 180th meridian when Left is greater than Right.</summary>
    public class ASBoundingBox
    {
        private bool hasPoints;

        public ASBoundingBox() { }

        public ASBoundingBox(ICoordinate corner1, ICoordinate corner2)
        {
            IncludePoint(corner1);
            IncludePoint(corner2);
        }

        public double Top { get; private set; }
        public double Bottom { get; private set; }
        public double Left { get; private set; }
        public double Right { get; private set; }

        public bool IsCrossing180 => hasPoints && Left > Right;

        /// <summary>True when the box has no area.</summary>
        public bool IsEmpty => !hasPoints || Top <= Bottom || Left == Right;

        /// <summary>Grows the box to hold the point, on the side (east or west) that grows it least.</summary>
        public void IncludePoint(ICoordinate point)
        {
            if (!hasPoints)
            {
                Top = Bottom = point.Latitude;
                Left = Right = point.Longitude;
                hasPoints = true;
                return;
            }
            Top = Math.Max(Top, point.Latitude);
            Bottom = Math.Min(Bottom, point.Latitude);
            if (ContainsLongitude(point.Longitude))
                return;
            double east = (point.Longitude - Right + 360) % 360, west = (Left - point.Longitude + 360) % 360;
            if (east <= west)
                Right = point.Longitude;
            else
                Left = point.Longitude;
        }

        /// <summary>True when the position lies in the box; on its edges only when <paramref name="includeEdges"/>.</summary>
        public bool IsInside(ICoordinate position, bool includeEdges)
        {
            if (!hasPoints || position == null)
                return false;
            double lon = position.Longitude, lat = position.Latitude;
            if (includeEdges)
                return lat >= Bottom && lat <= Top && ContainsLongitude(lon);
            return lat > Bottom && lat < Top && ContainsLongitude(lon) && lon != Left && lon != Right;
        }

        private bool ContainsLongitude(double lon) => Left <= Right ? lon >= Left && lon <= Right : lon >= Left || lon <= Right;
    }
}

namespace SelnoTix.Utility.ASGeometry.Primitives.Angles
{
    public enum AngleSystemType
    {
        /// <summary>Degrees counter-clockwise from east.</summary>
        Mathematical,
        /// <summary>Degrees clockwise from north.</summary>
        Azimuth
    }

    /// <summary>A direction, kept as an azimuth in degrees [0, 360).</summary>
    public class ASAngle
    {
        public ASAngle(double degrees, AngleSystemType system = AngleSystemType.Mathematical)
        {
            double azimuth = system == AngleSystemType.Azimuth ? degrees : 90 - degrees;
            Azimuth = (azimuth % 360 + 360) % 360;
        }

        public double Azimuth { get; }
    }
}
