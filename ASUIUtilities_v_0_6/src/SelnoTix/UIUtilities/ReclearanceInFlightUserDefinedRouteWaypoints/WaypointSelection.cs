/*
 * Two choices, Waypoint or Coordinate; Waypoint is zero and so the default.
 */
namespace SelnoTix.UIUtilities.ReclearanceInFlightUserDefinedRouteWaypoints
{
    public enum WaypointSelection
    {
        Waypoint,
        Coordinate
    }
}
