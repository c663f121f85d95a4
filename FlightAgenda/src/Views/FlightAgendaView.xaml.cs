/*
 * Code-behind for the agenda grid; it hands the grid's selection to the view model.
 */
using System.Windows.Controls;
using FlightAgenda.ViewModels;

namespace FlightAgenda.Views
{
    /// <summary>The agenda grid; its selected rows are what "Delete Row" removes.</summary>
    public partial class FlightAgendaView : UserControl
    {
        public FlightAgendaView()
        {
            InitializeComponent();
        }

        private void AgendaGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Without the agenda view model as DataContext, the selection is not passed on.
            if (DataContext is FlightAgendaViewModel viewModel)
            {
                viewModel.SelectedFlightAgandaItems = AgendaGrid.SelectedItems;
            }
        }
    }
}
