// Stands in for Telerik UI for WPF's grid columns: GridViewColumn (a cell template column) and
// GridViewDataColumn (shows and edits the member its DataMemberBinding names), on DataGrid columns.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    [RuntimeNameProperty("Name")]
    public class GridViewColumn : DataGridTemplateColumn
    {
        private string m_UniqueName;

        public string Name { get; set; }

        /// <summary>The column's key: as set, else its member path, else its header text.</summary>
        public string UniqueName
        {
            get { return m_UniqueName ?? DefaultUniqueName ?? Name ?? Header as string; }
            set { m_UniqueName = value; }
        }

        protected virtual string DefaultUniqueName { get { return null; } }

        /// <summary>The column's own filter; null for a column without a member.</summary>
        public virtual IColumnFilterDescriptor ColumnFilterDescriptor { get { return null; } }

        /// <summary>Raised for a key pressed in one of this column's cells.</summary>
        public event KeyEventHandler KeyDown;

        internal void OnKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(sender, e);
        }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public static readonly DependencyProperty DataMemberBindingProperty = DependencyProperty.Register(
            "DataMemberBinding", typeof(BindingBase), typeof(GridViewDataColumn), new PropertyMetadata(null, (d, e) =>
            {
                var column = (GridViewDataColumn)d;
                string path = column.MemberPath;
                if (string.IsNullOrEmpty(column.SortMemberPath)) column.SortMemberPath = path;
                column.ClipboardContentBinding = (BindingBase)e.NewValue;
                column.m_Filter = path == null ? null : new MemberColumnFilterDescriptor(column, path);
            }));

        private MemberColumnFilterDescriptor m_Filter;

        public BindingBase DataMemberBinding
        {
            get { return (BindingBase)GetValue(DataMemberBindingProperty); }
            set { SetValue(DataMemberBindingProperty, value); }
        }

        /// <summary>The property path of DataMemberBinding.</summary>
        public string MemberPath
        {
            get { return (DataMemberBinding as Binding)?.Path?.Path; }
        }

        protected override string DefaultUniqueName { get { return MemberPath; } }

        public override IColumnFilterDescriptor ColumnFilterDescriptor { get { return m_Filter; } }

        /// <summary>The member's value on one item.</summary>
        public object GetValueForItem(object item)
        {
            return MemberAccess.GetValue(item, MemberPath);
        }

        /// <summary>
        /// The cell always shows the member as text in a TextBlock, and the editor built below is
        /// always a TextBox; Telerik's GridViewDataColumn picks both by the member's type, for
        /// example a check box for a bool.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate != null || CellTemplateSelector != null || DataMemberBinding == null)
                return base.GenerateElement(cell, dataItem);
            var text = new TextBlock { Margin = new Thickness(2, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            BindingOperations.SetBinding(text, TextBlock.TextProperty, DataMemberBinding);
            return text;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            if (CellEditingTemplate != null || CellEditingTemplateSelector != null || DataMemberBinding == null)
                return base.GenerateEditingElement(cell, dataItem);
            if (dataItem != null && MemberAccess.IsReadOnly(dataItem, MemberPath))
                return GenerateElement(cell, dataItem);
            var box = new TextBox { BorderThickness = new Thickness(0), Padding = new Thickness(0) };
            BindingOperations.SetBinding(box, TextBox.TextProperty, DataMemberBinding);
            return box;
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            if (editingElement is TextBox box)
            {
                box.Focus();
                box.SelectAll();
                return box.Text;
            }
            return base.PrepareCellForEdit(editingElement, editingEventArgs);
        }

        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            if (editingElement is TextBox box)
            {
                BindingOperations.GetBindingExpressionBase(box, TextBox.TextProperty)?.UpdateSource();
                return !Validation.GetHasError(box);
            }
            return base.CommitCellEdit(editingElement);
        }

        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            if (editingElement is TextBox box)
                BindingOperations.GetBindingExpressionBase(box, TextBox.TextProperty)?.UpdateTarget();
            else
                base.CancelCellEdit(editingElement, uneditedValue);
        }
    }

    public class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
    }
}
