using SelnoTix.Domain.Aircraft.Entity.Profiles;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>
    /// Holding fuel of a flight: the holding profile (fuel-flow type) and cruise profile, and
    /// either a manual fuel amount (IsFuelManuel) or a holding specification text ("0030" or a
    /// percentage).
    /// </summary>
    public class EHoldingFuelSpecification
    {
        public EAircraftHoldingProfileV2 HoldingFuelType { get; set; }
        public IEAircraftCruiseProfile HoldingFuelCruiseProfile { get; set; }
        public string HoldingSpecification { get; set; }
        public ASMass HoldingFuelManuel { get; set; }
        public bool IsFuelManuel { get; set; }

        /// <summary>Only a specification with a holding profile is sent to the calculation.</summary>
        public bool IsValidForCalculation()
        {
            return HoldingFuelType != null;
        }
    }
}
