/*
 * Code-behind for the main flight plan control, which loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;


namespace SelnoTix.Applications.ICAOFlightPlanningLite.Views
{
    public partial class MainICAOFPLView : UserControl
    {
        public MainICAOFPLView()
        {
            InitializeComponent();
        }

        private void ICAO_FlightPlanning_Loaded(object sender, RoutedEventArgs e)
        {
            // Once loaded, keyboard focus goes to acIdTxtBox so typing can begin there.
            acIdTxtBox.Focus();
        }

    }
}
