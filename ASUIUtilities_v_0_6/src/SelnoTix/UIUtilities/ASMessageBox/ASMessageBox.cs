/*
 * Builds a fixed-size message window entirely in code. It has a header row with an icon and bold
 * text, a row with a 48 by 48 image beside wrapped message text, and an OK button. Callers set
 * Header, Message, ContentIcon and Icon after construction and then show it. OK sets DialogResult,
 * which closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SelnoTix.UIUtilities.ASMessageBox
{
    /// <summary>
    /// A message box with a header (small icon and text), a large content icon and the message,
    /// closed with OK.
    /// </summary>
    public class ASMessageBox : Window
    {
        private readonly ContentControl m_HeaderIcon = new ContentControl { Margin = new Thickness(0, 0, 8, 0) };
        private readonly TextBlock m_HeaderText = new TextBlock { FontWeight = FontWeights.Bold };
        private readonly Image m_ContentIcon = new Image { Width = 48, Height = 48, Margin = new Thickness(0, 0, 12, 0), VerticalAlignment = VerticalAlignment.Top };
        /// <summary>
        /// Wrapping with a 400-unit maximum width makes long messages grow the window downward,
        /// since the window sizes itself to its content.
        /// </summary>
        private readonly TextBlock m_MessageText = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };

        public ASMessageBox()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The main window becomes the owner only if it exists, is not this window and is
            // visible. WPF rejects a window as its own owner and rejects an owner that has not
            // been shown.
            Owner = Application.Current?.MainWindow != this && Application.Current?.MainWindow?.IsVisible == true ? Application.Current.MainWindow : null;

            var ok = new Button { Content = "OK", IsDefault = true, Width = 80, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            // Setting DialogResult works only on a window opened with ShowDialog; it closes the
            // window and makes ShowDialog return true. IsDefault lets Enter press the button.
            ok.Click += (s, e) => DialogResult = true;

            var header = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 0, 0, 12), Children = { m_HeaderIcon, m_HeaderText } };
            var body = new StackPanel { Orientation = Orientation.Horizontal, Children = { m_ContentIcon, m_MessageText } };
            Content = new StackPanel { Margin = new Thickness(16), Children = { header, body, ok } };
        }

        public string Header
        {
            get { return m_HeaderText.Text; }
            set
            {
                m_HeaderText.Text = value;
                // The header text is copied to the window title so the two always match.
                Title = value;
            }
        }

        public string Message
        {
            get { return m_MessageText.Text; }
            set { m_MessageText.Text = value; }
        }

        public ImageSource ContentIcon
        {
            get { return m_ContentIcon.Source; }
            set { m_ContentIcon.Source = value; }
        }

        /// <summary>The header's small icon (an element, such as an Image).</summary>
        public new object Icon
        {
            // Reads and writes the header's content control, not Window.Icon, which this member
            // hides. Assigning here leaves the window's own icon as it was.
            get { return m_HeaderIcon.Content; }
            set { m_HeaderIcon.Content = value; }
        }
    }
}
