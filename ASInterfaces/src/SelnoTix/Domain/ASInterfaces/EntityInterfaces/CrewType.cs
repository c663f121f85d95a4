namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// The role kind of a crew station: the FLT crew slots (captain, co-pilot, five cabin
    /// attendants, two additional crew) and the catering station. The e-prefixed and short
    /// names other callers use stand for the same values.
    /// </summary>
    public enum CrewType
    {
        Captain,
        CoPilot,
        CabinAttendant,
        ACM,
        Catering,
        eCaptain = Captain,
        Pilot = Captain,
        eCopilot = CoPilot,
        eCabinAttendant = CabinAttendant,
        CA = CabinAttendant,
        eAdditional = ACM,
        eCatering = Catering
    }
}
