/*
 * Describes one of eight rectangular grid areas, each spanning 90 degrees of longitude and one
 * hemisphere, with 73 rows of latitude. The constructor that takes an area number fills the
 * borders and hemisphere from a fixed table. GridSystem.FindRelevantArea tests positions against
 * those borders, and GridSystem uses StartLat, StartLon and Hemisphere to walk the area's rows and
 * points.
 */
namespace CALVELIA.GRIDSYSTEM {
    public class GridArea {
        /// <summary>
        /// 73 rows at GridRow's 1.25-degree spacing cover 90 degrees of latitude, from row 1 at the
        /// area's start to row 73 at its end.
        /// </summary>
        public const int numberOfRows = 73;
        private double _startLat;
        private double _endLat;
        private double _startLon;
        private double _endLon;
        private GRID_AreaNumber _areaNr;
        private Hemisphere _hemisphere;
        public GRID_AreaNumber AreaNumber {
            get {
                return this._areaNr;
            }
            set {
                this._areaNr = value;
            }
        }
        public double StartLat {
            get {
                return this._startLat;
            }
            set {
                this._startLat = value;
            }
        }
        public double StartLon {
            get {
                return this._startLon;
            }
            set {
                this._startLon = value;
            }
        }
        public double EndLat {
            get {
                return this._endLat;
            }
            set {
                this._endLat = value;
            }
        }
        public double EndLon {
            get {
                return this._endLon;
            }
            set {
                this._endLon = value;
            }
        }
        public Hemisphere Hemisphere {
            get {
                return this._hemisphere;
            }
            set {
                this._hemisphere = value;
            }
        }
        public GridArea(GRID_AreaNumber areaNr) {
            this._areaNr = areaNr;
            this.SetAreaBorders();
        }
        /// <summary>
        /// Leaves every border at 0 and the area number at its default; FindRelevantArea returns
        /// such an object when no area matches.
        /// </summary>
        public GridArea() {
        }
        private void SetAreaBorders() {
            // Northern areas span latitudes 0 to 90 and southern areas -90 to 0. Their longitude
            // bands, -30..60, 60..150, 150..240 and 240..330, together cover the -30..330 range
            // that FindRelevantArea normalises to. An area number outside these eight cases leaves
            // the borders at 0.
            switch (this._areaNr) {
                case GRID_AreaNumber.Area_37:
                    this._startLat = 0.0;
                    this._endLat = 90.0;
                    this._startLon = -30.0;
                    this._endLon = 60.0;
                    this._hemisphere = Hemisphere.North;
                    break;
                case GRID_AreaNumber.Area_38:
                    this._startLat = 0.0;
                    this._endLat = 90.0;
                    this._startLon = 60.0;
                    this._endLon = 150.0;
                    this._hemisphere = Hemisphere.North;
                    break;
                case GRID_AreaNumber.Area_39:
                    this._startLat = 0.0;
                    this._endLat = 90.0;
                    this._startLon = 150.0;
                    this._endLon = 240.0;
                    this._hemisphere = Hemisphere.North;
                    break;
                case GRID_AreaNumber.Area_40:
                    this._startLat = 0.0;
                    this._endLat = 90.0;
                    this._startLon = 240.0;
                    this._endLon = 330.0;
                    this._hemisphere = Hemisphere.North;
                    break;
                case GRID_AreaNumber.Area_41:
                    this._startLat = -90.0;
                    this._endLat = 0.0;
                    this._startLon = -30.0;
                    this._endLon = 60.0;
                    this._hemisphere = Hemisphere.South;
                    break;
                case GRID_AreaNumber.Area_42:
                    this._startLat = -90.0;
                    this._endLat = 0.0;
                    this._startLon = 60.0;
                    this._endLon = 150.0;
                    this._hemisphere = Hemisphere.South;
                    break;
                case GRID_AreaNumber.Area_43:
                    this._startLat = -90.0;
                    this._endLat = 0.0;
                    this._startLon = 150.0;
                    this._endLon = 240.0;
                    this._hemisphere = Hemisphere.South;
                    break;
                case GRID_AreaNumber.Area_44:
                    this._startLat = -90.0;
                    this._endLat = 0.0;
                    this._startLon = 240.0;
                    this._endLon = 330.0;
                    this._hemisphere = Hemisphere.South;
                    break;
            }
        }
        /// <summary>
        /// Builds rows 1 through 73 for the given hemisphere and sums their point counts into a
        /// local total; nothing is written out or returned.
        /// </summary>
        public void PrintAllPointsInTheRows(Hemisphere hemisphere) {
            int totalPoints = 0;
            int rowNumber = 1;
            do {
                GridRow gridRow = new GridRow(rowNumber, hemisphere);
                totalPoints = checked(totalPoints + gridRow.NumberOfPoints);
                rowNumber = checked(rowNumber + 1);
            }
            while (rowNumber <= GridArea.numberOfRows);
        }
    }
}
