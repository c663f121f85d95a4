/*
 * Declares the error codes that PPSEXE input validation can report, and a result type that carries
 * validity, a message and one of those codes.
 */
namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public enum PPSExeCalculationInputDataValidationErrorCode
    {
        /// <summary>
        /// As the first member, this is the enum's zero default when no code has been assigned.
        /// </summary>
        NotSet,
        
        MissingFlightSpecification,
        MissingAircraft,
        MissingAircraftType,
        ALT1FlightlevelZeroOrLower,
        ALT1FlightlevelTooHigh,
        ALT2FlightlevelZeroOrLower,
        ALT2FlightlevelTooHigh,
        LocalFlightMissingRoute
    }
}

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    public interface ICalculationInputDataValidationResult
    {
        bool IsValid { get; set; }
        string ValidationError { get; set; }
        PPSExeCalculationInputDataValidationErrorCode ValidationErrorCode { get; set; }


    }
}
