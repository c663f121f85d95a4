namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification
    {
        /// <summary>
        /// A flight can be given defaults and calculated once it has a user, an aircraft and both
        /// airports.
        /// </summary>
        public bool IsValid => User != null && Aircraft != null && DepartureAirport != null && DestinationAirport != null;
    }
}
