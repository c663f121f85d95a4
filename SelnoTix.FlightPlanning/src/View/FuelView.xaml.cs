/*
 * Code-behind for the fuel view that offers pound and kilogram as selectable mass units and
 * attaches zoom handling, seeded from the saved fuel view zoom setting, to its grid.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for FuelView.xaml
    /// </summary>
    public partial class FuelView
    {
        public FuelView()
        {
            InitializeComponent();

            // In the designer, neither the unit list resource nor zoom handling is set up.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            Resources.Add("AvailableUnits", new List<IMassUnit> { new Pound(), new Kilogram() });
            ZoomExtension = new ZoomExtension(ZoomGrid, Properties.Settings.Default.FuelViewZoom);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CruiseProfileBox.Focus();
        }
    }
}
