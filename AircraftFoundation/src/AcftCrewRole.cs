/*
 * Lists the roles a crew member can hold on an aircraft.
 */
namespace AircraftFoundation
{
    public enum AcftCrewRole
    {
        Captain,
        Copilot,
        CabinAttendant,
        Other
    }
}
