/*
 * Describes one latitude row of a 90°-wide area. Rows sit 1.25° apart, and each row's point count
 * falls with the cosine of its latitude. The two-argument constructor must compute latitude first,
 * because the point count is derived from it and the spacing from the count.
 */
using System;
using CALVELIA.GRIDSYSTEM;

namespace Grb2Fastrouting.GRIDSYSTEM
{
    public class GridRow
    {
        private int _rowNumber;
        private double _rowLat;
        private int _numberOfPoints;
        private double _difBetweenPoints;
        private Hemisphere _hemisphere;
        public const double difBetweenRows = 1.25d;
        public int rowNumber { get { return _rowNumber; } set { _rowNumber = value; } }
        public double RowLat { get { return _rowLat; } set { _rowLat = value; } }
        public int NumberOfPoints { get { return _numberOfPoints; } }
        public double DifBetweenPoints { get { return _difBetweenPoints; } set { _difBetweenPoints = value; } }

        /// <summary>
        /// Without SetLat the latitude stays 0, so this builds an equator row: 73 points, 1.25°
        /// apart.
        /// </summary>
        public GridRow()
        {
            SetNumberOfPOints();
            SetDifferenceBetweenPoints();
        }

        public GridRow(int rowNr, Hemisphere hemisphere)
        {
            _rowNumber = rowNr;
            _hemisphere = hemisphere;
            SetLat();
            SetNumberOfPOints();
            SetDifferenceBetweenPoints();
        }

        /// <summary>
        /// Returns this row's number if currentlat is within 0.625° of RowLat, and the number below
        /// it otherwise.
        /// </summary>
        public int GetClosestRowNr(double currentlat)
        {
            int closestRow = 0;

            if (Math.Abs(RowLat - currentlat) < difBetweenRows / 2) closestRow = rowNumber;
            else
            {
                closestRow = rowNumber - 1;
            }
            return closestRow;
        }

        private void SetNumberOfPOints()
        {
            // The count is 1.5 + 72 × cos(latitude), rounded. At 0° this is 73.5, which rounds to
            // 74 and is capped to 73. At ±90° it is about 1.5, giving 2, so at the poles the
            // spacing divisor is 1, not 0.
            _numberOfPoints = (int)Math.Round(1.5 + 72d * Math.Cos(_rowLat * Math.PI / 180d));
            if (_numberOfPoints > 73) _numberOfPoints = 73;
        }

        private void SetDifferenceBetweenPoints()
        {
            // This places the first and last points on the area's borders: 73 points give 1.25°
            // spacing, and 2 points give 90°.
            _difBetweenPoints = 90d / (NumberOfPoints - 1);
        }

        /// <summary>
        /// North rows count up from the equator and south rows up from the South Pole, so row 73 is
        /// at 90° in the north and at 0° in the south.
        /// </summary>
        private void SetLat()
        {
            switch (_hemisphere)
            {
                case Hemisphere.North:
                    _rowLat = (_rowNumber - 1) * difBetweenRows;
                    break;
                case Hemisphere.South:
                    _rowLat = -90d + (_rowNumber - 1) * difBetweenRows;
                    break;
            }
        }
    }
}
