/*
 * Connects each tab's RadGridView to the DataEditorItemViewModel in the grid's DataContext. Column
 * generation, cell and row validation, committed edits and current-cell changes go to that view
 * model, and its answers are copied back into the Telerik event arguments. A loaded grid also
 * listens for rows the view model inserts, so that each new row is selected and scrolled into
 * view.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelnoTix.DataEditor.ViewModel.DataEditorItems;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SelnoTix.DataEditor.View
{
    /// <summary>
    /// The editor's tabs: each a grid over one data set, whose cell and row validation, edits and
    /// current column go to the tab's view model.
    /// </summary>
    public partial class DataEditorView : UserControl
    {
        public DataEditorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives null when the sender's DataContext is not a DataEditorItemViewModel, so every
        /// handler below uses null-conditional calls and then keeps the grid's defaults.
        /// </summary>
        private static DataEditorItemViewModel ItemOf(object sender)
        {
            return ((FrameworkElement)sender).DataContext as DataEditorItemViewModel;
        }

        /// <summary>
        /// With no view model, null == false is false, so the column is kept.
        /// </summary>
        private void Grid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // The line-number column only orders the rows.
            e.Cancel = e.PropertyName == "LineNumber" && ItemOf(sender)?.IsFirstColumnVisible() == false;
        }

        private void Grid_CellValidating(object sender, GridViewCellValidatingEventArgs e)
        {
            var result = ItemOf(sender)?.ValidateCell(e.Cell.Column?.Header?.ToString(), e.NewValue?.ToString());
            // Valid unless the view model reports failure; a null result (no view model) lets the
            // edit through.
            e.IsValid = result?.IsSuccess != false;
            e.ErrorMessage = result?.ErrorMessage;
        }

        private void Grid_RowValidating(object sender, GridViewRowValidatingEventArgs e)
        {
            var result = ItemOf(sender)?.ValidateRow(e.Row);
            e.IsValid = result?.IsSuccess != false;
            e.ErrorMessage = result?.ErrorMessage;
        }

        private void Grid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var item = ItemOf(sender);
            // Only a committed, not cancelled edit marks the tab dirty; an edit abandoned with
            // Escape leaves IsDirty as it was.
            if (item != null && e.EditAction == DataGridEditAction.Commit && !e.Cancel)
            {
                item.IsDirty = true;
            }
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            // The header is null when there is no current cell.
            ItemOf(sender)?.SetSelectedDataItemDescription(((RadGridView)sender).CurrentCell?.Column?.Header?.ToString());
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var grid = (RadGridView)sender;
            var item = ItemOf(sender);
            if (item == null)
            {
                return;
            }

            item.RowInserted -= OnRowInserted;
            item.RowInserted += OnRowInserted;

            // Captures this grid, so the inserted row is selected in the grid that was loaded.
            void OnRowInserted(object s, RowInsertedEventArgs args)
            {
                // The grid shows DataRowView items over a DataView, so the inserted DataRow must
                // be matched to its view. Nothing happens when ItemsSource is not a DataView or
                // the row is not in it.
                var rowView = (grid.ItemsSource as DataView)?.Cast<DataRowView>().FirstOrDefault(v => v.Row == args.InsertedRow);
                if (rowView != null)
                {
                    grid.SelectedItem = rowView;
                    grid.ScrollIntoView(rowView);
                }
            }
        }
    }
}
