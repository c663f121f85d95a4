/*
 * Holds a grid point's position, its number within an area and a text ID, and decides whether a
 * longitude lies within half a point spacing of it.
 */
using System;

namespace CALVELIA.GRIDSYSTEM
{
    public class GridPoint
    {
        private int _pointNumber;
        private double _pointLat;
        private double _pointLon;
        private string _pointID;

        public string PointID
        {
            get
            {
                return this._pointID;
            }
            set
            {
                this._pointID = value;
            }
        }

        public int PointNumber
        {
            get
            {
                return this._pointNumber;
            }
            set
            {
                this._pointNumber = value;
            }
        }

        public double PointLat
        {
            get
            {
                return this._pointLat;
            }
            set
            {
                this._pointLat = value;
            }
        }

        public double PointLon
        {
            get
            {
                return this._pointLon;
            }
            set
            {
                this._pointLon = value;
            }
        }

        public GridPoint(double lat, double lon)
        {
            this._pointLat = lat;
            this._pointLon = lon;
        }

        /// <summary>
        /// Returns this point's number when currentLon lies within half of lonDif of it, otherwise
        /// the number before it. Callers pass the first point lying east of the position, so the
        /// other candidate is its western neighbour.
        /// </summary>
        public int GetClosestPoint(double currentLon, double lonDif)
        {
            int closestPoint;
            if (Math.Abs(this._pointLon - currentLon) < lonDif / 2.0)
                closestPoint = this._pointNumber;
            else
                closestPoint = checked(this._pointNumber - 1);
            return closestPoint;
        }

        /// <summary>
        /// Applies the same half-spacing test as GetClosestPoint but returns a boolean; with
        /// spacing 1.25, longitudes less than 0.625 away pass.
        /// </summary>
        public bool IsClosestPoint(double currentLon, double lonDif)
        {
            if (Math.Abs(this._pointLon - currentLon) < lonDif / 2.0)
                return true;
            else
                return false;
        }
    }
}
