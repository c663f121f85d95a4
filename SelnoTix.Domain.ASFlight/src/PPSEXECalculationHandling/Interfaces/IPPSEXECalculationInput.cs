/*
 * Contract for PPSEXE calculation input, whose specification, route and calculation type are
 * read-only while its FLT file data and validation error code can be set.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    public interface IPPSEXECalculationInput
    {
        IEFlightSpecification FlightSpecification { get; }
        EFlightRoute FlightRoute { get; }
   
        EFlightCalculationType CalculationType { get; }
        FLTFile FLTFileData { get; set; }

        PPSExeCalculationInputDataValidationErrorCode InputDataValidationErrorCode { get; set; }
    }
}
