/*
 * Locates a latitude and longitude on a grid of rectangular areas, each holding rows 1.25 degrees
 * apart with numbered points along every row. FindRelevantArea picks the area whose bounds contain
 * the position. GetClosestPointWithNeighbours and GetClosestGridPointObj then scan that area's
 * rows and points for the nearest point, numbering points from 1 across the rows of the
 * hemisphere. GetNeighbours adds the points to the west, east, north and south, moving into
 * neighbouring areas at area edges and using fixed points at the poles. Each entry point first
 * folds longitudes below -30, or from above 330 up to 360, into the range -30 to 330.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using CALVELIA.GRIDSYSTEM;

namespace Grb2Fastrouting.GRIDSYSTEM
{
    public class GridSystem
    {
        /// <summary>
        /// Member count of GRID_AreaNumber; FindRelevantArea uses it as the upper bound of its area
        /// loop.
        /// </summary>
        public static int numberOfAreas = Enum.GetValues(typeof(GRID_AreaNumber)).Length;
        /// <summary>
        /// Reads the two characters at index 5 and 6 of the first GRID_AreaNumber member's name as
        /// an integer. This throws if the name is shorter than seven characters or those characters
        /// are not numeric.
        /// </summary>
        public static int firstArea = Conversions.ToInteger(Enum.GetValues(typeof(GRID_AreaNumber)).GetValue(0).ToString().Substring(5, 2));

        /// <summary>
        /// Returns a default-constructed GridArea when no area contains the position.
        /// </summary>
        public GridArea FindRelevantArea(double currentLat, double currentLon)
        {
            var gridArea = new GridArea();
            // Example: -45 becomes 315 and 340 becomes -20, so positions on both sides of the seam
            // land in one continuous range.
            if (currentLon < -30.0)
                currentLon = 360.0 + currentLon;
            if (currentLon <= 360.0 && currentLon > 330.0)
                currentLon -= 360.0;
            // Tries area values 0 through numberOfAreas inclusive. When more than one area passes
            // CheckAreaBorders, the last one tried wins.
            var lastArea = numberOfAreas;
            for (var i = 0; i <= lastArea; i++)
            {
                var gridArea2 = new GridArea((GRID_Area)i);
                if (CheckAreaBorders(currentLat, currentLon, gridArea2))
                    gridArea = gridArea2;
            }

            return gridArea;
        }

        /// <summary>
        /// Bounds are half-open: the start latitude and longitude are inside and the end values are
        /// not. A position exactly on a shared edge therefore belongs only to the area that starts
        /// there.
        /// </summary>
        private bool CheckAreaBorders(double currentLat, double currentLon, GridArea area)
        {
            var bordersMet = default(int);
            checked
            {
                if (currentLon >= area.StartLon)
                    bordersMet++;
                if (currentLon < area.EndLon)
                    bordersMet++;
                if (currentLat >= area.StartLat)
                    bordersMet++;
                if (currentLat < area.EndLat)
                    bordersMet++;
                if (bordersMet == 4)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sums the point counts of rows 1 to currentRowNr - 1 in the hemisphere, which is the
        /// number of the last point before the given row. Row 1 gives 0; row 3 gives the points of
        /// rows 1 and 2.
        /// </summary>
        public int GetNumberOfPointsInRowsBefore(int currentRowNr, Hemisphere currentHemisphere)
        {
            var pointCount = 0;
            var lastRow = checked(currentRowNr - 1);
            for (var i = 1; i <= lastRow; i++)
            {
                var gridRow = new GridRow(i, currentHemisphere);
                checked
                {
                    pointCount += gridRow.NumberOfPoints;
                }
            }

            return pointCount;
        }

        /// <summary>
        /// Scans rows 1 to 73 of the area. The first row whose latitude lies north of currentLat
        /// triggers GetClosestRowNr, and that row's points are walked east from StartLon. The first
        /// point east of the longitude and the point before it are the two candidates, and
        /// IsClosestPoint picks between them. An empty dictionary comes back when no row or point
        /// is found.
        /// </summary>
        public Dictionary<string, GridPoint> GetClosestPointWithNeighbours(double currentLat, double currentLon,
            GridArea area)
        {
            var dictionary = new Dictionary<string, GridPoint>();
            var lastPassedPoint = 0;
            var pointsInRowsBefore = 0;
            checked
            {
                if (currentLon < -30.0)
                    currentLon = 360.0 + currentLon;
                if (currentLon <= 360.0 && currentLon > 330.0)
                    currentLon -= 360.0;
                var i = 1;
                while (true)
                {
                    var gridRow = new GridRow(i, area.Hemisphere);
                    // Row latitude is StartLat + 1.25 * (row - 1), e.g. row 3 of an area starting
                    // at 0 sits at 2.5.
                    gridRow.RowLat = area.StartLat + 1.25 * checked(i - 1);
                    if (currentLat < gridRow.RowLat)
                    {
                        var closestRowNr = gridRow.GetClosestRowNr(currentLat);
                        var gridRow2 = new GridRow(closestRowNr, area.Hemisphere);
                        // Point numbers continue across rows, so the first point of the chosen row
                        // is pointsInRowsBefore + 1.
                        pointsInRowsBefore = GetNumberOfPointsInRowsBefore(closestRowNr, area.Hemisphere);
                        lastPassedPoint = pointsInRowsBefore;
                        var lastIndex = gridRow2.NumberOfPoints - 1;
                        for (var j = 1; j <= lastIndex; j++)
                        {
                            // j starts at 1, so the point at StartLon (j = 0) is never the eastern
                            // candidate; it can only be chosen as the western one.
                            var pointLon = area.StartLon + gridRow2.DifBetweenPoints * j;
                            // The number the loop has reached is one more than lastPassedPoint, and the point
                            // east of the longitude is one more again; lastPassedPoint rises once for each
                            // point passed.
                            var reachedPoint = lastPassedPoint + 1;
                            if (currentLon < pointLon)
                            {
                                var gridPoint = new GridPoint(gridRow2.RowLat, pointLon);
                                // Worked example: with 100 points in earlier rows, a spacing of
                                // 2.5, StartLon 0 and a longitude of 2.0, j = 1 gives pointLon 2.5
                                // and number 102. The point at 0 is then 101.
                                gridPoint.PointNumber = reachedPoint + 1;
                                GridPoint gridPoint2;
                                if (gridPoint.IsClosestPoint(currentLon, gridRow2.DifBetweenPoints))
                                {
                                    gridPoint2 = gridPoint;
                                    gridPoint2.PointNumber = gridPoint.PointNumber;
                                }
                                else
                                {
                                    // The western candidate sits one spacing back and takes the
                                    // number one lower.
                                    gridPoint2 = new GridPoint(gridRow2.RowLat, pointLon - gridRow2.DifBetweenPoints);
                                    gridPoint2.PointNumber = gridPoint.PointNumber - 1;
                                }

                                // IDs have the form area number, slash, point number.
                                gridPoint2.PointID = area.AreaNumber + "/" + gridPoint2.PointNumber;
                                dictionary = GetNeighbours(area, gridRow2, gridPoint2, pointsInRowsBefore);
                                return dictionary;
                            }

                            lastPassedPoint++;
                        }
                    }

                    i++;
                    if (i > 73)
                        break;
                }

                return dictionary;
            }
        }

        /// <summary>
        /// At exactly +90 or -90 the neighbours are four fixed points at latitude 88.75 or -88.75
        /// and longitudes 15, 105, 195 and 285, each with a preset ID. Any other latitude returns
        /// the dictionary unchanged. Dictionary.Add throws if one of the four keys is already
        /// present.
        /// </summary>
        private Dictionary<string, GridPoint> GetNeighboursForPole(double currentLat,
            Dictionary<string, GridPoint> neighbours)
        {
            if (currentLat == 90.0)
            {
                var gridPoint = new GridPoint(88.75, 15.0);
                gridPoint.PointID = "37/3444";
                gridPoint.PointNumber = 3444;
                var gridPoint2 = new GridPoint(88.75, 195.0);
                gridPoint2.PointID = "39/3444";
                gridPoint2.PointNumber = 3444;
                var gridPoint3 = new GridPoint(88.75, 285.0);
                gridPoint3.PointID = "40/3444";
                gridPoint3.PointNumber = 3444;
                var gridPoint4 = new GridPoint(88.75, 105.0);
                gridPoint4.PointID = "38/3444";
                gridPoint4.PointNumber = 3444;
                neighbours.Add("west", gridPoint);
                neighbours.Add("east", gridPoint2);
                neighbours.Add("south", gridPoint4);
                neighbours.Add("north", gridPoint3);
            }
            else
            {
                if (currentLat == -90.0)
                {
                    var gridPoint = new GridPoint(-88.75, 15.0);
                    gridPoint.PointID = "41/4";
                    gridPoint.PointNumber = 4;
                    var gridPoint2 = new GridPoint(-88.75, 195.0);
                    gridPoint2.PointID = "43/4";
                    gridPoint2.PointNumber = 4;
                    var gridPoint3 = new GridPoint(-88.75, 285.0);
                    gridPoint3.PointID = "44/4";
                    gridPoint3.PointNumber = 4;
                    var gridPoint4 = new GridPoint(-88.75, 105.0);
                    gridPoint4.PointID = "42/4";
                    gridPoint4.PointNumber = 4;
                    neighbours.Add("west", gridPoint);
                    neighbours.Add("east", gridPoint2);
                    neighbours.Add("south", gridPoint4);
                    neighbours.Add("north", gridPoint3);
                }
            }

            return neighbours;
        }

        /// <summary>
        /// Stores the closest point under "current", then adds west and east along the same row and
        /// north and south from the rows 1.25 degrees away. A point lying exactly on a pole uses
        /// GetNeighboursForPole instead.
        /// </summary>
        private Dictionary<string, GridPoint> GetNeighbours(GridArea currentArea, GridRow currentRow,
            GridPoint closestPoint, int numberOfPointsInRowsBefore)
        {
            var dictionary = new Dictionary<string, GridPoint>();
            dictionary.Add("current", closestPoint);
            var pointLat = closestPoint.PointLat;
            if (pointLat == -90.0)
                dictionary = GetNeighboursForPole(-90.0, dictionary);
            else
            {
                if (pointLat == 90.0)
                    dictionary = GetNeighboursForPole(90.0, dictionary);
                else
                {
                    checked
                    {
                        var gridPoint = new GridPoint(currentRow.RowLat, closestPoint.PointLon - currentRow.DifBetweenPoints);
                        gridPoint.PointNumber = closestPoint.PointNumber - 1;
                        gridPoint.PointID = currentArea.AreaNumber + "/" + gridPoint.PointNumber;
                        // Beyond the area's western edge, the west neighbour wraps to the last
                        // point of the same row in the west neighbouring area, numbered
                        // numberOfPointsInRowsBefore + NumberOfPoints.
                        if (gridPoint.PointLon < currentArea.StartLon)
                        {
                            gridPoint.PointNumber = numberOfPointsInRowsBefore + currentRow.NumberOfPoints;
                            gridPoint.PointID = currentArea.WestNeighbourArea + "/" + gridPoint.PointNumber;
                        }

                        dictionary.Add("west", gridPoint);
                        var gridPoint2 = new GridPoint(currentRow.RowLat, closestPoint.PointLon + currentRow.DifBetweenPoints);
                        gridPoint2.PointNumber = closestPoint.PointNumber + 1;
                        gridPoint2.PointID = currentArea.AreaNumber + "/" + gridPoint2.PointNumber;
                        // Beyond the eastern edge, the east neighbour becomes the first point of
                        // the same row in the east neighbouring area. A neighbour exactly on
                        // EndLon stays in the current area because the test is strictly greater.
                        if (gridPoint2.PointLon > currentArea.EndLon)
                        {
                            gridPoint2.PointNumber = numberOfPointsInRowsBefore + 1;
                            gridPoint2.PointID =
                                currentArea.EastNeighbourArea + "/" + Conversions.ToString(gridPoint2.PointNumber);
                        }

                        dictionary.Add("east", gridPoint2);
                        var gridArea = new GridArea(currentArea.NorthNeighbourArea);
                        var gridArea2 = new GridArea(currentArea.SouthNeighbourArea);
                        GridPoint gridPoint3;
                        GridPoint gridPoint4;
                        // A closest point on the eastern edge is treated as the first point of the
                        // east neighbouring area for the north and south lookups. Because
                        // GridPoint is a reference type, this also changes PointLon of the object
                        // already stored under "current".
                        if (closestPoint.PointLon == currentArea.EndLon)
                        {
                            currentArea = new GridArea(currentArea.EastNeighbourArea);
                            gridArea = new GridArea(currentArea.NorthNeighbourArea);
                            gridArea2 = new GridArea(currentArea.SouthNeighbourArea);
                            closestPoint.PointLon = currentArea.StartLon;
                        }

                        switch (currentArea.Hemisphere)
                        {
                            case Hemisphere.North:
                                // In the north hemisphere the row above falls into one of three
                                // cases. Inside the area, it is looked up there; beyond EndLat, it
                                // is looked up in the northern area. Exactly on EndLat, a corner
                                // point is built at EndLat and EndLon with an ID ending in /3447
                                // and no PointNumber set.
                                if (currentRow.RowLat + 1.25 < currentArea.EndLat)
                                {
                                    gridPoint3 =
                                        GetClosestGridPointObj(currentRow.RowLat + 1.25, closestPoint.PointLon, currentArea);
                                    dictionary.Add("north", gridPoint3);
                                }
                                else if (currentRow.RowLat + 1.25 > currentArea.EndLat)
                                {
                                    gridPoint3 = GetClosestGridPointObj(currentRow.RowLat + 1.25, closestPoint.PointLon, gridArea);
                                    dictionary.Add("north", gridPoint3);
                                }
                                else if (currentRow.RowLat + 1.25 == currentArea.EndLat)
                                {
                                    gridPoint3 = new GridPoint(currentArea.EndLat, currentArea.EndLon);
                                    gridPoint3.PointID = currentArea.AreaNumber + "/3447";
                                    dictionary.Add("north", gridPoint3);
                                }

                                // The south neighbour always comes from GetClosestGridPointObj,
                                // taken from the southern area when the row below falls under
                                // StartLat. A null result from that lookup is stored as it is.
                                if (currentRow.RowLat - 1.25 < currentArea.StartLat)
                                    gridPoint4 =
                                        GetClosestGridPointObj(currentRow.RowLat - 1.25, closestPoint.PointLon,
                                            gridArea2);
                                else
                                    gridPoint4 =
                                        GetClosestGridPointObj(currentRow.RowLat - 1.25, closestPoint.PointLon,
                                            currentArea);

                                dictionary.Add("south", gridPoint4);
                                break;
                            case Hemisphere.South:
                                // The south hemisphere mirrors the north. The north neighbour is
                                // always looked up, while the row below has three cases; in the
                                // exact StartLat case a corner point with an ID ending in /1 is
                                // built.
                                if (currentRow.RowLat + 1.25 < currentArea.EndLat)
                                    gridPoint3 =
                                        GetClosestGridPointObj(currentRow.RowLat + 1.25, closestPoint.PointLon, currentArea);
                                else
                                    gridPoint3 =
                                        GetClosestGridPointObj(currentRow.RowLat + 1.25, closestPoint.PointLon,
                                            gridArea);

                                dictionary.Add("north", gridPoint3);
                                if (currentRow.RowLat - 1.25 < currentArea.StartLat)
                                {
                                    gridPoint4 = GetClosestGridPointObj(currentRow.RowLat - 1.25, closestPoint.PointLon,
                                        gridArea2);
                                    dictionary.Add("south", gridPoint4);
                                }
                                else if (currentRow.RowLat - 1.25 > currentArea.StartLat)
                                {
                                    gridPoint4 = GetClosestGridPointObj(currentRow.RowLat - 1.25, closestPoint.PointLon,
                                        currentArea);
                                    dictionary.Add("south", gridPoint4);
                                }
                                else if (currentRow.RowLat - 1.25 == currentArea.StartLat)
                                {
                                    gridPoint4 = new GridPoint(currentArea.StartLat, currentArea.StartLon);
                                    gridPoint4.PointID = currentArea.AreaNumber + "/1";
                                    dictionary.Add("south", gridPoint4);
                                }

                                break;
                        }
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Returns a 0-based index, e.g. point number 102 gives 101. Throws NullReferenceException
        /// when no point is found, since the lookup then returns null.
        /// </summary>
        public int GetClosestGridPoint(double currentLat, double currentLon, GridArea area)
        {
            var closestGridPointObj = GetClosestGridPointObj(currentLat, currentLon, area);
            return checked(closestGridPointObj.PointNumber - 1);
        }

        /// <summary>
        /// Runs the same row and point scan as GetClosestPointWithNeighbours but without
        /// neighbours. Returns null when no row within the first 73 lies north of the latitude, or
        /// no point lies east of the longitude.
        /// </summary>
        private GridPoint GetClosestGridPointObj(double currentLat, double currentLon, GridArea area)
        {
            var lastPassedPoint = 0;
            var pointsInRowsBefore = 0;
            GridPoint gridPoint;
            checked
            {
                if (currentLon < -30.0)
                    currentLon = 360.0 + currentLon;
                if (currentLon <= 360.0 && currentLon > 330.0)
                    currentLon -= 360.0;
                var i = 1;
                while (true)
                {
                    var gridRow = new GridRow(i, area.Hemisphere);
                    gridRow.RowLat = area.StartLat + 1.25 * checked(i - 1);
                    if (currentLat < gridRow.RowLat)
                    {
                        var closestRowNr = gridRow.GetClosestRowNr(currentLat);
                        var gridRow2 = new GridRow(closestRowNr, area.Hemisphere);
                        pointsInRowsBefore = GetNumberOfPointsInRowsBefore(closestRowNr, area.Hemisphere);
                        lastPassedPoint = pointsInRowsBefore;
                        var lastIndex = gridRow2.NumberOfPoints - 1;
                        for (var j = 1; j <= lastIndex; j++)
                        {
                            var pointLon = area.StartLon + gridRow2.DifBetweenPoints * j;
                            var reachedPoint = lastPassedPoint + 1;
                            if (currentLon < pointLon)
                            {
                                var gridPoint2 = new GridPoint(gridRow2.RowLat, pointLon);
                                gridPoint2.PointNumber = reachedPoint + 1;
                                if (gridPoint2.IsClosestPoint(currentLon, gridRow2.DifBetweenPoints))
                                {
                                    gridPoint = gridPoint2;
                                    gridPoint.PointNumber = gridPoint2.PointNumber;
                                }
                                else
                                {
                                    gridPoint = new GridPoint(gridRow2.RowLat, pointLon - gridRow2.DifBetweenPoints);
                                    gridPoint.PointNumber = gridPoint2.PointNumber - 1;
                                    // Keeps the point number at 1 or above.
                                    if (gridPoint.PointNumber == 0)
                                        gridPoint.PointNumber = 1;
                                }

                                gridPoint.PointID = area.AreaNumber + "/" + gridPoint.PointNumber;
                                return gridPoint;
                            }

                            lastPassedPoint++;
                        }
                    }

                    i++;
                    // Rows beyond 73 are never examined.
                    if (i > 73)
                        break;
                }

                return null;
            }
        }
    }
}
