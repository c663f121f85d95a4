/*
 * Shows an AirwaysViewModel's airways on a map and a searchable grid. When the DataContext becomes
 * that model, map providers are added from the user's map URL settings, and the model's best-view
 * event is wired to the map so each airway selection moves the view. Buttons step the zoom, and
 * the search box drives a delayed grid filter that Ctrl+F can focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.Map;
using ConfigurationUtilities;
using Telerik.Windows.Controls;

namespace NavDatabaseViewer
{
    public partial class AirwaysControl
    {
        /// <summary>
        /// Filters the Airways grid using the search box text, which the lambda reads each time a
        /// search runs.
        /// </summary>
        private readonly RadGridDelayedSearch delayedSearchAirways;

        #region Constructors
        public AirwaysControl()
        {
            InitializeComponent();

            // If the model is already the DataContext, the handler is attached here; the
            // data-context handler removes it before adding it again, so it is not attached twice.
            if (DataContext is AirwaysViewModel model)
            {
                model.AirwaysBestViewChanged += model_AirwaysBestViewChanged;
            }

            airwayMap.Provider.SetMapSource("Telerik.Windows.Controls.Map.OpenStreetHumanitarianSource");

            delayedSearchAirways = new RadGridDelayedSearch(Airways, () => SearchAirways.CurrentText);
        }


        #endregion


        #region private methods

        private void model_AirwaysBestViewChanged(object sender, BestViewEventArgs e)
        {
            airwayMap.SetView(e.BestView, false);
        }

        #endregion


        #region UI event handlers

        private void AirwaysControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is AirwaysViewModel model)
            {
                IMapUrlSettings mapUrlSettings = ConfigurationHelper.GetMapUrlSettings(model.User, false);
                MapProvider provider = new MapProvider(mapUrlSettings.MapUIrl, 8);
                airwayMap.Providers.Add(provider);

                // The FIR overlay is added as a second provider only when its DefaultShow setting
                // is on.
                if (mapUrlSettings.FIRMap.DefaultShow)
                {
                    MapProvider firMapProvider = new MapProvider(mapUrlSettings.FIRMap.Url, 8);
                    airwayMap.Providers.Add(firMapProvider);
                }

                // Removing before adding keeps one subscription, whether the constructor already
                // attached it or the same model is set again.
                model.AirwaysBestViewChanged -= model_AirwaysBestViewChanged;
                model.AirwaysBestViewChanged += model_AirwaysBestViewChanged;
            }
        }

        private void ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            airwayMap.ZoomLevel -= 1;
        }

        private void ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            airwayMap.ZoomLevel += 1;
        }

        private void SearchAirways_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is RadWatermarkTextBox)
            {
                delayedSearchAirways.ExecuteSearch();
            }        
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The mask test accepts Ctrl together with other modifiers, so Ctrl+Shift+F also
            // focuses the search box; on any other tab the key press is ignored.
            if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (TabControlAirways.SelectedItem == TabItemAirways)
                {
                    SearchAirways.Focus();
                }
            }
        }

        #endregion //UI event handlers
    }
}
