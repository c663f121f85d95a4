namespace SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling
{
    /// <summary>
    /// Outcome of building a flight specification from an FLT file. Each step names itself
    /// (code and text) before it runs and sets ErrorOccurred when it fails, so the code and text
    /// left behind are those of the failing step.
    /// </summary>
    public struct FlightSpecificationErrorResult
    {
        public FlightSpecificationErrorCode ErrorCode { get; set; }
        public string ErrorString { get; set; }
        public bool ErrorOccurred { get; set; }
    }
}
