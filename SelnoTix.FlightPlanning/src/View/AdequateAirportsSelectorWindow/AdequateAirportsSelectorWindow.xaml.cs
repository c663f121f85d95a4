/*
 * Puts the adequate-airports selector view model into a child window and routes both the Cancel
 * button of the embedded view and the close button to one routine, which closes the window.
 */
using SelnoTix.FlightPlanning.ViewModel.AdequateAirports;
using System.Windows;
using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View.AdequateAirportsSelectorWindow
{
    /// <summary>
    /// Interaction logic for AdequateAirportsSelectorWindow.xaml
    /// </summary>
    public partial class AdequateAirportsSelectorWindow : SelnoTix.UIUtilities.ASChildWindowBase.ASChildWindowBase
    {
        public AdequateAirportsSelectorWindow(AdequateAirportsSelectorViewModel adequateAirportsSelectorViewModel)
        {
            // The DataContext is set before InitializeComponent, so elements created from the XAML
            // inherit the view model as they load.
            this.DataContext = adequateAirportsSelectorViewModel;
            InitializeComponent();
            // This subscription must come after InitializeComponent, because the embedded view and
            // its Cancel button do not exist before it.
            AdequateAirportSelectorView.Cancel.Click += CancelButton_Click;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(sender, e);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(sender, e);
        }

        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            Close();
            // Marking the click handled stops it from bubbling further up the element tree.
            e.Handled = true;
        }

        public int TitleHeight { get; set; } = 42;
    }
}
