/*
 * Computes distances, bearings and destination points on a reference ellipsoid with Vincenty's
 * iterative formulas. Ellipsoid derives the flattening and semi-minor axis from its two defining
 * values. Angle stores degrees and converts to radians when asked. The inverse method takes two
 * positions and returns distance, initial azimuth and elevation change. The direct method takes a
 * start, an initial bearing and a distance and returns the end coordinates. Lengths are in the
 * unit of the semi-major axis, metres for WGS84.
 */
using System;

namespace SelnoTix.Utility.ASGeometry.Algorithms.Geodesy
{
    /// <summary>A reference ellipsoid.</summary>
    public class Ellipsoid
    {
        public Ellipsoid(double semiMajorAxisMeters, double inverseFlattening)
        {
            // Flattening f = 1 / inverse flattening and b = (1 − f) · a; for WGS84 f ≈ 0.0033528
            // and b ≈ 6356752.3 m.
            SemiMajorAxis = semiMajorAxisMeters;
            Flattening = 1.0 / inverseFlattening;
            SemiMinorAxis = (1.0 - Flattening) * semiMajorAxisMeters;
        }

        public static readonly Ellipsoid WGS84 = new Ellipsoid(6378137.0, 298.257223563);

        public double SemiMajorAxis { get; }
        public double SemiMinorAxis { get; }
        public double Flattening { get; }
    }

    public class Angle
    {
        public Angle(double degrees) { Degrees = degrees; }

        public double Degrees { get; }
        /// <summary>
        /// Computed on every access from the stored degrees, for example 180° gives π.
        /// </summary>
        public double Radians => Degrees * Math.PI / 180.0;

        internal static Angle FromRadians(double radians) => new Angle(radians * 180.0 / Math.PI);
    }

    public class GlobalCoordinates
    {
        public GlobalCoordinates(Angle latitude, Angle longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public Angle Latitude { get; }
        public Angle Longitude { get; }
    }

    /// <summary>Coordinates with an elevation in metres.</summary>
    public class GlobalPosition
    {
        public GlobalPosition(GlobalCoordinates coordinates, double elevation)
        {
            Coordinates = coordinates;
            Elevation = elevation;
        }

        public GlobalCoordinates Coordinates { get; }
        public Angle Latitude => Coordinates.Latitude;
        public Angle Longitude => Coordinates.Longitude;
        public double Elevation { get; }
    }

    public class GeodeticMeasurement
    {
        /// <summary>
        /// Internal, so measurements come only from GeodeticCalculator.
        /// </summary>
        internal GeodeticMeasurement(double ellipsoidalDistance, Angle azimuth, double elevationChange)
        {
            EllipsoidalDistance = ellipsoidalDistance;
            Azimuth = azimuth;
            ElevationChange = elevationChange;
        }

        /// <summary>Metres along the ellipsoid.</summary>
        public double EllipsoidalDistance { get; }
        /// <summary>Initial azimuth from the start point.</summary>
        public Angle Azimuth { get; }
        /// <summary>
        /// End elevation minus start elevation, so it is negative when the end is lower.
        /// </summary>
        public double ElevationChange { get; }
        /// <summary>Metres, the ellipsoidal distance combined with the elevation change.</summary>
        public double PointToPointDistance => Math.Sqrt(EllipsoidalDistance * EllipsoidalDistance + ElevationChange * ElevationChange);
    }

    /// <summary>Vincenty's inverse and direct solutions on an ellipsoid.</summary>
    public class GeodeticCalculator
    {
        public GeodeticMeasurement CalculateGeodeticMeasurement(Ellipsoid ellipsoid, GlobalPosition start, GlobalPosition end)
        {
            double a = ellipsoid.SemiMajorAxis, b = ellipsoid.SemiMinorAxis, f = ellipsoid.Flattening;
            // L is the longitude difference; U1 and U2 are reduced latitudes from atan((1 − f) ·
            // tan φ).
            double L = end.Longitude.Radians - start.Longitude.Radians;
            double U1 = Math.Atan((1 - f) * Math.Tan(start.Latitude.Radians)), U2 = Math.Atan((1 - f) * Math.Tan(end.Latitude.Radians));
            double sinU1 = Math.Sin(U1), cosU1 = Math.Cos(U1), sinU2 = Math.Sin(U2), cosU2 = Math.Cos(U2);
            // Lambda starts at L, its spherical guess; the other defaults are overwritten on the
            // first pass.
            double lambda = L, sinSigma = 0, cosSigma = 1, sigma = 0, cosSqAlpha = 1, cos2SigmaM = 0, sinLambda = 0, cosLambda = 1;
            // Refines lambda until it moves less than 1e-12 rad; if that never happens within 200
            // passes, the last values are used as they are.
            for (int i = 0; i < 200; i++)
            {
                sinLambda = Math.Sin(lambda); cosLambda = Math.Cos(lambda);
                sinSigma = Math.Sqrt(Math.Pow(cosU2 * sinLambda, 2) + Math.Pow(cosU1 * sinU2 - sinU1 * cosU2 * cosLambda, 2));
                // A zero sinSigma, as for coincident points, returns a zero distance and azimuth
                // but still reports the elevation change.
                if (sinSigma == 0)
                    return new GeodeticMeasurement(0, new Angle(0), end.Elevation - start.Elevation);
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cosSqAlpha = 1 - sinAlpha * sinAlpha;
                // cosSqAlpha is zero for a line along the equator, and cos2SigmaM is then set to 0
                // so no division by zero happens.
                cos2SigmaM = cosSqAlpha != 0 ? cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha : 0;
                double C = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
                double previous = lambda;
                lambda = L + (1 - C) * f * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                if (Math.Abs(lambda - previous) < 1e-12)
                    break;
            }
            // uSq, A and B are Vincenty's series terms from the final iterate; deltaSigma corrects
            // sigma for the ellipsoid's shape.
            double uSq = cosSqAlpha * (a * a - b * b) / (b * b);
            double A = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
            double B = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
            double deltaSigma = B * sinSigma * (cos2SigmaM + B / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                - B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
            // s = b · A · (σ − Δσ), in the unit of the semi-major axis.
            double distance = b * A * (sigma - deltaSigma);
            double azimuth = Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda);
            // atan2 gives −180° to 180°; adding 360 and taking the remainder maps this to 0° to
            // 360°, so −90° becomes 270°.
            return new GeodeticMeasurement(distance, new Angle((Angle.FromRadians(azimuth).Degrees + 360) % 360), end.Elevation - start.Elevation);
        }

