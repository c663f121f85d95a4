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
}
