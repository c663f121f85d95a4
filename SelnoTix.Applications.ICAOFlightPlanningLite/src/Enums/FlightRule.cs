namespace SelnoTix.Applications.ICAOFlightPlanningLite.Enums
{
    /// <summary>
    /// ICAO flight plan item 8, flight rules: I (IFR), V (VFR), Y (IFR first), Z (VFR first).
    /// </summary>
    public enum FlightRule
    {
        I,
        V,
        Y,
        Z
    }
}
