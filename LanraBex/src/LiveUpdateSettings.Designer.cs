namespace LanraBex
{
    partial class LiveUpdateSettings : PPSControlPannelBaseForm
    {
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveUpdateSettings));
            UiTab1 = new Janus.Windows.UI.Tab.UITab();
            UiTab1.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(UiTab1_SelectedTabChanged);
            UiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
            ButtonReset = new System.Windows.Forms.Button();
            ButtonReset.Click += new System.EventHandler(ButtonReset_Click);
            CheckBoxNAV = new System.Windows.Forms.CheckBox();
            CheckBoxMET = new System.Windows.Forms.CheckBox();
            CheckBoxWX = new System.Windows.Forms.CheckBox();
            CheckBoxWindowsUpdates = new System.Windows.Forms.CheckBox();
            GroupBox1 = new System.Windows.Forms.GroupBox();
            ComboBox1 = new System.Windows.Forms.ComboBox();
            ButtonCancel = new System.Windows.Forms.Button();
            ButtonCancel.Click += new System.EventHandler(ButtonCancel_Click);
            ButtonOk = new System.Windows.Forms.Button();
            ButtonOk.Click += new System.EventHandler(ButtonOk_Click);
            UiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
            Label1 = new System.Windows.Forms.Label();
            Label30 = new System.Windows.Forms.Label();
            NumericMinutes = new System.Windows.Forms.NumericUpDown();
            CheckBoxAutoSchedule = new System.Windows.Forms.CheckBox();
            CheckBoxOnLogin = new System.Windows.Forms.CheckBox();
            ButtonCreateSchedule = new Janus.Windows.EditControls.UIButton();
            ButtonCreateSchedule.Click += new System.EventHandler(ButtonCreateSchedule_Click);
            UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            lblTopSettings = new System.Windows.Forms.Label();
            lblTopSchedule = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(UiTab1)).BeginInit();
            UiTab1.SuspendLayout();
            UiTabPage1.SuspendLayout();
            GroupBox1.SuspendLayout();
            UiTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(NumericMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UiGroupBox1)).BeginInit();
            UiGroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // UiTab1
            // 
            UiTab1.Location = new System.Drawing.Point(16, 24);
            UiTab1.Name = "UiTab1";
            UiTab1.Size = new System.Drawing.Size(665, 313);
            UiTab1.TabIndex = 10;
            UiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] { UiTabPage1, UiTabPage2 });
            // 
            // UiTabPage1
            // 
            UiTabPage1.Controls.Add(ButtonReset);
            UiTabPage1.Controls.Add(CheckBoxNAV);
            UiTabPage1.Controls.Add(CheckBoxMET);
            UiTabPage1.Controls.Add(CheckBoxWX);
            UiTabPage1.Controls.Add(CheckBoxWindowsUpdates);
            UiTabPage1.Controls.Add(GroupBox1);
            UiTabPage1.Controls.Add(ButtonCancel);
            UiTabPage1.Controls.Add(ButtonOk);
            UiTabPage1.Location = new System.Drawing.Point(1, 21);
            UiTabPage1.Name = "UiTabPage1";
            UiTabPage1.Size = new System.Drawing.Size(661, 289);
            UiTabPage1.TabStop = true;
            UiTabPage1.Text = "Settings";
            // 
            // ButtonReset
            // 
            ButtonReset.Location = new System.Drawing.Point(332, 92);
            ButtonReset.Name = "ButtonReset";
            ButtonReset.Size = new System.Drawing.Size(110, 23);
            ButtonReset.TabIndex = 17;
            ButtonReset.Text = "Reset LiveUpdate";
            ButtonReset.UseVisualStyleBackColor = true;
            // 
            // CheckBoxNAV
            // 
            CheckBoxNAV.AutoSize = true;
            CheckBoxNAV.BackColor = System.Drawing.Color.Transparent;
            CheckBoxNAV.Checked = true;
            CheckBoxNAV.CheckState = System.Windows.Forms.CheckState.Checked;
            CheckBoxNAV.Location = new System.Drawing.Point(20, 73);
            CheckBoxNAV.Name = "CheckBoxNAV";
            CheckBoxNAV.Size = new System.Drawing.Size(257, 17);
            CheckBoxNAV.TabIndex = 16;
            CheckBoxNAV.Text = "Download NAV - Database and program updates";
            CheckBoxNAV.UseVisualStyleBackColor = false;
            // 
            // CheckBoxMET
            // 
            CheckBoxMET.AutoSize = true;
            CheckBoxMET.BackColor = System.Drawing.Color.Transparent;
            CheckBoxMET.Checked = true;
            CheckBoxMET.CheckState = System.Windows.Forms.CheckState.Checked;
            CheckBoxMET.Location = new System.Drawing.Point(20, 50);
            CheckBoxMET.Name = "CheckBoxMET";
            CheckBoxMET.Size = new System.Drawing.Size(181, 17);
            CheckBoxMET.TabIndex = 15;
            CheckBoxMET.Text = "Download MET - Wind and temp";
            CheckBoxMET.UseVisualStyleBackColor = false;
            // 
            // CheckBoxWX
            // 
            CheckBoxWX.AutoSize = true;
            CheckBoxWX.BackColor = System.Drawing.Color.Transparent;
            CheckBoxWX.Checked = true;
            CheckBoxWX.CheckState = System.Windows.Forms.CheckState.Checked;
            CheckBoxWX.Location = new System.Drawing.Point(20, 27);
            CheckBoxWX.Name = "CheckBoxWX";
            CheckBoxWX.Size = new System.Drawing.Size(249, 17);
            CheckBoxWX.TabIndex = 14;
            CheckBoxWX.Text = "Download WX - Metar, Taf, Tracks, Usercodes";
            CheckBoxWX.UseVisualStyleBackColor = false;
            // 
            // CheckBoxWindowsUpdates
            // 
            CheckBoxWindowsUpdates.AutoSize = true;
            CheckBoxWindowsUpdates.BackColor = System.Drawing.Color.Transparent;
            CheckBoxWindowsUpdates.Checked = true;
            CheckBoxWindowsUpdates.CheckState = System.Windows.Forms.CheckState.Checked;
            CheckBoxWindowsUpdates.Location = new System.Drawing.Point(20, 96);
            CheckBoxWindowsUpdates.Name = "CheckBoxWindowsUpdates";
            CheckBoxWindowsUpdates.Size = new System.Drawing.Size(262, 17);
            CheckBoxWindowsUpdates.TabIndex = 13;
            CheckBoxWindowsUpdates.Text = "Download updates for PPS Windows components";
            CheckBoxWindowsUpdates.UseVisualStyleBackColor = false;
            // 
            // GroupBox1
            // 
            GroupBox1.BackColor = System.Drawing.Color.Transparent;
            GroupBox1.Controls.Add(ComboBox1);
            GroupBox1.Location = new System.Drawing.Point(20, 129);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(422, 72);
            GroupBox1.TabIndex = 12;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "GRIB Download area selection";
            GroupBox1.Visible = false;
            // 
            // ComboBox1
            // 
            ComboBox1.FormattingEnabled = true;
            ComboBox1.Location = new System.Drawing.Point(19, 31);
            ComboBox1.Name = "ComboBox1";
            ComboBox1.Size = new System.Drawing.Size(384, 21);
            ComboBox1.TabIndex = 0;
            ComboBox1.Text = "PLEASE SELECT";
            // 
            // ButtonCancel
            // 
            ButtonCancel.Location = new System.Drawing.Point(209, 248);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new System.Drawing.Size(110, 27);
            ButtonCancel.TabIndex = 11;
            ButtonCancel.Text = "Cancel";
            ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOk
            // 
            ButtonOk.Location = new System.Drawing.Point(344, 248);
            ButtonOk.Name = "ButtonOk";
            ButtonOk.Size = new System.Drawing.Size(110, 27);
            ButtonOk.TabIndex = 10;
            ButtonOk.Text = "OK";
            ButtonOk.UseVisualStyleBackColor = true;
            // 
            // UiTabPage2
            // 
            UiTabPage2.Controls.Add(Label1);
            UiTabPage2.Controls.Add(Label30);
            UiTabPage2.Controls.Add(NumericMinutes);
            UiTabPage2.Controls.Add(CheckBoxAutoSchedule);
            UiTabPage2.Controls.Add(CheckBoxOnLogin);
            UiTabPage2.Controls.Add(ButtonCreateSchedule);
            UiTabPage2.Location = new System.Drawing.Point(1, 21);
            UiTabPage2.Name = "UiTabPage2";
            UiTabPage2.Size = new System.Drawing.Size(661, 289);
            UiTabPage2.TabStop = true;
            UiTabPage2.Text = "Schedule";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.BackColor = System.Drawing.Color.Transparent;
            Label1.Location = new System.Drawing.Point(26, 26);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(234, 13);
            Label1.TabIndex = 32;
            Label1.Text = "Create Download Schedule for PPS LiveUpdate";
            // 
            // Label30
            // 
            Label30.BackColor = System.Drawing.Color.Transparent;
            Label30.Location = new System.Drawing.Point(414, 116);
            Label30.Name = "Label30";
            Label30.Size = new System.Drawing.Size(64, 16);
            Label30.TabIndex = 30;
            Label30.Text = "minutes";
            // 
            // NumericMinutes
            // 
            NumericMinutes.Location = new System.Drawing.Point(342, 116);
            NumericMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            NumericMinutes.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            NumericMinutes.Name = "NumericMinutes";
            NumericMinutes.Size = new System.Drawing.Size(64, 20);
            NumericMinutes.TabIndex = 29;
            NumericMinutes.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // CheckBoxAutoSchedule
            // 
            CheckBoxAutoSchedule.BackColor = System.Drawing.Color.Transparent;
            CheckBoxAutoSchedule.Checked = true;
            CheckBoxAutoSchedule.CheckState = System.Windows.Forms.CheckState.Checked;
            CheckBoxAutoSchedule.Location = new System.Drawing.Point(158, 116);
            CheckBoxAutoSchedule.Name = "CheckBoxAutoSchedule";
            CheckBoxAutoSchedule.Size = new System.Drawing.Size(176, 16);
            CheckBoxAutoSchedule.TabIndex = 28;
            CheckBoxAutoSchedule.Text = "Automatically download every";
            CheckBoxAutoSchedule.UseVisualStyleBackColor = false;
            // 
            // CheckBoxOnLogin
            // 
            CheckBoxOnLogin.BackColor = System.Drawing.Color.Transparent;
            CheckBoxOnLogin.Location = new System.Drawing.Point(158, 92);
            CheckBoxOnLogin.Name = "CheckBoxOnLogin";
            CheckBoxOnLogin.Size = new System.Drawing.Size(344, 16);
            CheckBoxOnLogin.TabIndex = 27;
            CheckBoxOnLogin.Text = "Automatically download every time the computer starts up";
            CheckBoxOnLogin.UseVisualStyleBackColor = false;
            // 
            // ButtonCreateSchedule
            // 
            ButtonCreateSchedule.Location = new System.Drawing.Point(235, 241);
            ButtonCreateSchedule.Name = "ButtonCreateSchedule";
            ButtonCreateSchedule.Size = new System.Drawing.Size(192, 32);
            ButtonCreateSchedule.TabIndex = 31;
            ButtonCreateSchedule.Text = "Create Schedule";
            // 
            // UiGroupBox1
            // 
            UiGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            UiGroupBox1.Controls.Add(UiTab1);
            UiGroupBox1.Location = new System.Drawing.Point(12, 74);
            UiGroupBox1.Name = "UiGroupBox1";
            UiGroupBox1.Size = new System.Drawing.Size(698, 395);
            UiGroupBox1.TabIndex = 11;
            UiGroupBox1.Text = "PPS LiveUpdate Settings";
            UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // lblTopSettings
            // 
            lblTopSettings.BackColor = System.Drawing.Color.FromArgb((int)((byte)255), (int)((byte)255), (int)((byte)192));
            lblTopSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblTopSettings.Dock = System.Windows.Forms.DockStyle.Top;
            lblTopSettings.Location = new System.Drawing.Point(0, 0);
            lblTopSettings.Name = "lblTopSettings";
            lblTopSettings.Padding = new System.Windows.Forms.Padding(5);
            lblTopSettings.Size = new System.Drawing.Size(722, 40);
            lblTopSettings.TabIndex = 12;
            lblTopSettings.Text = "Settings for the PPS LiveUpdate program";
            lblTopSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTopSettings.Visible = false;
            // 
            // lblTopSchedule
            // 
            lblTopSchedule.BackColor = System.Drawing.Color.FromArgb((int)((byte)255), (int)((byte)255), (int)((byte)192));
            lblTopSchedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblTopSchedule.Dock = System.Windows.Forms.DockStyle.Top;
            lblTopSchedule.Location = new System.Drawing.Point(0, 40);
            lblTopSchedule.Name = "lblTopSchedule";
            lblTopSchedule.Padding = new System.Windows.Forms.Padding(5);
            lblTopSchedule.Size = new System.Drawing.Size(722, 40);
            lblTopSchedule.TabIndex = 20;
            lblTopSchedule.Text = resources.GetString("lblTopSchedule.Text");
            lblTopSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTopSchedule.Visible = false;
            // 
            // LiveUpdateSettings
            // 
            ClientSize = new System.Drawing.Size(722, 502);
            Controls.Add(lblTopSchedule);
            Controls.Add(lblTopSettings);
            Controls.Add(UiGroupBox1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "LiveUpdateSettings";
            Text = "PPS LiveUpdate Settings";
            ((System.ComponentModel.ISupportInitialize)(UiTab1)).EndInit();
            UiTab1.ResumeLayout(false);
            UiTabPage1.ResumeLayout(false);
            UiTabPage1.PerformLayout();
            GroupBox1.ResumeLayout(false);
            UiTabPage2.ResumeLayout(false);
            UiTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(NumericMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UiGroupBox1)).EndInit();
            UiGroupBox1.ResumeLayout(false);
            Load += new System.EventHandler(LiveUpdateSettings_Load);
            ResumeLayout(false);
        }

        internal Janus.Windows.UI.Tab.UITab UiTab1;
        internal Janus.Windows.UI.Tab.UITabPage UiTabPage1;
        internal Janus.Windows.UI.Tab.UITabPage UiTabPage2;
        internal Janus.Windows.EditControls.UIGroupBox UiGroupBox1;
        internal System.Windows.Forms.Button ButtonReset;
        internal System.Windows.Forms.CheckBox CheckBoxNAV;
        internal System.Windows.Forms.CheckBox CheckBoxMET;
        internal System.Windows.Forms.CheckBox CheckBoxWX;
        internal System.Windows.Forms.CheckBox CheckBoxWindowsUpdates;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.ComboBox ComboBox1;
        internal System.Windows.Forms.Button ButtonCancel;
        internal System.Windows.Forms.Button ButtonOk;
        internal System.Windows.Forms.Label lblTopSettings;
        internal System.Windows.Forms.Label lblTopSchedule;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label30;
        internal System.Windows.Forms.NumericUpDown NumericMinutes;
        internal System.Windows.Forms.CheckBox CheckBoxAutoSchedule;
        internal System.Windows.Forms.CheckBox CheckBoxOnLogin;
        internal Janus.Windows.EditControls.UIButton ButtonCreateSchedule;
    }
}
