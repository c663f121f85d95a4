using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASFlight.FlightCalculation;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    /// <summary>
    /// Checks input before it is queued, so bad input yields an error code instead of a failed
    /// calculation.
    /// </summary>
    public interface ICalculationInputDataValidator
    {
        /// <summary>
        /// Checks whether given flight specification, route and calculation type combination is acceptable for PPSEXE calculation function.
        /// </summary>
        ICalculationInputDataValidationResult ValidatePPSExeCalculationInput(IEFlightSpecification inputFlightSpecification, EFlightRoute inputFlightRoute, EFlightCalculationType inputCalculationType, ASMass landingMass);
    }
}
