/*
 * Message carrying a Save or Cancel MessageResult, set through the constructor but still writable
 * afterwards.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Messages
{
    public class CloseMessage
    {
        public CloseMessage(MessageResult result)
        {
            this.Result = result;
        }

        public MessageResult Result { get; set; }
    }
}
