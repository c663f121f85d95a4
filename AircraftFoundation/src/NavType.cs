/*
 * Lists the kinds of navigation aid and waypoint.
 */
namespace AircraftFoundation
{
    public enum NavType
    {
        VOR,
        VORDME,
        DME, 
        NDB,
        TACAN,
        WAYPOINT
    }
}
