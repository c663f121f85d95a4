using SelnoTix.FlightPlanningViewBaseClasses.Interface;

namespace FlightPlanningSystem.Messages
{
    /// <summary>
    /// Sent through the MVVM Light messenger to show (with title and text), update or close the
    /// main window's busy dialog.
    /// </summary>
    public class BusyBoxMessage : IMessage
    {
        public bool ShouldShow { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }

        public object Sender { get; set; }
    }
}
