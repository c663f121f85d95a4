/*
 * Dialog window for choosing ETP and ETOPS airports, bound to its ETPETOPSAirportSelectorViewModel
 * through the base constructor.
 */
using SelnoTix.UIUtilities.ASChildWindowBase;
using SelnoTix.FlightPlanning.ViewModel;

using System.Windows;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for ETPETOPSAirportSelectorView.xaml
    /// </summary>
    public partial class ETPETOPSAirportSelectorView : ASChildWindowBase
    {
        public ETPETOPSAirportSelectorView(ETPETOPSAirportSelectorViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Apply and Cancel both just close the window here, so these handlers do not tell the two
        /// buttons apart.
        /// </summary>
        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
