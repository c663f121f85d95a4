namespace SelnoTix.Domain.Airport.Validation
{
    /// <summary>
    /// Whether an airport may be chosen for a flight
    /// </summary>
    public enum AirportSelectabilityStatus
    {
        Valid,
        Selectable = Valid,
        OK = Valid,
        InvalidRunwayLength
    }
}
