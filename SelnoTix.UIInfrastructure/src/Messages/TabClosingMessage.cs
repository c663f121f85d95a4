using System.Windows.Controls;

namespace Infrastructure.Messages
{
    /// <summary>
    /// Sent by the shell through the messenger when a tab is closed, so that whatever listens to
    /// the tab's content can let go of it.
    /// </summary>
    public class TabClosingMessage
    {
        public UserControl TabElement { get; set; }
    }
}
