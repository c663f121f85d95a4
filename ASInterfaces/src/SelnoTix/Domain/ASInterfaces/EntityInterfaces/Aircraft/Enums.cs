namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft
{
    /// <summary>Two fuels; the upper-case and short names callers use stand for the same two values.</summary>
    public enum AircraftFuelType
    {
        AvGas,
        JetFuel,
        AVGAS = AvGas,
        JA1 = JetFuel,
        Jet = JetFuel
    }

    /// <summary>
    /// The AC6 holding types J, V, Z, F, S and none; the rule names other callers use stand for
    /// the same six values, in the order their switches list them.
    /// </summary>
    public enum AircraftHoldingRules
    {
        Jet,
        Turboprop,
        Turbine,
        Fighter,
        Seaplane,
        Propeller,
        ICAO = Jet,
        holding80kts = Jet,
        ICAO_Extended = Turboprop,
        holding90kts = Turboprop,
        PROLOGUE = Turbine,
        noholding80orHigher = Turbine,
        NAV_CANADA = Fighter,
        noholdingOver75knAbove4895kg = Fighter,
        TP_PORTUGAL = Seaplane,
        holdingBelow140 = Seaplane
    }
}
