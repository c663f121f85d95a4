/*
 * Read-only text of a route point: waypoint, name and coordinate string.
 */
namespace SelnoTix.UIUtilities.Route
{
    public interface IRoutePointViewItem
    {
        string Waypoint { get; }

        string Name { get; }

        string CoordinateString { get; }
    }
}
