/*
 * Wraps a navigation database point for selection lists. It exposes the point's identifier, name,
 * position and a display text, each of which tolerates a null point.
 */
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// A navigation point (navaid or waypoint) offered for choosing.
    /// </summary>
    public class NAVDisplayItem
    {
        public NAVDisplayItem(IPoint point)
        {
            Point = point;
        }

        public IPoint Point { get; }

        public string Identifier => Point?.Identifier;

        public string Name => Point?.Name;

        public ICoordinate Coordinate => Point?.Position;

        /// <summary>
        /// Trimmed so a missing part leaves no stray space. For example, identifier "ABC" with no
        /// name gives "ABC", and a null point gives an empty string.
        /// </summary>
        public override string ToString() => $"{Identifier} {Name}".Trim();
    }
}
