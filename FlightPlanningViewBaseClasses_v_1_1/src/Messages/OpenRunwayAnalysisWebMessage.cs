/*
 * Message holding only a MessageResult; until set, Result is Cancel.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Messages
{
    public class OpenRunwayAnalysisWebMessage
    {
        public MessageResult Result { get; set; }
    }
}
