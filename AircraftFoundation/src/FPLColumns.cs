/*
 * Names the fields of a flight plan record; each member's underlying value follows its declared
 * order, starting at zero.
 */
namespace AircraftFoundation
{
    public enum FPLColumns
    {
        ID,
        FlightLogID,
        PPSName,
        SchTimeDep,
        Adep,
        Dest,
        Alt1,
        Alt2,
        ATCRoute,
        Fl,
        AcftId,
        Draft,
        TELREREXId,
        BraraFenId,
        AcftConfId,
        AcftCruiseProfileId,
        Ident
    }
}
