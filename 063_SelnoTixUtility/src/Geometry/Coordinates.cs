using SelnoTix.Geography.Calculations;

namespace SelnoTix.Utility.ASGeometry.Coordinates
{
    public interface ICoordinate
    {
        double Latitude { get; }
        double Longitude { get; }

        /// <summary>Distance in nautical miles: along the great circle, or along the rhumb line when <paramref name="greatCircle"/> is false.</summary>
        double CalcDistanceTo(ICoordinate other, bool greatCircle = true);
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

        public double CalcDistanceTo(ICoordinate other, bool greatCircle = true) =>
            GreatCircleDistance.EarthRadiusNM * (greatCircle
                ? GreatCircleDistance.Calculate(Latitude, Longitude, other.Latitude, other.Longitude)
                : GreatCircleDistance.Rhumb(Latitude, Longitude, other.Latitude, other.Longitude));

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
