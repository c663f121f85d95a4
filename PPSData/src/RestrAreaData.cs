/*
 * Turns a restricted-airspace record's SqlGeography shape into a red-filled map polygon and
 * measures its area to decide whether it is worth drawing. GetMapShape rejects null or invalid
 * geography and reduces a multi-part shape to its largest part. It hands that part to
 * GetSpatialPolygonPositions, which converts its points to clsPosition values. IsValidShape relies
 * on GetArea, which measures the whole shape in square metres, so the area test and the drawn
 * outline can cover different parts.
 */
using System;
using System.Data.SqlTypes;
using System.Collections.Generic;

using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.MapItems;
using System.Drawing;
using SelnoTix.NavigationDatabase.Entity;
using Microsoft.SqlServer.Types;

namespace PPSData
{
    namespace FastroutingData
    {
        public class RestrAreaData
        {
            public static double LargestArea = 0;
            public static string LargestShape;

            public static clsMapShape GetMapShape(ERestrictedAirspace restrictedAirspace)
            {
                if (restrictedAirspace is null || restrictedAirspace.Shape is null)
                {
                    return null;
                }

                SqlGeography Shape = restrictedAirspace.Shape;
                                                                
                // Validity is checked before any area or point call, so an invalid shape yields
                // null rather than a partial outline.
                if (!(Shape.STIsValid().Value))
                {                     
                    return null;                   
                }

                // Parts are numbered from 1, and the strict > keeps the first of equally large
                // parts: part areas 5, 12, 12 select part 2. If every part has zero area,
                // biggestPart stays null and the shape ends up with no positions.
                if (Shape.STNumGeometries() > 1)
                {
                    SqlGeography biggestPart = null;
                    double maxArea = 0;
                    for (int i = 1, geometryCount = (int)Shape.STNumGeometries(); i <= geometryCount; i++)
                    {
                        SqlGeography part = Shape.STGeometryN(i);
                        if (part.STArea().Value > maxArea)
                        {
                            biggestPart = part;
                            maxArea = part.STArea().Value;
                        }
                    }
                    Shape = biggestPart;
                }

                clsMapShape MS = new clsMapShape()
                {
                    Type = MapItemType.RestrictedAirspace,
                    FillColor = Color.Red,
                    LabelText = restrictedAirspace.Name
                };
                MS.Positions.AddRange(GetSpatialPolygonPositions(Shape));

                return MS;
            }

            static IEnumerable<clsPosition> GetSpatialPolygonPositions(SqlGeography polygonShape)
            {
                List<clsPosition> polygonPointList = new List<clsPosition>();

                if (polygonShape is null)
                {
                    return polygonPointList;
                }

                // Fewer than two points yields an empty list, so a lone point is never drawn.
                if (polygonShape.STNumPoints() > 1)
                {
                    for (int i = 1, pointCount = (int)polygonShape.STNumPoints(); i <= pointCount; i++)
                    {
                        SqlGeography point = polygonShape.STPointN(i);

                        // Filter out points at Lat=0, Long=0 (error condition).
                        if (Math.Abs(0d - point.Lat.Value) <= 0.0000000001d)
                        {
                            if (Math.Abs(0d - point.Long.Value) <= 0.0000000001d)
                            {
                                continue;
                            }
                        }

                        polygonPointList.Add(new clsPosition(point.Lat.Value, point.Long.Value));
                    }
                }

                return polygonPointList;
            }

            public static bool IsValidShape(ERestrictedAirspace restrictedAirspace)
            {
                if (restrictedAirspace is null || restrictedAirspace.Shape is null)
                {
                    return false;
                }

                // An invalid geography comes back as 0 from GetArea and so fails the lower bound
                // below.
                double airspaceArea = GetArea(restrictedAirspace);

                if (airspaceArea <= 0.000001d || airspaceArea > 4000000000000.0d)  // Note, area returned in square meters. Exclude very large areas (>4.E+12).
                {
                    return false;
                }

                return true;
            }

            public static double GetArea(ERestrictedAirspace restrictedAirspace)
            {
                if(restrictedAirspace is null || restrictedAirspace.Shape is null)
                {
                    return 0;
                }

                SqlGeography Shape = restrictedAirspace.Shape;

                if (Shape.STIsValid().Value)
                {
                    // This is the area of the whole geography, all parts included, whereas
                    // GetMapShape draws only the largest part.
                    return Shape.STArea().Value;
                }

                return 0;
            }
        }
    }
}
