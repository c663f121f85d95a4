/*
 * Carries the outcome of a flight-level check: whether it exceeds the maximum, the highest valid
 * level and an error message.
 */
namespace SelnoTix.Domain.ASFlight.Mediator
{
    public class FlightLevelHigherThanMaxValidationResult
    {
        public FlightLevelHigherThanMaxValidationResult()
        {
            HigherThanMax = true;
            ErrorMessage = string.Empty;
        }

        public bool HigherThanMax { get; set; }
        public int HighestValidFlightLevel { get; set; }
        public string ErrorMessage { get; set; }
    }
}
