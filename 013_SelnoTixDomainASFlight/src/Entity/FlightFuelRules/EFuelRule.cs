namespace SelnoTix.Domain.ASFlight.Entity.FlightFuelRules
{
    /// <summary>
    /// A fuel rule of the account (fuelrules.csv).
    /// </summary>
    public class EFuelRule
    {
    }
}
