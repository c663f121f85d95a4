/*
 * Code-behind for the main ribbon window. It sets the theme, binds Ctrl+N to creating a flight
 * plan on the MainViewModel, and on load resizes the title icon, opens any draft flight whose path
 * is stored in the application properties, and applies RadRibbonWindowStyle. BusyBoxMessage
 * messages from the MVVM Light messenger are queued onto the dispatcher to show or close a modal
 * busy dialog. Routed child-window open and close events keep a count that toggles the
 * DisableWindow overlay, and closing is cancelled when the view model reports it cannot close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.UIUtilities.ASBusyDialogBox;
using SelnoTix.UIUtilities.ASChildWindowBase;
using System.ComponentModel;
using FlightPlanningSystem.Messages;
using FlightPlanningSystem.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows;
using Telerik.Windows.Controls;
using WinControls = System.Windows.Controls;

namespace FlightPlanningSystem
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RadRibbonWindow
    {
        private bool m_isShowingBusyWindow;
        private ASBusyDialogBox busyDialogBox;
        private int childWindowCount;

        static MainWindow()
        {
            IsWindowsThemeEnabled = false;
        }

        public MainWindow()
        {
            // The theme is set before InitializeComponent so that the controls created there use
            // it.
            StyleManager.ApplicationTheme = new SummerTheme();

            ForcePopupAlignment();

            InitializeComponent();

            ApplicationCommands.New.InputGestures.Add(new KeyGesture(Key.N, ModifierKeys.Control));

            var commandBinding = new CommandBinding(ApplicationCommands.New);
            commandBinding.Executed += (o, e) => ((MainViewModel)DataContext).CreateNewFlightPlan();
            CommandBindings.Add(commandBinding);

            Loaded += MainWindow_Loaded;

            // Busydialog registration BEGIN
            Messenger.Default.Register<BusyBoxMessage>(this, updateBusyBoxMessage);
            AddHandler(ASChildWindowBase.ChildWindowOpened, new RoutedEventHandler(ChildWindowOpenedHandler));
            AddHandler(ASChildWindowBase.ChildWindowClosed, new RoutedEventHandler(ChildWindowClosedHandler));
            // Busydialog registration END
        }

        public static void ForcePopupAlignment()
        {
            // When the system reports right-aligned menu drops, reflection sets the private static
            // field behind MenuDropAlignment to false, so popups in this process open
            // left-aligned.
            if (SystemParameters.MenuDropAlignment)
            {
                //Execute only on application startup, other programs could use the same CLR

                typeof(SystemParameters).GetField("_menuDropAlignment",
                    BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
        }

        private void setBusyBoxDialogStatus(BusyBoxMessage msg)
        {
            if (msg.ShouldShow)
            {
                // The dialog is created once and reused. A show message that arrives while it is
                // already showing only updates the title and text.
                if (busyDialogBox == null)
                {
                    busyDialogBox = new ASBusyDialogBox();
                    busyDialogBox.Owner = this;
                }
                busyDialogBox.Title = msg.Title;
                busyDialogBox.Message = msg.Message;
                if (!m_isShowingBusyWindow)
                {
                    m_isShowingBusyWindow = true;
                    busyDialogBox.ShowModal();
                }
            }
            else
            {

                // A hide message closes and releases the dialog, so the next show creates a new
                // one. A hide with no dialog only resets the flag.
                if (busyDialogBox != null)
                {
                    busyDialogBox.Close();
                    busyDialogBox = null;
                }

                m_isShowingBusyWindow = false;
            }
        }

        private void updateBusyBoxMessage(IMessage msg)
        {
            var busyMsg = (BusyBoxMessage)msg;

            Action action = () => setBusyBoxDialogStatus(busyMsg);
            // BeginInvoke queues the change on the window's dispatcher thread, where the dialog
            // has to be created and touched, whatever thread sent the message.
            Dispatcher.BeginInvoke(action);
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var image = this.ChildrenOfType<WinControls.Image>().FirstOrDefault(x => x.Name == "PART_Icon");

            if (image != null)
            {
                image.Width = 16;
                image.Height = 16;
            }

            if (Application.Current.Properties["DraftFlightOpenPath"] != null)
            {
                var path = Application.Current.Properties["DraftFlightOpenPath"].ToString();
                (DataContext as MainViewModel).OpenDraftFlight(path);
            }

            var temp = new KeyValuePair<object, object>(new Style(), "RadRibbonWindowStyle");
            // Only temp.Value, the key string, is used. The style is read from the first merged
            // dictionary that contains that key.
            var radRibbonWindowStyle = Application.Current.Resources.MergedDictionaries.FirstOrDefault(x => x.Contains(temp.Value))["RadRibbonWindowStyle"] as Style;
            Style = radRibbonWindowStyle;
        }

        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            var viewModel = DataContext as MainViewModel;
            if (viewModel == null)
                return;

            // OnClosing runs before CanClose is read, so the view model can decide during that
            // call whether the window may close.
            viewModel.OnClosing();

            if (!viewModel.CanClose)
                e.Cancel = true;
        }

        private void LayoutRoot_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ChildWindowOpenedHandler(object sender, RoutedEventArgs e)
        {
            // Marking the event handled stops it routing further once it has been counted.
            childWindowCount++;
            UpdateModalBackgroundVisibility();
            e.Handled = true;
        }

        private void UpdateModalBackgroundVisibility()
        {
            // Example: two child windows open and one closes, which leaves the count at 1, so the
            // overlay stays visible until the second one closes.
            DisableWindow.Visibility = childWindowCount > 0
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private void ChildWindowClosedHandler(object sender, RoutedEventArgs e)
        {
            var flightWasSuccessfullyCreated = true;

            childWindowCount--;
            UpdateModalBackgroundVisibility();
            // The local is always true, so this always marks the close event handled, matching the
            // open handler.
            e.Handled |= flightWasSuccessfullyCreated;
        }

        private void equipSelector_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
