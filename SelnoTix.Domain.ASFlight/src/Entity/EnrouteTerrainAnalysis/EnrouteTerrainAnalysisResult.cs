using System.Collections.Generic;

namespace SelnoTix.Domain.ASEnrouteTerrainAnalysis
{
    public enum EnrouteTerrainAnalysisResultStateTypes
    {
        NotPerformed,
        Passed,
        ExceededTakeOffMassLimit,
        CalculationError,
        ManuallyAdded
    }

    public enum EnrouteTerrainAnalysisResultMessageTypes
    {
        Header,
        Conclusion
    }

    /// <summary>
    /// Outcome of the en-route terrain (drift-down) analysis of a flight: its state, the report
    /// text the FLT file carries as DRIFTDOWN, an error text, and the messages by kind.
    /// </summary>
    public class EnrouteTerrainAnalysisResult
    {
        private readonly Dictionary<EnrouteTerrainAnalysisResultMessageTypes, string> m_Messages = new Dictionary<EnrouteTerrainAnalysisResultMessageTypes, string>();

        public EnrouteTerrainAnalysisResultStateTypes State { get; set; }
        public string Report { get; set; }
        public string Error { get; set; }

        public void SetMessage(EnrouteTerrainAnalysisResultMessageTypes messageType, string message)
        {
            m_Messages[messageType] = message;
        }

        /// <summary>The message of that kind, or an empty string when the analysis gave none.</summary>
        public string GetMessage(EnrouteTerrainAnalysisResultMessageTypes messageType)
        {
            return m_Messages.TryGetValue(messageType, out var message) ? message : string.Empty;
        }
    }
}
