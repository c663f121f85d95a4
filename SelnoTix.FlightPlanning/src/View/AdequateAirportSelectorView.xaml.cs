/*
 * Code-behind for an airport selection panel that passes user input on to its
 * AdequateAirportsSelectorViewModel. Typing in the SearchAll box starts a delayed search of the
 * airport grid. Moving the slider applies a runway length filter. Both loading the control and
 * pressing Ctrl+F put focus in the search box. Scrolling the NOTAM list or the weather list to its
 * bottom asks the view model to rebind more items, then refreshes that list on the UI dispatcher.
 */
using SelnoTix.FlightPlanning.ViewModel.AdequateAirports;
using SelnoTix.UIUtilities;
using Telerik.Windows.Controls;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using Slider = System.Windows.Controls.Slider;
using ScrollViewer = System.Windows.Controls.ScrollViewer;
using ScrollChangedEventArgs = System.Windows.Controls.ScrollChangedEventArgs;
using TextChangedEventArgs = System.Windows.Controls.TextChangedEventArgs;
using System;
using System.Windows;
using System.Windows.Input;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    ///     Interaction logic for AdequateAirportSelectorView.xaml
    /// </summary>
    public partial class AdequateAirportSelectorView : UserControl
    {
        /// <summary>
        /// Created once and reused for every keystroke. It gets a delegate rather than a string, so
        /// it reads the search text when each search runs.
        /// </summary>
        private readonly RadGridDelayedSearch delayedSearchAirportsAll;

        public AdequateAirportSelectorView()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because AirportGrid and SearchAll are only set
            // once the XAML has loaded.
            delayedSearchAirportsAll =
                new RadGridDelayedSearch(AirportGrid, () => SearchAll.CurrentText);
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            var viewModel = (sender as Slider).DataContext as AdequateAirportsSelectorViewModel;

            // A change whose old value is 0 is skipped, so the first move away from the slider's
            // zero start does not run the filter. Each later move passes the new length as the
            // command parameter.
            if (e.OldValue != 0)
            {
                viewModel.ApplyRunwayLengthFilterCommand.Execute(e.NewValue);
            }
        }

        private void SearchAll_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textChanged = sender as RadWatermarkTextBox;

            if (textChanged != null)
            {
                delayedSearchAirportsAll.ExecuteSearch();
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The mask test accepts Ctrl together with other modifiers, so Ctrl+Shift+F also
            // focuses the search box.
            if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                SearchAll.Focus();
                return;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SearchAll.Focus();
        }

        private void OnNotamScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = (ScrollViewer)e.OriginalSource;

            // Treats the list as scrolled to the bottom when the offset is within 0.01 of the
            // scrollable height, which absorbs floating point error. For example, an offset of
            // 499.995 against a height of 500 matches.
            if (NotamsListView.Items.Count > 0 && (Math.Abs(scrollViewer.VerticalOffset - scrollViewer.ScrollableHeight) < 0.01))
            {
                (scrollViewer.DataContext as AdequateAirportsSelectorViewModel)?
                    .RebindNotams(() => Application.Current.Dispatcher.Invoke(() => NotamsListView.Items.Refresh()));
            }
        }

        private void OnWxScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = (ScrollViewer)e.OriginalSource;

            // Same bottom-of-list test as for NOTAMs, applied to the weather list.
            if (WXListView.Items.Count > 0 && (Math.Abs(scrollViewer.VerticalOffset - scrollViewer.ScrollableHeight) < 0.01))
            {
                (scrollViewer.DataContext as AdequateAirportsSelectorViewModel)?
                    .RebindWxItems(() => Application.Current.Dispatcher.Invoke(() => WXListView.Items.Refresh()));
            }
        }
    }
}
