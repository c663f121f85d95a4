namespace SelnoTix.Business.Logic.Aviation.Route.RouteEntities
{
    /// <summary>
    /// The SID and STAR asked for when a route is resolved, and how to choose among their paths.
    /// </summary>
    public class SidStarInfo
    {
        public string SIDIdentifier { get; set; } = "";
        public string STARIdentifier { get; set; } = "";
        public string DepartureRunwayIdentifier { get; set; } = "";
        public string DestinationRunwayIdentifier { get; set; } = "";
        public SidStarStrategyType SidStrategy { get; set; }
        public SidStarStrategyType StarStrategy { get; set; }
    }

    public enum SidStarStrategyType
    {
        NotSet,
        None,
        Shortest,
        Longest,
        UseStoredSID,
        UseStoredSTAR,
        NoSid,
        NoStar
    }
}
