/*
 * Models one latitude row of an area: its latitude comes from the row number and hemisphere, and
 * its point count shrinks toward the pole, with the points spread evenly over 90 degrees of
 * longitude.
 */
using System;

namespace CALVELIA.GRIDSYSTEM { 
    public class GridRow {
        private int _rowNumber;
        private double _rowLat;
        private int _numberOfPoints;
        private double _difBetweenPoints;
        private Hemisphere _hemisphere;
        public const double difBetweenRows = 1.25;

        public int rowNumber {
            get {
                return this._rowNumber;
            }
            set {
                this._rowNumber = value;
            }
        }
        public double RowLat {
            get {
                return this._rowLat;
            }
            set {
                this._rowLat = value;
            }
        }
        public int NumberOfPoints {
            get {
                return this._numberOfPoints;
            }
        }
        public double DifBetweenPoints {
            get {
                return this._difBetweenPoints;
            }
            set {
                this._difBetweenPoints = value;
            }
        }
        /// <summary>
        /// Without a row number the latitude stays 0, giving the equator's point count and spacing.
        /// </summary>
        public GridRow() {
            this.SetNumberOfPOints();
            this.SetDifferenceBetweenPoints();
        }
        public GridRow(int rowNr, Hemisphere hemisphere) {
            this._rowNumber = rowNr;
            this._hemisphere = hemisphere;
            this.SetLat();
            this.SetNumberOfPOints();
            this.SetDifferenceBetweenPoints();
        }
        public int GetClosestRowNr(double currentlat) {
            int closestRowNr;
            // 0.625 is half the 1.25-degree row spacing: the row is kept if the latitude lies
            // within it, otherwise the row before is returned.
            if (Math.Abs(this.RowLat - currentlat) < 0.625)
                closestRowNr = this.rowNumber;
            else
                closestRowNr = checked(this.rowNumber - 1);
            return closestRowNr;
        }
        private void SetNumberOfPOints() {
            // Computes round(1.5 + 72·cos(lat)), capped at 73. Latitude 0 gives 73.5, rounded to
            // even 74 and capped to 73; latitude 60 gives 37.5, rounded to 38; near the pole it
            // falls to 2.
            this._numberOfPoints = checked((int)Math.Round(1.5 + 72.0 * Math.Cos(this._rowLat * Math.PI / 180.0)));
            if (this._numberOfPoints > 73)
                this._numberOfPoints = 73;
        }
        private void SetDifferenceBetweenPoints() {
            // Spreads the points over 90 degrees, so 73 points sit 1.25 apart and 38 points about
            // 2.43 apart.
            this._difBetweenPoints = 90.0 / checked(this.NumberOfPoints - 1);
        }
        private void SetLat() {
            switch (this._hemisphere) {
                case Hemisphere.North:
                    // Row 1 sits at 0 in the north and at -90 in the south, and each further row
                    // lies 1.25 degrees further north.
                    this._rowLat = checked(this._rowNumber - 1) * 1.25;
                    break;
                case Hemisphere.South:
                    this._rowLat = -90.0 + checked(this._rowNumber - 1) * 1.25;
                    break;
            }
        }
    }
}
