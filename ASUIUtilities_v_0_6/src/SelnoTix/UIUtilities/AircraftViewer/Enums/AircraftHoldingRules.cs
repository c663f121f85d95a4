namespace SelnoTix.UIUtilities.AircraftViewer.Enums
{
    /// <summary>
    /// The member named Zero has underlying value 4; Standard is the value 0.
    /// </summary>
    public enum AircraftHoldingRules
    {
        Standard,
        Jet,
        Normal,
        VFR,
        Zero,
        FAA,
        // The rule names the converters and the AC6 writer use: AC6 holding type J, V, Z, F, S.
        ICAO_C_D = Jet,
        holding80kts = Jet,
        ICAO = Jet,
        ICAO_AB = Normal,
        holding90kts = Normal,
        ICAO_Extended = Normal,
        STD = Standard,
        noholding80orHigher = Standard,
        ASS_Generic = Standard,
        noholdingOver75knAbove4895kg = FAA,
        ASS_Canada = FAA,
        BK17 = VFR,
        holdingBelow140 = VFR,
        TP_Portugal = VFR
    }
}
