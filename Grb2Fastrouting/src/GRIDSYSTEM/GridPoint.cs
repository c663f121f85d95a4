/*
 * Holds one grid point's latitude, longitude, number and ID, and tests whether a given longitude
 * lies within half a point spacing of it. The point number is assigned by the caller; GridArea
 * numbers points consecutively within each row, which GetClosestPoint's fallback to the previous
 * number relies on.
 */
using System;

namespace Grb2Fastrouting.GRIDSYSTEM
{
    public class GridPoint
    {

        private int _pointNumber;
        private double _pointLat;
        private double _pointLon;
        private string _pointID;

        public string PointID { get { return _pointID; } set { _pointID = value; } }
        public int PointNumber { get { return _pointNumber; } set { _pointNumber = value; } }
        public double PointLat { get { return _pointLat; } set { _pointLat = value; } }
        public double PointLon { get { return _pointLon; } set { _pointLon = value; } }

        public GridPoint(double lat, double lon)
        {
            _pointLat = lat;
            _pointLon = lon;
        }

        /// <summary>
        /// Returns this point's own number if currentLon lies within lonDif/2 of it, and the
        /// previous number otherwise. For example, with lonDif 1.25 a point at 61.25 returns itself
        /// for 61.0 (gap 0.25) and number − 1 for 60.5 (gap 0.75).
        /// </summary>
        public int GetClosestPoint(double currentLon, double lonDif)
        {
            int closestPoint = 0;

            if (Math.Abs(_pointLon - currentLon) < lonDif / 2) closestPoint = _pointNumber;
            else
            {
                closestPoint = _pointNumber - 1;
            }
            return closestPoint;
        }

        /// <summary>
        /// Uses the same half-spacing test as GetClosestPoint, returned as a bool. The comparison
        /// is strict, so a longitude exactly halfway between points is not closest.
        /// </summary>
        public bool IsClosestPoint(double currentLon, double lonDif)
        {
            if (Math.Abs(_pointLon - currentLon) < lonDif / 2) return true;
            else return false;
        }
    }
}
