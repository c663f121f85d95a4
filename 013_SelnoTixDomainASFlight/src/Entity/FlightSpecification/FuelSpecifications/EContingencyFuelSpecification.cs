using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>
    /// Contingency fuel of a flight: a percentage of the trip fuel with a minimum amount, or a
    /// number of minutes (the lesser of the two when ContingencyMinutesIsLesser), optionally fixed
    /// and carried to the alternates and into the endurance.
    /// </summary>
    public class EContingencyFuelSpecification
    {
        public int ContigencyPercentage { get; set; }
        public ASMass MinimumContingencyFuel { get; set; }
        public int ContigencyMinutes { get; set; }
        public bool IncludeContigencencyToAlternates { get; set; }
        public bool IncludeContigencyFuelInEndurance { get; set; }
        public bool ContingencyFuelIsFixed { get; set; }
        public bool ContingencyMinutesIsLesser { get; set; }
    }

    /// <summary>
    /// Reduced contingency fuel for decision-point planning: also a percentage towards the DPP
    /// alternate.
    /// </summary>
    public class EDPPContigencyFuelSpecification : EContingencyFuelSpecification
    {
        public int ContigencyPercentageToDPPAlternate { get; set; }
    }
}
