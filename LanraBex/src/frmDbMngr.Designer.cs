namespace LanraBex
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
	public partial class frmDbMngr : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.ListBox lstDatabases;
		internal System.Windows.Forms.TabControl TabControl1;
		internal System.Windows.Forms.TabPage TabDatabases;
		internal System.Windows.Forms.TabPage TabFiles;
		internal System.Windows.Forms.ListBox lstFiles;
		internal System.Windows.Forms.TextBox txtPPSTempDir;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.TextBox txtPPSServerInstanceName;
		internal System.Windows.Forms.Button btnRefresh;
		internal System.Windows.Forms.Button btnDeleteFiles;
		internal System.Windows.Forms.Button btnDropDatabases;
		internal System.Windows.Forms.ContextMenuStrip DatabasesContextMenuStrip;
		internal System.Windows.Forms.ToolStripMenuItem DropDatabaseToolStripMenuItem;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2;
		internal System.Windows.Forms.ToolStripMenuItem DropAllDatabasesToolStripMenuItem;
		internal System.Windows.Forms.ContextMenuStrip FilesContextMenuStrip;
		internal System.Windows.Forms.ToolStripMenuItem DeleteFileToolStripMenuItem;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
		internal System.Windows.Forms.ToolStripMenuItem DeleteAllFilesToolStripMenuItem;

		[System.Diagnostics.DebuggerNonUserCode]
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

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDbMngr));
			this.lstDatabases = new System.Windows.Forms.ListBox();
			this.DatabasesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.DropDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.DropAllDatabasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabFiles = new System.Windows.Forms.TabPage();
			this.btnDeleteFiles = new System.Windows.Forms.Button();
			this.lstFiles = new System.Windows.Forms.ListBox();
			this.FilesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.DeleteFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.DeleteAllFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TabDatabases = new System.Windows.Forms.TabPage();
			this.btnDropDatabases = new System.Windows.Forms.Button();
			this.txtPPSTempDir = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.txtPPSServerInstanceName = new System.Windows.Forms.TextBox();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.DatabasesContextMenuStrip.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.TabFiles.SuspendLayout();
			this.FilesContextMenuStrip.SuspendLayout();
			this.TabDatabases.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstDatabases
			// 
			this.lstDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstDatabases.ContextMenuStrip = this.DatabasesContextMenuStrip;
			this.lstDatabases.FormattingEnabled = true;
			this.lstDatabases.Location = new System.Drawing.Point(6, 6);
			this.lstDatabases.Name = "lstDatabases";
			this.lstDatabases.Size = new System.Drawing.Size(490, 238);
			this.lstDatabases.TabIndex = 0;
			// 
			// DatabasesContextMenuStrip
			// 
			this.DatabasesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.DropDatabaseToolStripMenuItem,
			this.ToolStripMenuItem2,
			this.DropAllDatabasesToolStripMenuItem});
			this.DatabasesContextMenuStrip.Name = "DatabasesContextMenuStrip";
			this.DatabasesContextMenuStrip.Size = new System.Drawing.Size(171, 54);
			// 
			// DropDatabaseToolStripMenuItem
			// 
			this.DropDatabaseToolStripMenuItem.Name = "DropDatabaseToolStripMenuItem";
			this.DropDatabaseToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.DropDatabaseToolStripMenuItem.Text = "Drop database";
			this.DropDatabaseToolStripMenuItem.Click += new System.EventHandler(this.DropDatabaseToolStripMenuItem_Click);
			// 
			// ToolStripMenuItem2
			// 
			this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
			this.ToolStripMenuItem2.Size = new System.Drawing.Size(167, 6);
			// 
			// DropAllDatabasesToolStripMenuItem
			// 
			this.DropAllDatabasesToolStripMenuItem.Name = "DropAllDatabasesToolStripMenuItem";
			this.DropAllDatabasesToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.DropAllDatabasesToolStripMenuItem.Text = "Drop all databases";
			this.DropAllDatabasesToolStripMenuItem.Click += new System.EventHandler(this.DropAllDatabasesToolStripMenuItem_Click);
			// 
			// TabControl1
			// 
			this.TabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.TabControl1.Controls.Add(this.TabFiles);
			this.TabControl1.Controls.Add(this.TabDatabases);
			this.TabControl1.Location = new System.Drawing.Point(12, 69);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(510, 305);
			this.TabControl1.TabIndex = 1;
			// 
			// TabFiles
			// 
			this.TabFiles.Controls.Add(this.btnDeleteFiles);
			this.TabFiles.Controls.Add(this.lstFiles);
			this.TabFiles.Location = new System.Drawing.Point(4, 22);
			this.TabFiles.Name = "TabFiles";
			this.TabFiles.Padding = new System.Windows.Forms.Padding(3);
			this.TabFiles.Size = new System.Drawing.Size(502, 279);
			this.TabFiles.TabIndex = 1;
			this.TabFiles.Text = "Files";
			this.TabFiles.UseVisualStyleBackColor = true;
			// 
			// btnDeleteFiles
			// 
			this.btnDeleteFiles.Location = new System.Drawing.Point(6, 250);
			this.btnDeleteFiles.Name = "btnDeleteFiles";
			this.btnDeleteFiles.Size = new System.Drawing.Size(91, 23);
			this.btnDeleteFiles.TabIndex = 7;
			this.btnDeleteFiles.Text = "Delete files";
			this.btnDeleteFiles.UseVisualStyleBackColor = true;
			this.btnDeleteFiles.Click += new System.EventHandler(this.btnDeleteFiles_Click);
			// 
			// lstFiles
			// 
			this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstFiles.ContextMenuStrip = this.FilesContextMenuStrip;
			this.lstFiles.FormattingEnabled = true;
			this.lstFiles.Location = new System.Drawing.Point(6, 6);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(490, 238);
			this.lstFiles.TabIndex = 1;
			// 
			// FilesContextMenuStrip
			// 
			this.FilesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.DeleteFileToolStripMenuItem,
			this.ToolStripMenuItem1,
			this.DeleteAllFilesToolStripMenuItem});
			this.FilesContextMenuStrip.Name = "FilesContextMenuStrip";
			this.FilesContextMenuStrip.Size = new System.Drawing.Size(147, 54);
			// 
			// DeleteFileToolStripMenuItem
			// 
			this.DeleteFileToolStripMenuItem.Name = "DeleteFileToolStripMenuItem";
			this.DeleteFileToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.DeleteFileToolStripMenuItem.Text = "Delete file";
			this.DeleteFileToolStripMenuItem.Click += new System.EventHandler(this.DeleteFileToolStripMenuItem_Click);
			// 
			// ToolStripMenuItem1
			// 
			this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
			this.ToolStripMenuItem1.Size = new System.Drawing.Size(143, 6);
			// 
			// DeleteAllFilesToolStripMenuItem
			// 
			this.DeleteAllFilesToolStripMenuItem.Name = "DeleteAllFilesToolStripMenuItem";
			this.DeleteAllFilesToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.DeleteAllFilesToolStripMenuItem.Text = "Delete all files";
			this.DeleteAllFilesToolStripMenuItem.Click += new System.EventHandler(this.DeleteAllFilesToolStripMenuItem_Click);
			// 
			// TabDatabases
			// 
			this.TabDatabases.Controls.Add(this.btnDropDatabases);
			this.TabDatabases.Controls.Add(this.lstDatabases);
			this.TabDatabases.Location = new System.Drawing.Point(4, 22);
			this.TabDatabases.Name = "TabDatabases";
			this.TabDatabases.Padding = new System.Windows.Forms.Padding(3);
			this.TabDatabases.Size = new System.Drawing.Size(502, 279);
			this.TabDatabases.TabIndex = 0;
			this.TabDatabases.Text = "Databases";
			this.TabDatabases.UseVisualStyleBackColor = true;
			// 
			// btnDropDatabases
			// 
			this.btnDropDatabases.Location = new System.Drawing.Point(6, 250);
			this.btnDropDatabases.Name = "btnDropDatabases";
			this.btnDropDatabases.Size = new System.Drawing.Size(103, 23);
			this.btnDropDatabases.TabIndex = 8;
			this.btnDropDatabases.Text = "Drop databases";
			this.btnDropDatabases.UseVisualStyleBackColor = true;
			this.btnDropDatabases.Click += new System.EventHandler(this.btnDropDatabases_Click);
			// 
			// txtPPSTempDir
			// 
			this.txtPPSTempDir.Location = new System.Drawing.Point(164, 6);
			this.txtPPSTempDir.Name = "txtPPSTempDir";
			this.txtPPSTempDir.ReadOnly = true;
			this.txtPPSTempDir.Size = new System.Drawing.Size(252, 20);
			this.txtPPSTempDir.TabIndex = 2;
			this.txtPPSTempDir.DoubleClick += new System.EventHandler(this.txtPPSTempDir_DoubleClick);
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(9, 9);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(68, 13);
			this.Label1.TabIndex = 3;
			this.Label1.Text = "PPSTempDir";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(9, 35);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(137, 13);
			this.Label2.TabIndex = 5;
			this.Label2.Text = "PPS Server Instance Name";
			// 
			// txtPPSServerInstanceName
			// 
			this.txtPPSServerInstanceName.Location = new System.Drawing.Point(164, 32);
			this.txtPPSServerInstanceName.Name = "txtPPSServerInstanceName";
			this.txtPPSServerInstanceName.ReadOnly = true;
			this.txtPPSServerInstanceName.Size = new System.Drawing.Size(252, 20);
			this.txtPPSServerInstanceName.TabIndex = 4;
			this.txtPPSServerInstanceName.DoubleClick += new System.EventHandler(this.txtPPSServerInstanceName_DoubleClick);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(447, 380);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.TabIndex = 6;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// frmDbMngr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(534, 410);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.txtPPSServerInstanceName);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtPPSTempDir);
			this.Controls.Add(this.TabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmDbMngr";
			this.Text = "PPS Database Manager";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.DatabasesContextMenuStrip.ResumeLayout(false);
			this.TabControl1.ResumeLayout(false);
			this.TabFiles.ResumeLayout(false);
			this.FilesContextMenuStrip.ResumeLayout(false);
			this.TabDatabases.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
