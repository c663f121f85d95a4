// Stands in for Microsoft.SqlServer.Types.SqlGeography (the package's spatial types stop on Linux):
// the members the product calls, on NetTopologySuite with x = longitude, y = latitude in degrees
// (WKT order). Indexes are 1-based as in SQL Server; distances and areas are in metres.
using System;
using System.Data.SqlTypes;
using System.Linq;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.IO;
using NetTopologySuite.Simplify;

namespace Microsoft.SqlServer.Types
{
    public class SqlGeography
    {
        private const double EarthRadius = 6378137d;
        private const double MetresPerDegree = EarthRadius * Math.PI / 180d;
        private static readonly GeometryFactory Factory = new GeometryFactory();

        private readonly Geometry _g;

        private SqlGeography(Geometry g, int srid)
        {
            _g = g;
            STSrid = srid;
        }

        public static SqlGeography Null => new SqlGeography(null, 0);
        public bool IsNull => _g == null;
        public int STSrid { get; private set; }

        public static SqlGeography STLineFromText(SqlChars lineStringTaggedText, int srid) => FromText(lineStringTaggedText, srid);
        public static SqlGeography STPolyFromText(SqlChars polygonTaggedText, int srid) => FromText(polygonTaggedText, srid);
        public static SqlGeography STGeomFromText(SqlChars geometryTaggedText, int srid) => FromText(geometryTaggedText, srid);

        private static SqlGeography FromText(SqlChars text, int srid) => new SqlGeography(new WKTReader().Read(new string(text.Value)), srid);

        private SqlGeography Wrap(Geometry g) => new SqlGeography(g, STSrid);

        public SqlBoolean STIsValid() => IsNull ? SqlBoolean.Null : new SqlBoolean(_g.IsValid);
        public SqlGeography MakeValid() => Wrap(GeometryFixer.Fix(_g));
        public SqlBoolean STIntersects(SqlGeography other) => IsNull || other == null || other.IsNull ? SqlBoolean.Null : new SqlBoolean(_g.Intersects(other._g));
        /// <summary>
        /// The distance is taken in metres, as in SQL Server, but one equatorial metres-per-degree
        /// factor turns it into degrees. The buffer is therefore round in degrees, not on the
        /// ellipsoid as SQL Server makes it, and away from the equator it reaches less far east and
        /// west in metres than asked.
        /// </summary>
        public SqlGeography STBuffer(double distance) => Wrap(_g.Buffer(distance / MetresPerDegree));
        /// <summary>
        /// The tolerance turns into degrees by the same equatorial factor. Away from the equator it
        /// therefore spans fewer metres east and west than SQL Server's metre tolerance, and fewer
        /// points are dropped there.
        /// </summary>
        public SqlGeography Reduce(double tolerance) => Wrap(DouglasPeuckerSimplifier.Simplify(_g, tolerance / MetresPerDegree));

        /// <summary>180 when a ring runs clockwise (its interior is the rest of the globe), else the largest angle from the centre to a point.</summary>
        public SqlDouble EnvelopeAngle()
        {
            if (IsNull) return SqlDouble.Null;
            if (Polygons().Any(p => !Orientation.IsCCW(p.ExteriorRing.CoordinateSequence))) return 180d;
            var c = _g.Centroid.Coordinate;
            return _g.Coordinates.Max(p => Angle(c, p));
        }

        /// <summary>Reverses every ring, so the interior becomes the exterior.</summary>
        public SqlGeography ReorientObject() => Wrap(_g.Reverse());

        public SqlInt32 STNumGeometries() => IsNull ? SqlInt32.Null : _g.NumGeometries;
        public SqlGeography STGeometryN(int n) => Wrap(_g.GetGeometryN(n - 1));
        public SqlInt32 STNumPoints() => IsNull ? SqlInt32.Null : _g.NumPoints;
        /// <summary>
        /// A point number past the end, or a call on Null, throws here, while SQL Server gives
        /// Null.
        /// </summary>
        public SqlGeography STPointN(int n) => Wrap(Factory.CreatePoint(_g.Coordinates[n - 1]));
        public SqlDouble Lat => IsNull ? SqlDouble.Null : _g.Coordinate.Y;
        public SqlDouble Long => IsNull ? SqlDouble.Null : _g.Coordinate.X;

        public SqlInt32 NumRings() => IsNull ? SqlInt32.Null : Polygons().Sum(p => 1 + p.NumInteriorRings);

        public SqlGeography RingN(int n)
        {
            var rings = Polygons().SelectMany(p => new[] { p.ExteriorRing }.Concat(p.InteriorRings)).ToList();
            return Wrap(rings[n - 1]);
        }

        /// <summary>Area on the sphere: exterior rings less holes.</summary>
        public SqlDouble STArea()
        {
            if (IsNull) return SqlDouble.Null;
            return Polygons().Sum(p => Math.Abs(RingArea(p.ExteriorRing.Coordinates)) - p.InteriorRings.Sum(h => Math.Abs(RingArea(h.Coordinates))));
        }

        private Polygon[] Polygons() => Enumerable.Range(0, _g.NumGeometries).Select(i => _g.GetGeometryN(i)).OfType<Polygon>().ToArray();

        private static double RingArea(Coordinate[] ring)
        {
            double sum = 0;
            for (int i = 0; i < ring.Length - 1; i++)
                sum += Rad(ring[i + 1].X - ring[i].X) * (2 + Math.Sin(Rad(ring[i].Y)) + Math.Sin(Rad(ring[i + 1].Y)));
            return sum * EarthRadius * EarthRadius / 2;
        }

        private static double Angle(Coordinate a, Coordinate b)
        {
            double d = Math.Sin(Rad(a.Y)) * Math.Sin(Rad(b.Y)) + Math.Cos(Rad(a.Y)) * Math.Cos(Rad(b.Y)) * Math.Cos(Rad(b.X - a.X));
            return Math.Acos(Math.Max(-1, Math.Min(1, d))) * 180 / Math.PI;
        }

        private static double Rad(double degrees) => degrees * Math.PI / 180;

        public override string ToString() => IsNull ? "Null" : _g.AsText();
    }
}
