namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    /// <summary>
    /// All labels default to empty and both strategies default to None.
    /// </summary>
    public class SidStarInfo
    {
        public string SID { get; set; }                     // SID label (e.g. RUDI3B)
        public string STAR { get; set; }                    // STAR label (e.g. RUDI2B)
        public string DepRW { get; set; }                   // Any specific departure route (if any). Else empty
        public string DestRW { get; set; }                  // Any specific destination route (if any). Else empty
        public SidStarStrategyType SidStrategey { get; set; }      // Strategy to be used if 'SID' is not empty
        public SidStarStrategyType StarStrategy { get; set; }      // Strategy to be used if 'STAR' is not empty

        public SidStarInfo()
        {
            SID = "";
            STAR = "";
            DepRW = "";
            DestRW = "";
            SidStrategey = SidStarStrategyType.None;
            StarStrategy = SidStarStrategyType.None;
        }
    }
}
