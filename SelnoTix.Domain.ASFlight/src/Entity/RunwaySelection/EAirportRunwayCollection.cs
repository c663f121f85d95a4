namespace SelnoTix.Domain.ASFlight.Entity.RunwaySelection
{
    /// <summary>
    /// The runways of one airport offered for runway selection.
    /// </summary>
    public class EAirportRunwayCollection
    {
    }
}
