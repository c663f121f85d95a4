/*
 * Code-behind for a WPF user control that shows navaid and waypoint grids on four tabs next to a
 * Telerik map. The constructor pairs each grid with a RadGridDelayedSearch that reads its search
 * box, and each box's TextChanged handler starts that grid's search. When the DataContext becomes
 * a NavaidsViewModel, map layers are added from the user's map URL settings and the model's
 * best-view event is hooked so the map can be repositioned. Buttons step the zoom, Ctrl+F focuses
 * the selected tab's search box, and loading focuses the first box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.Map;
using ConfigurationUtilities;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Map;

namespace NavDatabaseViewer
{
    /// <summary>
    /// Interaction logic for NavaidsControl.xaml
    /// </summary>
    public partial class NavaidsControl : UserControl
    {
        /// <summary>
        /// There is one delayed search per grid, built in the constructor and started only from the
        /// matching search box's TextChanged handler.
        /// </summary>
        private readonly RadGridDelayedSearch delayedSearchNavaidsAll;
        private readonly RadGridDelayedSearch delayedSearchNavaidsNDB;
        private readonly RadGridDelayedSearch delayedSearchNavaidsVHF;
        private readonly RadGridDelayedSearch delayedSearchWaypoints;

        public NavaidsControl()
        {
            InitializeComponent();

            // The DataContext may not be set yet during construction, so this subscription can be
            // skipped here; the DataContextChanged handler also subscribes.
            if (DataContext is NavaidsViewModel model)
            {
                model.NavaidBestViewChanged += model_NavaidBestViewChanged;
            }
            navaidMap.Provider.SetMapSource("Telerik.Windows.Controls.Map.OpenStreetHumanitarianSource");

            // The text is read through a lambda, so each call sees the box's current text rather
            // than a copy taken now.
            delayedSearchNavaidsAll = new RadGridDelayedSearch(NavaidsAll, () => SearchNavaidsAll.CurrentText);
            delayedSearchNavaidsNDB = new RadGridDelayedSearch(NavaidsNDB, () => SearchNavaidsNDB.CurrentText);
            delayedSearchNavaidsVHF = new RadGridDelayedSearch(NavaidsVHF, () => SearchNavaidsVHF.CurrentText);
            delayedSearchWaypoints = new RadGridDelayedSearch(Waypoints, () => SearchWaypoints.CurrentText);
        }

        private void model_NavaidBestViewChanged(object sender, BestViewEventArgs e)
        {
            navaidMap.SetView(e.BestView, false);
        }

        private void NavaidsControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is NavaidsViewModel model)
            {
                //Dodanie grafiki map
                IMapUrlSettings mapUrlSettings =
                    ConfigurationHelper.GetMapUrlSettings(model.User, false);
                // The overview layer is added on top of the providers already on the map, and the
                // FIR layer follows only when its settings ask for it to be shown by default.
                var layerOverview = new MapProvider(mapUrlSettings.MapUIrl, 8);
                navaidMap.Providers.Add(layerOverview);

                if (mapUrlSettings.FIRMap.DefaultShow)
                {
                    var layerFirMap = new MapProvider(mapUrlSettings.FIRMap.Url, 8);
                    navaidMap.Providers.Add(layerFirMap);
                }

                // Removing before adding leaves the handler attached once, even if the constructor
                // already subscribed it on the same model or this event fires again for it.
                model.NavaidBestViewChanged -= model_NavaidBestViewChanged;
                model.NavaidBestViewChanged += model_NavaidBestViewChanged;
            }
        }

        private void ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            // Each click changes the zoom level by one, and no bounds are checked here.
            this.navaidMap.ZoomLevel -= 1;
        }

        private void ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            this.navaidMap.ZoomLevel += 1;
        }

        private void SearchNavaidsAll_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The search runs only when the event comes from a RadWatermarkTextBox, and other
            // senders are ignored.
            if (sender is RadWatermarkTextBox)
            {
                delayedSearchNavaidsAll.ExecuteSearch();
            }
        }

        private void SearchNavaidsNDB_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is RadWatermarkTextBox)
            {
                delayedSearchNavaidsNDB.ExecuteSearch();
            }
        }

        private void SearchNavaidsVHF_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is RadWatermarkTextBox)
            {
                delayedSearchNavaidsVHF.ExecuteSearch();
            }
        }

        private void SearchWaypoints_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is RadWatermarkTextBox)
            {
                delayedSearchWaypoints.ExecuteSearch();
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Control bit is tested, so other modifiers held with it still match; for
            // example, Ctrl+Shift+F passes.
            if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                // These are separate ifs, but only one tab can be selected, so at most one box
                // gets focus.
                if (TabControlNavaids.SelectedItem == TabItemNavaidsAll)
                {
                    SearchNavaidsAll.Focus();
                }

                if (TabControlNavaids.SelectedItem == TabItemNavaidsNDB)
                {
                    SearchNavaidsNDB.Focus();
                }

                if (TabControlNavaids.SelectedItem == TabItemNavaidsVHF)
                {
                    SearchNavaidsVHF.Focus();
                }

                if (TabControlNavaids.SelectedItem == TabItemWaypoints)
                {
                    SearchWaypoints.Focus();
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // On load, focus goes to the all-navaids search box whichever tab is selected.
            SearchNavaidsAll.Focus();
        }
    }
}
