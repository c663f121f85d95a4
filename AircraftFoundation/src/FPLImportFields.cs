/*
 * Names the fields that can be read when importing a flight plan, from identity through crew.
 */
namespace AircraftFoundation
{
    public enum FPLImportFields
    {
        Ident,
        DOF,
        Adep,
        STD,
        Dest,
        STA,
        AcftType,
        TailNumber,
        Crew,
        Pax,
        Cargo,
        PIC,
        CoPilot,
        CabinAttendant,
        OtherCrew
    }
}
