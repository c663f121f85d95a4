/*
 * Code-behind for a basic flight data view. It registers pound and kilogram as the available mass
 * units and sets zoom from saved settings. Once loaded, it focuses the aircraft combo box. It
 * passes route points hovered in a grid to the flight data controller as temporary items and
 * forwards date picker key presses.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Telerik.Windows.Controls;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.Route;
using SelnoTix.UIUtilities.ASAircraftSelector;
using Microsoft.Windows.Controls;
using SelnoTix.Utility.ASUnits.ASMass;
using SourceChord.ResponsiveGrid;
using System.Windows.Controls.Primitives;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for BasicDataView.xaml
    /// </summary>
    public partial class BasicDataView : FlightViewBase
    {
        public BasicDataView()
        {
            this.InitializeComponent();
            // Stored under the resource key AvailableUnits so the XAML can reach the two unit
            // instances by that key.
            this.Resources.Add("AvailableUnits", new List<IMassUnit>() { new Pound(), new Kilogram() });
            this.Loaded += BasicDataView_Loaded;

            ZoomExtension = new ZoomExtension(this.ResponsiveGrid, Properties.Settings.Default.BasicViewDataZoom);
        }

        #region Event Implementations

        void BasicDataView_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as FlightViewModel;

            // Focus is only moved when the DataContext is a FlightViewModel, so a view without its
            // model keeps default focus.
            if (viewModel == null) return;

            Keyboard.Focus(AircraftComboBox);
        }

        #endregion
        private void RIFDPItemGrid_MouseMove(object sender, MouseEventArgs e)
        {
            var control = sender as FrameworkElement;
            if (control == null) return;

            var point = control.DataContext as RoutePointViewItem;
            if (point == null) return;

            var viewModel = this.DataContext as FlightViewModel;
            if (viewModel == null) return;

            // This runs on every mouse move event over the item, not only when the pointer enters
            // it, with false as the second argument each time.
            viewModel.FlightDataController.AddTemporaryItem(point.RoutePoint, false);
        }

        private void DOFDatePicker_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var datepicker = sender as ASDatePicker;
            if (datepicker == null) return;

            // The key event goes to the date picker's SendKey, and e is not marked handled here.
            datepicker.SendKey(e);
        }
    }
}
