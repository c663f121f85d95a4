using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>
    /// Flight-level optimisation (FLOM) of a calculation: on or off, the alternative cruise
    /// profiles to compare, and the weight step by which the take-off mass is lowered.
    /// </summary>
    public class EFlightLevelOptimizationSpecification
    {
        public bool EnableFlightlevelOptimization { get; set; }
        public IEAircraftCruiseProfile AlternativeProfile { get; set; }
        public IEAircraftCruiseProfile SecondAlternativeProfile { get; set; }
        public ASMass LoweredWeight { get; set; }

        /// <summary>Starts a new flight with the configured default for optimum flight level.</summary>
        public void SetInitialFlightOptimization(bool enable)
        {
            EnableFlightlevelOptimization = enable;
        }
    }

    /// <summary>The unit a filed cruising level is given in (item 15 of the flight plan).</summary>
    public enum FilingFlightLevelUnit
    {
        FlightLevel
    }
}
