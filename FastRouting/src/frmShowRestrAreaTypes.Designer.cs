using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FastRouting
{
	[DesignerGenerated()]
	public partial class frmShowRestrAreaTypes : frmBase
	{
		private IContainer components;
		internal TabControl TabControl1;
		internal TabPage tabGeneral;
		internal TableLayoutPanel TableLayoutPanel1;
		internal CheckBox chkProhibited;
		internal CheckBox chkTraining;
		internal CheckBox chkCaution;
		internal CheckBox chkAlert;
		internal CheckBox chkDanger;
		internal CheckBox chkRestricted;
		internal Button btnOK;
		internal Button btnCancel;
		internal CheckBox chkWarning;
		internal CheckBox chkMil;
		internal CheckBox chkUnknown;
		internal LinkLabel lnkSelectAll;
		internal LinkLabel lnkUnselectAll;

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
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

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowRestrAreaTypes));
			TabControl1 = new TabControl();
			tabGeneral = new TabPage();
			TableLayoutPanel1 = new TableLayoutPanel();
			chkMil = new CheckBox();
			chkWarning = new CheckBox();
			chkAlert = new CheckBox();
			chkCaution = new CheckBox();
			chkDanger = new CheckBox();
			chkTraining = new CheckBox();
			chkRestricted = new CheckBox();
			chkProhibited = new CheckBox();
			chkUnknown = new CheckBox();
			btnOK = new Button();
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button();
			lnkSelectAll = new LinkLabel();
			lnkSelectAll.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkSelectAll_LinkClicked);
			lnkUnselectAll = new LinkLabel();
			lnkUnselectAll.Click += new EventHandler(lnkUnselectAll_Click);
			TabControl1.SuspendLayout();
			tabGeneral.SuspendLayout();
			TableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			TabControl1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			TabControl1.Controls.Add(tabGeneral);
			TabControl1.Location = new Point(12, 12);
			TabControl1.Name = "TabControl1";
			TabControl1.SelectedIndex = 0;
			TabControl1.Size = new Size(362, 193);
			TabControl1.TabIndex = 0;
			tabGeneral.Controls.Add(TableLayoutPanel1);
			tabGeneral.Location = new Point(4, 22);
			tabGeneral.Name = "tabGeneral";
			tabGeneral.Padding = new Padding(3);
			tabGeneral.Size = new Size(354, 167);
			tabGeneral.TabIndex = 0;
			tabGeneral.Text = "General";
			tabGeneral.UseVisualStyleBackColor = true;
			TableLayoutPanel1.AutoScroll = true;
			TableLayoutPanel1.ColumnCount = 3;
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34f));
			TableLayoutPanel1.Controls.Add(chkMil, 0, 3);
			TableLayoutPanel1.Controls.Add(chkWarning, 0, 3);
			TableLayoutPanel1.Controls.Add(chkAlert, 0, 0);
			TableLayoutPanel1.Controls.Add(chkCaution, 0, 1);
			TableLayoutPanel1.Controls.Add(chkDanger, 0, 2);
			TableLayoutPanel1.Controls.Add(chkTraining, 1, 2);
			TableLayoutPanel1.Controls.Add(chkRestricted, 1, 1);
			TableLayoutPanel1.Controls.Add(chkProhibited, 1, 0);
			TableLayoutPanel1.Controls.Add(chkUnknown, 2, 0);
			TableLayoutPanel1.Dock = DockStyle.Fill;
			TableLayoutPanel1.Location = new Point(3, 3);
			TableLayoutPanel1.Name = "TableLayoutPanel1";
			TableLayoutPanel1.RowCount = 4;
			TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			TableLayoutPanel1.Size = new Size(348, 161);
			TableLayoutPanel1.TabIndex = 2;
			chkMil.Checked = true;
			chkMil.CheckState = CheckState.Checked;
			chkMil.Location = new Point(3, 123);
			chkMil.Name = "chkMil";
			chkMil.Size = new Size(108, 21);
			chkMil.TabIndex = 3;
			chkMil.Text = "M (Mil. Ops.)";
			chkWarning.Checked = true;
			chkWarning.CheckState = CheckState.Checked;
			chkWarning.Location = new Point(117, 123);
			chkWarning.Name = "chkWarning";
			chkWarning.Size = new Size(108, 21);
			chkWarning.TabIndex = 7;
			chkWarning.Text = "W (Warning)";
			chkAlert.Checked = true;
			chkAlert.CheckState = CheckState.Checked;
			chkAlert.Location = new Point(3, 3);
			chkAlert.Name = "chkAlert";
			chkAlert.Size = new Size(108, 21);
			chkAlert.TabIndex = 0;
			chkAlert.Text = "A (Alert)";
			chkCaution.Checked = true;
			chkCaution.CheckState = CheckState.Checked;
			chkCaution.Location = new Point(3, 43);
			chkCaution.Name = "chkCaution";
			chkCaution.Size = new Size(108, 21);
			chkCaution.TabIndex = 1;
			chkCaution.Text = "C (Caution)";
			chkDanger.Checked = true;
			chkDanger.CheckState = CheckState.Checked;
			chkDanger.Location = new Point(3, 83);
			chkDanger.Name = "chkDanger";
			chkDanger.Size = new Size(108, 21);
			chkDanger.TabIndex = 2;
			chkDanger.Text = "D (Danger)";
			chkTraining.Checked = true;
			chkTraining.CheckState = CheckState.Checked;
			chkTraining.Location = new Point(117, 83);
			chkTraining.Name = "chkTraining";
			chkTraining.Size = new Size(108, 21);
			chkTraining.TabIndex = 6;
			chkTraining.Text = "T (Training)";
			chkRestricted.Checked = true;
			chkRestricted.CheckState = CheckState.Checked;
			chkRestricted.Location = new Point(117, 43);
			chkRestricted.Name = "chkRestricted";
			chkRestricted.Size = new Size(108, 20);
			chkRestricted.TabIndex = 5;
			chkRestricted.Text = "R (Restricted)";
			chkProhibited.Checked = true;
			chkProhibited.CheckState = CheckState.Checked;
			chkProhibited.Location = new Point(117, 3);
			chkProhibited.Name = "chkProhibited";
			chkProhibited.Size = new Size(108, 21);
			chkProhibited.TabIndex = 4;
			chkProhibited.Text = "P (Prohibited)";
			chkUnknown.Checked = true;
			chkUnknown.CheckState = CheckState.Checked;
			chkUnknown.Location = new Point(231, 3);
			chkUnknown.Name = "chkUnknown";
			chkUnknown.Size = new Size(108, 21);
			chkUnknown.TabIndex = 8;
			chkUnknown.Text = "U (Unknown)";
			btnOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(242, 211);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(62, 20);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(313, 211);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(62, 20);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			lnkSelectAll.AutoSize = true;
			lnkSelectAll.Location = new Point(19, 215);
			lnkSelectAll.Name = "lnkSelectAll";
			lnkSelectAll.Size = new Size(51, 13);
			lnkSelectAll.TabIndex = 3;
			lnkSelectAll.TabStop = true;
			lnkSelectAll.Text = "Select All";
			lnkUnselectAll.AutoSize = true;
			lnkUnselectAll.Location = new Point(79, 215);
			lnkUnselectAll.Name = "lnkUnselectAll";
			lnkUnselectAll.Size = new Size(63, 13);
			lnkUnselectAll.TabIndex = 4;
			lnkUnselectAll.TabStop = true;
			lnkUnselectAll.Text = "Unselect All";
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(390, 242);
			Controls.Add(lnkUnselectAll);
			Controls.Add(lnkSelectAll);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			Controls.Add(TabControl1);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = My.Resources.Resources.FastRouting;
			Name = "frmShowRestrAreaTypes";
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "Show Restricted Area Types";
			TabControl1.ResumeLayout(false);
			tabGeneral.ResumeLayout(false);
			TableLayoutPanel1.ResumeLayout(false);
			Load += new EventHandler(frmShowItems_Load);
			ResumeLayout(false);
			PerformLayout();
		}

	}
}
