namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules
{
    /// <summary>The ICAO item 8 letters; the long names other callers use stand for the same values.</summary>
    public enum FlightRulesType
    {
        I = 0,
        V = 1,
        Y = 2,
        Z = 3,
        IFR = I,
        VFR = V,
        YFlight = Y,
        IFRThenVFR = Y,
        ZFlight = Z,
        VFRThenIFR = Z
    }
}
