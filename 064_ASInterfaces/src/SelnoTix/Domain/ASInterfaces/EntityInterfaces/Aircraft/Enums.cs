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

    public enum AircraftHoldingRules
    {
        ICAO,
        ICAO_Extended,
        NAV_CANADA,
        PROLOGUE,
        TP_PORTUGAL,
        holding80kts,
        holding90kts,
        holdingBelow140,
        noholding80orHigher,
        noholdingOver75knAbove4895kg,
        Jet,
        Turboprop,
        Turbine,
        Fighter,
        Seaplane,
        Propeller
    }
}
