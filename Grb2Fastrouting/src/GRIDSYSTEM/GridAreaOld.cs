/*
 * Maps one of eight area numbers to a 90-by-90 degree box of latitude and longitude plus a
 * hemisphere, and can print per-row point counts to the console. The constructor that takes an
 * area number stores it and then calls SetAreaBorders, which fills the four borders and the
 * hemisphere from a switch. The properties expose every field and allow it to be overwritten
 * later. PrintAllPointsInTheRows builds GridRow objects for the hemisphere it is given, not from
 * the area's own fields.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using CALVELIA.GRIDSYSTEM;

namespace Grb2Fastrouting.GRIDSYSTEM
{
    /// <summary>
    /// Has the same area borders as GridArea but no neighbour links, and takes the GRID_AreaNumber
    /// enum.
    /// </summary>
    public class GridAreaOld
    {
        private double _startLat;
        private double _endLat;
        private double _startLon;
        private double _endLon;
        private GRID_AreaNumber _areaNr;
        private Hemisphere _hemisphere;
        /// <summary>
        /// Last row number walked by PrintAllPointsInTheRows. At GridRow's 1.25-degree spacing, row
        /// 73 sits at 90 in the north and at 0 in the south.
        /// </summary>
        public const int numberOfRows = 73;
        public GRID_AreaNumber AreaNumber
        {
            get
            {
                return _areaNr;
            }
            set
            {
                _areaNr = value;
            }
        }

        public double StartLat
        {
            get
            {
                return _startLat;
            }
            set
            {
                _startLat = value;
            }
        }

        public double StartLon
        {
            get
            {
                return _startLon;
            }
            set
            {
                _startLon = value;
            }
        }

        public double EndLat
        {
            get
            {
                return _endLat;
            }
            set
            {
                _endLat = value;
            }
        }

        public double EndLon
        {
            get
            {
                return _endLon;
            }
            set
            {
                _endLon = value;
            }
        }
        public Hemisphere Hemisphere
        {
            get
            {
                return _hemisphere;
            }
            set
            {
                _hemisphere = value;
            }
        }

        /// <summary>
        /// Borders are set only when an area number is given.
        /// </summary>
        public GridAreaOld(GRID_AreaNumber areaNr)
        {
            _areaNr = areaNr;
            // Must follow the assignment above, because the switch reads _areaNr to choose the
            // borders.
            SetAreaBorders();
        }

        /// <summary>
        /// _areaNr defaults to Area_37, but no borders are set, so the area number and the zero
        /// borders disagree until the setters are used.
        /// </summary>
        public GridAreaOld()
        {
        }

        /// <summary>
        /// An area number outside the eight listed cases leaves all borders at zero and the
        /// hemisphere at North.
        /// </summary>
        private void SetAreaBorders()
        {
            switch (_areaNr)
            {
                // Northern bands step east in 90-degree blocks from -30. Area_37 covers -30 to 60,
                // and Area_40 ends at 330, which is -30 again.
                case GRID_AreaNumber.Area_37:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = -30d; _endLon = 60d;
                    _hemisphere = Hemisphere.North;
                    break;
                case GRID_AreaNumber.Area_38:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = 60d; _endLon = 150d;
                    _hemisphere = Hemisphere.North;
                    break;
                case GRID_AreaNumber.Area_39:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = 150d; _endLon = 240d;
                    _hemisphere = Hemisphere.North;
                    break;
                case GRID_AreaNumber.Area_40:
                    _startLat = 0d; _endLat = 90d;
                    _startLon = 240d; _endLon = 330d;
                    _hemisphere = Hemisphere.North;
                    break;
                // Southern areas repeat the northern longitude bands, so Area_41 shares Area_37's
                // longitudes, and so on through Area_44 and Area_40.
                case GRID_AreaNumber.Area_41:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = -30d; _endLon = 60d;
                    _hemisphere = Hemisphere.South;
                    break;
                case GRID_AreaNumber.Area_42:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = 60d; _endLon = 150d;
                    _hemisphere = Hemisphere.South;
                    break;
                case GRID_AreaNumber.Area_43:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = 150d; _endLon = 240d;
                    _hemisphere = Hemisphere.South;
                    break;
                case GRID_AreaNumber.Area_44:
                    _startLat = -90d; _endLat = 0d;
                    _startLon = 240d; _endLon = 330d;
                    _hemisphere = Hemisphere.South;
                    break;
            }
        }

        /// <summary>
        /// Writes each row's point count and the running total to the console for inspection.
        /// </summary>
        public void PrintAllPointsInTheRows(Hemisphere hemisphere)
        {
            int accumulatedPoints = 0;
            int rowNr = 1;
            // The do-while runs rows 1 through 73 inclusive.
            do
            {
                // Uses the hemisphere argument rather than this area's Hemisphere, so an area can
                // print the other band's rows.
                GridRow row = new GridRow(rowNr, hemisphere);
                Console.WriteLine("Row nr= " + Conversions.ToString(rowNr) + " points in the row " + Conversions.ToString(row.NumberOfPoints));

                // Example in the north: row 1 at 0 degrees has 73 points and row 49 at 60 degrees
                // has 38. Row 73 at 90 degrees has 2, because 1.5 plus a tiny cosine term rounds
                // to 2.
                accumulatedPoints += row.NumberOfPoints;
                Console.WriteLine("Accumulated points= " + Conversions.ToString(accumulatedPoints));

                rowNr++;
            } while (rowNr <= numberOfRows);
        }
    }
}
