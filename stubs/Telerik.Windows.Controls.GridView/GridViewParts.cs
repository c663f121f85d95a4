// Stands in for Telerik UI for WPF's Telerik.Windows.Controls.GridView: rows, cells, event arguments,
// the search panel and the column filter descriptors of RadGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    public enum GridViewNewRowPosition
    {
        None,
        Top,
        Bottom,
    }

    /// <summary>A row of a RadGridView; Cells lists one cell per grid column.</summary>
    public class GridViewRowItem : DataGridRow
    {
        /// <summary>
        /// Each read builds new plain GridViewCell objects that are not elements of the row, so two
        /// reads never give the same instances; in Telerik the cells are the row's own visual
        /// elements.
        /// </summary>
        public IList<GridViewCellBase> Cells
        {
            get
            {
                var grid = ItemsControl.ItemsControlFromItemContainer(this) as DataGrid;
                if (grid == null) return new List<GridViewCellBase>();
                return grid.Columns.OfType<GridViewColumn>().Select(c => (GridViewCellBase)new GridViewCell(c, this)).ToList();
            }
        }
    }

    public class GridViewRow : GridViewRowItem
    {
    }

    public abstract class GridViewCellBase
    {
        protected GridViewCellBase(GridViewColumn column, GridViewRowItem parentRow)
        {
            Column = column;
            ParentRow = parentRow;
        }

        public GridViewColumn Column { get; private set; }

        public GridViewRowItem ParentRow { get; private set; }
    }

    /// <summary>A data cell: the column's member on the row's item.</summary>
    public class GridViewCell : GridViewCellBase
    {
        public GridViewCell(GridViewColumn column, GridViewRowItem parentRow) : base(column, parentRow) { }

        public object Value
        {
            get
            {
                return Column is GridViewDataColumn data && ParentRow != null ? data.GetValueForItem(ParentRow.Item) : null;
            }
        }
    }

    public class RowEventArgs : RadRoutedEventArgs
    {
        public RowEventArgs(RoutedEvent routedEvent, GridViewRowItem row) : base(routedEvent, row)
        {
            Row = row;
        }

        public GridViewRowItem Row { get; private set; }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((EventHandler<RowEventArgs>)genericHandler)(genericTarget, this);
        }
    }

    /// <summary>A cell edit about to be committed; a handler clearing IsValid keeps the cell in edit.</summary>
    public class GridViewCellValidatingEventArgs : EventArgs
    {
        public GridViewCellValidatingEventArgs(GridViewCell cell, object newValue)
        {
            Cell = cell;
            NewValue = newValue;
        }

        public GridViewCell Cell { get; private set; }

        public object NewValue { get; private set; }

        public bool IsValid { get; set; } = true;

        public string ErrorMessage { get; set; }
    }

    /// <summary>A row edit about to be committed; a handler clearing IsValid keeps the row in edit.</summary>
    public class GridViewRowValidatingEventArgs : EventArgs
    {
        public GridViewRowValidatingEventArgs(GridViewRowItem row)
        {
            Row = row;
        }

        public GridViewRowItem Row { get; private set; }

        public bool IsValid { get; set; } = true;

        public string ErrorMessage { get; set; }
    }

    public class GridViewRowDetailsEventArgs : EventArgs
    {
        public GridViewRowDetailsEventArgs(GridViewRow row, FrameworkElement detailsElement, Visibility? visibility)
        {
            Row = row;
            DetailsElement = detailsElement;
            Visibility = visibility;
        }

        public GridViewRow Row { get; private set; }

        public FrameworkElement DetailsElement { get; private set; }

        public Visibility? Visibility { get; private set; }
    }

    /// <summary>The search box above a grid; its DataContext's SearchText filters the rows.</summary>
    public class GridViewSearchPanel : ContentControl
    {
        public GridViewSearchPanel()
        {
            var box = new TextBox { Margin = new Thickness(0, 0, 0, 2) };
            box.SetBinding(TextBox.TextProperty, new Binding("SearchText") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Content = box;
        }
    }

    /// <summary>The search state of a grid.</summary>
    public class GridViewSearchViewModel : INotifyPropertyChanged
    {
        private string m_SearchText;

        public event PropertyChangedEventHandler PropertyChanged;

        public string SearchText
        {
            get { return m_SearchText; }
            set
            {
                if (m_SearchText == value) return;
                m_SearchText = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SearchText)));
            }
        }
    }

    /// <summary>
    /// Has no DistinctFilter, unlike Telerik's IColumnFilterDescriptor, so a column here filters
    /// only by the two conditions of its FieldFilter.
    /// </summary>
    public interface IColumnFilterDescriptor : IFilterDescriptor
    {
        GridViewColumn Column { get; }

        bool IsActive { get; }

        FieldFilterDescriptor FieldFilter { get; }

        event EventHandler Changed;

        void SuspendNotifications();

        void ResumeNotifications();
    }

    /// <summary>Two conditions on a column's member, joined by LogicalOperator.</summary>
    public class FieldFilterDescriptor
    {
        public FieldFilterDescriptor(string member)
        {
            Filter1 = new FilterDescriptor { Member = member };
            Filter2 = new FilterDescriptor { Member = member };
        }

        public FilterCompositionLogicalOperator LogicalOperator { get; set; }

        public FilterDescriptor Filter1 { get; private set; }

        public FilterDescriptor Filter2 { get; private set; }
    }

    /// <summary>The filter of a column with a member: active while either condition has a value.</summary>
    public class MemberColumnFilterDescriptor : IColumnFilterDescriptor
    {
        public MemberColumnFilterDescriptor(GridViewColumn column, string member)
        {
            Column = column;
            Member = member;
            FieldFilter = new FieldFilterDescriptor(member);
            FieldFilter.Filter1.PropertyChanged += (s, e) => OnChanged();
            FieldFilter.Filter2.PropertyChanged += (s, e) => OnChanged();
        }

        public event EventHandler Changed;

        private int m_Suspended;
        private bool m_ChangedWhileSuspended;

        /// <summary>Holds Changed back until ResumeNotifications, which raises it once if anything changed.</summary>
        public void SuspendNotifications() { m_Suspended++; }

        public void ResumeNotifications()
        {
            if (m_Suspended > 0 && --m_Suspended == 0 && m_ChangedWhileSuspended)
            {
                m_ChangedWhileSuspended = false;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnChanged()
        {
            if (m_Suspended > 0) m_ChangedWhileSuspended = true;
            else Changed?.Invoke(this, EventArgs.Empty);
        }

        public GridViewColumn Column { get; private set; }

        public string Member { get; private set; }

        public FieldFilterDescriptor FieldFilter { get; private set; }

        public bool IsActive
        {
            get { return FieldFilter.Filter1.IsActive || FieldFilter.Filter2.IsActive; }
        }

        public bool SatisfiesFilter(object item)
        {
            FilterDescriptor first = FieldFilter.Filter1, second = FieldFilter.Filter2;
            if (!first.IsActive || !second.IsActive) return first.SatisfiesFilter(item) && second.SatisfiesFilter(item);
            return FieldFilter.LogicalOperator == FilterCompositionLogicalOperator.And
                ? first.SatisfiesFilter(item) && second.SatisfiesFilter(item)
                : first.SatisfiesFilter(item) || second.SatisfiesFilter(item);
        }
    }
}
