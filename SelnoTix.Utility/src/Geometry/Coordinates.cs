/*
 * Represents latitude and longitude in decimal degrees and turns them into distances and text.
 * Distances are in nautical miles, from GreatCircleDistance scaled by its EarthRadiusNM. The ICAO
 * string rounds to whole minutes, while the degree-minute string keeps decimal minutes in a
 * caller-chosen format. The 3D variant adds an elevation to the same coordinate.
 */
using System;
using System.Globalization;
using SelnoTix.Geography.Calculations;

namespace SelnoTix.Utility.ASGeometry.Coordinates
{
    public interface ICoordinate
    {
        double Latitude { get; }
        double Longitude { get; }

        /// <summary>Distance in nautical miles: along the great circle, or along the rhumb line when <paramref name="greatCircle"/> is false.</summary>
        double CalcDistanceTo(ICoordinate other, bool greatCircle = true);

        /// <summary>ICAO flight plan form, degrees and whole minutes: 5537N01239E.</summary>
        string ToIcaoString();

        /// <summary>Hemisphere, degrees and minutes (minutes written with <paramref name="numberFormat"/>): N55°37.08' E012°39.36'.</summary>
        string ToGradString(GradientFormat format = GradientFormat.HoursMinutes, string numberFormat = "F2", IFormatProvider provider = null);
    }

    public enum GradientFormat
    {
        /// <summary>Degrees and decimal minutes.</summary>
        HoursMinutes
    }

    public interface ISphericalCoordinate : ICoordinate { }

    /// <summary>A latitude/longitude in decimal degrees on the spherical earth.</summary>
    public class ASSphereCoord2D : ISphericalCoordinate
    {
        public ASSphereCoord2D(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; protected set; }
        public double Longitude { get; protected set; }

        /// <summary>
        /// Both branches return a value scaled by EarthRadiusNM, which gives the distance in
        /// nautical miles.
        /// </summary>
        public double CalcDistanceTo(ICoordinate other, bool greatCircle = true) =>
            GreatCircleDistance.EarthRadiusNM * (greatCircle
                ? GreatCircleDistance.Calculate(Latitude, Longitude, other.Latitude, other.Longitude)
                : GreatCircleDistance.Rhumb(Latitude, Longitude, other.Latitude, other.Longitude));

        public string ToIcaoString()
        {
            // Each part is split from its absolute value, and the hemisphere letter comes from the
            // sign. For example (55.618, 12.656) gives 3337 and 759 total minutes, so
            // "5537N01239E".
            Split(Latitude, out int latDeg, out int latMin);
            Split(Longitude, out int lonDeg, out int lonMin);
            return string.Format(CultureInfo.InvariantCulture, "{0:00}{1:00}{2}{3:000}{4:00}{5}", latDeg, latMin, Latitude < 0 ? "S" : "N", lonDeg, lonMin, Longitude < 0 ? "W" : "E");
        }

        private static void Split(double value, out int degrees, out int minutes)
        {
            // Rounding the total minutes before splitting carries 60 minutes into the next degree:
            // 12.9999 gives 780 minutes, so 13° 00' rather than 12° 60'.
            int totalMinutes = (int)Math.Round(Math.Abs(value) * 60, MidpointRounding.AwayFromZero);
            degrees = totalMinutes / 60;
            minutes = totalMinutes % 60;
        }

        public string ToGradString(GradientFormat format = GradientFormat.HoursMinutes, string numberFormat = "F2", IFormatProvider provider = null)
        {
            // With no provider the output always uses invariant formatting, so the decimal
            // separator is a point.
            provider = provider ?? CultureInfo.InvariantCulture;
            string Part(double value, string positive, string negative, string degreeFormat)
            {
                double abs = Math.Abs(value);
                // Degrees are truncated and the remainder becomes decimal minutes: 55.618 gives
                // 55° and 0.618 × 60 = 37.08, so "N55°37.08'".
                int degrees = (int)Math.Floor(abs);
                return (value < 0 ? negative : positive) + degrees.ToString(degreeFormat, provider) + "°" + ((abs - degrees) * 60).ToString(numberFormat, provider) + "'";
            }
            // Latitude is padded to two degree digits and longitude to three, for example
            // "E012°39.36'".
            return Part(Latitude, "N", "S", "00") + " " + Part(Longitude, "E", "W", "000");
        }

        /// <summary>
        /// Up to six decimals with no trailing zeros, invariant culture, latitude first.
        /// </summary>
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######}", Latitude, Longitude);
    }

    public class ASSphereCoord2D<T> : ASSphereCoord2D
    {
        public ASSphereCoord2D(double latitude, double longitude) : base(latitude, longitude) { }
    }

    /// <summary>A coordinate with an elevation.</summary>
    public class ASSphereCoord3D : ASSphereCoord2D
    {
        public ASSphereCoord3D(double latitude, double longitude, double elevation) : base(latitude, longitude)
        {
            Elevation = elevation;
        }

        public double Elevation { get; protected set; }
    }
}
