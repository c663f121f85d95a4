namespace RouteTester
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class WebTestRoute : global::System.Windows.Forms.Form
    {
        // Form overrides dispose to clean up the component list.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private global::System.ComponentModel.IContainer components;

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout GridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(WebTestRoute));
            txtFPLText = new global::System.Windows.Forms.TextBox();
            TestRouteBackgroundWorker = new global::System.ComponentModel.BackgroundWorker();
            TestRouteBackgroundWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler(TestRouteBackgroundWorker_DoWork);
            TestRouteBackgroundWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(TestRouteBackgroundWorker_RunWorkerCompleted);
            Label1 = new global::System.Windows.Forms.Label();
            Label2 = new global::System.Windows.Forms.Label();
            txtResponse = new global::System.Windows.Forms.TextBox();
            StatusStrip1 = new global::System.Windows.Forms.StatusStrip();
            StatusStripOnline = new global::System.Windows.Forms.ToolStripStatusLabel();
            ToolStripStatusLabel1 = new global::System.Windows.Forms.ToolStripStatusLabel();
            UploadFPLBackgroundWorker = new global::System.ComponentModel.BackgroundWorker();
            GetATCFPLBackgroundWorker = new global::System.ComponentModel.BackgroundWorker();
            btnTest = new global::System.Windows.Forms.Button();
            btnTest.Click += new global::System.EventHandler(btnTest_Click);
            TableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
            GridEX1 = new Janus.Windows.GridEX.GridEX();
            GridEX1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(GridEX1_FormattingRow);
            GridEX1.SelectionChanged += new global::System.EventHandler(GridEX1_SelectionChanged);
            ContextMenuStrip1 = new global::System.Windows.Forms.ContextMenuStrip(components);
            AddPointsToVIAPointsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            AddPointsToVIAPointsToolStripMenuItem.Click += new global::System.EventHandler(AddPointsToVIAPointsToolStripMenuItem_Click);
            AddPointToNOTVIAPointsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            AddPointToNOTVIAPointsToolStripMenuItem.Click += new global::System.EventHandler(AddPointToNOTVIAPointsToolStripMenuItem_Click);
            CFMUTestErrorBindingSource = new global::System.Windows.Forms.BindingSource(components);
            StatusStrip1.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)GridEX1).BeginInit();
            ContextMenuStrip1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)CFMUTestErrorBindingSource).BeginInit();
            SuspendLayout();
            txtFPLText.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            txtFPLText.Dock = global::System.Windows.Forms.DockStyle.Fill;
            txtFPLText.Enabled = false;
            txtFPLText.Location = new global::System.Drawing.Point(3, 23);
            txtFPLText.Multiline = true;
            txtFPLText.Name = "txtFPLText";
            txtFPLText.Size = new global::System.Drawing.Size(754, 173);
            txtFPLText.TabIndex = 0;
            Label1.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            Label1.AutoSize = true;
            Label1.Location = new global::System.Drawing.Point(3, 7);
            Label1.Name = "Label1";
            Label1.Size = new global::System.Drawing.Size(50, 13);
            Label1.TabIndex = 1;
            Label1.Text = "FPL Text";
            Label2.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            Label2.AutoSize = true;
            Label2.Location = new global::System.Drawing.Point(3, 236);
            Label2.Name = "Label2";
            Label2.Size = new global::System.Drawing.Size(55, 13);
            Label2.TabIndex = 3;
            Label2.Text = "Response";
            txtResponse.Dock = global::System.Windows.Forms.DockStyle.Fill;
            txtResponse.Location = new global::System.Drawing.Point(3, 252);
            txtResponse.Multiline = true;
            txtResponse.Name = "txtResponse";
            txtResponse.ReadOnly = true;
            txtResponse.Size = new global::System.Drawing.Size(754, 128);
            txtResponse.TabIndex = 2;
            StatusStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { StatusStripOnline, ToolStripStatusLabel1 });
            StatusStrip1.Location = new global::System.Drawing.Point(0, 542);
            StatusStrip1.Name = "StatusStrip1";
            StatusStrip1.Size = new global::System.Drawing.Size(784, 22);
            StatusStrip1.TabIndex = 4;
            StatusStrip1.Text = "StatusStrip1";
            StatusStripOnline.DoubleClickEnabled = true;
            StatusStripOnline.Name = "StatusStripOnline";
            StatusStripOnline.Size = new global::System.Drawing.Size(63, 17);
            StatusStripOnline.Text = "Not online";
            StatusStripOnline.ToolTipText = "Your online status.  If you are disconnected from the Internet, this should be red.";
            ToolStripStatusLabel1.Name = "ToolStripStatusLabel1";
            ToolStripStatusLabel1.Size = new global::System.Drawing.Size(0, 17);
            btnTest.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            btnTest.Location = new global::System.Drawing.Point(3, 203);
            btnTest.Name = "btnTest";
            btnTest.Size = new global::System.Drawing.Size(75, 23);
            btnTest.TabIndex = 1;
            btnTest.Text = "&Test";
            btnTest.UseVisualStyleBackColor = true;
            TableLayoutPanel1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            TableLayoutPanel1.ColumnCount = 1;
            TableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100.0f));
            TableLayoutPanel1.Controls.Add(GridEX1, 0, 5);
            TableLayoutPanel1.Controls.Add(Label1, 0, 0);
            TableLayoutPanel1.Controls.Add(btnTest, 0, 2);
            TableLayoutPanel1.Controls.Add(txtFPLText, 0, 1);
            TableLayoutPanel1.Controls.Add(Label2, 0, 3);
            TableLayoutPanel1.Controls.Add(txtResponse, 0, 4);
            TableLayoutPanel1.Location = new global::System.Drawing.Point(12, 12);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 6;
            TableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20.0f));
            TableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 40.0f));
            TableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30.0f));
            TableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20.0f));
            TableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 30.0f));
            TableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 30.0f));
            TableLayoutPanel1.Size = new global::System.Drawing.Size(760, 518);
            TableLayoutPanel1.TabIndex = 7;
            GridEX1.AllowColumnDrag = false;
            GridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
            GridEX1.AlternatingColors = true;
            GridEX1.AlternatingRowFormatStyle.BackColor = global::System.Drawing.SystemColors.Info;
            GridEX1.ColumnAutoResize = true;
            GridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            GridEX1.ContextMenuStrip = ContextMenuStrip1;
            GridEX1.DataSource = CFMUTestErrorBindingSource;
            GridEX1.DelayEditionOnClick = true;
            GridEX1_DesignTimeLayout.LayoutString = resources.GetString("GridEX1_DesignTimeLayout.LayoutString");
            GridEX1.DesignTimeLayout = GridEX1_DesignTimeLayout;
            GridEX1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            GridEX1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToByte(0));
            GridEX1.GroupByBoxVisible = false;
            GridEX1.Location = new global::System.Drawing.Point(3, 386);
            GridEX1.Name = "GridEX1";
            GridEX1.Size = new global::System.Drawing.Size(754, 129);
            GridEX1.TabIndex = 8;
            GridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            ContextMenuStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { AddPointsToVIAPointsToolStripMenuItem, AddPointToNOTVIAPointsToolStripMenuItem });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new global::System.Drawing.Size(249, 48);
            AddPointsToVIAPointsToolStripMenuItem.Enabled = false;
            AddPointsToVIAPointsToolStripMenuItem.Name = "AddPointsToVIAPointsToolStripMenuItem";
            AddPointsToVIAPointsToolStripMenuItem.Size = new global::System.Drawing.Size(248, 22);
            AddPointsToVIAPointsToolStripMenuItem.Text = "Add point(s) to VIA points...";
            AddPointToNOTVIAPointsToolStripMenuItem.Enabled = false;
            AddPointToNOTVIAPointsToolStripMenuItem.Name = "AddPointToNOTVIAPointsToolStripMenuItem";
            AddPointToNOTVIAPointsToolStripMenuItem.Size = new global::System.Drawing.Size(248, 22);
            AddPointToNOTVIAPointsToolStripMenuItem.Text = "Add point(s) to NOT VIA points...";
            CFMUTestErrorBindingSource.DataSource = typeof(CFMUTestShared.CFMUTestError);
            AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new global::System.Drawing.Size(784, 564);
            Controls.Add(TableLayoutPanel1);
            Controls.Add(StatusStrip1);
            Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MinimumSize = new global::System.Drawing.Size(400, 400);
            Name = "WebTestRoute";
            Text = "Test Route";
            StatusStrip1.ResumeLayout(false);
            StatusStrip1.PerformLayout();
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)GridEX1).EndInit();
            ContextMenuStrip1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)CFMUTestErrorBindingSource).EndInit();
            KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(WebTestRoute_KeyPress);
            Shown += new global::System.EventHandler(AMEXSYCHGMsg_Shown);
            Load += new global::System.EventHandler(NewTestRoute_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        internal global::System.Windows.Forms.TextBox txtFPLText;
        internal global::System.ComponentModel.BackgroundWorker TestRouteBackgroundWorker;
        internal global::System.Windows.Forms.Label Label1;
        internal global::System.Windows.Forms.Label Label2;
        internal global::System.Windows.Forms.TextBox txtResponse;
        internal global::System.Windows.Forms.StatusStrip StatusStrip1;
        internal global::System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel1;
        internal global::System.ComponentModel.BackgroundWorker UploadFPLBackgroundWorker;
        internal global::System.ComponentModel.BackgroundWorker GetATCFPLBackgroundWorker;
        internal global::System.Windows.Forms.Button btnTest;
        internal global::System.Windows.Forms.ToolStripStatusLabel StatusStripOnline;
        internal global::System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal Janus.Windows.GridEX.GridEX GridEX1;
        internal global::System.Windows.Forms.BindingSource CFMUTestErrorBindingSource;
        internal global::System.Windows.Forms.ContextMenuStrip ContextMenuStrip1;
        internal global::System.Windows.Forms.ToolStripMenuItem AddPointToNOTVIAPointsToolStripMenuItem;
        internal global::System.Windows.Forms.ToolStripMenuItem AddPointsToVIAPointsToolStripMenuItem;
    }
}
