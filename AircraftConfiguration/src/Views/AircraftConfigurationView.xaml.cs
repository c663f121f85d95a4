/*
 * Code-behind for the aircraft grid. Activating a row is blocked when the selected aircraft's user
 * lacks the PERSPECTIVE_TABLES right. A right-click or a button click inside a row first selects
 * that row, and the button also opens the grid's context menu. When the grid gains focus, the
 * selected aircraft is pushed to the view model. Each change of the search text starts a delayed
 * grid search, which reads the search box text at the moment it runs.
 */
using System.Windows.Controls;
using CErrorController;
using AircraftConfiguration.DataAccess;
using AircraftConfiguration.ViewModels;
using SelnoTix.UIUtilities;
using SelnoTix.Domain.Configurations.UserRights;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;

namespace AircraftConfiguration.Views
{
    public partial class AircraftConfigurationView
    {
        private readonly RadGridDelayedSearch _delayedSearchAircraft;

        #region Construction
        public AircraftConfigurationView()
        {
            InitializeComponent();
            // Removing the handler before adding it keeps it attached exactly once.
            AircraftGrid.RowActivated -= AircraftGrid_RowActivated;
            AircraftGrid.RowActivated += AircraftGrid_RowActivated;

            // The text is supplied through a lambda, so each search reads the box's current text
            // rather than a copy captured at construction.
            _delayedSearchAircraft = new RadGridDelayedSearch(
                AircraftGrid, 
                () => SearchTextBox.CurrentText);
        }

        #endregion

        private void AircraftGrid_RowActivated(object sender, Telerik.Windows.Controls.GridView.RowEventArgs e)
        {
            var selectedItem = AircraftGrid.SelectedItem as IAircraftInfoData;

            // if there is a selected grid item
            if (selectedItem != null)
                // if the current user does not have edit rights, cancel the activation
                if (!MUserRightsManager.Instance.IsRight(selectedItem.User.UserName.UserName, selectedItem.User.Password, EUserRightType.PERSPECTIVE_TABLES))
                {
                    // Marking the event handled cancels the activation, so the row is not opened
                    // for editing; the notice is sent at Debug level.
                    e.Handled = true;
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Debug, "You don't have the necessary rights to edit this aircraft");
                }
        }

        #region UserHandling

        private void RadGridView_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var originalSource = e.OriginalSource as System.Windows.FrameworkElement;
            SelectParentRow(originalSource);
        }

        private void ButtonBase_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var originalSource = e.OriginalSource as System.Windows.FrameworkElement;
            SelectParentRow(originalSource);

            if (originalSource != null)
            {
                // The menu is anchored to the grid only when the click source is a
                // FrameworkElement, but it opens in every case.
                GridViewContextMenu.PlacementTarget = AircraftGrid;
            }

            GridViewContextMenu.IsOpen = true;
        }

        private void SelectParentRow(System.Windows.FrameworkElement element)
        {
            // Only clicks on a Button or a TextBlock are walked up to their row; a null element or
            // any other source leaves the selection unchanged.
            if (element is Button || element is TextBlock)
            {
                var row = element.ParentOfType<Telerik.Windows.Controls.GridView.GridViewRow>();
                if (row != null)
                    row.IsSelected = true;
            }
        }

        #endregion

        private void AircraftGrid_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var item = AircraftGrid.SelectedItem as IAircraftInfoData;
            // The DataContext must be an AircraftConfigurationViewModel, otherwise the cast
            // throws; nothing is sent when no aircraft is selected.
            if (item != null)
            {
                ((AircraftConfigurationViewModel)DataContext).GetAircraftInfoDataToAircraftViewerViewModel(item);
            }
        }

        private void SearchTextBox_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            var source = sender as RadWatermarkTextBox;
            // The search runs only when the sender is a RadWatermarkTextBox.
            if (source != null)
            {
                _delayedSearchAircraft.ExecuteSearch();
            }
        }
    }
}
