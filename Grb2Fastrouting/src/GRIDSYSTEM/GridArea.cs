/*
 * Models the grid as eight tiles of 90° longitude by 90° latitude, numbered 37 to 44, with four
 * north of the equator and four south. Constructing a GridArea from an area number fills its
 * borders, hemisphere and four neighbours from a fixed table. GetAllPointsInTheArea then builds 73
 * GridRow objects for that hemisphere and spreads each row's points evenly from StartLon to
 * StartLon + 90. Point numbers run consecutively across the rows from 0, so a point's number is
 * its position in the returned list.
 */
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using CALVELIA.GRIDSYSTEM;

namespace Grb2Fastrouting.GRIDSYSTEM
{
    public class GridArea
    {
        private double _startLat;
        private double _endLat;
        private double _startLon;
        private double _endLon;
        private GRID_Area _areaNr;
        private Hemisphere _hemisphere;
        /// <summary>
        /// With GridRow's 1.25° row spacing, rows 1 to 73 span exactly 90° of latitude (72 × 1.25).
        /// </summary>
        public const int numberOfRows = 73;
        private GRID_Area _westNeighbour;
        private GRID_Area _eastNeighbour;
        private GRID_Area _northNeighbour;
        private GRID_Area _southNeighbour;
        /// <summary>
        /// Setting AreaNumber after construction does not recompute borders, hemisphere or
        /// neighbours; only the GridArea(GRID_Area) constructor calls SetAreaBorders.
        /// </summary>
        public GRID_Area AreaNumber { get { return _areaNr; } set { _areaNr = value; } }
        public GRID_Area EastNeighbourArea { get { return _eastNeighbour; } }
        public GRID_Area NorthNeighbourArea { get { return _northNeighbour; } }
        public GRID_Area SouthNeighbourArea { get { return _southNeighbour; } }
        public GRID_Area WestNeighbourArea { get { return _westNeighbour; } }
        public double StartLat { get { return _startLat; } set { _startLat = value; } }
        public double StartLon { get { return _startLon; } set { _startLon = value; } }
        public double EndLat { get { return _endLat; } set { _endLat = value; } }
        public double EndLon { get { return _endLon; } set { _endLon = value; } }
        public Hemisphere Hemisphere { get { return _hemisphere; } set { _hemisphere = value; } }

        public GridArea(GRID_Area areaNr)
        {
            _areaNr = areaNr;
            SetAreaBorders();
        }

        /// <summary>
        /// Leaves every border at 0, and the area, hemisphere and neighbour fields at their first
        /// enum members (Area_37, North). The neighbours have no setters, so they stay that way.
        /// </summary>
        public GridArea()
        {
        }

        public int GetAreaNr()
        {
            // Adding 37 shifts the zero-based enum value to the area's number: Area_37 (0) gives
            // 37 and Area_44 (7) gives 44.
            return (int)(AreaNumber + 37);
        }

