namespace SelnoTix.Domain.ASFlight.Entity.FlightFuelRules
{
    /// <summary>
    /// A fuel rule of the account (fuelrules.csv): its name and remark, the final reserve altitude,
    /// fuel flow type and contingency fuel percentage, as the FLT file carries them.
    /// </summary>
    public class EFuelRule
    {
        public string RuleName { get; set; }
        public string Remark { get; set; }
        public string FinalReserveAltitude { get; set; }
        public string FuelFlowType { get; set; }
        public string ContigencyFuelPercentage { get; set; }
    }
}
