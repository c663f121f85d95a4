using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FastRouting
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmAirwayInfo : frmBase
    {
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private IContainer components;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAirwayInfo));
            this.cmbAwyId = new System.Windows.Forms.ComboBox();
            this.cmbAwyId.SelectedValueChanged += new System.EventHandler(cmbAwyId_SelectedValueChanged);
            this.cmbAwyId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(cmbAwyId_KeyPress);
            this.Label1 = new System.Windows.Forms.Label();
            this.btnDraw = new System.Windows.Forms.Button();
            this.btnDraw.Click += new System.EventHandler(btnDraw_Click);
            this.AirwayDataGridView = new System.Windows.Forms.DataGridView();
            this.AirwayDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(AirwayDataGridView_CellDoubleClick);
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.From = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.To = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FromFIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToFIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Min_FL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Min_FL_Reverse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max_Fl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OneWay = new System.Windows.Forms.DataGridViewImageColumn();
            this.RADString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataSet1 = new System.Data.DataSet();
            this.AWYTable = new System.Data.DataTable();
            this.IdDataColumn = new System.Data.DataColumn();
            this.FromDataColumn = new System.Data.DataColumn();
            this.ToDataColumn = new System.Data.DataColumn();
            this.FromFIRDataColumn = new System.Data.DataColumn();
            this.ToFIRDataColumn = new System.Data.DataColumn();
            this.MinFLDataColumn = new System.Data.DataColumn();
            this.MinFLReverseDataColumn = new System.Data.DataColumn();
            this.MaxFLDataColumn = new System.Data.DataColumn();
            this.OneWayDataColumn = new System.Data.DataColumn();
            this.RADStringDataColumn = new System.Data.DataColumn();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabControl1.SelectedIndexChanged += new System.EventHandler(TabControl1_SelectedIndexChanged);
            this.TabSegments = new System.Windows.Forms.TabPage();
            this.SplitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FromPtDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToPtDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MinDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValidFromDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValidToDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)this.AirwayDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.DataSet1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.AWYTable).BeginInit();
            this.TabControl1.SuspendLayout();
            this.TabSegments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer1).BeginInit();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbAwyId
            // 
            this.cmbAwyId.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbAwyId.Location = new System.Drawing.Point(144, 16);
            this.cmbAwyId.Name = "cmbAwyId";
            this.cmbAwyId.Size = new System.Drawing.Size(121, 21);
            this.cmbAwyId.TabIndex = 1;
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 22);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(100, 21);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "Airway ID";
            // 
            // btnDraw
            // 
            this.btnDraw.Location = new System.Drawing.Point(317, 17);
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new System.Drawing.Size(75, 23);
            this.btnDraw.TabIndex = 3;
            this.btnDraw.Text = "Draw";
            this.btnDraw.UseVisualStyleBackColor = true;
            // 
            // AirwayDataGridView
            // 
            this.AirwayDataGridView.AllowUserToAddRows = false;
            this.AirwayDataGridView.AllowUserToDeleteRows = false;
            this.AirwayDataGridView.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.AirwayDataGridView.AutoGenerateColumns = false;
            this.AirwayDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AirwayDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.Id, this.From, this.To, this.FromFIR, this.ToFIR, this.Min_FL, this.Max_Fl, this.OneWay, this.RADString });
            this.AirwayDataGridView.DataMember = "AWYTable";
            this.AirwayDataGridView.DataSource = this.DataSet1;
            this.AirwayDataGridView.Location = new System.Drawing.Point(6, 6);
            this.AirwayDataGridView.Name = "AirwayDataGridView";
            this.AirwayDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.AirwayDataGridView.RowHeadersVisible = false;
            this.AirwayDataGridView.Size = new System.Drawing.Size(651, 334);
            this.AirwayDataGridView.TabIndex = 4;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Width = 70;
            this.Id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // From
            // 
            this.From.DataPropertyName = "From";
            this.From.HeaderText = "From";
            this.From.Name = "From";
            this.From.ReadOnly = true;
            this.From.Width = 80;
            this.From.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // To
            // 
            this.To.DataPropertyName = "To";
            this.To.HeaderText = "To";
            this.To.Name = "To";
            this.To.ReadOnly = true;
            this.To.Width = 80;
            this.To.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FromFIR
            // 
            this.FromFIR.DataPropertyName = "FromFIR";
            this.FromFIR.HeaderText = "FromFIR";
            this.FromFIR.Name = "FromFIR";
            this.FromFIR.ReadOnly = true;
            this.FromFIR.Width = 50;
            this.FromFIR.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ToFIR
            // 
            this.ToFIR.DataPropertyName = "ToFIR";
            this.ToFIR.HeaderText = "ToFIR";
            this.ToFIR.Name = "ToFIR";
            this.ToFIR.ReadOnly = true;
            this.ToFIR.Width = 50;
            this.ToFIR.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Min_FL
            // 
            this.Min_FL.DataPropertyName = "MinFL";
            this.Min_FL.HeaderText = "Min Alt/FL";
            this.Min_FL.Name = "Min_FL";
            this.Min_FL.ReadOnly = true;
            this.Min_FL.Width = 85;
            this.Min_FL.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Min_FL_Reverse
            // 
            this.Min_FL_Reverse.DataPropertyName = "MinFLReverse";
            this.Min_FL_Reverse.HeaderText = "Min FL Rev";
            this.Min_FL_Reverse.Name = "Min_FL_Reverse";
            this.Min_FL_Reverse.ReadOnly = true;
            this.Min_FL_Reverse.Width = 80;
            this.Min_FL_Reverse.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Max_Fl
            // 
            this.Max_Fl.DataPropertyName = "MaxFL";
            this.Max_Fl.HeaderText = "Max FL";
            this.Max_Fl.Name = "Max_Fl";
            this.Max_Fl.ReadOnly = true;
            this.Max_Fl.Width = 80;
            this.Max_Fl.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // OneWay
            // 
            this.OneWay.DataPropertyName = "OneWay";
            this.OneWay.HeaderText = "OneWay";
            this.OneWay.Image = (Image)(resources.GetObject("OneWay.Image"));
            this.OneWay.Name = "OneWay";
            this.OneWay.ReadOnly = true;
            this.OneWay.Width = 70;
            this.OneWay.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // RADString
            // 
            this.RADString.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.RADString.DataPropertyName = "RADString";
            this.RADString.HeaderText = "RAD String";
            this.RADString.Name = "RADString";
            this.RADString.ReadOnly = true;
            this.RADString.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DataSet1
            // 
            this.DataSet1.DataSetName = "NewDataSet";
            this.DataSet1.Tables.AddRange(new System.Data.DataTable[] { this.AWYTable });
            // 
            // AWYTable
            // 
            this.AWYTable.Columns.AddRange(new System.Data.DataColumn[] { this.IdDataColumn, this.FromDataColumn, this.ToDataColumn, this.FromFIRDataColumn, this.ToFIRDataColumn, this.MinFLDataColumn, this.MinFLReverseDataColumn, this.MaxFLDataColumn, this.OneWayDataColumn, this.RADStringDataColumn });
            this.AWYTable.TableName = "AWYTable";
            // 
            // IdDataColumn
            // 
            this.IdDataColumn.ColumnName = "Id";
            this.IdDataColumn.DefaultValue = "\"\"";
            // 
            // FromDataColumn
            // 
            this.FromDataColumn.ColumnName = "From";
            this.FromDataColumn.DefaultValue = "\"\"";
            // 
            // ToDataColumn
            // 
            this.ToDataColumn.ColumnName = "To";
            this.ToDataColumn.DefaultValue = "\"\"";
            // 
            // FromFIRDataColumn
            // 
            this.FromFIRDataColumn.Caption = "FromFIR";
            this.FromFIRDataColumn.ColumnName = "FromFIR";
            // 
            // ToFIRDataColumn
            // 
            this.ToFIRDataColumn.Caption = "ToFIR";
            this.ToFIRDataColumn.ColumnName = "ToFIR";
            this.ToFIRDataColumn.DefaultValue = "\"\"";
            // 
            // MinFLDataColumn
            // 
            this.MinFLDataColumn.Caption = "Min FL";
            this.MinFLDataColumn.ColumnName = "MinFL";
            this.MinFLDataColumn.DefaultValue = "0";
            // 
            // MinFLReverseDataColumn
            // 
            this.MinFLReverseDataColumn.Caption = "Min FL Rev";
            this.MinFLReverseDataColumn.ColumnName = "MinFLReverse";
            this.MinFLReverseDataColumn.DefaultValue = "0";
            // 
            // MaxFLDataColumn
            // 
            this.MaxFLDataColumn.Caption = "Max FL";
            this.MaxFLDataColumn.ColumnName = "MaxFL";
            this.MaxFLDataColumn.DefaultValue = "\"\"";
            // 
            // OneWayDataColumn
            // 
            this.OneWayDataColumn.ColumnName = "OneWay";
            this.OneWayDataColumn.DataType = typeof(byte[]);
            // 
            // RADStringDataColumn
            // 
            this.RADStringDataColumn.Caption = "RAD String";
            this.RADStringDataColumn.ColumnName = "RADString";
            this.RADStringDataColumn.DefaultValue = "\"\"";
            // 
            // TabControl1
            // 
            this.TabControl1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.TabControl1.Controls.Add(this.TabSegments);
            this.TabControl1.Location = new System.Drawing.Point(15, 46);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(671, 372);
            this.TabControl1.TabIndex = 6;
            // 
            // TabSegments
            // 
            this.TabSegments.Controls.Add(this.AirwayDataGridView);
            this.TabSegments.Location = new System.Drawing.Point(4, 22);
            this.TabSegments.Name = "TabSegments";
            this.TabSegments.Padding = new System.Windows.Forms.Padding(3);
            this.TabSegments.Size = new System.Drawing.Size(663, 346);
            this.TabSegments.TabIndex = 0;
            this.TabSegments.Text = "Segments";
            this.TabSegments.UseVisualStyleBackColor = true;
            // 
            // SplitContainer1
            // 
            this.SplitContainer1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.SplitContainer1.Location = new System.Drawing.Point(6, 6);
            this.SplitContainer1.Name = "SplitContainer1";
            this.SplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // FromPtDataGridViewTextBoxColumn
            // 
            this.FromPtDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FromPtDataGridViewTextBoxColumn.DataPropertyName = "FromPt";
            this.FromPtDataGridViewTextBoxColumn.HeaderText = "FromPt";
            this.FromPtDataGridViewTextBoxColumn.Name = "FromPtDataGridViewTextBoxColumn";
            this.FromPtDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ToPtDataGridViewTextBoxColumn
            // 
            this.ToPtDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ToPtDataGridViewTextBoxColumn.DataPropertyName = "ToPt";
            this.ToPtDataGridViewTextBoxColumn.HeaderText = "ToPt";
            this.ToPtDataGridViewTextBoxColumn.Name = "ToPtDataGridViewTextBoxColumn";
            this.ToPtDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // MinDataGridViewTextBoxColumn
            // 
            this.MinDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.MinDataGridViewTextBoxColumn.DataPropertyName = "Min";
            this.MinDataGridViewTextBoxColumn.HeaderText = "Min";
            this.MinDataGridViewTextBoxColumn.Name = "MinDataGridViewTextBoxColumn";
            this.MinDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // MaxDataGridViewTextBoxColumn
            // 
            this.MaxDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.MaxDataGridViewTextBoxColumn.DataPropertyName = "Max";
            this.MaxDataGridViewTextBoxColumn.HeaderText = "Max";
            this.MaxDataGridViewTextBoxColumn.Name = "MaxDataGridViewTextBoxColumn";
            this.MaxDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ValidFromDataGridViewTextBoxColumn
            // 
            this.ValidFromDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ValidFromDataGridViewTextBoxColumn.DataPropertyName = "ValidFrom";
            this.ValidFromDataGridViewTextBoxColumn.HeaderText = "ValidFrom";
            this.ValidFromDataGridViewTextBoxColumn.Name = "ValidFromDataGridViewTextBoxColumn";
            this.ValidFromDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ValidToDataGridViewTextBoxColumn
            // 
            this.ValidToDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ValidToDataGridViewTextBoxColumn.DataPropertyName = "ValidTo";
            this.ValidToDataGridViewTextBoxColumn.HeaderText = "ValidTo";
            this.ValidToDataGridViewTextBoxColumn.Name = "ValidToDataGridViewTextBoxColumn";
            this.ValidToDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // frmAirwayInfo
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(705, 430);
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.btnDraw);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.cmbAwyId);
            this.Icon = global::FastRouting.My.Resources.Resources.FastRouting;
            this.KeyPreview = true;
            this.Name = "frmAirwayInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Airway information";
            ((System.ComponentModel.ISupportInitialize)this.AirwayDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.DataSet1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.AWYTable).EndInit();
            this.TabControl1.ResumeLayout(false);
            this.TabSegments.ResumeLayout(false);
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer1).EndInit();
            this.SplitContainer1.ResumeLayout(false);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmAirwayInfo_KeyDown);
            this.Load += new System.EventHandler(frmAirwayInfo_Load);
            this.ResumeLayout(false);
        }

        internal ComboBox cmbAwyId;
        internal Label Label1;
        internal Button btnDraw;
        internal DataGridView AirwayDataGridView;
        internal System.Data.DataSet DataSet1;
        internal System.Data.DataTable AWYTable;
        internal System.Data.DataColumn IdDataColumn;
        internal System.Data.DataColumn FromDataColumn;
        internal System.Data.DataColumn ToDataColumn;
        internal System.Data.DataColumn FromFIRDataColumn;
        internal System.Data.DataColumn ToFIRDataColumn;
        internal System.Data.DataColumn MinFLDataColumn;
        internal System.Data.DataColumn MinFLReverseDataColumn;
        internal System.Data.DataColumn MaxFLDataColumn;
        internal System.Data.DataColumn OneWayDataColumn;
        internal System.Data.DataColumn RADStringDataColumn;
        internal DataGridViewTextBoxColumn Id;
        internal DataGridViewTextBoxColumn From;
        internal DataGridViewTextBoxColumn To;
        internal DataGridViewTextBoxColumn FromFIR;
        internal DataGridViewTextBoxColumn ToFIR;
        internal DataGridViewTextBoxColumn Min_FL;
        internal DataGridViewTextBoxColumn Min_FL_Reverse;
        internal DataGridViewTextBoxColumn Max_Fl;
        internal DataGridViewImageColumn OneWay;
        internal DataGridViewTextBoxColumn RADString;
        internal TabControl TabControl1;
        internal TabPage TabSegments;
        internal DataGridViewTextBoxColumn FromPtDataGridViewTextBoxColumn;
        internal DataGridViewTextBoxColumn ToPtDataGridViewTextBoxColumn;
        internal DataGridViewTextBoxColumn MinDataGridViewTextBoxColumn;
        internal DataGridViewTextBoxColumn MaxDataGridViewTextBoxColumn;
        internal DataGridViewTextBoxColumn ValidFromDataGridViewTextBoxColumn;
        internal DataGridViewTextBoxColumn ValidToDataGridViewTextBoxColumn;
        internal SplitContainer SplitContainer1;
    }
}
