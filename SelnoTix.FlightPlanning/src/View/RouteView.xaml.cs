/*
 * Shows four route grids (destination, first and second alternate, departure alternate) as tabs,
 * keeps their zoom levels in step, gives each grid layout settings built from an embedded XML
 * resource, and moves keyboard focus into the active grid. Zoom changes flow from any grid's zoom
 * extension through one handler that copies the new level to the view's own extension and to every
 * grid. Loaded builds the grid settings, while tab selection, focus and key events steer focus
 * between the tab strip, the grids and their search boxes. Dispose removes the handlers added in
 * the constructor.
 */
using SelnoTix.UIUtilities.TelerikExtensions;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using SelnoTix.Domain.Crew;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for RouteView.xaml
    /// </summary>
    public partial class RouteView : FlightViewBase
    {
        /// <summary>
        /// One-shot flag: SetRadGridViewFocus moves focus into a grid only on the first selection
        /// or focus event, and does nothing after that.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// Guard against re-entry, because each ZoomLevel assignment in the handler raises
        /// PropertyChanged again and would call the handler back.
        /// </summary>
        private bool isUpdatingZoom;

        public RouteView() : base()
        {
            this.InitializeComponent();

            this.Loaded += RouteView_Loaded;
            this.IsVisibleChanged += RouteView_IsVisibleChanged;
            // Runs after InitializeComponent because it reads the named child grids that the XAML
            // creates.
            this.SetupZoomDependencies();
        }

        private void SetupZoomDependencies()
        {
            // The starting zoom level comes from the saved RouteViewZoom user setting.
            this.ZoomExtension = new ZoomExtension(this.ZoomHolder, SelnoTix.FlightPlanning.Properties.Settings.Default.RouteViewZoom);

            // The grids are seeded before the handler is attached, so these assignments do not
            // pass through it.
            this.destinationRoutesView.ZoomExtension.ZoomLevel = this.ZoomExtension.ZoomLevel;
            this.alt1RouteView.ZoomExtension.ZoomLevel = this.ZoomExtension.ZoomLevel;
            this.alt2RouteView.ZoomExtension.ZoomLevel = this.ZoomExtension.ZoomLevel;
            this.daltRouteView.ZoomExtension.ZoomLevel = this.ZoomExtension.ZoomLevel;

            // The handler ignores the property name, so any PropertyChanged from a grid's zoom
            // extension causes a resync to that extension's current ZoomLevel.
            this.destinationRoutesView.ZoomExtension.PropertyChanged += this.ZoomLevelChangedHandler;
            this.alt1RouteView.ZoomExtension.PropertyChanged += this.ZoomLevelChangedHandler;
            this.alt2RouteView.ZoomExtension.PropertyChanged += this.ZoomLevelChangedHandler;
            this.daltRouteView.ZoomExtension.PropertyChanged += this.ZoomLevelChangedHandler;
        }

        private void ZoomLevelChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            ZoomExtension senderZoom = sender as ZoomExtension;

            if (senderZoom == null)
            {
                return;
            }

            // Example: the user zooms the first alternate to 1.2. The outer call sets the flag and
            // assigns 1.2 everywhere, and each nested event raised by those assignments returns
            // here.
            if (this.isUpdatingZoom)
            {
                return;
            }

            this.isUpdatingZoom = true;

            var newZoomLevel = senderZoom.ZoomLevel;

            // The sender is assigned its own value too, and the view-level extension is kept equal
            // to the grids.
            this.ZoomExtension.ZoomLevel = newZoomLevel;
            this.destinationRoutesView.ZoomExtension.ZoomLevel = newZoomLevel;
            this.alt1RouteView.ZoomExtension.ZoomLevel = newZoomLevel;
            this.alt2RouteView.ZoomExtension.ZoomLevel = newZoomLevel;
            this.daltRouteView.ZoomExtension.ZoomLevel = newZoomLevel;

            this.isUpdatingZoom = false;
        }


        private void RouteView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // When the view is shown, the tab control takes focus and the first tab is selected if
            // none is, so there is always an active grid for the focus logic.
            if (this.Visibility == Visibility.Visible)
            {
                this.tabControl.Focus();
                if (this.tabControl.SelectedIndex < 0)
                {
                    this.tabControl.SelectedIndex = 0;
                }
            }
        }

        private void RouteView_Loaded(object sender, RoutedEventArgs e)
        {
            // The null checks stop settings from being built again, since WPF can raise Loaded
            // more than once, for example when the control is added to the tree again.
            if (this.destinationRoutesView.RadGridViewSettings == null)
            {
                // The view name is used both as the stem of the embedded resource file name and as
                // the identifier passed to RadGridViewSettings.
                var viewName = "RouteViewGrid_Destination";
                var text = GetResourceText(viewName + ".xml");

                // This looks up a FlightView ancestor through Parent, which is only set once the
                // view is in the tree. That is why this work happens in Loaded rather than in the
                // constructor.
                this.destinationRoutesView.RadGridViewSettings = new RadGridViewSettings(this.Parent.ParentOfType<FlightView>(), this.destinationRoutesView.RouteRadGridView, text, viewName);
            }

            if (this.alt1RouteView.RadGridViewSettings == null)
            {
                var viewName = "RouteViewGrid_Alternate1";
                var text = GetResourceText(viewName + ".xml");

                this.alt1RouteView.RadGridViewSettings = new RadGridViewSettings(this.Parent.ParentOfType<FlightView>(), this.alt1RouteView.RouteRadGridView, text, viewName);
            }

            if (this.alt2RouteView.RadGridViewSettings == null)
            {
                var viewName = "RouteViewGrid_Alternate2";
                var text = GetResourceText(viewName + ".xml");

                this.alt2RouteView.RadGridViewSettings = new RadGridViewSettings(this.Parent.ParentOfType<FlightView>(), this.alt2RouteView.RouteRadGridView, text, viewName);
            }

            if (this.daltRouteView.RadGridViewSettings == null)
            {
                var viewName = "RouteViewGrid_DepartureAlternate";
                var text = GetResourceText(viewName + ".xml");

                this.daltRouteView.RadGridViewSettings = new RadGridViewSettings(this.Parent.ParentOfType<FlightView>(), this.daltRouteView.RouteRadGridView, text, viewName);
            }

            this.tabControl.Focus();
        }

        /// <summary>
        /// Reads a whole embedded resource as text. If the resource is missing,
        /// GetManifestResourceStream returns null and the StreamReader constructor throws
        /// ArgumentNullException.
        /// </summary>
        private string GetResourceText(string resourceFileName)
        {
            string result = string.Empty;

            // The manifest name is the resource namespace plus the file name, for example
            // "SelnoTix.FlightPlanning.Resources.RouteViewGrid_Destination.xml". Renaming the file
            // or its folder changes this name.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SelnoTix.FlightPlanning.Resources." + resourceFileName))
            using (StreamReader sr = new StreamReader(stream))
            {
                result = sr.ReadToEnd();
            }

            return result;
        }

        private void TabControl_OnSelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            RadTabControl senderControl = sender as RadTabControl;
            if (senderControl == null)
            {
                return;
            }

            // Tab selection and tab-control focus both lead to the same focus logic.
            SetRadGridViewFocus(senderControl);
        }

        private void TabControl_OnGotFocus(object sender, RoutedEventArgs e)
        {
            RadTabControl senderControl = sender as RadTabControl;
            if (senderControl == null)
            {
                return;
            }

            SetRadGridViewFocus(senderControl);
        }

        private void SetRadGridViewFocus(RadTabControl tabControl)
        {
            //Find the RouteViewGrid that is active and set focus to RadGridView

            RadTabItem selectedItem = tabControl.SelectedItem as RadTabItem;

            if (selectedItem == null)
            {
                return;
            }

            RouteViewGrid activeGrid = selectedItem.Content as RouteViewGrid;
            if (activeGrid == null)
            {
                return;
            }

            // Only the first call moves focus into the grid. Later tab switches leave focus where
            // the tab control put it.
            if (this.firstTime)
            {
                activeGrid.RouteRadGridView.Focus();
                this.firstTime = false;
            }
        }

        /// <summary>
        /// Up or Down on a tab header moves focus into that tab's grid. The event is not marked
        /// handled, so it keeps routing.
        /// </summary>
        private void RadTabItem_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                RadTabItem senderTabItem = sender as RadTabItem;
                if (senderTabItem == null)
                {
                    return;
                }

                RouteViewGrid activeGrid = senderTabItem.Content as RouteViewGrid;
                if (activeGrid == null)
                {
                    return;
                }

                // If nothing is selected in a grid that has rows, the first row is selected, so
                // the arrow keys have a starting row.
                if (activeGrid.RouteRadGridView.SelectedItems.Count == 0 && activeGrid.RouteRadGridView.Items.Count > 0)
                {
                    //Select the first row
                    activeGrid.RouteRadGridView.SelectedItems.Add(activeGrid.RouteRadGridView.Items[0]);
                }

                activeGrid.RouteRadGridView.Focus();
            }           
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The bitwise test only requires Control, so Ctrl+Shift+F also matches.
            if (e.Key == Key.F && ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
            {
                RadTabItem selectedItem = this.tabControl.SelectedItem as RadTabItem;

                if (selectedItem == null)
                {
                    return;
                }
                RouteViewGrid activeGrid = selectedItem.Content as RouteViewGrid;

                // Ctrl+F moves focus to the search box of the grid on the selected tab.
                activeGrid.SearchTextBox.Focus();
            }
        }

        /// <summary>
        /// Removes the zoom and lifetime handlers added in the constructor and
        /// SetupZoomDependencies, so the grids' zoom extensions no longer hold a reference back to
        /// this view.
        /// </summary>
        public void Dispose()
        {
            this.destinationRoutesView.ZoomExtension.PropertyChanged -= this.ZoomLevelChangedHandler;
            this.alt1RouteView.ZoomExtension.PropertyChanged -= this.ZoomLevelChangedHandler;
            this.alt2RouteView.ZoomExtension.PropertyChanged -= this.ZoomLevelChangedHandler;
            this.daltRouteView.ZoomExtension.PropertyChanged -= this.ZoomLevelChangedHandler;
            this.Loaded -= RouteView_Loaded;
            this.IsVisibleChanged -= RouteView_IsVisibleChanged;
        }

    }
}
