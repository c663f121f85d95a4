namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft
{
    public enum AircraftFuelType
    {
        AVGAS,
        AvGas,
        JA1,
        Jet,
        JetFuel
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
