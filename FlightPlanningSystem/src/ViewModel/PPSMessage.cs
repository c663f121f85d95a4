/*
 * Holds two plain data types: a message text with a read flag that starts false, and a user paired
 * with a directory.
 */
namespace FlightPlanningSystem.ViewModel
{
    public class PPSMessage
    {
        public PPSMessage(string message)
        {
            this.Message = message;
        }

        public string Message { get; set; }

        public bool IsMessageRead { get; set; }
    }

    internal class CommunicationsFolderInfo
    {
        public ASInterfaces.UserInterfaces.IUser User { get; set; }

        public System.IO.DirectoryInfo Folder { get; set; }
    }
}
