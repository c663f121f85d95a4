namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>NotPerformed (the default) when the aircraft prints no single-engine report.</summary>
    public enum AutoDispatchSingleEngineOpsState
    {
        NotPerformed,
        Ok,
        Error
    }

    /// <summary>The single-engine operations of a dispatched flight: how they went, the error text and the report's PDF.</summary>
    public class AutoDispatchSingleEngineOpsResult
    {
        public AutoDispatchSingleEngineOpsState State { get; set; }
        public string ErrorMessage { get; set; }
        public string PdfPath { get; set; }
    }
}
