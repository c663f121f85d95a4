namespace SelnoTix.Domain.ASFlight.Entity.GoogleLocalTime
{
    /// <summary>
    /// Local time of an airport as the FLT file carries it: the time-zone and daylight-saving
    /// offsets in seconds (as text), and whether both were known (Succes).
    /// </summary>
    public class LocalTime
    {
        public bool Succes { get; set; }
        public string TimezoneOffsetInSeconds { get; set; }
        public string DaylightSavingsOffset { get; set; }
    }
}
