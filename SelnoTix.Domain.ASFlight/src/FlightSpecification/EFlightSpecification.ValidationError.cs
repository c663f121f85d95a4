using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification
    {
        /// <summary>
        /// Why the flight is not valid: each of user, aircraft and airports it lacks, and a local
        /// flight's missing route; empty for a valid flight.
        /// </summary>
        public string GetValidationError()
        {
            var errors = new List<string>();
            if (User == null) errors.Add("Missing user");
            if (Aircraft == null) errors.Add("Missing aircraft");
            if (DepartureAirport == null) errors.Add("Missing departure airport");
            if (DestinationAirport == null) errors.Add("Missing destination airport");
            if (!IsLocalFlightValid) errors.Add(ValidateLocalFlightMissingRoute());
            return string.Join("; ", errors);
        }
    }
}
