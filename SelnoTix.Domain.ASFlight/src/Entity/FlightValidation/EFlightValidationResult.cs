using System;

namespace SelnoTix.Domain.ASFlight.Entity.FlightValidation
{
    /// <summary>
    /// Outcome of validating a flight plan with the Network Manager (NM): valid or not, and the
    /// NM's error text when not.
    /// </summary>
    public class EFlightValidationResult
    {
        public bool IsNMValid { get; set; }

        public string NMValidationError { get; set; }

        public string ResultAsText()
        {
            return IsNMValid
                ? "NM validation: valid"
                : "NM validation: not valid" + Environment.NewLine + NMValidationError;
        }
    }
}
