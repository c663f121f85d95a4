/*
 * Carries the outcome of a flight-calculation check as a flag and a message. One factory builds a
 * passing result with an empty message. The other builds a failing result whose message wraps the
 * caller's text in a format string chosen by error type and severity.
 */
using System;

using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Controller.FlightDataController.Validation
{
    public class FlightCalculationValidationResult
    {
        public bool HasErrors { get; set; }

        public string ErrorMessage { get; set; }

        public static FlightCalculationValidationResult GetValidResult()
        {
            return new FlightCalculationValidationResult { HasErrors = false, ErrorMessage = string.Empty };
        }

        public static FlightCalculationValidationResult GetErrorResult(string error, ValidationErrorType validationErrorType, SeverityLevel severityLevel = SeverityLevel.Critical)
        {
            return new FlightCalculationValidationResult { HasErrors = true, ErrorMessage = GetErrorString(error, validationErrorType, severityLevel)};
        }

        /// <summary>
        /// Any severity other than Warning, including the default Critical, selects the fatal text.
        /// An error type other than FlightRouteNav or Aircraft throws ArgumentOutOfRangeException
        /// rather than returning a message.
        /// </summary>
        private static string GetErrorString(string error, ValidationErrorType validationErrorType, SeverityLevel severityLevel)
        {
            switch (validationErrorType)
            {
                case ValidationErrorType.FlightRouteNav:
                    if (severityLevel != SeverityLevel.Warning)
                    {
                        return string.Format(ErrorStrings.FATAL_ERROR_NAV_INVALID_FLIGHT, error);
                    }

                    return string.Format(ErrorStrings.WARNING_ERROR_NAV_INVALID_FLIGHT, error);
                case ValidationErrorType.Aircraft:
                    if (severityLevel != SeverityLevel.Warning)
                    {
                        return string.Format(ErrorStrings.FATAL_ERROR_NAV_INVALID_AIRCRAFT, error);
                    }
                    else
                    {
                        return string.Format(ErrorStrings.WARNING_ERROR_NAV_INVALID_AIRCRAFT, error);
                    }                    
                default:
                    throw new ArgumentOutOfRangeException(nameof(validationErrorType), validationErrorType, null);
            }
        }
    }
}
