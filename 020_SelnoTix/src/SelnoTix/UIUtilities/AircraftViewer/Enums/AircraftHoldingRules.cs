namespace SelnoTix.UIUtilities.AircraftViewer.Enums
{
    /// <summary>
    /// The member named Zero has underlying value 4; Standard is the value 0.
    /// </summary>
    public enum AircraftHoldingRules
    {
        Standard,
        Jet,
        Normal,
        VFR,
        Zero,
        FAA
    }
}
