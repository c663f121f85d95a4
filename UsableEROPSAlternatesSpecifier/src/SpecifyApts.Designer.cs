using System;
using Microsoft.VisualBasic.CompilerServices;

namespace UsableEROPSAlternatesSpecifier
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class SpecifyApts : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            btnManageAreas = new System.Windows.Forms.Button();
            btnManageAreas.Click += new EventHandler(btnManageAreas_Click);
            btnOK = new System.Windows.Forms.Button();
            btnOK.Click += new EventHandler(btnOK_Click);
            lblAreaHdgLead = new System.Windows.Forms.Label();
            btnReloadApts = new System.Windows.Forms.Button();
            btnReloadApts.Click += new EventHandler(btnReloadApts_Click);
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
            btnSelectAll = new System.Windows.Forms.Button();
            btnSelectAll.Click += new EventHandler(btnSelectAll_Click);
            btnRefresh = new System.Windows.Forms.Button();
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            btnAddApt = new System.Windows.Forms.Button();
            btnAddApt.Click += new EventHandler(btnAddApt_Click);
            btnReloadAreas = new System.Windows.Forms.Button();
            btnReloadAreas.Click += new EventHandler(btnReloadAreas_Click);
            btnCancel = new System.Windows.Forms.Button();
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnApply = new System.Windows.Forms.Button();
            btnApply.Click += new EventHandler(btnApply_Click);
            ddlEROPSArea = new System.Windows.Forms.ComboBox();
            ddlEROPSArea.SelectedIndexChanged += new EventHandler(ddlEROPSArea_SelectedIndexChanged);
            txtNewAptIATAorICAO = new System.Windows.Forms.TextBox();
            txtNewAptIATAorICAO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtNewAptIATAorICAO_KeyPress);
            txtNewAptIATAorICAO.TextChanged += new EventHandler(txtNewAptIATAorICAO_TextChanged);
            lblIATAorICAO = new System.Windows.Forms.Label();
            TabControl1 = new System.Windows.Forms.TabControl();
            TabPage1 = new System.Windows.Forms.TabPage();
            lblOutdatedInfoMsg_WX = new System.Windows.Forms.Label();
            WebBrowser1 = new System.Windows.Forms.WebBrowser();
            rtxWXBody = new System.Windows.Forms.RichTextBox();
            txtWXSearchHeading = new System.Windows.Forms.TextBox();
            TabPage2 = new System.Windows.Forms.TabPage();
            lblOutdatedInfoMsg_NOTAMs = new System.Windows.Forms.Label();
            txtNOTAMsSearchHeading = new System.Windows.Forms.TextBox();
            rtxNOTAMsBody = new System.Windows.Forms.RichTextBox();
            dgrApts = new System.Windows.Forms.DataGridView();
            dgrApts.SelectionChanged += new EventHandler(dgrApts_SelectionChanged);
            dgrApts.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgrApts_RowEnter);
            dgrApts.Sorted += new EventHandler(dgrApts_Sorted);
            dgrApts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgrApts_CellContentClick);
            btnTestWebService = new System.Windows.Forms.Button();
            Label1 = new System.Windows.Forms.Label();
            lblMsgsToUser = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            GroupBox1 = new System.Windows.Forms.GroupBox();
            GroupBox2 = new System.Windows.Forms.GroupBox();
            btnDefault = new System.Windows.Forms.Button();
            btnDefault.Click += new EventHandler(btnDefault_Click);
            lblLoadingData = new System.Windows.Forms.Label();
            GroupBox3 = new System.Windows.Forms.GroupBox();
            Timer1 = new System.Windows.Forms.Timer(components);
            Timer1.Tick += new EventHandler(Timer1_Tick_1);
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange = new System.Windows.Forms.Label();
            lblWSConnectionAchievedAtLeastOnce = new System.Windows.Forms.Label();
            MenuStrip1 = new System.Windows.Forms.MenuStrip();
            FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ExitToolStripMenuItem.Click += new EventHandler(ExitToolStripMenuItem_Click);
            HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            AboutEROPSAlternatesSpecifierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            AboutEROPSAlternatesSpecifierToolStripMenuItem.Click += new EventHandler(AboutEROPSAlternatesSpecifierToolStripMenuItem_Click);
            Label3 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            TabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgrApts).BeginInit();
            GroupBox1.SuspendLayout();
            GroupBox2.SuspendLayout();
            GroupBox3.SuspendLayout();
            MenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // btnManageAreas
            // 
            btnManageAreas.Enabled = false;
            btnManageAreas.Location = new System.Drawing.Point(470, 41);
            btnManageAreas.Name = "btnManageAreas";
            btnManageAreas.Size = new System.Drawing.Size(116, 23);
            btnManageAreas.TabIndex = 2;
            btnManageAreas.Text = "Manage Areas...";
            ToolTip1.SetToolTip(btnManageAreas, "View/Select/Manage ETOPS Areas");
            // 
            // btnOK
            // 
            btnOK.Enabled = false;
            btnOK.Location = new System.Drawing.Point(355, 13);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(94, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            ToolTip1.SetToolTip(btnOK, "Save usable ETOPS airports to current list and close window");
            // 
            // btnReloadApts
            // 
            btnReloadApts.Enabled = false;
            btnReloadApts.Location = new System.Drawing.Point(9, 44);
            btnReloadApts.Name = "btnReloadApts";
            btnReloadApts.Size = new System.Drawing.Size(76, 23);
            btnReloadApts.TabIndex = 3;
            btnReloadApts.Text = "Reload Apts";
            ToolTip1.SetToolTip(btnReloadApts, "Reload airports for the selected ETOPS area name");
            ToolTip1.AutoPopDelay = 5000;
            ToolTip1.InitialDelay = 500;
            ToolTip1.ReshowDelay = 100;
            // 
            // btnSelectAll
            // 
            btnSelectAll.Enabled = false;
            btnSelectAll.Location = new System.Drawing.Point(9, 15);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new System.Drawing.Size(76, 23);
            btnSelectAll.TabIndex = 2;
            btnSelectAll.Tag = "";
            btnSelectAll.Text = "Select All";
            ToolTip1.SetToolTip(btnSelectAll, "Select All Airports - i.e. mark all airports as usable ETOPS alternates");
            // 
            // btnRefresh
            // 
            btnRefresh.Enabled = false;
            btnRefresh.Location = new System.Drawing.Point(144, 331);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(146, 21);
            btnRefresh.TabIndex = 7;
            btnRefresh.Text = "Reload WX && NOTAMs";
            ToolTip1.SetToolTip(btnRefresh, "Update WX and NOTAMs");
            // 
            // btnAddApt
            // 
            btnAddApt.Enabled = false;
            btnAddApt.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            btnAddApt.Location = new System.Drawing.Point(9, 50);
            btnAddApt.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            btnAddApt.Name = "btnAddApt";
            btnAddApt.Size = new System.Drawing.Size(90, 23);
            btnAddApt.TabIndex = 1;
            btnAddApt.Text = "Add Ad Hoc Apt";
            ToolTip1.SetToolTip(btnAddApt, "Add ad hoc airport specified by IATA/ICAO in the \'IATA or ICAO\' textbox. NOTE: Ad" + 
        " Hoc airports are not saved to any area, use Manage Areas for this (requires adm" + 
        "inistrator rights).");
            // 
            // btnReloadAreas
            // 
            btnReloadAreas.Location = new System.Drawing.Point(305, 41);
            btnReloadAreas.Name = "btnReloadAreas";
            btnReloadAreas.Size = new System.Drawing.Size(102, 23);
            btnReloadAreas.TabIndex = 1;
            btnReloadAreas.Text = "Reload Areas";
            ToolTip1.SetToolTip(btnReloadAreas, "Reload available ETOPS Areas");
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(151, 13);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Cancel";
            ToolTip1.SetToolTip(btnCancel, "Close window without saving usable ETOPS airports to current list");
            // 
            // btnApply
            // 
            btnApply.Enabled = false;
            btnApply.Location = new System.Drawing.Point(266, 13);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(75, 23);
            btnApply.TabIndex = 1;
            btnApply.Text = "Apply";
            ToolTip1.SetToolTip(btnApply, "Save usable ETOPS airports to current list");
            // 
            // ddlEROPSArea
            // 
            ddlEROPSArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ddlEROPSArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            ddlEROPSArea.FormattingEnabled = true;
            ddlEROPSArea.Location = new System.Drawing.Point(94, 41);
            ddlEROPSArea.Name = "ddlEROPSArea";
            ddlEROPSArea.Size = new System.Drawing.Size(185, 21);
            ddlEROPSArea.TabIndex = 0;
            ToolTip1.SetToolTip(ddlEROPSArea, "Select ETOPS area name");
            // 
            // txtNewAptIATAorICAO
            // 
            txtNewAptIATAorICAO.Location = new System.Drawing.Point(9, 24);
            txtNewAptIATAorICAO.Name = "txtNewAptIATAorICAO";
            txtNewAptIATAorICAO.Size = new System.Drawing.Size(76, 20);
            txtNewAptIATAorICAO.TabIndex = 0;
            ToolTip1.SetToolTip(txtNewAptIATAorICAO, "Type IATA or ICAO code of the airport to add and press \'Enter\'/\'Return\' key or cli" + 
        "ck \'Add Apt\' button");
            // 
            // lblIATAorICAO
            // 
            lblIATAorICAO.AutoSize = true;
            lblIATAorICAO.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblIATAorICAO.Location = new System.Drawing.Point(6, 8);
            lblIATAorICAO.Name = "lblIATAorICAO";
            lblIATAorICAO.Size = new System.Drawing.Size(72, 13);
            lblIATAorICAO.TabIndex = 0;
            lblIATAorICAO.Text = "IATA or ICAO:";
            // 
            // TabControl1
            // 
            TabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            TabControl1.Controls.Add(TabPage1);
            TabControl1.Controls.Add(TabPage2);
            TabControl1.Location = new System.Drawing.Point(25, 333);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new System.Drawing.Size(564, 254);
            TabControl1.TabIndex = 8;
            // 
            // TabPage1
            // 
            TabPage1.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(254)));
            TabPage1.Controls.Add(lblOutdatedInfoMsg_WX);
            TabPage1.Controls.Add(rtxWXBody);
            TabPage1.Controls.Add(txtWXSearchHeading);
            TabPage1.Controls.Add(WebBrowser1);
            TabPage1.Location = new System.Drawing.Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Padding = new System.Windows.Forms.Padding(3);
            TabPage1.Size = new System.Drawing.Size(556, 228);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "WX";
            // 
            // lblOutdatedInfoMsg_WX
            // 
            lblOutdatedInfoMsg_WX.AutoSize = true;
            lblOutdatedInfoMsg_WX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblOutdatedInfoMsg_WX.ForeColor = System.Drawing.Color.Red;
            lblOutdatedInfoMsg_WX.Location = new System.Drawing.Point(6, 26);
            lblOutdatedInfoMsg_WX.Name = "lblOutdatedInfoMsg_WX";
            lblOutdatedInfoMsg_WX.Size = new System.Drawing.Size(142, 15);
            lblOutdatedInfoMsg_WX.TabIndex = 48;
            lblOutdatedInfoMsg_WX.Text = "Outdated information";
            lblOutdatedInfoMsg_WX.Visible = false;
            // 
            // WebBrowser1
            // 
            WebBrowser1.Location = new System.Drawing.Point(332, 55);
            WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            WebBrowser1.Name = "WebBrowser1";
            WebBrowser1.Size = new System.Drawing.Size(63, 298);
            WebBrowser1.TabIndex = 11;
            WebBrowser1.Visible = false;
            // 
            // rtxWXBody
            // 
            rtxWXBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            rtxWXBody.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(254)));
            rtxWXBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            rtxWXBody.DetectUrls = false;
            rtxWXBody.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            rtxWXBody.Location = new System.Drawing.Point(6, 22);
            rtxWXBody.Name = "rtxWXBody";
            rtxWXBody.ReadOnly = true;
            rtxWXBody.Size = new System.Drawing.Size(550, 206);
            rtxWXBody.TabIndex = 1;
            rtxWXBody.Text = "";
            // 
            // txtWXSearchHeading
            // 
            txtWXSearchHeading.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(254)));
            txtWXSearchHeading.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtWXSearchHeading.Location = new System.Drawing.Point(0, 3);
            txtWXSearchHeading.Multiline = true;
            txtWXSearchHeading.Name = "txtWXSearchHeading";
            txtWXSearchHeading.ReadOnly = true;
            txtWXSearchHeading.Size = new System.Drawing.Size(556, 20);
            txtWXSearchHeading.TabIndex = 0;
            txtWXSearchHeading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TabPage2
            // 
            TabPage2.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(254)));
            TabPage2.Controls.Add(lblOutdatedInfoMsg_NOTAMs);
            TabPage2.Controls.Add(txtNOTAMsSearchHeading);
            TabPage2.Controls.Add(rtxNOTAMsBody);
            TabPage2.Location = new System.Drawing.Point(4, 22);
            TabPage2.Name = "TabPage2";
            TabPage2.Padding = new System.Windows.Forms.Padding(3);
            TabPage2.Size = new System.Drawing.Size(556, 228);
            TabPage2.TabIndex = 1;
            TabPage2.Text = "NOTAMs";
            // 
            // lblOutdatedInfoMsg_NOTAMs
            // 
            lblOutdatedInfoMsg_NOTAMs.AutoSize = true;
            lblOutdatedInfoMsg_NOTAMs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblOutdatedInfoMsg_NOTAMs.ForeColor = System.Drawing.Color.Red;
            lblOutdatedInfoMsg_NOTAMs.Location = new System.Drawing.Point(6, 26);
            lblOutdatedInfoMsg_NOTAMs.Name = "lblOutdatedInfoMsg_NOTAMs";
            lblOutdatedInfoMsg_NOTAMs.Size = new System.Drawing.Size(142, 15);
            lblOutdatedInfoMsg_NOTAMs.TabIndex = 49;
            lblOutdatedInfoMsg_NOTAMs.Text = "Outdated information";
            lblOutdatedInfoMsg_NOTAMs.Visible = false;
            // 
            // txtNOTAMsSearchHeading
            // 
            txtNOTAMsSearchHeading.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(254)));
            txtNOTAMsSearchHeading.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtNOTAMsSearchHeading.Location = new System.Drawing.Point(0, 3);
            txtNOTAMsSearchHeading.Multiline = true;
            txtNOTAMsSearchHeading.Name = "txtNOTAMsSearchHeading";
            txtNOTAMsSearchHeading.ReadOnly = true;
            txtNOTAMsSearchHeading.Size = new System.Drawing.Size(556, 20);
            txtNOTAMsSearchHeading.TabIndex = 23;
            txtNOTAMsSearchHeading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rtxNOTAMsBody
            // 
            rtxNOTAMsBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            rtxNOTAMsBody.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(252)), Conversions.ToInteger(Conversions.ToByte(254)));
            rtxNOTAMsBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            rtxNOTAMsBody.DetectUrls = false;
            rtxNOTAMsBody.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            rtxNOTAMsBody.Location = new System.Drawing.Point(6, 22);
            rtxNOTAMsBody.Name = "rtxNOTAMsBody";
            rtxNOTAMsBody.ReadOnly = true;
            rtxNOTAMsBody.Size = new System.Drawing.Size(550, 198);
            rtxNOTAMsBody.TabIndex = 22;
            rtxNOTAMsBody.Text = "";
            // 
            // dgrApts
            // 
            dgrApts.AllowUserToAddRows = false;
            dgrApts.AllowUserToDeleteRows = false;
            dgrApts.AllowUserToResizeColumns = false;
            dgrApts.AllowUserToResizeRows = false;
            dgrApts.BackgroundColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            DataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            DataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgrApts.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle1;
            dgrApts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            DataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgrApts.DefaultCellStyle = DataGridViewCellStyle2;
            dgrApts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dgrApts.Location = new System.Drawing.Point(122, 95);
            dgrApts.Name = "dgrApts";
            dgrApts.RowHeadersWidth = 25;
            dgrApts.Size = new System.Drawing.Size(467, 159);
            dgrApts.TabIndex = 4;
            // 
            // btnTestWebService
            // 
            btnTestWebService.Location = new System.Drawing.Point(473, 6);
            btnTestWebService.Name = "btnTestWebService";
            btnTestWebService.Size = new System.Drawing.Size(127, 23);
            btnTestWebService.TabIndex = 18;
            btnTestWebService.TabStop = false;
            btnTestWebService.Text = "Test Web Service";
            btnTestWebService.Visible = false;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Label1.Location = new System.Drawing.Point(449, 336);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(141, 13);
            Label1.TabIndex = 22;
            Label1.Text = "(Airports listed in ICAO order)";
            // 
            // lblMsgsToUser
            // 
            lblMsgsToUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblMsgsToUser.ForeColor = System.Drawing.Color.Red;
            lblMsgsToUser.Location = new System.Drawing.Point(25, 294);
            lblMsgsToUser.MaximumSize = new System.Drawing.Size(567, 36);
            lblMsgsToUser.Name = "lblMsgsToUser";
            lblMsgsToUser.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lblMsgsToUser.Size = new System.Drawing.Size(567, 36);
            lblMsgsToUser.TabIndex = 25;
            lblMsgsToUser.Text = "[ Any err msgs to user here ]";
            lblMsgsToUser.Visible = false;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Label2.Location = new System.Drawing.Point(17, 44);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(69, 13);
            Label2.TabIndex = 27;
            Label2.Text = "ETOPS Area:";
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(btnOK);
            GroupBox1.Controls.Add(btnCancel);
            GroupBox1.Controls.Add(btnApply);
            GroupBox1.Location = new System.Drawing.Point(133, 247);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(456, 44);
            GroupBox1.TabIndex = 6;
            GroupBox1.TabStop = false;
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(lblIATAorICAO);
            GroupBox2.Controls.Add(txtNewAptIATAorICAO);
            GroupBox2.Controls.Add(btnAddApt);
            GroupBox2.Location = new System.Drawing.Point(20, 89);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new System.Drawing.Size(122, 80);
            GroupBox2.TabIndex = 3;
            GroupBox2.TabStop = false;
            // 
            // btnDefault
            // 
            btnDefault.Location = new System.Drawing.Point(397, 6);
            btnDefault.Name = "btnDefault";
            btnDefault.Size = new System.Drawing.Size(70, 23);
            btnDefault.TabIndex = 46;
            btnDefault.TabStop = false;
            btnDefault.Text = "btnDefault";
            btnDefault.Visible = false;
            // 
            // lblLoadingData
            // 
            lblLoadingData.AutoSize = true;
            lblLoadingData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblLoadingData.ForeColor = System.Drawing.Color.Green;
            lblLoadingData.Location = new System.Drawing.Point(230, 152);
            lblLoadingData.Name = "lblLoadingData";
            lblLoadingData.Size = new System.Drawing.Size(210, 15);
            lblLoadingData.TabIndex = 47;
            lblLoadingData.Text = "Loading airports - please wait...";
            lblLoadingData.Visible = false;
            // 
            // GroupBox3
            // 
            GroupBox3.Controls.Add(btnSelectAll);
            GroupBox3.Controls.Add(btnReloadApts);
            GroupBox3.Location = new System.Drawing.Point(20, 179);
            GroupBox3.Name = "GroupBox3";
            GroupBox3.Size = new System.Drawing.Size(122, 75);
            GroupBox3.TabIndex = 5;
            GroupBox3.TabStop = false;
            // 
            // Timer1
            // 
            Timer1.Interval = 900000;
            // 
            // lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange
            // 
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.AutoSize = true;
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Location = new System.Drawing.Point(281, 67);
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Name = "lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange";
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Size = new System.Drawing.Size(213, 13);
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.TabIndex = 49;
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text = "AreaNameChange_ValueOfAnyLastChange";
            lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Visible = false;
            // 
            // lblWSConnectionAchievedAtLeastOnce
            // 
            lblWSConnectionAchievedAtLeastOnce.AutoSize = true;
            lblWSConnectionAchievedAtLeastOnce.Location = new System.Drawing.Point(22, 65);
            lblWSConnectionAchievedAtLeastOnce.Name = "lblWSConnectionAchievedAtLeastOnce";
            lblWSConnectionAchievedAtLeastOnce.Size = new System.Drawing.Size(208, 13);
            lblWSConnectionAchievedAtLeastOnce.TabIndex = 50;
            lblWSConnectionAchievedAtLeastOnce.Text = "lblWSConnectionAchievedAtLeastOnce=0";
            lblWSConnectionAchievedAtLeastOnce.Visible = false;
            // 
            // MenuStrip1
            // 
            MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            FileToolStripMenuItem,
            HelpToolStripMenuItem});
            MenuStrip1.Location = new System.Drawing.Point(0, 0);
            MenuStrip1.Name = "MenuStrip1";
            MenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            MenuStrip1.Size = new System.Drawing.Size(603, 24);
            MenuStrip1.TabIndex = 51;
            MenuStrip1.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            ExitToolStripMenuItem});
            FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            FileToolStripMenuItem.Text = "File";
            // 
            // ExitToolStripMenuItem
            // 
            ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            ExitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            ExitToolStripMenuItem.Text = "Exit";
            // 
            // HelpToolStripMenuItem
            // 
            HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            AboutEROPSAlternatesSpecifierToolStripMenuItem});
            HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            HelpToolStripMenuItem.Text = "Help";
            // 
            // AboutEROPSAlternatesSpecifierToolStripMenuItem
            // 
            AboutEROPSAlternatesSpecifierToolStripMenuItem.Name = "AboutEROPSAlternatesSpecifierToolStripMenuItem";
            AboutEROPSAlternatesSpecifierToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            AboutEROPSAlternatesSpecifierToolStripMenuItem.Text = "About PPS ETOPS Alternates Specifier";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Label3.ForeColor = System.Drawing.Color.Green;
            Label3.Location = new System.Drawing.Point(587, 49);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(13, 13);
            Label3.TabIndex = 52;
            Label3.Text = "?";
            ToolTip1.SetToolTip(Label3, "Management of ETOPS areas requires CB company settings admin rights and is not ava" + 
        "ilable in offline mode");
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Label4.ForeColor = System.Drawing.Color.Green;
            Label4.Location = new System.Drawing.Point(273, 6);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(330, 13);
            Label4.TabIndex = 53;
            Label4.Text = "Need Help ?   Try placing cursor over a button or green question mark";
            // 
            // lblAreaHdgLead
            // 
            lblAreaHdgLead.AutoSize = true;
            lblAreaHdgLead.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblAreaHdgLead.Location = new System.Drawing.Point(119, 79);
            lblAreaHdgLead.Name = "lblAreaHdgLead";
            lblAreaHdgLead.Size = new System.Drawing.Size(326, 13);
            lblAreaHdgLead.TabIndex = 3;
            lblAreaHdgLead.Text = "Airports in ETOPS Area and/or any added temporary Ad hoc airports:";
            // 
            // SpecifyApts
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(603, 599);
            Controls.Add(Label4);
            Controls.Add(Label3);
            Controls.Add(lblWSConnectionAchievedAtLeastOnce);
            Controls.Add(lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange);
            Controls.Add(lblLoadingData);
            Controls.Add(dgrApts);
            Controls.Add(GroupBox3);
            Controls.Add(btnRefresh);
            Controls.Add(btnReloadAreas);
            Controls.Add(lblAreaHdgLead);
            Controls.Add(GroupBox2);
            Controls.Add(GroupBox1);
            Controls.Add(Label2);
            Controls.Add(ddlEROPSArea);
            Controls.Add(lblMsgsToUser);
            Controls.Add(Label1);
            Controls.Add(TabControl1);
            Controls.Add(btnManageAreas);
            Controls.Add(btnTestWebService);
            Controls.Add(btnDefault);
            Controls.Add(MenuStrip1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Icon = (System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(typeof(SpecifyApts)).GetObject("$this.Icon"));
            MainMenuStrip = MenuStrip1;
            MaximumSize = new System.Drawing.Size(619, 2000);
            MinimumSize = new System.Drawing.Size(619, 608);
            Name = "SpecifyApts";
            Text = "PPS ETOPS Alternates Specifier - Usable Airport(s) for Current List";
            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            TabPage2.ResumeLayout(false);
            TabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgrApts).EndInit();
            GroupBox1.ResumeLayout(false);
            GroupBox2.ResumeLayout(false);
            GroupBox2.PerformLayout();
            GroupBox3.ResumeLayout(false);
            MenuStrip1.ResumeLayout(false);
            MenuStrip1.PerformLayout();
            Load += new EventHandler(AreaApts_Load);
            Shown += new EventHandler(SpecifyApts_Shown);
            ResumeLayout(false);
            PerformLayout();
        }

        internal System.Windows.Forms.Label lblAreaHdgLead;
        private System.Windows.Forms.Button btnManageAreas;
        private System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.WebBrowser WebBrowser1;
        private System.Windows.Forms.Button btnReloadApts;
        private System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.TextBox txtWXSearchHeading;
        internal System.Windows.Forms.RichTextBox rtxWXBody;
        internal System.Windows.Forms.RichTextBox rtxNOTAMsBody;
        internal System.Windows.Forms.TextBox txtNOTAMsSearchHeading;
        private System.Windows.Forms.DataGridView dgrApts;
        private System.Windows.Forms.Button btnTestWebService;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnRefresh;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label lblMsgsToUser;
        private System.Windows.Forms.ComboBox ddlEROPSArea;
        internal System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Button btnAddApt;
        private System.Windows.Forms.TextBox txtNewAptIATAorICAO;
        internal System.Windows.Forms.Label lblIATAorICAO;
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.Button btnReloadAreas;
        private System.Windows.Forms.Button btnDefault;
        internal System.Windows.Forms.Label lblLoadingData;
        private System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.Label lblOutdatedInfoMsg_WX;
        internal System.Windows.Forms.Label lblOutdatedInfoMsg_NOTAMs;
        internal System.Windows.Forms.Timer Timer1;
        internal System.Windows.Forms.Label lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange;
        internal System.Windows.Forms.Label lblWSConnectionAchievedAtLeastOnce;
        private System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem AboutEROPSAlternatesSpecifierToolStripMenuItem;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
    }
}