        /// <summary>The point <paramref name="distance"/> metres from <paramref name="start"/> along the initial azimuth.</summary>
        public GlobalCoordinates CalculateEndingGlobalCoordinates(Ellipsoid ellipsoid, GlobalCoordinates start, Angle startBearing, double distance)
        {
            double a = ellipsoid.SemiMajorAxis, b = ellipsoid.SemiMinorAxis, f = ellipsoid.Flattening;
            double alpha1 = startBearing.Radians, sinAlpha1 = Math.Sin(alpha1), cosAlpha1 = Math.Cos(alpha1);
            // The reduced latitude is kept as tan, cos and sin of U1, found from tanU1 without
            // calling atan.
            double tanU1 = (1 - f) * Math.Tan(start.Latitude.Radians), cosU1 = 1 / Math.Sqrt(1 + tanU1 * tanU1), sinU1 = tanU1 * cosU1;
            // sigma1 is the angular distance on the auxiliary sphere from the equator to the start
            // along the bearing.
            double sigma1 = Math.Atan2(tanU1, cosAlpha1);
            double sinAlpha = cosU1 * sinAlpha1, cosSqAlpha = 1 - sinAlpha * sinAlpha;
            double uSq = cosSqAlpha * (a * a - b * b) / (b * b);
            double A = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
            double B = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
            // The first guess of sigma treats the path as spherical, using distance / (b · A).
            double sigma = distance / (b * A), cos2SigmaM = 0, sinSigma = 0, cosSigma = 1;
            // Refines sigma until it moves less than 1e-12 rad or 200 passes are done.
            for (int i = 0; i < 200; i++)
            {
                cos2SigmaM = Math.Cos(2 * sigma1 + sigma);
                sinSigma = Math.Sin(sigma); cosSigma = Math.Cos(sigma);
                double deltaSigma = B * sinSigma * (cos2SigmaM + B / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                    - B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
                double previous = sigma;
                sigma = distance / (b * A) + deltaSigma;
                if (Math.Abs(sigma - previous) < 1e-12)
                    break;
            }
            // The sines and cosines are recomputed from the final sigma, because the loop's values
            // belong to the previous iterate.
            sinSigma = Math.Sin(sigma); cosSigma = Math.Cos(sigma); cos2SigmaM = Math.Cos(2 * sigma1 + sigma);
            double tmp = sinU1 * sinSigma - cosU1 * cosSigma * cosAlpha1;
            // The end latitude comes from atan2, so it needs no separate quadrant check.
            double lat = Math.Atan2(sinU1 * cosSigma + cosU1 * sinSigma * cosAlpha1, (1 - f) * Math.Sqrt(sinAlpha * sinAlpha + tmp * tmp));
            double lambda = Math.Atan2(sinSigma * sinAlpha1, cosU1 * cosSigma - sinU1 * sinSigma * cosAlpha1);
            double C = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
            // lambda is the longitude difference on the auxiliary sphere; the C term turns it into
            // L on the ellipsoid.
            double L = lambda - (1 - C) * f * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
            // The result is normalised to −180° up to 180°: a start of 170° plus L = 20° gives
            // (190 + 540) % 360 − 180 = −170.
            double lon = (start.Longitude.Degrees + Angle.FromRadians(L).Degrees + 540) % 360 - 180;
            return new GlobalCoordinates(Angle.FromRadians(lat), new Angle(lon));
        }
    }
}
