using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace UsableEROPSAlternatesSpecifier
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ManageEROPSAreas : global::System.Windows.Forms.Form
    {
    
        //Form overrides dispose to clean up the component list.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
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
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var DataGridViewCellStyle1 = new DataGridViewCellStyle();
            var DataGridViewCellStyle2 = new DataGridViewCellStyle();
            var DataGridViewCellStyle3 = new DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageEROPSAreas));
            Label2 = new System.Windows.Forms.Label();
            ddlEROPSArea = new System.Windows.Forms.ComboBox();
            ddlEROPSArea.SelectedIndexChanged += new EventHandler(ddlEROPSArea_SelectedIndexChanged);
            btnOK = new System.Windows.Forms.Button();
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new System.Windows.Forms.Button();
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnApply = new System.Windows.Forms.Button();
            btnApply.Click += new EventHandler(btnApply_Click);
            btnAddApt = new System.Windows.Forms.Button();
            btnAddApt.Click += new EventHandler(btnAddApt_Click);
            dgrApts = new System.Windows.Forms.DataGridView();
            dgrApts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgrApts_CellEnter);
            dgrApts.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgrApts_RowEnter);
            dgrApts.Sorted += new EventHandler(dgrApts_Sorted);
            dgrApts.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgrApts_ColumnHeaderMouseClick);
            lblMsgsToUser = new System.Windows.Forms.Label();
            lblAreaHdgLead = new System.Windows.Forms.Label();
            btnDeleteApt = new System.Windows.Forms.Button();
            btnDeleteApt.Click += new EventHandler(btnDeleteApt_Click);
            GroupBox2 = new System.Windows.Forms.GroupBox();
            btnChangeName = new System.Windows.Forms.Button();
            btnChangeName.Click += new EventHandler(btnChangeName_Click);
            btnAddNewArea = new System.Windows.Forms.Button();
            btnAddNewArea.Click += new EventHandler(btnAddNewArea_Click);
            lblNewAreaName = new System.Windows.Forms.Label();
            txtNewAreaName = new System.Windows.Forms.TextBox();
            txtNewAreaName.TextChanged += new EventHandler(txtNewAreaName_TextChanged);
            btnDeleteArea = new System.Windows.Forms.Button();
            btnDeleteArea.Click += new EventHandler(btnDeleteArea_Click);
            Label3 = new System.Windows.Forms.Label();
            txtNewAptIATAorICAO = new System.Windows.Forms.TextBox();
            txtNewAptIATAorICAO.TextChanged += new EventHandler(txtNewAptIATAorICAO_TextChanged);
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            GroupBox1 = new System.Windows.Forms.GroupBox();
            lblLoadingData = new System.Windows.Forms.Label();
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
            GroupBox3 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)dgrApts).BeginInit();
            GroupBox2.SuspendLayout();
            GroupBox1.SuspendLayout();
            GroupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Label2.Location = new System.Drawing.Point(111, 16);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(108, 13);
            Label2.TabIndex = 0;
            Label2.Text = "Existing ETOPS Area:";
            // 
            // ddlEROPSArea
            // 
            ddlEROPSArea.BackColor = System.Drawing.SystemColors.Window;
            ddlEROPSArea.DisplayMember = "ICAO";
            ddlEROPSArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ddlEROPSArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            ddlEROPSArea.FormattingEnabled = true;
            ddlEROPSArea.Location = new System.Drawing.Point(114, 32);
            ddlEROPSArea.Name = "ddlEROPSArea";
            ddlEROPSArea.Size = new System.Drawing.Size(202, 21);
            ddlEROPSArea.TabIndex = 1;
            ToolTip1.SetToolTip(ddlEROPSArea, "Select existing ETOPS area name");
            ddlEROPSArea.ValueMember = "AptICAO";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(326, 13);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(94, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "&OK";
            ToolTip1.SetToolTip(btnOK, "Save any airport changes made to the selected ETOPS area and close window");
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(118, 13);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "&Cancel";
            ToolTip1.SetToolTip(btnCancel, "Close window without saving any airport changes made to the selected ETOPS area");
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            btnApply.Location = new System.Drawing.Point(234, 13);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(75, 23);
            btnApply.TabIndex = 1;
            btnApply.Text = "&Apply";
            ToolTip1.SetToolTip(btnApply, "Save any airport changes made to the selected ETOPS area");
            btnApply.UseVisualStyleBackColor = true;
            // 
            // btnAddApt
            // 
            btnAddApt.Enabled = false;
            btnAddApt.Location = new System.Drawing.Point(10, 50);
            btnAddApt.Name = "btnAddApt";
            btnAddApt.Size = new System.Drawing.Size(76, 23);
            btnAddApt.TabIndex = 1;
            btnAddApt.Text = "A&dd Apt";
            ToolTip1.SetToolTip(btnAddApt, "Add the airport specified by IATA/ICAO in the 'IATA or ICAO' textbox");
            btnAddApt.UseVisualStyleBackColor = true;
            // 
            // dgrApts
            // 
            dgrApts.AllowUserToAddRows = false;
            dgrApts.AllowUserToResizeColumns = false;
            dgrApts.AllowUserToResizeRows = false;
            dgrApts.BackgroundColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            DataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            DataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgrApts.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle1;
            dgrApts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            DataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgrApts.DefaultCellStyle = DataGridViewCellStyle2;
            dgrApts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dgrApts.Location = new System.Drawing.Point(114, 114);
            dgrApts.Name = "dgrApts";
            DataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            DataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            DataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgrApts.RowHeadersDefaultCellStyle = DataGridViewCellStyle3;
            dgrApts.RowHeadersWidth = 25;
            dgrApts.Size = new System.Drawing.Size(436, 125);
            dgrApts.TabIndex = 6;
            // 
            // lblMsgsToUser
            // 
            lblMsgsToUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblMsgsToUser.ForeColor = System.Drawing.Color.Red;
            lblMsgsToUser.Location = new System.Drawing.Point(111, 58);
            lblMsgsToUser.MaximumSize = new System.Drawing.Size(450, 36);
            lblMsgsToUser.Name = "lblMsgsToUser";
            lblMsgsToUser.Size = new System.Drawing.Size(450, 36);
            lblMsgsToUser.TabIndex = 6;
            lblMsgsToUser.Text = "[ Any err msgs to user here ]";
            lblMsgsToUser.Visible = false;
            // 
            // lblAreaHdgLead
            // 
            lblAreaHdgLead.AutoSize = true;
            lblAreaHdgLead.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblAreaHdgLead.Location = new System.Drawing.Point(111, 98);
            lblAreaHdgLead.Name = "lblAreaHdgLead";
            lblAreaHdgLead.Size = new System.Drawing.Size(118, 13);
            lblAreaHdgLead.TabIndex = 31;
            lblAreaHdgLead.Text = "Airports in ETOPS Area:";
            // 
            // btnDeleteApt
            // 
            btnDeleteApt.Location = new System.Drawing.Point(10, 14);
            btnDeleteApt.Name = "btnDeleteApt";
            btnDeleteApt.Size = new System.Drawing.Size(76, 23);
            btnDeleteApt.TabIndex = 2;
            btnDeleteApt.Tag = "";
            btnDeleteApt.Text = "&Remove Apt";
            ToolTip1.SetToolTip(btnDeleteApt, "Remove the selected airport from the EROPS area");
            btnDeleteApt.UseVisualStyleBackColor = false;
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(btnOK);
            GroupBox2.Controls.Add(btnApply);
            GroupBox2.Controls.Add(btnCancel);
            GroupBox2.Location = new System.Drawing.Point(123, 233);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new System.Drawing.Size(427, 44);
            GroupBox2.TabIndex = 8;
            GroupBox2.TabStop = false;
            // 
            // btnChangeName
            // 
            btnChangeName.Enabled = false;
            btnChangeName.Location = new System.Drawing.Point(327, 32);
            btnChangeName.Name = "btnChangeName";
            btnChangeName.Size = new System.Drawing.Size(105, 23);
            btnChangeName.TabIndex = 2;
            btnChangeName.Text = "C&hange Name";
            ToolTip1.SetToolTip(btnChangeName, "Change selected existing EROPS area name to 'New Area Name'");
            btnChangeName.UseVisualStyleBackColor = true;
            // 
            // btnAddNewArea
            // 
            btnAddNewArea.Enabled = false;
            btnAddNewArea.Location = new System.Drawing.Point(13, 60);
            btnAddNewArea.Name = "btnAddNewArea";
            btnAddNewArea.Size = new System.Drawing.Size(90, 23);
            btnAddNewArea.TabIndex = 4;
            btnAddNewArea.Text = "Add Ar&ea";
            ToolTip1.SetToolTip(btnAddNewArea, "Add the EROPS area name specified in the  'New Area Name' textbox");
            btnAddNewArea.UseVisualStyleBackColor = true;
            // 
            // lblNewAreaName
            // 
            lblNewAreaName.AutoSize = true;
            lblNewAreaName.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblNewAreaName.Location = new System.Drawing.Point(10, 16);
            lblNewAreaName.Name = "lblNewAreaName";
            lblNewAreaName.Size = new System.Drawing.Size(86, 13);
            lblNewAreaName.TabIndex = 0;
            lblNewAreaName.Text = "New Area Name:";
            // 
            // txtNewAreaName
            // 
            txtNewAreaName.Location = new System.Drawing.Point(13, 32);
            txtNewAreaName.MaxLength = 30;
            txtNewAreaName.Name = "txtNewAreaName";
            txtNewAreaName.Size = new System.Drawing.Size(90, 20);
            txtNewAreaName.TabIndex = 0;
            ToolTip1.SetToolTip(txtNewAreaName, "Type name of new area to be added or name selected existing area is to be renamed to");
            // 
            // btnDeleteArea
            // 
            btnDeleteArea.Location = new System.Drawing.Point(445, 32);
            btnDeleteArea.Name = "btnDeleteArea";
            btnDeleteArea.Size = new System.Drawing.Size(105, 23);
            btnDeleteArea.TabIndex = 3;
            btnDeleteArea.Text = "&Delete Area";
            ToolTip1.SetToolTip(btnDeleteArea, "Delete the selected EROPS area name");
            btnDeleteArea.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            Label3.Location = new System.Drawing.Point(7, 8);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(72, 13);
            Label3.TabIndex = 1;
            Label3.Text = "IATA or ICAO:";
            // 
            // txtNewAptIATAorICAO
            // 
            txtNewAptIATAorICAO.Location = new System.Drawing.Point(10, 24);
            txtNewAptIATAorICAO.Name = "txtNewAptIATAorICAO";
            txtNewAptIATAorICAO.Size = new System.Drawing.Size(76, 20);
            txtNewAptIATAorICAO.TabIndex = 0;
            ToolTip1.SetToolTip(txtNewAptIATAorICAO, "Type IATA or ICAO code of the airport to add and press 'Enter'/'Return' key or click 'Add Apt' button");
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(491, 1);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(70, 23);
            this.btnDefault.TabIndex = 0;
            this.btnDefault.TabStop = false;
            this.btnDefault.Text = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(btnDeleteApt);
            GroupBox1.Location = new System.Drawing.Point(13, 194);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(104, 45);
            GroupBox1.TabIndex = 7;
            GroupBox1.TabStop = false;
            // 
            // lblLoadingData
            // 
            lblLoadingData.AutoSize = true;
            lblLoadingData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            lblLoadingData.ForeColor = System.Drawing.Color.Green;
            lblLoadingData.Location = new System.Drawing.Point(210, 150);
            lblLoadingData.Name = "lblLoadingData";
            lblLoadingData.Size = new System.Drawing.Size(210, 15);
            lblLoadingData.TabIndex = 48;
            lblLoadingData.Text = "Loading airports - please wait...";
            lblLoadingData.Visible = false;
            // 
            // GroupBox3
            // 
            GroupBox3.Controls.Add(Label3);
            GroupBox3.Controls.Add(txtNewAptIATAorICAO);
            GroupBox3.Controls.Add(btnAddApt);
            GroupBox3.Location = new System.Drawing.Point(13, 108);
            GroupBox3.Name = "GroupBox3";
            GroupBox3.Size = new System.Drawing.Size(122, 80);
            GroupBox3.TabIndex = 5;
            GroupBox3.TabStop = false;
            // 
            // ManageEROPSAreas
            // 
            this.AcceptButton = this.btnDefault;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(566, 294);
            ControlBox = false;
            Controls.Add(lblAreaHdgLead);
            Controls.Add(lblLoadingData);
            Controls.Add(dgrApts);
            Controls.Add(GroupBox3);
            Controls.Add(this.btnDefault);
            Controls.Add(btnDeleteArea);
            Controls.Add(lblNewAreaName);
            Controls.Add(txtNewAreaName);
            Controls.Add(btnAddNewArea);
            Controls.Add(btnChangeName);
            Controls.Add(lblMsgsToUser);
            Controls.Add(GroupBox2);
            Controls.Add(Label2);
            Controls.Add(ddlEROPSArea);
            Controls.Add(GroupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "ManageEROPSAreas";
            Text = "PPS ETOPS Alternates Specifier - Manage ETOPS Areas";
            ((System.ComponentModel.ISupportInitialize)dgrApts).EndInit();
            GroupBox2.ResumeLayout(false);
            GroupBox1.ResumeLayout(false);
            GroupBox3.ResumeLayout(false);
            GroupBox3.PerformLayout();
            Load += new EventHandler(ManageEROPSAreas_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        internal global::System.Windows.Forms.Label Label2;
        internal global::System.Windows.Forms.ComboBox ddlEROPSArea;
        internal global::System.Windows.Forms.Button btnOK;
        internal global::System.Windows.Forms.Button btnCancel;
        internal global::System.Windows.Forms.Button btnApply;
        internal global::System.Windows.Forms.Button btnAddApt;
        internal global::System.Windows.Forms.DataGridView dgrApts;
        internal global::System.Windows.Forms.Label lblMsgsToUser;
        internal global::System.Windows.Forms.Label lblAreaHdgLead;
        internal global::System.Windows.Forms.Button btnDeleteApt;
        internal global::System.Windows.Forms.GroupBox GroupBox2;
        internal global::System.Windows.Forms.Button btnChangeName;
        internal global::System.Windows.Forms.Button btnAddNewArea;
        internal global::System.Windows.Forms.Label lblNewAreaName;
        internal global::System.Windows.Forms.TextBox txtNewAreaName;
        internal global::System.Windows.Forms.Button btnDeleteArea;
        internal global::System.Windows.Forms.Label Label3;
        internal global::System.Windows.Forms.TextBox txtNewAptIATAorICAO;
        internal global::System.Windows.Forms.Button btnDefault;
        internal global::System.Windows.Forms.GroupBox GroupBox1;
        internal global::System.Windows.Forms.Label lblLoadingData;
        internal global::System.Windows.Forms.ToolTip ToolTip1;
        internal global::System.Windows.Forms.GroupBox GroupBox3;
    }
}
