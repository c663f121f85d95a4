namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// The content of a route compare file; written by RouteCompareFileSaver.
    /// </summary>
    public class RouteCompareFile
    {
        public string DOFSTD { get; set; }
        public string DEP { get; set; }
        public string DEST { get; set; }
        public string ACFT { get; set; }
        public string ROUTES { get; set; }
    }
}
