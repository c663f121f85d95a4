// Stands in for Janus.Windows.GridEX: the grid on the stock DataGridView, bound to its DataSource
// (a column per property); FormattingRow is raised for each bound row when the data is (re)bound,
// and the row style it sets colours the row; SelectedItems give the selected rows and their
// bound objects. The design-time layout string is kept, not interpreted.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public enum InheritableBoolean { Default, True, False }

	public enum VisualStyle { Standard, Office2003, Office2007, Office2010 }

	public enum RowType { Record, GroupHeader, NewRecord }

	public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

	public class RowLoadEventArgs : System.EventArgs
	{
		public RowLoadEventArgs(GridEXRow row) { Row = row; }

		public GridEXRow Row { get; }
	}

	public class GridEXFormatStyle
	{
		public Color BackColor { get; set; }
	}

	public class GridEXLayout
	{
		public string LayoutString { get; set; }
	}

	public class GridEXDropDown
	{
	}

	public class GridEXColumn
	{
		public GridEXDropDown DropDown { get; set; }
	}

	public class GridEXCell
	{
		internal GridEXCell(GridEXColumn column) { Column = column; }

		public GridEXColumn Column { get; }
	}

	public class GridEXRow
	{
		private readonly DataGridViewRow row;

		internal GridEXRow(GridEX grid, DataGridViewRow row)
		{
			this.row = row;
			Cells = grid.Columns.Cast<DataGridViewColumn>().Select(c => new GridEXCell(grid.ColumnOf(c))).ToList();
		}

		public object DataRow => row.DataBoundItem;
		public RowType RowType => row.IsNewRow ? RowType.NewRecord : RowType.Record;
		public List<GridEXCell> Cells { get; }

		public GridEXFormatStyle RowStyle
		{
			get => new GridEXFormatStyle { BackColor = row.DefaultCellStyle.BackColor };
			set => row.DefaultCellStyle.BackColor = value.BackColor;
		}
	}

	public class GridEXSelectedItem
	{
		private readonly GridEXRow row;

		internal GridEXSelectedItem(GridEXRow row) { this.row = row; }

		public GridEXRow GetRow() => row;
	}

	/// <summary>The drop-downs of the layout, by index; one asked for is made on first use.</summary>
	public class GridEXDropDownCollection
	{
		private readonly List<GridEXDropDown> dropDowns = new List<GridEXDropDown>();

		public GridEXDropDown this[int index]
		{
			get
			{
				while (dropDowns.Count <= index) dropDowns.Add(new GridEXDropDown());
				return dropDowns[index];
			}
		}
	}

	public class GridEX : DataGridView
	{
		private readonly Dictionary<DataGridViewColumn, GridEXColumn> columns = new Dictionary<DataGridViewColumn, GridEXColumn>();

		public GridEX()
		{
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			AllowUserToAddRows = false;
			ReadOnly = true;
		}

		public event RowLoadEventHandler FormattingRow;

		public bool AllowColumnDrag { get => AllowUserToOrderColumns; set => AllowUserToOrderColumns = value; }
		public InheritableBoolean AllowEdit { get => ReadOnly ? InheritableBoolean.False : InheritableBoolean.True; set => ReadOnly = value == InheritableBoolean.False; }
		public bool AlternatingColors { get; set; }
		public GridEXFormatStyle AlternatingRowFormatStyle { get; } = new GridEXFormatStyle();
		public bool ColumnAutoResize { get => AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill; set => AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
		public InheritableBoolean ColumnHeaders { get => ColumnHeadersVisible ? InheritableBoolean.True : InheritableBoolean.False; set => ColumnHeadersVisible = value != InheritableBoolean.False; }
		public bool DelayEditionOnClick { get; set; }
		public GridEXLayout DesignTimeLayout { get; set; }
		/// <summary>
		/// GroupByBoxVisible is only stored, and no group-by box is ever shown, unlike Janus, where
		/// it shows or hides the box above the grid.
		/// </summary>
		public bool GroupByBoxVisible { get; set; }
		/// <summary>
		/// VisualStyle is only stored, and the stock DataGridView look is drawn whatever style is
		/// set, unlike Janus, which draws the chosen style.
		/// </summary>
		public VisualStyle VisualStyle { get; set; }
		public GridEXDropDownCollection DropDowns { get; } = new GridEXDropDownCollection();

		public List<GridEXSelectedItem> SelectedItems =>
			SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => new GridEXSelectedItem(new GridEXRow(this, r))).ToList();

		internal GridEXColumn ColumnOf(DataGridViewColumn column)
		{
			if (!columns.TryGetValue(column, out var wrapper)) columns[column] = wrapper = new GridEXColumn();
			return wrapper;
		}

		/// <summary>Reads the rows again from the data source.</summary>
		public void Refetch()
		{
			if (DataSource is BindingSource source) source.ResetBindings(false);
			else OnDataBindingComplete(new DataGridViewBindingCompleteEventArgs(System.ComponentModel.ListChangedType.Reset));
		}

		protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
		{
			base.OnDataBindingComplete(e);
			if (AlternatingColors) AlternatingRowsDefaultCellStyle.BackColor = AlternatingRowFormatStyle.BackColor;
			foreach (DataGridViewRow row in Rows)
				FormattingRow?.Invoke(this, new RowLoadEventArgs(new GridEXRow(this, row)));
		}
	}
}
