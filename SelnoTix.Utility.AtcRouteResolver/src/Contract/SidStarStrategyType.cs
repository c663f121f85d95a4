namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    /// <summary>
    /// The strategy for choosing among candidate SID or STAR procedures.
    /// </summary>
    public enum SidStarStrategyType
    {
        Default,            // Use default type constructed option from SIDs and STARs
        Longest,            // Use the longest procedure connectable to the route
        Shortest,           // Use the shortest procedure connectable to the route
        None                // Do not use any specific SID or STAR option. Just connect directly to the first point in the procedure
    }
}
