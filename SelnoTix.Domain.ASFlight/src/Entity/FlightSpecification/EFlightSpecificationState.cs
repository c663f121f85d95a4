namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>
    /// Where a flight specification is in its life: set up completely (IsInitialized), and
    /// changed by the user since then (IsModifiedFlight).
    /// </summary>
    public class EFlightSpecificationState
    {
        public bool IsInitialized { get; set; }
        public bool IsModifiedFlight { get; set; }
    }
}
