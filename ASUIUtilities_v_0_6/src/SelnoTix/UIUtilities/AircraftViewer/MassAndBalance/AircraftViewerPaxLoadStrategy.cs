namespace SelnoTix.UIUtilities.AircraftViewer.MassAndBalance
{
    /// <summary>
    /// Sequential is the zero value, so an unset strategy reads as Sequential.
    /// </summary>
    public enum AircraftViewerPaxLoadStrategy
    {
        Sequential,
        BestCG,
        EvenlySpread,
        // The names the converters and the AC6 writer use for the same three strategies.
        Ordered = Sequential,
        FORWARD = Sequential,
        Forward = Sequential,
        Automatic = BestCG,
        BACKWARD = BestCG,
        Random = EvenlySpread,
        SORTED = EvenlySpread
    }
}
