using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FastRouting
{
    public partial class frmSelectRouteItems : frmBase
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

        private global::System.ComponentModel.IContainer components;
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private CheckedListBox _chkRouteItems;

        internal virtual CheckedListBox chkRouteItems
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _chkRouteItems;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_chkRouteItems is object)
                {
                    _chkRouteItems.KeyDown -= chkRouteItems_KeyDown;
                }

                _chkRouteItems = value;
                if (_chkRouteItems is object)
                {
                    _chkRouteItems.KeyDown += chkRouteItems_KeyDown;
                }
            }
        }

        private Button _btnOk;

        internal virtual Button btnOk
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnOk;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnOk = value;
            }
        }

        private Button _btnCancel;

        internal virtual Button btnCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnCancel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnCancel = value;
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectRouteItems));
            _chkRouteItems = new CheckedListBox();
            _chkRouteItems.KeyDown += new KeyEventHandler(chkRouteItems_KeyDown);
            _btnOk = new Button();
            _btnCancel = new Button();
            SuspendLayout();
            // 
            // chkRouteItems
            // 
            _chkRouteItems.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            _chkRouteItems.CheckOnClick = true;
            _chkRouteItems.Location = new System.Drawing.Point(7, 7);
            _chkRouteItems.MultiColumn = true;
            _chkRouteItems.Name = "_chkRouteItems";
            _chkRouteItems.Size = new System.Drawing.Size(560, 184);
            _chkRouteItems.TabIndex = 0;
            // 
            // btnOk
            // 
            _btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            _btnOk.DialogResult = DialogResult.OK;
            _btnOk.Location = new System.Drawing.Point(504, 208);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new System.Drawing.Size(63, 20);
            _btnOk.TabIndex = 2;
            _btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            _btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(433, 208);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(63, 20);
            _btnCancel.TabIndex = 1;
            _btnCancel.Text = "Cancel";
            // 
            // frmSelectRouteItems
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            ClientSize = new System.Drawing.Size(577, 236);
            Controls.Add(_btnCancel);
            Controls.Add(_btnOk);
            Controls.Add(_chkRouteItems);
            Icon = My.Resources.Resources.FastRouting;
            Name = "frmSelectRouteItems";
            Text = "Select Route Items";
            ResumeLayout(false);
        }
    }
}
