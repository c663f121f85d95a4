/*
 * Crew-change IMessage: Data holds the new value and OldData the previous one.
 */
using SelnoTix.FlightPlanningViewBaseClasses.Interface;

namespace SelnoTix.FlightPlanningViewBaseClasses.Messages
{
    public class LocalCrewChangedMessage : IMessage
    {
        public const string LOCALCREW_CHANGED_MSG = "LocalCrewChanged";

        public object Data
        {
            get; set;
        }

        public object OldData
        {
            get; set;
        }

        /// <summary>
        /// The setter discards any value, so MessageId always returns LOCALCREW_CHANGED_MSG.
        /// </summary>
        public string MessageId { get => LOCALCREW_CHANGED_MSG; set { } }

        public object Sender
        {
            get; set;
        }
    }
}
