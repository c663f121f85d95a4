namespace SelnoTix.UIUtilities.AircraftViewer.Enums
{
    /// <summary>
    /// ScheduledTransport is the zero value, so an unset field reads as it.
    /// </summary>
    public enum ATCTypeOfFlightEnum
    {
        ScheduledTransport,
        NonScheduledTransport,
        GeneralAviation,
        Military,
        Other,
        // ICAO item 8 letters and the names the converters use for the same five types.
        S = ScheduledTransport,
        SCHEDULED = ScheduledTransport,
        N = NonScheduledTransport,
        NON_SCHEDULED = NonScheduledTransport,
        G = GeneralAviation,
        STANDARD = GeneralAviation,
        M = Military,
        MILITARY = Military,
        X = Other,
        OTHER = Other
    }
}
