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
        Other
    }
}
