/*
 * Kinds of route point, from radio navigation aids to terminal and user-defined points.
 */
namespace SelnoTix.Utility.AtcRouteResolver.Contract
{   
    public enum PointType
    {
        Unknown,
        VOR,
        DME,
        VORDME,
        NDB,
        TACAN,
        Waypoint,
        Terminal,
        UserDefined
    }
}
