/*
 * IMessage with no extra members; Data and Sender stay null unless set, so the message type itself
 * is the signal.
 */
using SelnoTix.FlightPlanningViewBaseClasses.Interface;

namespace SelnoTix.FlightPlanningViewBaseClasses.Messages
{
    public class FlightPlanningSaveViewZoomMessage : IMessage
    {
        public object Data
        {
            get; set;
        }
        public object Sender
        {
            get; set;
        }

        public FlightPlanningSaveViewZoomMessage()
        {

        }
    }
}
