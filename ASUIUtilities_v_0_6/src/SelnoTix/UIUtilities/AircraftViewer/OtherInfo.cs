namespace SelnoTix.UIUtilities.AircraftViewer
{
    /// <summary>
    /// One ATC "other information" line of an aircraft: its title and text.
    /// </summary>
    public class OtherInfo
    {
        public string Title { get; set; }
        public string Information { get; set; }
    }
}
