using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FastRouting
{
    public partial class frmSelectFlightLevel : frmBase
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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
        private Button _cmdOk;

        internal virtual Button cmdOk
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _cmdOk;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cmdOk is object)
                {
                    _cmdOk.Click -= cmdOk_Click;
                }

                _cmdOk = value;
                if (_cmdOk is object)
                {
                    _cmdOk.Click += cmdOk_Click;
                }
            }
        }

        private Button _cmdCancel;

        internal virtual Button cmdCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _cmdCancel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cmdCancel = value;
            }
        }

        private CheckBox _chkATC;

        internal virtual CheckBox chkATC
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _chkATC;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkATC = value;
            }
        }

        private ListView _ListView1;

        internal virtual ListView ListView1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ListView1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ListView1 is object)
                {
                    _ListView1.ItemCheck -= ListView1_ItemCheck;
                    _ListView1.KeyUp -= ListView1_KeyUp;
                }

                _ListView1 = value;
                if (_ListView1 is object)
                {
                    _ListView1.ItemCheck += ListView1_ItemCheck;
                    _ListView1.KeyUp += ListView1_KeyUp;
                }
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectFlightLevel));
            _cmdOk = new Button();
            _cmdOk.Click += new EventHandler(cmdOk_Click);
            _cmdCancel = new Button();
            _ListView1 = new ListView();
            _ListView1.ItemCheck += new ItemCheckEventHandler(ListView1_ItemCheck);
            _ListView1.KeyUp += new KeyEventHandler(ListView1_KeyUp);
            _chkATC = new CheckBox();
            SuspendLayout();
            // 
            // cmdOk
            // 
            _cmdOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            _cmdOk.DialogResult = DialogResult.OK;
            _cmdOk.Location = new System.Drawing.Point(419, 203);
            _cmdOk.Name = "_cmdOk";
            _cmdOk.Size = new System.Drawing.Size(75, 23);
            _cmdOk.TabIndex = 3;
            _cmdOk.Text = "Ok";
            // 
            // cmdCancel
            // 
            _cmdCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            _cmdCancel.DialogResult = DialogResult.Cancel;
            _cmdCancel.Location = new System.Drawing.Point(338, 203);
            _cmdCancel.Name = "_cmdCancel";
            _cmdCancel.Size = new System.Drawing.Size(75, 23);
            _cmdCancel.TabIndex = 2;
            _cmdCancel.Text = "Cancel";
            // 
            // ListView1
            // 
            _ListView1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            _ListView1.Location = new System.Drawing.Point(12, 41);
            _ListView1.Name = "_ListView1";
            _ListView1.Size = new System.Drawing.Size(482, 154);
            _ListView1.TabIndex = 0;
            _ListView1.UseCompatibleStateImageBehavior = false;
            // 
            // chkATC
            // 
            _chkATC.AutoSize = true;
            _chkATC.Checked = true;
            _chkATC.CheckState = CheckState.Checked;
            _chkATC.Location = new System.Drawing.Point(12, 12);
            _chkATC.Name = "_chkATC";
            _chkATC.Size = new System.Drawing.Size(205, 17);
            _chkATC.TabIndex = 1;
            _chkATC.Text = "Include levelchange in ATC flight plan";
            _chkATC.UseVisualStyleBackColor = true;
            // 
            // frmSelectFlightLevel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            ClientSize = new System.Drawing.Size(506, 238);
            Controls.Add(_chkATC);
            Controls.Add(_ListView1);
            Controls.Add(_cmdCancel);
            Controls.Add(_cmdOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = My.Resources.Resources.FastRouting;
            KeyPreview = true;
            Name = "frmSelectFlightLevel";
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Select Flight Level";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
