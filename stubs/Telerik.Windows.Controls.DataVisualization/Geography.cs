// Stands in for Telerik UI for WPF's map geography: Location, LocationRect, LocationCollection and the
// Web Mercator projection the map draws with.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;

namespace Telerik.Windows.Controls.Map
{
    /// <summary>A point on the earth in degrees; Empty (no location) has NaN for both.</summary>
    public struct Location : IEquatable<Location>
    {
        /// <summary>
        /// Locations here are plain degree pairs, and boxes are normalised from any two corners.
        /// The internal Mercator class converts between locations and whole-world pixels at an
        /// integer zoom level, and RadMap and the layers do all their placement through it. Empty
        /// locations compare equal to each other whatever their NaN values.
        /// </summary>
        public static readonly Location Empty = new Location(double.NaN, double.NaN);

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool IsEmpty
        {
            get { return double.IsNaN(Latitude) || double.IsNaN(Longitude); }
        }

        public bool Equals(Location other)
        {
            return (IsEmpty && other.IsEmpty) || (Latitude == other.Latitude && Longitude == other.Longitude);
        }

        public override bool Equals(object obj)
        {
            return obj is Location other && Equals(other);
        }

        public override int GetHashCode()
        {
            return IsEmpty ? 0 : Latitude.GetHashCode() ^ (Longitude.GetHashCode() * 397);
        }

        public static bool operator ==(Location a, Location b) { return a.Equals(b); }

        public static bool operator !=(Location a, Location b) { return !a.Equals(b); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude);
        }
    }

    /// <summary>
    /// The box spanned by two opposite corners, whichever order they come in. A box whose east edge
    /// runs past 180 (crossing the date line) keeps it so.
    /// </summary>
    public struct LocationRect : IEquatable<LocationRect>
    {
        public LocationRect(Location first, Location second)
        {
            North = Math.Max(first.Latitude, second.Latitude);
            South = Math.Min(first.Latitude, second.Latitude);
            West = Math.Min(first.Longitude, second.Longitude);
            East = Math.Max(first.Longitude, second.Longitude);
        }

        public double North { get; private set; }

        public double South { get; private set; }

        public double West { get; private set; }

        public double East { get; private set; }

        public double Width { get { return East - West; } }

        public double Height { get { return North - South; } }

        /// <summary>A box without extent: a single point.</summary>
        public bool IsEmpty { get { return Width == 0 && Height == 0; } }

        public Location Northwest { get { return new Location(North, West); } }

        public Location Southeast { get { return new Location(South, East); } }

        public Location Center { get { return new Location((North + South) / 2, (West + East) / 2); } }

        public bool Equals(LocationRect other)
        {
            return North == other.North && South == other.South && West == other.West && East == other.East;
        }

        public override bool Equals(object obj)
        {
            return obj is LocationRect other && Equals(other);
        }

        public override int GetHashCode()
        {
            return North.GetHashCode() ^ (South.GetHashCode() * 3) ^ (West.GetHashCode() * 7) ^ (East.GetHashCode() * 11);
        }

        public static bool operator ==(LocationRect a, LocationRect b) { return a.Equals(b); }

        public static bool operator !=(LocationRect a, LocationRect b) { return !a.Equals(b); }
    }

    public class LocationCollection : ObservableCollection<Location>
    {
    }

    /// <summary>Web Mercator: locations to pixels of the whole world at a zoom level (256 pixels at level 0).</summary>
    internal static class Mercator
    {
        public const double TileSize = 256;
        private const double MaxLatitude = 85.05112878;

        public static double WorldSize(int zoomLevel)
        {
            return TileSize * Math.Pow(2, zoomLevel);
        }

        public static Point ToPixel(Location location, int zoomLevel)
        {
            double size = WorldSize(zoomLevel);
            double latitude = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, location.Latitude)) * Math.PI / 180;
            double x = (location.Longitude + 180) / 360 * size;
            double y = (1 - Math.Log(Math.Tan(latitude) + 1 / Math.Cos(latitude)) / Math.PI) / 2 * size;
            return new Point(x, y);
        }

        public static Location ToLocation(Point pixel, int zoomLevel)
        {
            double size = WorldSize(zoomLevel);
            double longitude = pixel.X / size * 360 - 180;
            double n = Math.PI - 2 * Math.PI * pixel.Y / size;
            double latitude = 180 / Math.PI * Math.Atan(Math.Sinh(n));
            return new Location(latitude, longitude);
        }
    }
}
