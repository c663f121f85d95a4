/*
 * Names the role an airport plays in a flight plan.
 */
namespace AircraftFoundation
{
    public enum FPLAptType
    {
        Adep,
        Dest,
        Alt1,
        Alt2,
        Enroute
    }
}
