using System;
using System.Windows;
using System.Windows.Input;

namespace SelnoTix.UIUtilities.ASChildWindowBase
{
    /// <summary>
    /// Base of the application's modal child windows: ShowModal tells the owner (which greys
    /// itself out while a child is open) through ChildWindowOpened, applies the shared style,
    /// Close command and chrome, and shows the window as a dialog; closing raises ChildWindowClosed.
    /// </summary>
    public class ASChildWindowBase : Window
    {
        public static readonly RoutedEvent ChildWindowOpened = EventManager.RegisterRoutedEvent(
            "ChildWindowOpened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ASChildWindowBase));

        public static readonly RoutedEvent ChildWindowClosed = EventManager.RegisterRoutedEvent(
            "ChildWindowClosed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ASChildWindowBase));

        public ASChildWindowBase()
        {
        }

        /// <summary>
        /// Binds the window to its view model; owned by the main window (when shown) unless told otherwise.
        /// </summary>
        public ASChildWindowBase(object dataContext, bool ownedByMainWindow = true)
        {
            DataContext = dataContext;
            var mainWindow = Application.Current?.MainWindow;
            if (ownedByMainWindow && mainWindow != null && mainWindow != this && mainWindow.IsVisible)
            {
                Owner = mainWindow;
            }
        }

        public virtual bool? ShowModal()
        {
            if (Owner != null)
            {
                Owner.RaiseEvent(new RoutedEventArgs(ChildWindowOpened, this));
            }

            Style = (Style)Application.Current.FindResource("ASChildWindowBaseStyle");
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, CloseButton_Click));

            var chrome = new System.Windows.Shell.WindowChrome();
            chrome.ResizeBorderThickness = new Thickness(3);
            chrome.CaptionHeight = 42;
            chrome.CornerRadius = (CornerRadius)Application.Current.FindResource("WindowChromeCornerRadius");
            chrome.GlassFrameThickness = new Thickness(1);
            System.Windows.Shell.WindowChrome.SetWindowChrome(this, chrome);

            return ShowDialog();
        }

        /// <summary>
        /// Called when the window's close button is used, before the window closes.
        /// </summary>
        protected virtual void CancelClick()
        {
        }

        protected void CloseButton_Click(object sender, ExecutedRoutedEventArgs e)
        {
            CancelClick();
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (Owner != null)
            {
                Owner.RaiseEvent(new RoutedEventArgs(ChildWindowClosed, this));
            }
        }
    }
}
