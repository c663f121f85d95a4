namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules
{
    public enum FlightRulesType
    {
        I = 0,
        V = 1,
        Y = 2,
        Z = 3
    }
}
