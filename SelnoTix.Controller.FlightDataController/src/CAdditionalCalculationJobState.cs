namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>The progress an additional calculation job reports: its flight and a message.</summary>
    public class CAdditionalCalculationJobState
    {
        public string MagicString { get; set; }
        public string Message { get; set; }
    }
}
