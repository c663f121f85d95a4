namespace SelnoTix.UIUtilities.AircraftViewer.MassAndBalance
{
    /// <summary>
    /// Sequential is the zero value, so an unset strategy reads as Sequential.
    /// </summary>
    public enum AircraftViewerPaxLoadStrategy
    {
        Sequential,
        BestCG,
        EvenlySpread
    }
}
