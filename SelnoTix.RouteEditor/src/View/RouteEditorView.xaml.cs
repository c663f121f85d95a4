/*
 * Provides the code-behind for the route editor screen: a Telerik grid of routes with filtering
 * and search, plus a map that draws the selected route. At construction it loads the filter keys,
 * restores the last used route filter from a settings file and sets up map tile providers from
 * configuration. Once a RouteEditorViewModel becomes the DataContext, its events drive the view:
 * grid filters are rebuilt, the selected route is scrolled into view, the FIR border layer is
 * toggled and the selected route is redrawn on the map. The view keeps the chosen route filter key
 * and the drawn map elements itself, exposing them through INotifyPropertyChanged for binding.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SelnoTix.RouteEditor.SearchAndReplace;
using SelnoTix.RouteEditor.ViewModel;
using SelnoTix.RouteEditor.ViewModel.ATCRouteParser;
using SelnoTix.RouteEditor.ViewModel.Helpers;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.Map;
using ASInterfaces.UserInterfaces;
using config = ConfigurationUtilities.ConfigurationHelper;
using System.Configuration;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Business.Logic.Aviation.Route;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using JetBrains.Annotations;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Data;
using GalaSoft.MvvmLight.Threading;

namespace SelnoTix.RouteEditor.View
{
    public partial class RouteEditorView : INotifyPropertyChanged
    {
        #region Private Variables

        /// <summary>
        /// Created last in the constructor; the lambda reads the search box text only when a search
        /// runs.
        /// </summary>
        private readonly RadGridDelayedSearch _delayedSearchRoute;
        /// <summary>
        /// Stays null when configuration gives no map URLs, which is what SetFirMapProvider checks
        /// for.
        /// </summary>
        private MapProvider _firMapProvider;
        private MapProvider _mapProvider;
        /// <summary>
        /// Backing field for SelectedRouteFilterKey; written only through the property, so each
        /// real change refreshes the grid filter.
        /// </summary>
        private string _selectedRouteFilterKey;
        private ObservableCollection<FrameworkElement> _routeLines;
        
        #endregion

        #region Properties
        
        private RouteFilterDescriptorFactory RouteFilterDescriptorFactory { get; set; }

        #endregion

        #region Constructor

        public RouteEditorView(IUser user)
        {
            // Must run first: the filter refresh below uses RouteEditorGridView, and the delayed
            // search needs the grid and SearchTextBox.
            InitializeComponent();
            
            RouteLines = new ObservableCollection<FrameworkElement>();
            
            RouteFilterDescriptorFactory = new RouteFilterDescriptorFactory();
            
            // Runs before any DataContext exists, so the first filter is built with
            // SelectedNavCycle as an empty string; the factory must already exist here.
            SetLastSelectedRouteFilter();
            
            DataContextChanged += RouteEditorViewDataContextChanged;
            
            InitializeMapProvider(user);
            
            _delayedSearchRoute = new RadGridDelayedSearch(RouteEditorGridView, () => SearchTextBox.CurrentText);
        }

        #endregion

        #region Map Methods

        private void InitializeMapProvider(IUser user)
        {
            // Tile level comes from appSettings and only a positive integer overrides the default
            // of 20, so "18" gives 18, while "0", "-3", "abc" or a missing key all give 20.
            var mapMaxTileLevel = ConfigurationManager.AppSettings["mapMaxTileLevel"];
            var mapMaxTileLevelValue = 20;
            if (!string.IsNullOrEmpty(mapMaxTileLevel) &&
                int.TryParse(mapMaxTileLevel, out int maxTileValue) && maxTileValue > 0)
            {
                mapMaxTileLevelValue = maxTileValue;
            }

            IMapUrlSettings mapUrlSettings = config.GetMapUrlSettings(user, false);
            // When both the base map URL and the FIR URL are blank, no provider is created and the
            // map gets no layers.
            if (string.IsNullOrWhiteSpace(mapUrlSettings.MapUIrl) && string.IsNullOrWhiteSpace(mapUrlSettings.FIRMap.Url))
            {
                return;
            }

            // If only one URL is blank, both providers are still created; the base map is always
            // added, the FIR layer only when DefaultShow is set.
            _firMapProvider = new(mapUrlSettings.FIRMap.Url, mapMaxTileLevelValue);
            _mapProvider = new(mapUrlSettings.MapUIrl, mapMaxTileLevelValue);
            routesMap.Providers.Add(_mapProvider);
            if (mapUrlSettings.FIRMap.DefaultShow)
            {
                routesMap.Providers.Add(_firMapProvider);
            }
        }

        private void SetFirMapProvider(MapPropertiesEventArgs mapPropertiesEventArgs)
        {
            if (_firMapProvider is null)
            {
                return;
            }

            // Adds or removes the FIR layer according to the flag from the view model's
            // MapPropertiesChanged event.
            if (mapPropertiesEventArgs.ShouldShowFIRBorders)
            {
                routesMap.Providers.Add(_firMapProvider);
            }
            else
            {
                routesMap.Providers.Remove(_firMapProvider);
            }
        }

        #endregion
        
        #region Grid Methods

        /// <summary>
        /// Chooses the initial route filter: the saved name when it still matches an available key,
        /// otherwise the first key. Assigning the property also applies the filter to the grid.
        /// </summary>
        private void SetLastSelectedRouteFilter()
        {
            string key = null;

            var lastUsedFilterName = GetLastUsedFilterName();

            // The keys must exist before either lookup below, since both read
            // AvailableRouteFilterKeys.
            if (AvailableRouteFilterKeys is null || AvailableRouteFilterKeys.Any() == false)
            {
                InitializeRouteFilters();
            }

            key = string.IsNullOrEmpty(lastUsedFilterName)
                ? GetFirstAvailableFilterKey()
                : GetLastUsedFilterKey(lastUsedFilterName);

            SelectedRouteFilterKey = key;
        }

        /// <summary>
        /// Wires the view to the view model: routes, search results, map settings, nav cycle and
        /// selected route changes all arrive through these five events.
        /// </summary>
        private void RouteEditorViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is RouteEditorViewModel routeEditorViewModel)
            {
                routeEditorViewModel.RoutesStateChanged += model_RoutesStateChanged;
                routeEditorViewModel.SearchItemFound += model_SearchItemFound;
                routeEditorViewModel.MapPropertiesChanged += model_MapPropertiesChanged;
                routeEditorViewModel.SelectedNavCycleChanged += model_SelectedNavCycleChanged;
                routeEditorViewModel.SelectedRouteChanged += model_SelectedRouteChanged;
            }
        }

        private void model_RoutesStateChanged(object sender, EventArgs e)
        {
            // Filter first, then scroll, so the selected route is looked up in the refreshed,
            // filtered rows.
            RefreshGridViewFilter();
            ScrollIntoView();
        }
        
        private void model_SelectedNavCycleChanged(object sender, EventArgs e)
        {
            // The keys are rebuilt and the filter reapplied because the filter descriptor is built
            // with the current nav cycle name.
            InitializeRouteFilters();
            RefreshGridViewFilter();
        }

        private void model_SelectedRouteChanged(object sender, SelectedRouteChangedEventArgs e)
        {
            AfterSelectedRouteChanged(e?.SelectedRoute);
        }

        private void model_SearchItemFound(object sender, SearchItemFoundEventArgs e)
        {
            if (e is null)
            {
                return;
            }

            // Only route items are handled; any other search hit, or a missing view model, is
            // ignored.
            if (e.SearchItem is not RouteListViewItem route)
            {
                return;
            }

            if (DataContext is not RouteEditorViewModel editorViewModel)
            {
                return;
            }
            // Selecting the found route in the view model and then scrolling brings the search hit
            // into view in the grid.
            editorViewModel.SelectedRoute = route;
            ScrollIntoView();
        }
        
        private void ScrollIntoView()
        {
            if (DataContext is not RouteEditorViewModel editorViewModel)
            {
                return;
            }

            if (editorViewModel.SelectedRoute is null)
            {
                return;
            }

            RouteEditorGridView.ScrollIntoView(editorViewModel.SelectedRoute);
        }

        private void RefreshGridViewFilter()
        {
            // Active column filters are collected, only the non-column descriptors are removed, and
            // the column filters are reapplied afterwards. This keeps the user's column filters when
            // only the route filter or nav cycle changes.
            var activeFieldFilters = GetColumnFilters();
            // ToList takes a snapshot so descriptors can be removed without changing the
            // collection being enumerated.
            foreach (var descriptor in RouteEditorGridView.FilterDescriptors.Where(d => d is not IColumnFilterDescriptor).ToList())
            {
                RouteEditorGridView.FilterDescriptors.Remove(descriptor);
            }

            // The new route filter is built from the current key and nav cycle name.
            var mc = GetSelectedRouteFilter();
            RouteEditorGridView.FilterDescriptors.Add(mc);
            
            ApplyColumnFilters(activeFieldFilters);
        }
        
        /// <summary>
        /// Restores saved column filters by matching each grid column to a saved active filter with
        /// the same UniqueName, then copying operator, value and case sensitivity for both
        /// conditions.
        /// </summary>
        private void ApplyColumnFilters(List<IColumnFilterDescriptor> columnFilters)
        {
            if (columnFilters is null || columnFilters.Any() == false)
            {
                return;
            }

            for (var i = 0; i < RouteEditorGridView.Columns.Count; i++)
            {
                var column = RouteEditorGridView.Columns[i];
                var originalColumnFilter = columnFilters
                                         .FirstOrDefault(f => f.Column.UniqueName == column.UniqueName && f.IsActive);
                
                if (originalColumnFilter is null)
                {
                    continue;
                }

                var copy = column.ColumnFilterDescriptor;
                // Notifications are suspended so the six assignments below are applied as one
                // filter change, not six.
                copy.SuspendNotifications();

                copy.FieldFilter.Filter1.Operator = originalColumnFilter.FieldFilter.Filter1.Operator;
                copy.FieldFilter.Filter1.Value = originalColumnFilter.FieldFilter.Filter1.Value;
                copy.FieldFilter.Filter1.IsCaseSensitive = originalColumnFilter.FieldFilter.Filter1.IsCaseSensitive;
                copy.FieldFilter.Filter2.Operator = originalColumnFilter.FieldFilter.Filter2.Operator;
                copy.FieldFilter.Filter2.Value = originalColumnFilter.FieldFilter.Filter2.Value;
                copy.FieldFilter.Filter2.IsCaseSensitive = originalColumnFilter.FieldFilter.Filter2.IsCaseSensitive;
                copy.ResumeNotifications();
            }
        }

        /// <summary>
        /// Collects only active column filters; columns without a descriptor or with an inactive
        /// one are skipped, so an empty list means nothing to restore.
        /// </summary>
        private List<IColumnFilterDescriptor> GetColumnFilters()
        {
            var columnFilters = new List<IColumnFilterDescriptor>();
            for (var i = 0; i < RouteEditorGridView.Columns.Count; i++)
            {
                var column = RouteEditorGridView.Columns[i];

                if (column.ColumnFilterDescriptor is null || column.ColumnFilterDescriptor.IsActive == false)
                {
                    continue;
                }

                columnFilters.Add(column.ColumnFilterDescriptor);
            }

            return columnFilters;
        }

        private void InitializeRouteFilters()
        {
            // Replaces the collection rather than clearing it, so bindings to
            // AvailableRouteFilterKeys get a new instance.
            AvailableRouteFilterKeys = new(RouteFilterDescriptorFactory.CreateRouteFilterDescriptorKeys());
        }

        private IFilterDescriptor GetSelectedRouteFilter()
        {
            return RouteFilterDescriptorFactory.GetFilterDescriptor(SelectedRouteFilterKey, SelectedNavCycle);
        }
        
        /// <summary>
        /// Returns the nav cycle name, null when the view model has no nav cycle selected, and an
        /// empty string when no view model is set.
        /// </summary>
        public string SelectedNavCycle
        {
            get
            {
                if (DataContext is RouteEditorViewModel editorViewModel)
                {
                    return editorViewModel.SelectedNavCycle?.Name;
                }

                return string.Empty;
            }
        }

        public string SelectedRouteFilterKey
        {
            get => _selectedRouteFilterKey;
            set
            {
                // Assigning the same key again does nothing, so a repeated selection doesn't
                // rebuild the grid filters.
                if (_selectedRouteFilterKey == value)
                {
                    return;
                }

                _selectedRouteFilterKey = value;
                RefreshGridViewFilter();
            }
        }

        public ObservableCollection<string> AvailableRouteFilterKeys { get; private set; }

        private void model_MapPropertiesChanged(object sender, MapPropertiesEventArgs e)
        {
            SetFirMapProvider(e);
        }
        
        private void CheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is not RouteEditorViewModel viewModel)
            {
                return;
            }

            if (sender is not CheckBox checkbox)
            {
                return;
            }
            
            // IsChecked is passed as bool?, so an indeterminate checkbox reaches the view model as
            // null.
            viewModel.SetMarkedForActionForAllFilteredRoutes(checkbox.IsChecked);
        }

        private void RadGridView_OnSelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (DataContext is not RouteEditorViewModel viewModel)
            {
                return;
            }
            
            // Command availability depends on the selection, so it is re-evaluated after each
            // selection change and left click.
            viewModel.UpdateCanExecuteCommands();
        }

        private void RadGridView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is not RouteEditorViewModel viewModel)
            {
                return;
            }
            
            viewModel.UpdateCanExecuteCommands();
        }
        
        private void RadGridView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Finds the grid row under the right click; clicks outside a row are ignored.
            var row = (e.OriginalSource as FrameworkElement).ParentOfType<GridViewRow>();
            if (row is null)
            {
                return;
            }
            
            var routeListViewItem = (RouteListViewItem) row.Item;
            var halfShiftKeyIsDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            var halfCtrlKeyIsDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            
            // With Shift or Ctrl held the clicked row joins the current selection; otherwise it
            // becomes the only selected row, so a context action applies to what was clicked.
            if (halfShiftKeyIsDown || halfCtrlKeyIsDown)
            {
                RouteEditorGridView.SelectedItems.Add(routeListViewItem);
            }
            else
            {
                RouteEditorGridView.SelectedItems.Clear();
                RouteEditorGridView.SelectedItems.Add(routeListViewItem);
            }
        }

        private void RadGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is not RouteEditorViewModel viewModel)
            {
                return;
            }
            
            viewModel.EditSelectedRoute();
        }

        private void RouteEditorView_Loaded(object sender, RoutedEventArgs e)
        {
            RouteEditorGridView.Focus();
        }

        private void RouteEditorView_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Saves the current key to the same file that GetLastUsedFilterName reads, so the
            // filter is restored the next time the view is created.
            File.WriteAllText(LastUsedSettingsHelper.GetLastUsedFilterFileName(true), SelectedRouteFilterKey);
        }

        private string GetLastUsedFilterName()
        {
            return File.ReadAllText(LastUsedSettingsHelper.GetLastUsedFilterFileName(true));
        }
        
        /// <summary>
        /// Exact, case-sensitive match against the current keys; a saved name that no longer exists
        /// falls back to the first key.
        /// </summary>
        private string GetLastUsedFilterKey(string lastUsedFilterName)
        {
            foreach (var availableKey in AvailableRouteFilterKeys)
            {
                if (availableKey == lastUsedFilterName)
                {
                    return availableKey;
                }
            }

            return GetFirstAvailableFilterKey();
        }

        private string GetFirstAvailableFilterKey()
        {
            // Requires at least one available key, as First throws on an empty collection.
            return AvailableRouteFilterKeys.First();
        }

        private void RouteEditorView_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The bitwise test only requires Control to be among the pressed modifiers, so
            // Ctrl+Shift+H also opens the panel. It runs in the preview phase, before child
            // controls handle the key.
            if (e.Key == Key.H && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                ShowSearchAndReplaceView();
            }
        }

        private void ShowSearchAndReplaceView()
        {
            if (DataContext is not RouteEditorViewModel editorViewModel)
            {
                return;
            }
            
            editorViewModel.ShowSearchAndReplaceView();
            
            // Clears the focused element inside the search and replace view's focus scope after
            // the panel is shown.
            FocusManager.SetFocusedElement(searchReplaceView, null);
        }

        /// <summary>
        /// Passes the rows the grid currently shows to the view model so its actions work on the
        /// filtered routes.
        /// </summary>
        private void RefreshFilteredRoutes(RadGridView gridView)
        {
            var models = GetFilteredRoutes(gridView);

            if (((FrameworkElement) gridView).DataContext is RouteEditorViewModel editorViewModel)
            {
                editorViewModel.FilteredRoutes = models;
            }
        }

        private IEnumerable<RouteListViewItem> GetFilteredRoutes(RadGridView gridView)
        {
            if (gridView is null)
            {
                return new List<RouteListViewItem>();
            }

            // OfType is deferred, so the view model gets a query that reads the grid's Items each
            // time it is enumerated.
            return gridView.Items.OfType<RouteListViewItem>();
        }

        private void RadGridView_DataLoaded(object sender, EventArgs e)
        {
            RefreshFilteredRoutes(RouteEditorGridView);
        }

        #region VisualizationLayer Commands

        private void OverlayButton_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the overlay: Collapsed becomes Visible, and any other state becomes
            // Collapsed.
            Overlay.Visibility = Overlay.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
        
        private void DrawRouteLines(RouteListViewItem route)
        {
            if (route is null)
            {
                return;
            }

            // Invoke is synchronous, so RouteLines holds the new elements when this returns and
            // the bounds can be computed from them right after.
            DispatcherHelper.UIDispatcher.Invoke(
                () =>
                {
                    RouteLines = new ObservableCollection<FrameworkElement>(UpdateRouteLines(route));
                });
        }

        private void AfterSelectedRouteChanged(RouteListViewItem route) {

            // Clears the previous drawing first; a null route leaves RouteLines empty and
            // GetBestView then returns an empty LocationRect.
            RouteLines = new();
            
            DrawRouteLines(route);
            // A 0.01 by 0.01 degree default size is used when the route's bounds collapse to one
            // point.
            var newView = GetBestView(new Size(0.01, 0.01), RouteLines);
            routesMap.SetView(newView, false);
        }

        /// <summary>
        /// Builds map elements from consecutive resolved points: N points give N-1 two-point
        /// polylines and N labels. For A, B, C the result is label A, line A-B, label B, line B-C,
        /// label C.
        /// </summary>
        private IEnumerable<FrameworkElement> UpdateRouteLines(RouteListViewItem route)
        {
            var routePaths = new List<FrameworkElement>();

            if (route is null)
            {
                return routePaths;
            }

            var parsedRoute = RouteEditorATCRouteParser.ParseRoute(GetUser(), route);
            
            
            // A route that fails to parse is marked invalid and draws nothing.
            if(parsedRoute.IsSuccess == false)
            {
                route.IsValid = false;
                return routePaths;
            }

            if (parsedRoute?.ResolvedAtcRoute?.Route is null || parsedRoute.ResolvedAtcRoute.Route.Any() == false)
            {
                return routePaths;
            }
            ResolvedATCRoutePoint previousPoint = null;

            foreach (var point in parsedRoute.ResolvedAtcRoute.Route)
            {
                if (previousPoint != null)
                {
                    var line = new MapPolyline
                        {
                            Points = new(),
                            FlowDirection = FlowDirection.LeftToRight,
                            StrokeThickness = 1d,
                            Stroke = new SolidColorBrush(Colors.Blue)
                        }
                        ;

                    var fromPoint = new Location
                        {
                            Longitude = previousPoint.Lon,
                            Latitude = previousPoint.Lat
                        }
                        ;
                    // Each segment starts at the previous point, and that point's label is placed
                    // at the same location.
                    line.Points.Add(fromPoint);

                    var fromTextBlock = new TextBlock
                        {
                            Text = previousPoint.Identifier
                        }
                        ;
                    MapLayer.SetLocation(fromTextBlock, fromPoint);
                    routePaths.Add(fromTextBlock);

                    var toPoint = new Location
                    {
                        Longitude = point.Lon,
                        Latitude = point.Lat
                    };
                    line.Points.Add(toPoint);

                    routePaths.Add(line);
                }

                previousPoint = point;
            }

            // The last point never becomes a segment start, so its label is added here; a
            // one-point route gets only this label and no lines.
            var lastPoint = parsedRoute.ResolvedAtcRoute.Route.Last();

            var toTextBlock = new TextBlock
            {
                Text = lastPoint.Identifier
            };
            Location toCenter = new Location
            {
                Longitude = lastPoint.Lon,
                Latitude = lastPoint.Lat
            };

            MapLayer.SetLocation(toTextBlock, toCenter);
            routePaths.Add(toTextBlock);
            return routePaths;
        }

        private ASInterfaces.UserInterfaces.IUser GetUser()
        {
            if (DataContext is not RouteEditorViewModel viewModel)
            {
                return null;
            }
            return viewModel.User;
        }

        /// <summary>
        /// Computes the map view as a bounding box: location1 collects the maximum latitude and
        /// longitude, location2 the minimum. Only elements with a map location take part, which
        /// here are the labels. For labels at (50, 10) and (48, 14) the corners become (50, 14) and
        /// (48, 10).
        /// </summary>
        protected Telerik.Windows.Controls.Map.LocationRect GetBestView(Size defaultSize, IEnumerable<FrameworkElement> itemCollection)
        {          
            Telerik.Windows.Controls.Map.LocationRect rectangle = new Telerik.Windows.Controls.Map.LocationRect();
            Telerik.Windows.Controls.Map.Location location1 = Telerik.Windows.Controls.Map.Location.Empty;
            Telerik.Windows.Controls.Map.Location location2 = Telerik.Windows.Controls.Map.Location.Empty;
            foreach (FrameworkElement component in itemCollection)
            {
                Telerik.Windows.Controls.Map.Location location = Telerik.Windows.Controls.Map.MapLayer.GetLocation((DependencyObject)component);
                // The first location fills both corners; later non-empty locations widen them.
                if (location1.IsEmpty)
                    location1 = location;
                else if (!location.IsEmpty)
                {
                    location1.Latitude = Math.Max(location1.Latitude, location.Latitude);
                    location1.Longitude = Math.Max(location1.Longitude, location.Longitude);
                }
                if (location2.IsEmpty)
                    location2 = location;
                else if (!location.IsEmpty)
                {
                    location2.Latitude = Math.Min(location2.Latitude, location.Latitude);
                    location2.Longitude = Math.Min(location2.Longitude, location.Longitude);
                }
            }
            if (!location1.IsEmpty && !location2.IsEmpty)
            {
                rectangle = new Telerik.Windows.Controls.Map.LocationRect(location1, location2);
                // When the box reports empty, it is rebuilt around its North/West corner with
                // defaultSize: for North 50, West 10 and size 0.01 the corners are (50.005, 9.995)
                // and (49.995, 10.005).
                if (rectangle.IsEmpty)
                    rectangle = new Telerik.Windows.Controls.Map.LocationRect(new Telerik.Windows.Controls.Map.Location(rectangle.North + defaultSize.Height / 2.0, rectangle.West - defaultSize.Width / 2.0), new Telerik.Windows.Controls.Map.Location(rectangle.North - defaultSize.Height / 2.0, rectangle.West + defaultSize.Width / 2.0));
            }
            return rectangle;

        }

        public ObservableCollection<FrameworkElement> RouteLines
        {
            get => _routeLines;
            // Always raises PropertyChanged, even for the same instance, so each replacement
            // redraws the bound map layer.
            set
            {
                _routeLines = value;
                OnPropertyChanged(nameof(RouteLines));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new(propertyName));
        }

        private void ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            // Each click changes the zoom by one level.
            routesMap.ZoomLevel -= 1;
        }

        private void ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            routesMap.ZoomLevel += 1;
        }

        #endregion
        private void SearchTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only a RadWatermarkTextBox triggers the search, which runs delayed through
            // RadGridDelayedSearch.
            if (sender is RadWatermarkTextBox textBox)
            {
                _delayedSearchRoute.ExecuteSearch();
            }
        }

    }
}
