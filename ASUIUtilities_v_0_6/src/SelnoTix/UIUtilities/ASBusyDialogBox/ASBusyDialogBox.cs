using System.Windows;
using System.Windows.Controls;

namespace SelnoTix.UIUtilities.ASBusyDialogBox
{
    /// <summary>
    /// The modal "please wait" box: a title and a message that the owner may change while it shows.
    /// </summary>
    public class ASBusyDialogBox : ASChildWindowBase.ASChildWindowBase
    {
        private readonly TextBlock m_MessageText = new TextBlock { Margin = new Thickness(20), TextWrapping = TextWrapping.Wrap };

        public ASBusyDialogBox()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            MinWidth = 300;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = new StackPanel { Children = { m_MessageText, new ProgressBar { IsIndeterminate = true, Height = 12, Margin = new Thickness(20, 0, 20, 20) } } };
        }

        public string Message
        {
            get { return m_MessageText.Text; }
            set { m_MessageText.Text = value; }
        }
    }
}
