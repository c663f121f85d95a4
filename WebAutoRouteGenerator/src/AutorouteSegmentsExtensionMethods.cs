/*
 * Turns a route segment or a bounding box into a SqlGeography shape in SRID 4326 by writing
 * Well-Known Text from its coordinates and parsing it. A segment becomes a two-point LINESTRING
 * and a box becomes a closed five-point POLYGON through its corners. Both paths format points
 * through GetPositionString and repair shapes that SQL Server reports as invalid with MakeValid.
 * Both return null when the input is missing or collapses.
 */
using System;
using System.Data.SqlTypes;

using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using Microsoft.SqlServer.Types;

namespace WebAutorouteGenerator
{
    public static class AutorouteSegmentsExtensionMethods
    {
        /// <summary>
        /// Returns null when the segment, either end point or either position is absent, so callers
        /// must allow for a null shape.
        /// </summary>
        public static SqlGeography GetSqlGeographyShape(this clsAutoRouteSegment autorouteSegment)
        {
            if (autorouteSegment == null)
            {
                return null;
            }

            // Handle empty segments - no route
            if (autorouteSegment.FromPoint == null || autorouteSegment.FromPoint.Position == null ||
                autorouteSegment.ToPoint == null || autorouteSegment.ToPoint.Position == null)
            {
                return null;
            }

            string fromString = GetPositionString(autorouteSegment.FromPoint.Position);
            string toString = GetPositionString(autorouteSegment.ToPoint.Position);

            // WKT wants 'longitude latitude' pairs, for example 'LINESTRING (12.5 55.6, 10.2
            // 56.1)'.
            SqlGeography sqlGeographyLine = SqlGeography.STLineFromText(new SqlChars("LINESTRING (" + fromString + ", " + toString + ")"), 4326);

            // IsFalse is true only for a definite false, so a null validity result skips the
            // repair.
            if (sqlGeographyLine.STIsValid().IsFalse)
            {
                sqlGeographyLine = sqlGeographyLine.MakeValid();
            }

            return sqlGeographyLine;
        }

        public static SqlGeography GetSqlGeographyShape(this ASBoundingBox boundingBox)
        {
            if (boundingBox.IsEmpty)
            {
                return null;
            }

            // A box with all four edges at zero counts as unset and gives null.
            if (Math.Abs(boundingBox.Bottom - 0) < double.Epsilon && Math.Abs(boundingBox.Top - 0) < double.Epsilon &&
                Math.Abs(boundingBox.Left - 0) < double.Epsilon && Math.Abs(boundingBox.Right - 0) < double.Epsilon)
            {
                return null;
            }

            // A box whose top equals bottom and whose left equals right is a single point and
            // gives null. A box with zero height but some width still goes on.
            if (Math.Abs(boundingBox.Bottom - boundingBox.Top) < double.Epsilon && Math.Abs(boundingBox.Left - boundingBox.Right) < double.Epsilon)
            {
                return null;
            }

            var topLeftPosition = new clsPosition(boundingBox.Top, boundingBox.Left);
            var bottomLeftPosition = new clsPosition(boundingBox.Bottom, boundingBox.Left);
            var bottomRightPosition = new clsPosition(boundingBox.Bottom, boundingBox.Right);
            var topRightPosition = new clsPosition(boundingBox.Top, boundingBox.Right);

            string topLeftString = GetPositionString(topLeftPosition);
            string bottomLeftString = GetPositionString(bottomLeftPosition);
            string bottomRightString = GetPositionString(bottomRightPosition);
            string topRightString = GetPositionString(topRightPosition);

            // Create a polygon from the 4 corners of the bounding box
            var polygonText = "POLYGON ((" + topLeftString + ", " + bottomLeftString
                    + ", " + bottomRightString + ", " + topRightString + ", " + topLeftString +
                "))";

            // The ring runs top-left, bottom-left, bottom-right, top-right and back to top-left.
            // That is counter-clockwise on a map when Top is north of Bottom and Left is west of
            // Right, and SqlGeography treats the area to the left of the ring as the interior.
            SqlGeography sqlGeographyPolygon = SqlGeography.STPolyFromText(new SqlChars(polygonText), 4326);

            if (sqlGeographyPolygon.STIsValid().IsFalse)
            {
                sqlGeographyPolygon = sqlGeographyPolygon.MakeValid();
            }

            // Handle crossing EnvelopeAngle 180 - solution reorient
            if (sqlGeographyPolygon.EnvelopeAngle() == 180)
            {
                // An envelope angle of 180 means the ring was read as enclosing the rest of the
                // globe, so ReorientObject swaps inside and outside.
                sqlGeographyPolygon = sqlGeographyPolygon.ReorientObject();
            }

            return sqlGeographyPolygon;
        }

        private static string GetPositionString(clsPosition Position)
        {
            if (Position == null)
            {
                return null;
            }

            string StringRet =
                Position.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + " "
                + Position.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Any comma is turned into a point so the numbers use '.' as WKT requires.
            return StringRet.Replace(",", ".");
        }

        private static string GetPositionString(ISphericalCoordinate Position)
        {
            if (Position == null)
            {
                return null;
            }

            string StringRet =
                Position.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + " "
                + Position.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);

            return StringRet.Replace(",", ".");
        }
    }
}
