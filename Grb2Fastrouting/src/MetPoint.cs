/*
 * Carries one route point's position, flight level and time, plus wind, temperature and shear
 * fields that the constructor leaves at 0 for callers to fill. Each instance gets a new Guid as
 * its ID.
 */
using System;

namespace Grb2Fastrouting
{
    public class MetPoint
    {
        public double LAT;
        public double LON;
        public DateTime TIME;
        public int FL;
        public int WindSpeed;
        public int WindDirection;
        public int Temperature;
        public Guid ID;
        public int WindShearFactor;

        public MetPoint(double latitude, double longitude, int flightLevel, DateTime currentTime)
        {
            LAT = latitude;
            LON = longitude;
            TIME = currentTime;
            FL = flightLevel;
            ID = Guid.NewGuid();
        }
    }
}
