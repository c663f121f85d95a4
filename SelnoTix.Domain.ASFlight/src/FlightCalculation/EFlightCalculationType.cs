namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    /// <summary>
    /// The values are set explicitly, so a new type should take a new number instead of reusing
    /// one.
    /// </summary>
    public enum EFlightCalculationType
    {
        Main = 0,
        RouteCompareSimple = 1,
        RouteCompareAdvanced = 2,
        PDPBaselineCalculation = 3,
        PDPPointCandidateCalculation = 4,
        Recalculate = 5,
        DispatchCalculation = 6,

        /// <summary>
        /// Same as RecalculateSpecified
        /// Uploaded flights skip the check for already calculated.
        /// The calculation is redone and the result
        /// overwrites the uploaded.
        /// </summary>
        ForceCalculation = 7,

        /// <summary>
        /// A calculation that finds the flight's best level and route before its flight log is made.
        /// </summary>
        FlightOptimization = 8
    }
}
