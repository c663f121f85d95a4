/*
 * Message holding only a MessageResult, which reads as Cancel until set.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Messages
{
    public class OpenRiskAssessmentMessage

    {
        public MessageResult Result { get; set; }
    }
}
