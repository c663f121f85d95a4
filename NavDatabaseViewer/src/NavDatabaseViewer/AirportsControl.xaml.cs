/*
 * Code-behind for the airports view. When the data context is an AirportsViewModel, it listens to
 * the model's best-view event to move the procedure map and adds map layers built from that user's
 * map URL settings. It also wires zoom buttons, a runway grid search that runs as the text
 * changes, and a Ctrl+F shortcut. With any other data context the map layers and the event hookup
 * are skipped.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.Map;
using ConfigurationUtilities;
using NavigationDatabaseEditor.ViewModel;
using Telerik.Windows.Controls;

namespace NavDatabaseViewer
{
    public partial class AirportsControl
    {
        private readonly RadGridDelayedSearch delayedSearchAirportsRunways;

        public AirportsControl()
        {
            InitializeComponent();

            var model = this.DataContext as AirportsViewModel;
            if (model != null)
            {
                model.SIDSTARBestViewChanged += model_SIDSTARBestViewChanged;
            }

            sidStarMap.Provider.SetMapSource("Telerik.Windows.Controls.Map.OpenStreetHumanitarianSource");
            
            // The lambda reads the search box text each time a search runs, not once here.
            delayedSearchAirportsRunways = new RadGridDelayedSearch(AirportsRunways, () => SearchAirportsRunways.CurrentText);
        }

        private void model_SIDSTARBestViewChanged(object sender, BestViewEventArgs e)
        {
            sidStarMap.SetView(e.BestView, false);
        }

        private void AirportsControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var model = this.DataContext as AirportsViewModel;
            
            if (model != null)
            {
                IMapUrlSettings mapUrls = ConfigurationHelper.GetMapUrlSettings(model.User, false);
                // The base layer comes from the user's map URL. An FIR overlay is added on top
                // only when its settings mark it as shown by default.
                MapProvider mapProvider = new MapProvider(mapUrls.MapUIrl, 8);
                sidStarMap.Providers.Add(mapProvider);

                // Add the Fir Layer if it should be shown
                if (mapUrls.FIRMap.DefaultShow)
                {
                    MapProvider firMapProvider = new MapProvider(mapUrls.FIRMap.Url, 8);
                    sidStarMap.Providers.Add(firMapProvider);
                }

                // Removing before adding leaves one handler on this model even when the
                // constructor already subscribed to it.
                model.SIDSTARBestViewChanged -= model_SIDSTARBestViewChanged;
                model.SIDSTARBestViewChanged += model_SIDSTARBestViewChanged;
            }


        }

        private void ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            // Each click moves one zoom level. No bounds are applied here.
            sidStarMap.ZoomLevel -= 1;
        }

        private void ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            sidStarMap.ZoomLevel += 1;
        }

        private void SearchAirportsRunways_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is RadWatermarkTextBox)
            {
                // The search only runs when the sender is the watermark text box.
                delayedSearchAirportsRunways.ExecuteSearch();
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag test still matches when other modifiers are held with Ctrl. The shortcut
            // only acts while the airports/runways tab is selected.
            if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && TabControlAirports.SelectedItem == TabItemAirportsRunways)
            {
                SearchAirportsRunways.Focus();
            }
        }
    }
}
