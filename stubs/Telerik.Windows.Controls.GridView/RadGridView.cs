// Stands in for Telerik UI for WPF's RadGridView, on the stock DataGrid: GridView columns, filter /
// sort / group descriptors applied to the items, a search panel, row activation, row details, data
// loaded and selection events.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : DataGrid
    {
        public static readonly new RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(EventHandler<SelectionChangeEventArgs>), typeof(RadGridView));

        public static readonly RoutedEvent RowActivatedEvent = EventManager.RegisterRoutedEvent(
            "RowActivated", RoutingStrategy.Bubble, typeof(EventHandler<RowEventArgs>), typeof(RadGridView));

        /// <summary>
        /// Stored only: this stub draws no group panel, while Telerik's ShowGroupPanel shows the
        /// strip that columns are dragged to in order to group the rows.
        /// </summary>
        public static readonly DependencyProperty ShowGroupPanelProperty = DependencyProperty.Register(
            "ShowGroupPanel", typeof(bool), typeof(RadGridView), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowSearchPanelProperty = DependencyProperty.Register(
            "ShowSearchPanel", typeof(bool), typeof(RadGridView), new PropertyMetadata(false, (d, e) =>
                ((RadGridView)d).m_SearchPanel.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        /// <summary>
        /// Top and Bottom both only turn on CanUserAddRows, so the DataGrid's new-item row sits at
        /// the end either way; Telerik puts it above the rows for Top.
        /// </summary>
        public static readonly DependencyProperty NewRowPositionProperty = DependencyProperty.Register(
            "NewRowPosition", typeof(GridViewNewRowPosition), typeof(RadGridView), new PropertyMetadata(GridViewNewRowPosition.None, (d, e) =>
                ((RadGridView)d).CanUserAddRows = (GridViewNewRowPosition)e.NewValue != GridViewNewRowPosition.None));

        private readonly GridViewSearchPanel m_SearchPanel = new GridViewSearchPanel { Visibility = Visibility.Collapsed };
        private readonly GridViewSearchViewModel m_Search = new GridViewSearchViewModel();
        private bool m_SyncingColumns;
        private bool m_DataLoadedPending;

        public RadGridView()
        {
            m_Columns = new GridViewColumnCollection();
            m_Columns.CollectionChanged += Columns_CollectionChanged;
            base.Columns.CollectionChanged += BaseColumns_CollectionChanged;
            FilterDescriptors = new FilterDescriptorCollection();
            FilterDescriptors.CollectionChanged += (s, e) => ApplyFilter();
            SortDescriptors = new SortDescriptorCollection();
            SortDescriptors.CollectionChanged += (s, e) => ApplySort();
            GroupDescriptors = new GroupDescriptorCollection();
            GroupDescriptors.CollectionChanged += (s, e) => ApplyGroups();
            CanUserAddRows = false;
            m_SearchPanel.DataContext = m_Search;
            m_Search.PropertyChanged += (s, e) => ApplyFilter();
            var header = new FrameworkElementFactory(typeof(TextBlock));
            header.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            header.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
            GroupStyle.Add(new GroupStyle { HeaderTemplate = new DataTemplate { VisualTree = header } });
        }

        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        /// <summary>Raised on a double click on a row; a handler may mark it handled.</summary>
        public event EventHandler<RowEventArgs> RowActivated
        {
            add { AddHandler(RowActivatedEvent, value); }
            remove { RemoveHandler(RowActivatedEvent, value); }
        }

        public new event EventHandler<GridViewRowDetailsEventArgs> RowDetailsVisibilityChanged;

        /// <summary>Raised once the items of a new source (or a new filter) are in place.</summary>
        public event EventHandler<EventArgs> DataLoaded;

        private readonly GridViewColumnCollection m_Columns;

        /// <summary>The grid's columns; setting it replaces them with the given ones.</summary>
        public event EventHandler<GridViewCellValidatingEventArgs> CellValidating;

        public event EventHandler<GridViewRowValidatingEventArgs> RowValidating;

        public new GridViewColumnCollection Columns
        {
            get { return m_Columns; }
            set
            {
                if (value == m_Columns) return;
                m_Columns.Clear();
                foreach (GridViewColumn column in value) m_Columns.Add(column);
            }
        }

        public FilterDescriptorCollection FilterDescriptors { get; private set; }

        public SortDescriptorCollection SortDescriptors { get; private set; }

        public GroupDescriptorCollection GroupDescriptors { get; private set; }

        public bool ShowGroupPanel
        {
            get { return (bool)GetValue(ShowGroupPanelProperty); }
            set { SetValue(ShowGroupPanelProperty, value); }
        }

        public bool ShowSearchPanel
        {
            get { return (bool)GetValue(ShowSearchPanelProperty); }
            set { SetValue(ShowSearchPanelProperty, value); }
        }

        public GridViewNewRowPosition NewRowPosition
        {
            get { return (GridViewNewRowPosition)GetValue(NewRowPositionProperty); }
            set { SetValue(NewRowPositionProperty, value); }
        }

        /// <summary>The current cell, or null when there is none.</summary>
        public new GridViewCell CurrentCell
        {
            get
            {
                // Each read builds a new cell object, not the visual cell that Telerik's
                // CurrentCell returns.
                DataGridCellInfo info = base.CurrentCell;
                if (!info.IsValid) return null;
                return new GridViewCell(info.Column as GridViewColumn, ItemContainerGenerator.ContainerFromItem(info.Item) as GridViewRowItem);
            }
        }

        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (m_SyncingColumns) return;
            m_SyncingColumns = true;
            try
            {
                if (e.OldItems != null)
                    foreach (GridViewColumn column in e.OldItems) base.Columns.Remove(column);
                if (e.Action == NotifyCollectionChangedAction.Reset)
                    foreach (DataGridColumn column in base.Columns.OfType<GridViewColumn>().ToList()) base.Columns.Remove(column);
                foreach (GridViewColumn column in Columns)
                {
                    if (!base.Columns.Contains(column)) base.Columns.Insert(Math.Min(Columns.IndexOf(column), base.Columns.Count), column);
                    if (column.ColumnFilterDescriptor != null)
                    {
                        column.ColumnFilterDescriptor.Changed -= ColumnFilter_Changed;
                        column.ColumnFilterDescriptor.Changed += ColumnFilter_Changed;
                    }
                }
            }
            finally { m_SyncingColumns = false; }
        }

        private void BaseColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (m_SyncingColumns) return;
            m_SyncingColumns = true;
            try
            {
                // Columns the DataGrid adds or drops itself (generated ones) are mirrored.
                if (e.OldItems != null)
                    foreach (GridViewColumn column in e.OldItems.OfType<GridViewColumn>()) Columns.Remove(column);
                if (e.Action == NotifyCollectionChangedAction.Reset) Columns.Clear();
                foreach (GridViewColumn column in base.Columns.OfType<GridViewColumn>().Where(c => !Columns.Contains(c)))
                {
                    Columns.Add(column);
                    if (column.ColumnFilterDescriptor != null) column.ColumnFilterDescriptor.Changed += ColumnFilter_Changed;
                }
            }
            finally { m_SyncingColumns = false; }
        }

        private void ColumnFilter_Changed(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        protected override void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column = new GridViewDataColumn
            {
                Header = e.PropertyName,
                DataMemberBinding = new Binding(e.PropertyName),
                IsReadOnly = e.Column.IsReadOnly,
            };
            base.OnAutoGeneratingColumn(e);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The search panel is put above the grid's own content.
            if (VisualTreeHelper_GetChild() is Border border && border.Child != null && !(border.Child is DockPanel))
            {
                UIElement content = border.Child;
                border.Child = null;
                var panel = new DockPanel();
                (m_SearchPanel.Parent as Panel)?.Children.Remove(m_SearchPanel);
                DockPanel.SetDock(m_SearchPanel, Dock.Top);
                panel.Children.Add(m_SearchPanel);
                panel.Children.Add(content);
                border.Child = panel;
            }
        }

        private DependencyObject VisualTreeHelper_GetChild()
        {
            return System.Windows.Media.VisualTreeHelper.GetChildrenCount(this) > 0 ? System.Windows.Media.VisualTreeHelper.GetChild(this, 0) : null;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            ApplySort();
            ApplyGroups();
            ApplyFilter();
            RaiseDataLoaded();
        }

        private void RaiseDataLoaded()
        {
            if (m_DataLoadedPending) return;
            m_DataLoadedPending = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                m_DataLoadedPending = false;
                DataLoaded?.Invoke(this, EventArgs.Empty);
            }), DispatcherPriority.Loaded);
        }

        /// <summary>A collection view refuses a new filter, sort or grouping while a row is being edited.</summary>
        private void EndEdit()
        {
            if (Items is IEditableCollectionView view && (view.IsAddingNew || view.IsEditingItem) && !CommitEdit(DataGridEditingUnit.Row, true))
                CancelEdit(DataGridEditingUnit.Row);
        }

        private void ApplyFilter()
        {
            if (!Items.CanFilter) return;
            EndEdit();
            IColumnFilterDescriptor[] columnFilters = Columns.Select(c => c.ColumnFilterDescriptor).Where(f => f != null && f.IsActive).ToArray();
            string search = m_Search.SearchText;
            if (FilterDescriptors.Count == 0 && columnFilters.Length == 0 && string.IsNullOrEmpty(search))
            {
                if (Items.Filter != null) Items.Filter = null;
            }
            else
            {
                Items.Filter = item => FilterDescriptors.All(f => f.SatisfiesFilter(item))
                                       && columnFilters.All(f => f.SatisfiesFilter(item))
                                       && (string.IsNullOrEmpty(search) || MatchesSearch(item, search));
            }
            RaiseDataLoaded();
        }

        /// <summary>Whether any data column shows a value containing every word of the search.</summary>
        private bool MatchesSearch(object item, string search)
        {
            string[] values = Columns.OfType<GridViewDataColumn>()
                                     .Select(c => Convert.ToString(c.GetValueForItem(item), CultureInfo.CurrentCulture) ?? string.Empty).ToArray();
            return search.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                         .All(word => values.Any(v => v.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0));
        }

        private void ApplySort()
        {
            if (!Items.CanSort) return;
            EndEdit();
            Items.SortDescriptions.Clear();
            foreach (ISortDescriptor descriptor in SortDescriptors)
                Items.SortDescriptions.Add(new SortDescription(descriptor.Member, descriptor.SortDirection));
        }

        private void ApplyGroups()
        {
            if (!Items.CanGroup) return;
            EndEdit();
            Items.GroupDescriptions.Clear();
            foreach (IGroupDescriptor descriptor in GroupDescriptors)
                Items.GroupDescriptions.Add(descriptor.CreateGroupDescription());
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            RaiseEvent(new SelectionChangeEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems));
        }

        /// <summary>
        /// Only a double click raises RowActivated here; Telerik also raises it when Enter is
        /// pressed on a row.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GridViewRow row = (e.OriginalSource as DependencyObject)?.ParentOfType<GridViewRow>();
            if (row != null) RaiseEvent(new RowEventArgs(RowActivatedEvent, row));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // A key in a cell goes first to its column's KeyDown handlers.
            (base.CurrentColumn as GridViewColumn)?.OnKeyDown(this, e);
            if (!e.Handled) base.OnKeyDown(e);
        }

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit && CellValidating != null && e.Column is GridViewColumn column)
            {
                // NewValue is the editor's text only when the editor is a TextBox and null for any
                // other editor, where Telerik passes the editor's value.
                var args = new GridViewCellValidatingEventArgs(new GridViewCell(column, e.Row as GridViewRowItem), (e.EditingElement as TextBox)?.Text);
                CellValidating(this, args);
                e.Cancel = !args.IsValid;
                // The message stays on the editing element as its tool tip until the value is valid.
                e.EditingElement.ToolTip = args.IsValid ? null : args.ErrorMessage;
            }
            base.OnCellEditEnding(e);
        }

        protected override void OnRowEditEnding(DataGridRowEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit && RowValidating != null && e.Row is GridViewRowItem row)
            {
                var args = new GridViewRowValidatingEventArgs(row);
                RowValidating(this, args);
                e.Cancel = !args.IsValid;
                row.ToolTip = args.IsValid ? null : args.ErrorMessage;
            }
            base.OnRowEditEnding(e);
        }

        protected override void OnRowDetailsVisibilityChanged(DataGridRowDetailsEventArgs e)
        {
            base.OnRowDetailsVisibilityChanged(e);
            RowDetailsVisibilityChanged?.Invoke(this, new GridViewRowDetailsEventArgs(e.Row as GridViewRow, e.DetailsElement, e.Row.DetailsVisibility));
        }
    }
}
