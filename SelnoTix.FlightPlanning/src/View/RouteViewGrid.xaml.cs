/*
 * Code-behind for a route grid control whose behaviour depends on a SpecificRouteTypeModel in its
 * DataContext. The constructor builds the grid's column list, registers an icon resource, sets up
 * a delayed search fed by the external search box and starts zoom from a saved setting. Once the
 * DataContext is such a model, the control subscribes to its events and turns user actions
 * (double-click, radio buttons, context menu, route type checkboxes) into model selections and
 * commands. Key handlers expand or collapse row details and send Ctrl+F to the search box, and the
 * grouping buttons add, replace or remove GroupDescriptors on the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SelnoTix.Domain.ASRoute;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.RadGridViewColumnListCreator;
using SelnoTix.UIUtilities.TelerikExtensions;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using GridViewColumnCollection = Telerik.Windows.Controls.GridViewColumnCollection;

namespace SelnoTix.FlightPlanning.View
{
    public partial class RouteViewGrid
    {

        /// <summary>
        /// Backing dependency property for ColumnList; its default is null until the constructor
        /// assigns the created list.
        /// </summary>
        public static readonly DependencyProperty ColumnListProperty = DependencyProperty.Register(
             "ColumnList", typeof(GridViewColumnCollection), typeof(RouteViewGrid), new PropertyMetadata(default(GridViewColumnCollection)));

        /// <summary>
        /// The delegate passed in the constructor reads SearchTextBox.CurrentText each time a
        /// search runs, so every search uses the text current at that moment.
        /// </summary>
        private readonly RadGridDelayedSearch delayedSearchRoutes;
        /// <summary>
        /// Stored descriptor lists reapplied after AvailableRoutes changes; a null list leaves the
        /// grid's current descriptors of that kind untouched.
        /// </summary>
        private List<IGroupDescriptor> groupDescriptors;
        private List<IFilterDescriptor> filterDescriptors;
        private List<ISortDescriptor> sortDescriptors;

        public ZoomExtension ZoomExtension { get; set; }
        public RadGridViewSettings RadGridViewSettings { get; set; }

        public GridViewColumnCollection ColumnList
        {
            get => (GridViewColumnCollection) GetValue(ColumnListProperty);
            set => SetValue(ColumnListProperty, value);
        }

        public RouteViewGrid()
        {
            // Must run first because RouteRadGridView, SearchTextBox and ZoomGrid used below are
            // created by the XAML.
            InitializeComponent();

            // Removing before adding keeps exactly one subscription even if this code runs again.
            DataContextChanged -= RouteViewGrid_DataContextChanged;
            DataContextChanged += RouteViewGrid_DataContextChanged;

            ColumnList = new RouteGridViewColumnListCreator(RouteRadGridView).CreateColumnList();

            // Registered under the key routeSelectedIcon so the XAML can refer to the loaded image
            // by that key.
            Resources.Add("routeSelectedIcon", BitmapLoader.Instance.LoadImageSource("airportOfEntry.png", ImageCategory.ViewsIcons));

            delayedSearchRoutes = new RadGridDelayedSearch(RouteRadGridView, () =>
            {
                return SearchTextBox.CurrentText;
            }) ;
            // Zoom starts from the value saved in the RouteViewZoom setting.
            ZoomExtension = new ZoomExtension(ZoomGrid, Properties.Settings.Default.RouteViewZoom);
        }

        private void RouteViewGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a SpecificRouteTypeModel gets handlers; each is removed before being added so
            // switching back to the same model never doubles them.
            if (DataContext is SpecificRouteTypeModel context)
            {
                context.SelectedRouteTypesChanged -= context_SelectedRouteTypesChanged;
                context.SelectedRouteTypesChanged += context_SelectedRouteTypesChanged;

                context.PropertyChanged -= context_PropertyChanged;
                context.PropertyChanged += context_PropertyChanged;
            }
        }

        private void context_SelectedRouteTypesChanged(object sender, EventArgs e)
        {
            try
            {
                // Any exception from Focus is swallowed, so a change of route types never fails
                // because the grid could not take focus.
                RouteRadGridView.Focus();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns an empty list for every column except the one whose Name matches sourceColumn's;
        /// that column gets a row count and the minimum of RouteDistance.
        /// </summary>
        private IEnumerable<AggregateFunction> CreateAggregateFunctions(GridViewColumn column)
        {
            var aggregates = new List<AggregateFunction>();

            if (sourceColumn.Name == column.Name) // hardcoding for column to show the parameters
            {
                aggregates.Add(new CountFunction {Caption = "Number of routes: "});
                aggregates.Add(new MinFunction {Caption = "Shortest route: ", SourceField = "RouteDistance"});
            }

            return aggregates;
        }

        private void RouteRadGridView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Leaves quietly when the DataContext is not a SpecificRouteTypeModel.
            if (!(DataContext is SpecificRouteTypeModel context))
            {
                return;
            }

            // Passes the model's own SelectedRoute back into SelectRoute.
            context.SelectRoute(context.SelectedRoute);
        }

        private void RouteRadGridView_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Right shows the selected row's details and Left hides them; any other key passes
            // through unhandled.
            if (e.Key == Key.Right || e.Key == Key.Left)
            {
                var selectedItem = RouteRadGridView.SelectedItem;
                if (selectedItem == null)
                    return;

                // If no GridViewRow container is found for the selected item, the key is left
                // unhandled.
                if (!(RouteRadGridView.ItemContainerGenerator.ContainerFromItem(selectedItem) is GridViewRow row))
                    return;

                if (e.Key == Key.Right)
                    row.DetailsVisibility = Visibility.Visible;
                if (e.Key == Key.Left)
                    row.DetailsVisibility = Visibility.Collapsed;

                // Marked handled only when an arrow actually changed a row's details.
                e.Handled = true;
            }
        }

        private void RouteViewGrid_OnKeyDown(object sender, KeyEventArgs e)
        {
            // The bitwise test only requires Control to be down, so Ctrl+Shift+F also matches.
            if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                SearchTextBox.Focus();
                return;
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Ctrl+F test as the grid-level handler; other modifiers may also be held.
            if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                SearchTextBox.Focus();
        }

        private void ContentElement_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Same logic as the grid's key handler: Right expands, Left collapses, handled only
            // when a row container exists.
            if (e.Key == Key.Right || e.Key == Key.Left)
            {
                var selectedItem = RouteRadGridView.SelectedItem;
                if (selectedItem == null)
                    return;

                if (!(RouteRadGridView.ItemContainerGenerator.ContainerFromItem(selectedItem) is GridViewRow row))
                    return;

                if (e.Key == Key.Right)
                    row.DetailsVisibility = Visibility.Visible;
                if (e.Key == Key.Left)
                    row.DetailsVisibility = Visibility.Collapsed;

                e.Handled = true;
            }
        }

        private void context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        { 
            // Only a change of AvailableRoutes triggers a restore; other property names are
            // ignored.
            if (e.PropertyName == nameof(SpecificRouteTypeModel.AvailableRoutes))
            {
                if (groupDescriptors != null)
                {
                    // Cleared first so the stored descriptors replace, rather than add to, the
                    // current ones, and are re-added in their stored order.
                    RouteRadGridView.GroupDescriptors.Clear();
                    foreach (var descriptor in groupDescriptors)
                    {
                        RouteRadGridView.GroupDescriptors.Add(descriptor);
                    }
                }

                if (filterDescriptors != null)
                {
                    RouteRadGridView.FilterDescriptors.Clear();
                    foreach (var descriptor in filterDescriptors)
                    {
                        RouteRadGridView.FilterDescriptors.Add(descriptor);
                    }
                }

                if (sortDescriptors != null)
                {
                    RouteRadGridView.SortDescriptors.Clear();
                    foreach (var descriptor in sortDescriptors)
                    {
                        RouteRadGridView.SortDescriptors.Add(descriptor);
                    }
                }
            }
        }

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is SpecificRouteTypeModel context))
            {
                return;
            }

            // The clicked radio button's DataContext is the route; the as cast yields null when it
            // is not an EFlightRoute, and that null is passed on.
            var route = ((RadioButton) e.Source).DataContext as EFlightRoute;
            // SelectedRoute is set before SelectRoute so the model's selection already matches the
            // route being selected.
            context.SelectedRoute = route;

            context.SelectRoute(route);

            e.Handled = true;
        }

        private void ThreeDotsButton_ClickToOpenContextMenu(object sender, RoutedEventArgs e)
        {
            // The row under the click is selected first so the menu commands act on that route.
            ApplyRowSelectionToContextMenu(e.OriginalSource);

            // When the button is not inside a RadGridView, the menu is not opened.
            var gridView = ((FrameworkElement) e.OriginalSource).ParentOfType<RadGridView>();
            if (gridView == null)
                return;

            ForcePositionOfContextMenuForGridView(gridView);
            RadContextMenu.IsOpen = true;
        }

        private void RouteRadGridView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Right-click only selects and positions; IsOpen is not set here.
            ApplyRowSelectionToContextMenu(e.OriginalSource);
            if (sender is RadGridView gridView)
            {
                ForcePositionOfContextMenuForGridView(gridView);
            }
        }

        private void ForcePositionOfContextMenuForGridView(RadGridView gridView)
        {
            var position = Mouse.GetPosition(gridView);
            // With RelativePoint the offsets are the mouse position measured from the grid's
            // top-left, e.g. a click at (120, 45) in the grid gives offsets 120 and 45.
            RadContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
            RadContextMenu.HorizontalOffset = position.X;
            RadContextMenu.VerticalOffset = position.Y;
        }

        private void ApplyRowSelectionToContextMenu(object source)
        {
            // The source is cast to FrameworkElement; a click outside any GridViewRow changes
            // nothing.
            var gridViewRow = ((FrameworkElement) source).ParentOfType<GridViewRow>();
            if (gridViewRow == null)
            {
                return;
            }

            if (DataContext is SpecificRouteTypeModel context && gridViewRow.DataContext is EFlightRoute route)
            {
                context.SelectedRoute = route;
                // Raising CanExecuteChanged makes the four edit commands re-evaluate their enabled
                // state for the newly selected route.
                context.EditRouteCommand.RaiseCanExecuteChanged();
                context.EditRouteFlightLevelCommand.RaiseCanExecuteChanged();
                context.EditSIDCommand.RaiseCanExecuteChanged();
                context.EditSTARCommand.RaiseCanExecuteChanged();
            }
        }

        private void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only a RadWatermarkTextBox sender triggers the delayed search.
            if (sender is RadWatermarkTextBox)
            {
                delayedSearchRoutes.ExecuteSearch();
            }
        }

        private void GroupedByFilterButton_Checked(object sender, RoutedEventArgs e)
        {
	        // Radio grouping keeps a single group level: existing descriptors are cleared before
	        // the new one is added.
	        RouteRadGridView.GroupDescriptors.Clear();

	        var descriptor = new GroupDescriptor();

	        var context = ((RadioButton) sender).DataContext;

	        // When the column has no MemberColumnFilterDescriptor, the descriptor is added without
	        // a Member.
	        if (context is GridViewDataColumn dataColumn && dataColumn.ColumnFilterDescriptor is MemberColumnFilterDescriptor filter)
	        {
		        descriptor.Member = filter.Member;
	        }

	        descriptor.SortDirection = global::System.ComponentModel.ListSortDirection.Ascending;
	        RouteRadGridView.GroupDescriptors.Add(descriptor);
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var context = DataContext as SpecificRouteTypeModel;

            // The checkbox's DataContext is cast to SelectableRouteTypes and its RouteType is
            // passed on as a string.
            var cbDataContext = ((SpecificRouteTypeModel.SelectableRouteTypes)((CheckBox)e.Source).DataContext);

            var param = cbDataContext.RouteType.ToString();
            // Checking goes through the SelectedRouteType setter, while unchecking uses
            // RemoveSelectedRouteTypeCommand.
            context.SelectedRouteType = param;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var context = DataContext as SpecificRouteTypeModel;

            var cbDataContext = ((SpecificRouteTypeModel.SelectableRouteTypes)((CheckBox)e.Source).DataContext); 

            var param = cbDataContext.RouteType.ToString();
            context.RemoveSelectedRouteTypeCommand.Execute(param);
        }

        private void RouteRadGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // The built-in search panel is hidden, yet its SearchText is bound two-way to the
            // external box so typing there searches the grid.
            RouteRadGridView.ShowSearchPanel = false;

            // Searches the grid's visual children; if no panel is found, no binding is made.
            var searchPanel = RouteRadGridView.ChildrenOfType<GridViewSearchPanel>().FirstOrDefault();
            if (searchPanel != null)
            {
                    
                SearchTextBox.SetBinding(TextBox.TextProperty, new Binding("SearchText")
                {
                    Source = searchPanel.DataContext,
                    Mode = BindingMode.TwoWay
                });
            }
        }

        private void GroupedByFilterButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking the radio grouping removes every group level.
            RouteRadGridView.GroupDescriptors.Clear();
        }

        private void GroupByFilterButton_ClearAllClicked(object sender, EventArgs e)
        {
            // Clear all removes every group level regardless of which checkboxes set them.
            RouteRadGridView.GroupDescriptors.Clear();
        }

        private void GroupByFilterButton_CheckBoxChecked(object sender, EventArgs e)
        {
            // Checkbox grouping adds a level per checked column, so levels stack in the order they
            // were checked.
            var descriptor = new GroupDescriptor();

            var context = ((CheckBox)sender).DataContext;

            if (context is GridViewDataColumn dataColumn && dataColumn.ColumnFilterDescriptor is MemberColumnFilterDescriptor filter)
            {
                descriptor.Member = filter.Member;
            }

            descriptor.SortDirection = ListSortDirection.Ascending;
            RouteRadGridView.GroupDescriptors.Add(descriptor);
        }

        private void GroupByFilterButton_CheckBoxUnChecked(object sender, EventArgs e)
        {
            var descriptor = new GroupDescriptor();

            var context = ((CheckBox)sender).DataContext;

            if (context is GridViewDataColumn dataColumn && dataColumn.ColumnFilterDescriptor is MemberColumnFilterDescriptor filter)
            {
                descriptor.Member = filter.Member;
            }

            // Matches by Member; the cast assumes every descriptor is a GroupDescriptor, and
            // SingleOrDefault throws if more than one shares that Member.
            var descrp = RouteRadGridView.GroupDescriptors.SingleOrDefault(d => ((Telerik.Windows.Data.GroupDescriptor)d).Member == descriptor.Member);
            if (descrp != null)
            {
                RouteRadGridView.GroupDescriptors.Remove(descrp);
            }
        }
    }
}
