using System;

namespace SelnoTix.Geography.Calculations
{
    public interface IPosition
    {
        double Latitude { get; set; }
        double Longitude { get; set; }
    }

    /// <summary>A latitude/longitude in decimal degrees (north and east positive).</summary>
    public class Position : IPosition
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>Spherical earth formulas on decimal degree positions.</summary>
    public static class GreatCircleDistance
    {
        /// <summary>Mean earth radius in nautical miles.</summary>
        public const double EarthRadiusNM = 3440.0647948164146;

        internal static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
        internal static double ToDegrees(double radians) => radians * 180.0 / Math.PI;

        /// <summary>Great-circle distance (haversine) in the unit of <paramref name="radius"/>.</summary>
        public static double CalculateSpherical(IPosition from, IPosition to, double radius) =>
            Calculate(from.Latitude, from.Longitude, to.Latitude, to.Longitude) * radius;

        /// <summary>Central angle in radians between two positions.</summary>
        internal static double Calculate(double lat1, double lon1, double lat2, double lon2)
        {
            double dLat = ToRadians(lat2 - lat1), dLon = ToRadians(lon2 - lon1);
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>Initial true course in degrees [0, 360) from the first position to the second.</summary>
        internal static double InitialBearing(double lat1, double lon1, double lat2, double lon2)
        {
            double f1 = ToRadians(lat1), f2 = ToRadians(lat2), dLon = ToRadians(lon2 - lon1);
            double y = Math.Sin(dLon) * Math.Cos(f2);
            double x = Math.Cos(f1) * Math.Sin(f2) - Math.Sin(f1) * Math.Cos(f2) * Math.Cos(dLon);
            return (ToDegrees(Math.Atan2(y, x)) + 360) % 360;
        }

        /// <summary>Rhumb line (constant course) distance in radians.</summary>
        internal static double Rhumb(double lat1, double lon1, double lat2, double lon2)
        {
            double f1 = ToRadians(lat1), f2 = ToRadians(lat2), dF = f2 - f1, dL = ToRadians(lon2 - lon1);
            if (Math.Abs(dL) > Math.PI) dL = dL > 0 ? dL - 2 * Math.PI : dL + 2 * Math.PI;
            double dPsi = Math.Log(Math.Tan(Math.PI / 4 + f2 / 2) / Math.Tan(Math.PI / 4 + f1 / 2));
            double q = Math.Abs(dPsi) > 1e-12 ? dF / dPsi : Math.Cos(f1);
            return Math.Sqrt(dF * dF + q * q * dL * dL);
        }
    }

    public static class Destination
    {
        /// <summary>The position <paramref name="distance"/> nautical miles from <paramref name="from"/> along the
        /// initial true course <paramref name="degrees"/>, on the sphere.</summary>
        public static IPosition Offset(IPosition from, double distance, double degrees)
        {
            Calculate(from.Latitude, from.Longitude, distance / GreatCircleDistance.EarthRadiusNM, degrees, out double lat, out double lon);
            return new Position { Latitude = lat, Longitude = lon };
        }

        internal static void Calculate(double lat1, double lon1, double angularDistance, double course, out double lat, out double lon)
        {
            double f1 = GreatCircleDistance.ToRadians(lat1), l1 = GreatCircleDistance.ToRadians(lon1), c = GreatCircleDistance.ToRadians(course);
            double f2 = Math.Asin(Math.Sin(f1) * Math.Cos(angularDistance) + Math.Cos(f1) * Math.Sin(angularDistance) * Math.Cos(c));
            double l2 = l1 + Math.Atan2(Math.Sin(c) * Math.Sin(angularDistance) * Math.Cos(f1), Math.Cos(angularDistance) - Math.Sin(f1) * Math.Sin(f2));
            lat = GreatCircleDistance.ToDegrees(f2);
            lon = (GreatCircleDistance.ToDegrees(l2) + 540) % 360 - 180;
        }
    }
}
