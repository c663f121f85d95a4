namespace FastRouting
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmSelectNav : global::FastRouting.frmBase
    {

        // frmBase overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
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

        // Required by the Windows Form Designer
        private global::System.ComponentModel.IContainer components;
        internal global::System.Windows.Forms.ListBox ListBox1;
        internal global::System.Windows.Forms.Button btnCancel;
        internal global::System.Windows.Forms.Button btnOk;
        internal global::System.Windows.Forms.Label lblMessage;

        // NOTE: The following procedure is required by the W/indows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectNav));
            ListBox1 = new System.Windows.Forms.ListBox();
            ListBox1.DoubleClick += new System.EventHandler(ListBox1_DoubleClick);
            ListBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(ListBox1_KeyDown);
            btnCancel = new System.Windows.Forms.Button();
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            btnOk = new System.Windows.Forms.Button();
            btnOk.Click += new System.EventHandler(btnOk_Click);
            lblMessage = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // ListBox1
            // 
            ListBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            ListBox1.FormattingEnabled = true;
            ListBox1.Location = new System.Drawing.Point(9, 62);
            ListBox1.Margin = new System.Windows.Forms.Padding(2);
            ListBox1.Name = "ListBox1";
            ListBox1.Size = new System.Drawing.Size(471, 134);
            ListBox1.TabIndex = 0;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(250, 201);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(56, 19);
            btnCancel.TabIndex = 42;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(182, 201);
            btnOk.Margin = new System.Windows.Forms.Padding(2);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(56, 19);
            btnOk.TabIndex = 41;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            lblMessage.Location = new System.Drawing.Point(9, 7);
            lblMessage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(0, 13);
            lblMessage.TabIndex = 43;
            // 
            // frmSelectNav
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(488, 229);
            Controls.Add(lblMessage);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(ListBox1);
            Icon = global::FastRouting.My.Resources.Resources.FastRouting;
            Margin = new System.Windows.Forms.Padding(2);
            Name = "frmSelectNav";
            Text = "Select NAV";
            Load += new System.EventHandler(frmSelectNav_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
