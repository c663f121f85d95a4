/*
 * Holds the specification, route and calculation type for one queued calculation, all fixed at
 * construction. The FLT file data and the validation error code can be set later, and the code
 * starts as NotSet.
 */
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Domain.ASFlight.FlightCalculation;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    internal class PPSEXECalculationInput : IPPSEXECalculationInput
    {
        public PPSEXECalculationInput(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, EFlightCalculationType calculationType)
        {
            FlightSpecification = flightSpecification;
            FlightRoute = flightRoute;
            CalculationType = calculationType;
            InputDataValidationErrorCode = PPSExeCalculationInputDataValidationErrorCode.NotSet;
        }

        public IEFlightSpecification FlightSpecification { get; }

        public EFlightRoute FlightRoute { get; }

        public EFlightCalculationType CalculationType { get; }

        public FLTFile FLTFileData { get; set; }
        public PPSExeCalculationInputDataValidationErrorCode InputDataValidationErrorCode { get; set; }
    }
}