        /// <summary>
        /// Each case sets a 90° by 90° box. Areas 37–40 cover latitudes 0 to 90, and 41–44 cover
        /// -90 to 0. Longitudes start at -30, 60, 150 or 240 and run up to 330 without wrapping to
        /// negative values. West and east neighbours wrap around within each hemisphere: 40 is west
        /// of 37, and 37 is east of 40.
        /// </summary>
        private void SetAreaBorders()
        {
            switch (_areaNr)
            {
                case GRID_Area.Area_37:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = -30d; _endLon = 60d;
                    _hemisphere = Hemisphere.North;
                    _westNeighbour = GRID_Area.Area_40;
                    _eastNeighbour = GRID_Area.Area_38;
                    _northNeighbour = GRID_Area.Area_39;
                    _southNeighbour = GRID_Area.Area_41;
                    break;
                case GRID_Area.Area_38:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = 60d; _endLon = 150d;
                    _hemisphere = Hemisphere.North;
                    _westNeighbour = GRID_Area.Area_37;
                    _eastNeighbour = GRID_Area.Area_39;
                    _northNeighbour = GRID_Area.Area_40;
                    _southNeighbour = GRID_Area.Area_42;
                    break;
                case GRID_Area.Area_39:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = 150d; _endLon = 240d;
                    _hemisphere = Hemisphere.North;
                    _westNeighbour = GRID_Area.Area_38;
                    _eastNeighbour = GRID_Area.Area_40;
                    _northNeighbour = GRID_Area.Area_37;
                    _southNeighbour = GRID_Area.Area_43;
                    break;
                case GRID_Area.Area_40:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = 240d; _endLon = 330d;
                    _hemisphere = Hemisphere.North;
                    _westNeighbour = GRID_Area.Area_39;
                    _eastNeighbour = GRID_Area.Area_37;
                    _northNeighbour = GRID_Area.Area_38;
                    _southNeighbour = GRID_Area.Area_44;
                    break;
                case GRID_Area.Area_41:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = -30d; _endLon = 60d;
                    _hemisphere = Hemisphere.South;
                    _westNeighbour = GRID_Area.Area_44;
                    _eastNeighbour = GRID_Area.Area_42;
                    _northNeighbour = GRID_Area.Area_37;
                    _southNeighbour = GRID_Area.Area_43;
                    break;
                case GRID_Area.Area_42:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = 60d; _endLon = 150d;
                    _hemisphere = Hemisphere.South;
                    _westNeighbour = GRID_Area.Area_41;
                    _eastNeighbour = GRID_Area.Area_43;
                    _northNeighbour = GRID_Area.Area_38;
                    _southNeighbour = GRID_Area.Area_44;
                    break;
                case GRID_Area.Area_43:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = 150d; _endLon = 240d;
                    _hemisphere = Hemisphere.South;
                    _westNeighbour = GRID_Area.Area_42;
                    _eastNeighbour = GRID_Area.Area_44;
                    _northNeighbour = GRID_Area.Area_39;
                    _southNeighbour = GRID_Area.Area_41;
                    break;
                case GRID_Area.Area_44:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = 240d; _endLon = 330d;
                    _hemisphere = Hemisphere.South;
                    _westNeighbour = GRID_Area.Area_43;
                    _eastNeighbour = GRID_Area.Area_41;
                    _northNeighbour = GRID_Area.Area_40;
                    _southNeighbour = GRID_Area.Area_42;
                    break;
            }
        }

        /// <summary>
        /// Builds each of the 73 rows for the given hemisphere and adds that row's point count to a
        /// local running total.
        /// </summary>
        public void PrintAllPointsInTheRows(Hemisphere hemisphere)
        {
            int accumulatedPoints = 0;
            int rowNr = 1;
            do
            {
                GridRow row = new GridRow(rowNr, hemisphere);
                accumulatedPoints += row.NumberOfPoints;

                rowNr++;
            } while (rowNr <= numberOfRows);
        }

        /// <summary>
        /// Uses the area's own Hemisphere and StartLon, so the borders must be set first; a
        /// default-constructed area yields northern rows starting at longitude 0.
        /// </summary>
        public List<GridPoint> GetAllPointsInTheArea()
        {
            List<GridPoint> gridPoints = new List<GridPoint>();
            double startLat = StartLat;
            double startLon = StartLon;
            int accumulatedPoints = 0;
            int rowNr = 1;
            do
            {
                // Row latitude comes from GridRow, not from StartLat. Northern row 1 is at 0° and
                // row 73 at 90°; southern row 1 is at -90° and row 73 at 0°.
                GridRow row = new GridRow(rowNr, Hemisphere);
                startLat = row.RowLat;

                for (int i = 0; i <= row.NumberOfPoints - 1; i++)
                {
                    // The spacing is 90 / (points − 1), so the first point sits on StartLon and
                    // the last on StartLon + 90. At the equator a row has 73 points 1.25° apart;
                    // in area 38 they run 60, 61.25, …, 150.
                    startLon = StartLon + i * row.DifBetweenPoints;
                    GridPoint point = new GridPoint(startLat, startLon);
                    // Numbering continues from the previous rows, so PointNumber equals the
                    // point's index in gridPoints.
                    point.PointNumber = accumulatedPoints;
                    gridPoints.Add(point);
                    string areaName = AreaNumber.ToString().Substring(5);
                    string pointID = areaName + "-" + Conversions.ToString(accumulatedPoints) + "-";
                    accumulatedPoints++;
                }
                startLon = StartLon;
                rowNr++;
            } while (rowNr <= numberOfRows);
            return gridPoints;
        }
    }
}
