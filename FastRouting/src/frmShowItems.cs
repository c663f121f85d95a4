/*
 * Mirrors the map's draw flags in ten check boxes. InitializeComponent leaves eight boxes checked
 * and the two terminal boxes unchecked, and wires the restricted-area handler before Load runs.
 * Load then overwrites every box from Map.ViewHandler. While FormLoading is still true, that
 * handler only switches the cursor. On OK, btnOK_Click writes thirteen flags, three of them taken
 * from other boxes, and the button's DialogResult then ends the modal dialog.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using ErrorHandler;
using System.Windows.Forms;

namespace FastRouting
{
    /// <summary>
    /// Dialog that edits the Map.ViewHandler draw flags. Load copies the flags into the boxes, and
    /// only OK writes them back. Cancel leaves them unchanged.
    /// </summary>
    [DesignerGenerated()]
    public class frmShowItems : frmBase
    {
        #region member variables

        /// <summary>
        /// Stays true until Load has run. This stops the Checked changes made by the designer code
        /// and by Load from opening the restricted-area types dialog.
        /// </summary>
        bool FormLoading = true;

        #endregion

        #region Windows Form Designer generated code

        public frmShowItems() : base()
        {
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the component container
            // throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        internal TabControl TabControl1;
        internal TabPage tabGeneral;
        internal CheckBox chkFIR;
        internal CheckBox chkAwyFix;
        internal CheckBox chkAirway;
        internal CheckBox chkVOR;
        internal CheckBox chkSRS;
        internal Button btnOK;
        internal Button btnCancel;
        internal CheckBox chkWind;
        internal CheckBox chkNDB;
        internal CheckBox chkRestrAreas;
        /// <summary>
        /// The two terminal boxes are the only ones the designer leaves unchecked. Load replaces
        /// all ten designer states with the current flags.
        /// </summary>
        internal CheckBox chkTerminalNDB;
        internal CheckBox chkTerminalVOR;
        internal TableLayoutPanel TableLayoutPanel1;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmShowItems));
            TabControl1 = new TabControl();
            tabGeneral = new TabPage();
            TableLayoutPanel1 = new TableLayoutPanel();
            chkTerminalNDB = new CheckBox();
            chkTerminalVOR = new CheckBox();
            chkAirway = new CheckBox();
            chkAwyFix = new CheckBox();
            chkVOR = new CheckBox();
            chkRestrAreas = new CheckBox();
            chkRestrAreas.CheckedChanged += chkRestrAreas_CheckedChanged;
            chkWind = new CheckBox();
            chkSRS = new CheckBox();
            chkFIR = new CheckBox();
            chkNDB = new CheckBox();
            btnOK = new Button();
            btnOK.Click += btnOK_Click;
            btnCancel = new Button();
            TabControl1.SuspendLayout();
            tabGeneral.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // TabControl1
            // 
            TabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TabControl1.Controls.Add(tabGeneral);
            TabControl1.Location = new System.Drawing.Point(12, 12);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new System.Drawing.Size(449, 193);
            TabControl1.TabIndex = 0;
            // 
            // tabGeneral
            // 
            tabGeneral.Controls.Add(TableLayoutPanel1);
            tabGeneral.Location = new System.Drawing.Point(4, 22);
            tabGeneral.Name = "tabGeneral";
            tabGeneral.Padding = new Padding(3);
            tabGeneral.Size = new System.Drawing.Size(441, 167);
            tabGeneral.TabIndex = 0;
            tabGeneral.Text = "General";
            tabGeneral.UseVisualStyleBackColor = true;
            // 
            // TableLayoutPanel1
            // 
            TableLayoutPanel1.AutoScroll = true;
            TableLayoutPanel1.ColumnCount = 3;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.0f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.0f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34.0f));
            TableLayoutPanel1.Controls.Add(chkTerminalNDB, 1, 1);
            TableLayoutPanel1.Controls.Add(chkTerminalVOR, 0, 3);
            TableLayoutPanel1.Controls.Add(chkAirway, 0, 0);
            TableLayoutPanel1.Controls.Add(chkAwyFix, 0, 1);
            TableLayoutPanel1.Controls.Add(chkVOR, 0, 2);
            TableLayoutPanel1.Controls.Add(chkRestrAreas, 2, 1);
            TableLayoutPanel1.Controls.Add(chkWind, 2, 0);
            TableLayoutPanel1.Controls.Add(chkSRS, 1, 3);
            TableLayoutPanel1.Controls.Add(chkFIR, 1, 2);
            TableLayoutPanel1.Controls.Add(chkNDB, 1, 0);
            TableLayoutPanel1.Dock = DockStyle.Fill;
            TableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 4;
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
            TableLayoutPanel1.Size = new System.Drawing.Size(435, 161);
            TableLayoutPanel1.TabIndex = 2;
            //
            // chkTerminalNDB
            //  
            chkTerminalNDB.Location = new System.Drawing.Point(146, 43);
            chkTerminalNDB.Name = "chkTerminalNDB";
            chkTerminalNDB.Size = new System.Drawing.Size(108, 21);
            chkTerminalNDB.TabIndex = 11;
            chkTerminalNDB.Text = "Term. NDB";
            //
            // chkTerminalVOR
            // 
            chkTerminalVOR.Location = new System.Drawing.Point(3, 123);
            chkTerminalVOR.Name = "chkTerminalVOR";
            chkTerminalVOR.Size = new System.Drawing.Size(137, 21);
            chkTerminalVOR.TabIndex = 10;
            chkTerminalVOR.Text = "Term. VOR/TACAN";
            // 
            // chkAirway
            // 
            chkAirway.Checked = true;
            chkAirway.CheckState = CheckState.Checked;
            chkAirway.Location = new System.Drawing.Point(3, 3);
            chkAirway.Name = "chkAirway";
            chkAirway.Size = new System.Drawing.Size(87, 21);
            chkAirway.TabIndex = 0;
            chkAirway.Text = "Airway";
            // 
            // chkAwyFix
            // 
            chkAwyFix.Checked = true;
            chkAwyFix.CheckState = CheckState.Checked;
            chkAwyFix.Location = new System.Drawing.Point(3, 43);
            chkAwyFix.Name = "chkAwyFix";
            chkAwyFix.Size = new System.Drawing.Size(87, 21);
            chkAwyFix.TabIndex = 1;
            chkAwyFix.Text = "Awy Fix";
            // 
            // chkVOR
            // 
            chkVOR.Checked = true;
            chkVOR.CheckState = CheckState.Checked;
            chkVOR.Location = new System.Drawing.Point(3, 83);
            chkVOR.Name = "chkVOR";
            chkVOR.Size = new System.Drawing.Size(108, 21);
            chkVOR.TabIndex = 2;
            chkVOR.Text = "VOR/TACAN";
            // 
            // chkRestrAreas
            // 
            chkRestrAreas.Checked = true;
            chkRestrAreas.CheckState = CheckState.Checked;
            chkRestrAreas.Location = new System.Drawing.Point(289, 43);
            chkRestrAreas.Name = "chkRestrAreas";
            chkRestrAreas.Size = new System.Drawing.Size(108, 21);
            chkRestrAreas.TabIndex = 8;
            chkRestrAreas.Text = "Restr. Areas";
            // 
            // chkWind
            // 
            chkWind.Checked = true;
            chkWind.CheckState = CheckState.Checked;
            chkWind.Location = new System.Drawing.Point(289, 3);
            chkWind.Name = "chkWind";
            chkWind.Size = new System.Drawing.Size(108, 21);
            chkWind.TabIndex = 7;
            chkWind.Text = "Wind";
            // 
            // chkSRS
            // 
            chkSRS.Checked = true;
            chkSRS.CheckState = CheckState.Checked;
            chkSRS.Location = new System.Drawing.Point(146, 123);
            chkSRS.Name = "chkSRS";
            chkSRS.Size = new System.Drawing.Size(87, 20);
            chkSRS.TabIndex = 5;
            chkSRS.Text = "SRS";
            // 
            // chkFIR
            // 
            chkFIR.Checked = true;
            chkFIR.CheckState = CheckState.Checked;
            chkFIR.Location = new System.Drawing.Point(146, 83);
            chkFIR.Name = "chkFIR";
            chkFIR.Size = new System.Drawing.Size(86, 21);
            chkFIR.TabIndex = 4;
            chkFIR.Text = "FIR";
            // 
            // chkNDB
            // 
            chkNDB.Checked = true;
            chkNDB.CheckState = CheckState.Checked;
            chkNDB.Location = new System.Drawing.Point(146, 3);
            chkNDB.Name = "chkNDB";
            chkNDB.Size = new System.Drawing.Size(108, 21);
            chkNDB.TabIndex = 3;
            chkNDB.Text = "NDB";
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(329, 211);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(62, 20);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(400, 211);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(62, 20);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // frmShowItems
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(477, 242);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(TabControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = My.Resources.Resources.FastRouting;
            Margin = new Padding(4);
            Name = "frmShowItems";
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Show map items";
            TabControl1.ResumeLayout(false);
            tabGeneral.ResumeLayout(false);
            TableLayoutPanel1.ResumeLayout(false);
            Load += frmShowItems_Load;
            ResumeLayout(false);
        }

        #endregion
        #region Events

        private void frmShowItems_Load(object sender, EventArgs e)
        {
            try
            {
                this.chkAirway.Checked = Map.ViewHandler.DrawAirway;
                this.chkAwyFix.Checked = Map.ViewHandler.DrawAWYFix;
                this.chkVOR.Checked = Map.ViewHandler.DrawVOR;
                this.chkTerminalVOR.Checked = Map.ViewHandler.DrawTerminalVOR;
                this.chkNDB.Checked = Map.ViewHandler.DrawNDB;
                this.chkTerminalNDB.Checked = Map.ViewHandler.DrawTerminalNDB;
                this.chkSRS.Checked = Map.ViewHandler.DrawSRS;
                this.chkFIR.Checked = Map.ViewHandler.DrawFIR;
                this.chkWind.Checked = Map.ViewHandler.DrawWind;
                // This setter fires chkRestrAreas_CheckedChanged whenever the flag differs from
                // the designer's checked default, so FormLoading must still be true here.
                this.chkRestrAreas.Checked = Map.ViewHandler.DrawRestrAreas;
            }
            catch (Exception ex)
            {
                // A failed read leaves that box and every later one at its designer state. OK
                // would then write those states back as flags.
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
            finally
            {
                // Cleared in finally, so the CheckedChanged handler reacts to the user even if
                // loading the flags failed.
                this.FormLoading = false;
            }
        }

        /// <summary>
        /// Runs before the form closes with DialogResult.OK from the button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The writes run in order. If one throws, the earlier flags keep their new values
                // and the later ones keep their old values. The click still returns normally, so
                // the dialog closes with OK.
                Map.ViewHandler.DrawAirway = this.chkAirway.Checked;
                Map.ViewHandler.DrawAWYFix = this.chkAwyFix.Checked;
                // MNPS has no box of its own and follows Awy Fix.
                Map.ViewHandler.DrawMNPS = this.chkAwyFix.Checked;
                Map.ViewHandler.DrawVOR = this.chkVOR.Checked;
                Map.ViewHandler.DrawTerminalVOR = this.chkTerminalVOR.Checked;
                // TACAN and RVSM have no boxes of their own and follow VOR/TACAN.
                Map.ViewHandler.DrawTACAN = this.chkVOR.Checked;
                Map.ViewHandler.DrawRVSM = this.chkVOR.Checked;
                Map.ViewHandler.DrawNDB = this.chkNDB.Checked;
                Map.ViewHandler.DrawTerminalNDB = this.chkTerminalNDB.Checked;
                Map.ViewHandler.DrawSRS = this.chkSRS.Checked;
                Map.ViewHandler.DrawFIR = this.chkFIR.Checked;
                Map.ViewHandler.DrawWind = this.chkWind.Checked;
                Map.ViewHandler.DrawRestrAreas = this.chkRestrAreas.Checked;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Checking the box opens the restricted-area types chooser. Unchecking only changes the
        /// flag, and that happens on OK.
        /// </summary>
        private void chkRestrAreas_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The cursor change and DoEvents run even during Load, because the FormLoading
                // check comes after them.
                this.Cursor = Cursors.WaitCursor;
                // Lets the wait cursor appear before the chooser opens. The finally block restores
                // it even if the chooser throws.
                Application.DoEvents();
                if (!this.FormLoading)
                {
                    if (chkRestrAreas.Checked)
                    {
                        var fr = new FastRouting.frmShowRestrAreaTypes();
                        // The chooser's result is not read, so cancelling it leaves chkRestrAreas
                        // checked.
                        fr.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
