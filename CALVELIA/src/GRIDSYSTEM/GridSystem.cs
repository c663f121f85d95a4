/*
 * Maps a latitude/longitude to an area and to the number of its nearest grid point.
 * FindRelevantArea picks the area whose borders contain the position. The closest-point methods
 * walk the area's rows upward to bracket the latitude and count the points of all earlier rows.
 * They then walk the chosen row eastward to bracket the longitude and pick the nearer neighbour.
 * Point numbers run through the area row by row, so a point's number combines the count of points
 * in lower rows with its place in its own row.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace CALVELIA.GRIDSYSTEM
{
    public class GridSystem
    {
        /// <summary>
        /// Counted from the enums once at type initialisation; firstArea parses characters 5-6 of
        /// the first area member's name.
        /// </summary>
        public static int numberOfAreas = Enum.GetValues(typeof(GRID_AreaNumber)).Length;
        public static int numberOflevels = Enum.GetValues(typeof(Level_Name)).Length;
        public static int firstArea = Convert.ToInt32(Enum.GetValues(typeof(GRID_AreaNumber)).GetValue(0).ToString().Substring(5, 2));

        public GridArea FindRelevantArea(double currentLat, double currentLon)
        {
            GridArea gridArea = new GridArea();
            // Moves the longitude into the -30..330 band that the areas cover: -40 becomes 320 and
            // 345 becomes -15.
            if (currentLon < -30.0)
                currentLon = 360.0 + currentLon;
            if (currentLon <= 360.0 && currentLon > 330.0)
                currentLon -= 360.0;
            int lastArea = numberOfAreas;
            // Each candidate is built by casting the loop index to an area number, and a later
            // match overwrites an earlier one. Latitude bounds are inclusive at both ends, so a
            // point on the equator matches a northern and a southern area alike, and whichever is
            // built later is kept.
            for (int areaIndex = 0; areaIndex <= lastArea; areaIndex = checked(areaIndex + 1))
            {
                GridArea candidateArea = new GridArea((GRID_AreaNumber)areaIndex);
                if (currentLon >= candidateArea.StartLon && currentLon < candidateArea.EndLon && currentLat >= candidateArea.StartLat && currentLat <= candidateArea.EndLat)
                    gridArea = candidateArea;
            }
            return gridArea;
        }

        public int GetNumberOfPointsInRowsBefore(int currentRowNr, Hemisphere currentHemisphere)
        {
            int pointCount = 0;
            int lastRow = checked(currentRowNr - 1);
            // Sums the point counts of rows 1 to currentRowNr - 1; row 1 or lower gives 0.
            for (int i = 1; i <= lastRow; i = checked(i + 1))
            {
                GridRow gridRow = new GridRow(i, currentHemisphere);
                pointCount = checked(pointCount + gridRow.NumberOfPoints);
            }
            return pointCount;
        }

        /// <summary>
        /// Returns the number of the first point east of the position or of the one before it, as
        /// GridPoint.GetClosestPoint decides, with that first point numbered pointsBefore + 1;
        /// returns 0 when no point brackets the position.
        /// </summary>
        public int FindClosestGridPoint(double currentLat, double currentLon, GridArea area)
        {
            int pointsBefore = 0;
            if (currentLon < -30.0)
                currentLon = 360.0 + currentLon;
            if (currentLon <= 360.0 && currentLon > 330.0)
                currentLon -= 360.0;
            int rowNumber = 1;
            do
            {
                GridRow gridRow = new GridRow(rowNumber, area.Hemisphere);
                // Each row's latitude goes up 1.25 degrees from the area's start; the first row
                // whose latitude is at or above the position brackets it from above.
                gridRow.RowLat = area.StartLat + 1.25 * checked(rowNumber - 1);
                if (currentLat <= gridRow.RowLat)
                {
                    int closestRowNr = gridRow.GetClosestRowNr(currentLat);
                    GridRow row = new GridRow(closestRowNr, area.Hemisphere);
                    pointsBefore = this.GetNumberOfPointsInRowsBefore(closestRowNr, area.Hemisphere);
                    int lastPoint = checked(row.NumberOfPoints - 1);
                    for (int index = 1; index <= lastPoint; index = checked(index + 1))
                    {
                        double pointLon = area.StartLon + row.DifBetweenPoints * index;
                        if (currentLon < pointLon)
                        {
                            GridPoint gridPoint = new GridPoint(row.RowLat, pointLon);
                            gridPoint.PointNumber = checked(pointsBefore + 1);
                            return gridPoint.GetClosestPoint(currentLon, row.DifBetweenPoints);
                        }
                        pointsBefore = checked(pointsBefore + 1);
                    }
                }
                rowNumber = checked(rowNumber + 1);
            } while (rowNumber <= GridArea.numberOfRows);

            return 0;
        }

        /// <summary>
        /// Converts the one-based point number found by GetClosestGridPointObj into a zero-based
        /// record offset.
        /// </summary>
        public int GetClosestGridPoint(double currentLat, double currentLon, GridArea area)
        {
            GridPoint gridPoint = GetClosestGridPointObj(currentLat, currentLon, area);
            return checked(gridPoint.PointNumber - 1);
        }


        private GridPoint GetClosestGridPointObj(double currentLat, double currentLon, GridArea area)
        {
            int pointsBefore = 0;
            if (currentLon < -30.0)
                currentLon = 360.0 + currentLon;
            if (currentLon <= 360.0 && currentLon > 330.0)
                currentLon -= 360.0;
            int rowNumber = 1;
            do
            {
                GridRow gridRow = new GridRow(rowNumber, area.Hemisphere);
                // Overrides the latitude SetLat gave the row with one measured from the area's
                // StartLat; the first row at or north of the position brackets it.
                gridRow.RowLat = area.StartLat + 1.25 * checked(rowNumber - 1);
                if (currentLat <= gridRow.RowLat)
                {
                    int closestRowNr = gridRow.GetClosestRowNr(currentLat);
                    GridRow row = new GridRow(closestRowNr, area.Hemisphere);
                    pointsBefore = GetNumberOfPointsInRowsBefore(closestRowNr, area.Hemisphere);
                    int lastPoint = checked(row.NumberOfPoints - 1);
                    // Points are checked from index 1 eastward at StartLon + spacing·index; the
                    // first one lying east of the position and its western neighbour are the two
                    // candidates.
                    for (int index = 1; index <= lastPoint; index = checked(index + 1))
                    {
                        double pointLon = area.StartLon + row.DifBetweenPoints * index;
                        int pointNumber = checked(pointsBefore + 1);
                        if (currentLon < pointLon)
                        {
                            // The point at index i gets the point count of earlier rows + i + 1,
                            // one-based with index 0 first. For example, row 1 of an area starting
                            // at -30 with spacing 1.25 and longitude -28.0: index 2 at -27.5 is
                            // the first point east, numbered 3. It is 0.5 away, under 0.625, so 3
                            // is kept, and GetClosestGridPoint then yields 2.
                            GridPoint gridPoint1 = new GridPoint(row.RowLat, pointLon) {
                                PointNumber = checked(pointNumber + 1)
                            };
                            GridPoint gridPoint2;
                            if (gridPoint1.IsClosestPoint(currentLon, row.DifBetweenPoints))
                            {
                                gridPoint2 = gridPoint1;
                                gridPoint2.PointNumber = gridPoint1.PointNumber;
                            }
                            else
                            {
                                gridPoint2 = new GridPoint(row.RowLat, pointLon - row.DifBetweenPoints) {
                                    PointNumber = checked(gridPoint1.PointNumber - 1)
                                };
                                // The number is kept at 1 or more.
                                if (gridPoint2.PointNumber == 0)
                                    gridPoint2.PointNumber = 1;
                            }
                            // The ID is the area number's text, a slash and the point number.
                            gridPoint2.PointID = Convert.ToString(area.AreaNumber) + "/" + Convert.ToString(gridPoint2.PointNumber);
                            return gridPoint2;
                        }
                        pointsBefore = checked(pointsBefore + 1);
                    }
                }
                rowNumber = checked(rowNumber + 1);
            } while (rowNumber <= GridArea.numberOfRows);
            // Reached when no row and point bracket the position.
            return null;
        }
    }

}
