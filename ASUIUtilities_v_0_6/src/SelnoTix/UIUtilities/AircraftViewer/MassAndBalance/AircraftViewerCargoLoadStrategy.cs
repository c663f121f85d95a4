namespace SelnoTix.UIUtilities.AircraftViewer.MassAndBalance
{
    /// <summary>
    /// Sequential is the zero value, so an unset strategy reads as Sequential.
    /// </summary>
    public enum AircraftViewerCargoLoadStrategy
    {
        Sequential,
        BestCG,
        // The names the converters and the AC6 writer use for the same two strategies.
        Manual = Sequential,
        FORWARD = Sequential,
        Forward = Sequential,
        Automatic = BestCG,
        BACKWARD = BestCG
    }
}
