/*
 * Shows a modal message box in the application's child-window style and returns the user's choice
 * through static state. Each Show overload passes its arguments on to the four-argument Show. That
 * method builds a new instance, stores the button set in a static field, hides unused buttons,
 * picks an icon, attaches the box to the visible main window and blocks in ShowModal. Button
 * clicks and key presses end in CloseWithResult, which writes the static result before closing, so
 * Show can read it once ShowDialog returns. The static fields hold the state of the most recently
 * shown box.
 */
using System.Windows.Controls;

namespace SelnoTix.UIUtilities.ASMessageBox
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// 弹出框
    /// </summary>
    public partial class WpfMessageBox
    {
        /// <summary>
        /// Read by SetVisibilityOfButtons and by the key handler to decide which buttons show and
        /// which result Return and Escape give.
        /// </summary>
        private static MessageBoxButton messageBoxButtons = MessageBoxButton.OK;
        /// <summary>
        /// Written by CloseWithResult and returned by Show; reset to No before each showing, so a
        /// box closed without going through CloseWithResult reports No.
        /// </summary>
        private static MessageBoxResult messageBoxResult = MessageBoxResult.No;
        /// <summary>
        /// The instance being set up or shown; assigned in Show and set back to null in
        /// CloseWithResult after Close.
        /// </summary>
        private static WpfMessageBox messageBox;

        /// <summary>
        /// Private, so instances are created only by Show.
        /// </summary>
        private WpfMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PopUp a messagebox.
        /// </summary>
        public static MessageBoxResult Show(string msg, string caption, MessageBoxType type)
        {
            // Maps each MessageBoxType to a button set and icon; a type not listed here falls
            // through and returns No without showing anything.
            switch (type)
            {
                case MessageBoxType.ConfirmationWithYesNo:
                    return Show(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                case MessageBoxType.ConfirmationWithYesNoCancel:
                    return Show(msg, caption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                case MessageBoxType.Information:
                    return Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Information);
                case MessageBoxType.Error:
                    return Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                case MessageBoxType.Warning:
                    return Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            return MessageBoxResult.No;
        }

        /// <summary>
        /// PopUp a messagebox.
        /// </summary>
        public static MessageBoxResult Show(string msg, MessageBoxType type)
        {
            // An empty caption leaves the window title blank.
            return Show(msg, string.Empty, type);
        }

        /// <summary>
        /// PopUp a messagebox
        /// </summary>
        /// <param name="msg">Text message</param>

        public static MessageBoxResult Show(string msg)
        {
            return Show(msg, string.Empty, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// PopUp a messagebox.
        /// </summary>
        /// <param name="text">Text message</param>
        /// <param name="caption">Caption</param>
        public static MessageBoxResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// PopUp a messagebox.
        /// </summary>
        /// <param name="text">Text message</param>
        /// <param name="caption">Caption</param>
        /// <param name="button"></param>
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button)
        {
            return Show(text, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// PopUp a messagebox.
        /// </summary>
        /// <param name="text">Text message</param>
        /// <param name="caption">Caption</param>
        /// <param name="buttons">Button type</param>
        /// <param name="image">Image</param>
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            // A new window is built on every call; the object initializer puts the message into
            // txtMsg and the caption into the title.
            messageBox = new WpfMessageBox {txtMsg = {Text = text}, Title = caption};
            messageBoxButtons = buttons;
            // Must run after messageBox and messageBoxButtons are assigned, because it reads both.
            SetVisibilityOfButtons();
            SetImageOfMessageBox(image);

            // The box is owned by the main window only while that window is visible; as owner, the
            // main window keeps the box above it and receives the opened event.
            if (Application.Current.MainWindow.IsVisible)
            {
                messageBox.Owner = Application.Current.MainWindow;
                messageBox.Owner.RaiseEvent(new RoutedEventArgs(ASChildWindowBase.ASChildWindowBase.ChildWindowOpened));
            }

            messageBoxResult = MessageBoxResult.No;
            // Blocks until the box closes; by then CloseWithResult, if it ran, has stored the
            // choice that is returned next.
            messageBox.ShowModal();
            return messageBoxResult;
        }

        private static void SetVisibilityOfButtons()
        {
            switch (messageBoxButtons)
            {
                case MessageBoxButton.OK:
                    // Hidden rather than Collapsed, so hidden buttons still take up their layout
                    // space.
                    messageBox.btnCancel.Visibility = Visibility.Hidden;
                    messageBox.btnNo.Visibility = Visibility.Hidden;
                    messageBox.btnYes.Visibility = Visibility.Hidden;
                    // Focus goes to OK when it is the only button, to Cancel when Cancel is shown,
                    // and otherwise to No.
                    messageBox.btnOk.Focus();
                    break;
                case MessageBoxButton.OKCancel:
                    messageBox.btnNo.Visibility = Visibility.Hidden;
                    messageBox.btnYes.Visibility = Visibility.Hidden;
                    messageBox.btnCancel.Focus();
                    break;
                case MessageBoxButton.YesNo:
                    messageBox.btnOk.Visibility = Visibility.Hidden;
                    messageBox.btnCancel.Visibility = Visibility.Hidden;
                    messageBox.btnNo.Focus();
                    break;
                case MessageBoxButton.YesNoCancel:
                    messageBox.btnOk.Visibility = Visibility.Hidden;
                    messageBox.btnCancel.Focus();
                    break;
            }
        }

        private static void SetImageOfMessageBox(MessageBoxImage image)
        {
            switch (image)
            {
                case MessageBoxImage.Warning:
                    messageBox.SetImage("MessageWarning");
                    break;
                case MessageBoxImage.Question:
                    messageBox.SetImage("MessageQuestion");
                    break;
                case MessageBoxImage.Information:
                    messageBox.SetImage("MessageInformation");
                    break;
                case MessageBoxImage.Error:
                    messageBox.SetImage("MessageError");
                    break;
                default:
                    // None and any other value hide the image element instead of loading a
                    // resource.
                    messageBox.img.Visibility = Visibility.Hidden;
                    break;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Maps the clicked button to its result; any other sender closes the box with None.
            if (sender == btnOk)
                CloseWithResult(MessageBoxResult.OK);
            else if (sender == btnYes)
                CloseWithResult(MessageBoxResult.Yes);
            else if (sender == btnNo)
                CloseWithResult(MessageBoxResult.No);
            else if (sender == btnCancel)
                CloseWithResult(MessageBoxResult.Cancel);
            else
                CloseWithResult(MessageBoxResult.None);
        }

        private void SetImage(string imageName)
        {
            // FindResource throws when the key is missing; a resource that is not a DrawingImage
            // leaves Source null through the as-cast.
            img.Source = Application.Current.FindResource(imageName) as System.Windows.Media.DrawingImage;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return gives the affirmative answer: Yes when Yes is shown, otherwise OK, which
            // includes OKCancel boxes.
            if (e.Key == Key.Return)
            {
                if (messageBoxButtons == MessageBoxButton.YesNo || messageBoxButtons == MessageBoxButton.YesNoCancel)
                {
                    CloseWithResult(MessageBoxResult.Yes);
                }
                else
                {
                    CloseWithResult(MessageBoxResult.OK);
                }
            }

            // Escape gives the dismissive answer: OK for an OK-only box, No for YesNo, and Cancel
            // for OKCancel and YesNoCancel.
            if (e.Key == Key.Escape)
            {
                switch (messageBoxButtons)
                {
                    case MessageBoxButton.OK:
                        CloseWithResult(MessageBoxResult.OK);
                        break;
                    case MessageBoxButton.YesNo:
                        CloseWithResult(MessageBoxResult.No);
                        break;
                    default:
                        CloseWithResult(MessageBoxResult.Cancel);
                        break;
                }
            }
        }

        private void CloseWithResult(MessageBoxResult result)
        {
            // Stored before Close, so the value is already in place when ShowDialog returns inside
            // Show.
            messageBoxResult = result;

            // The closed event goes only to the main window, matching the case in which Show made
            // it the owner.
            if (Owner == Application.Current.MainWindow)
            {
                Owner.RaiseEvent(new RoutedEventArgs(ASChildWindowBase.ASChildWindowBase.ChildWindowClosed));
            }

            Close();
            // Only the instance is cleared; messageBoxResult keeps its value for Show to return.
            messageBox = null;
        }

        public override bool? ShowModal()
        {
            if (Owner != null)
            {
                // Tells the owner that a child window opened, with this box as the event source.
                Owner.RaiseEvent(new RoutedEventArgs(ASChildWindowBase.ASChildWindowBase.ChildWindowOpened, this));
            }

            Style = (Style) Application.Current.FindResource("ASChildWindowBaseStyle");
            // Routes the standard Close command to CloseButton_Click.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, CloseButton_Click));

            // Replaces the standard frame with a custom chrome that has a 42-unit caption area, a
            // 3-unit resize border and the corner radius from the WindowChromeCornerRadius
            // resource.
            var chrome = new System.Windows.Shell.WindowChrome();
            chrome.ResizeBorderThickness = new Thickness(3);
            chrome.CaptionHeight = 42;
            chrome.CornerRadius = (CornerRadius) Application.Current.FindResource("WindowChromeCornerRadius");
            chrome.GlassFrameThickness = new Thickness(1);
            System.Windows.Shell.WindowChrome.SetWindowChrome(this, chrome);

            // ShowDialog blocks until the window closes and then returns its DialogResult.
            return ShowDialog();
        }
    }
}
