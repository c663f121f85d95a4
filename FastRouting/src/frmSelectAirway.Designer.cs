using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FastRouting
{
    public partial class frmSelectAirway : frmBase
    {
        private System.ComponentModel.IContainer components;
        private ComboBox _cmbAwyId;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        internal virtual ComboBox cmbAwyId
        {
            [System.Diagnostics.DebuggerNonUserCode()]

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _cmbAwyId;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_cmbAwyId != null)
                {
                    _cmbAwyId.TextChanged -= cmbAwyId_TextChanged;
                    _cmbAwyId.SelectedValueChanged -= cmbAwyId_SelectedValueChanged;
                }

                _cmbAwyId = value;
                if (_cmbAwyId != null)
                {
                    _cmbAwyId.TextChanged += cmbAwyId_TextChanged;
                    _cmbAwyId.SelectedValueChanged += cmbAwyId_SelectedValueChanged;
                }
            }
        }

        private Label _Label1;

        internal virtual Label Label1
        {
            [System.Diagnostics.DebuggerNonUserCode()]

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        private Button _btnOk;

        internal virtual Button btnOk
        {
            [System.Diagnostics.DebuggerNonUserCode()]

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnOk;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnOk != null)
                {
                    _btnOk.Click -= btnOk_Click;
                }

                _btnOk = value;
                if (_btnOk != null)
                {
                    _btnOk.Click += btnOk_Click;
                }
            }
        }

        private Button _btnCancel;

        internal virtual Button btnCancel
        {
            [System.Diagnostics.DebuggerNonUserCode()]

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnCancel;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= btnCancel_Click;
                }

                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += btnCancel_Click;
                }
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectAirway));
            _cmbAwyId = new ComboBox();
            _cmbAwyId.TextChanged += cmbAwyId_TextChanged;
            _cmbAwyId.SelectedValueChanged += cmbAwyId_SelectedValueChanged;
            _Label1 = new Label();
            _btnOk = new Button();
            _btnOk.Click += btnOk_Click;
            _btnCancel = new Button();
            _btnCancel.Click += btnCancel_Click;
            SuspendLayout();
            // 
            // cmbAwyId
            // 
            _cmbAwyId.Location = new Point(120, 14);
            _cmbAwyId.Name = "_cmbAwyId";
            _cmbAwyId.Size = new Size(101, 21);
            _cmbAwyId.TabIndex = 1;
            // 
            // Label1
            // 
            _Label1.Location = new Point(13, 14);
            _Label1.Name = "_Label1";
            _Label1.Size = new Size(84, 20);
            _Label1.TabIndex = 2;
            _Label1.Text = "Airway ID";
            // 
            // btnOk
            // 
            _btnOk.DialogResult = DialogResult.OK;
            _btnOk.Location = new Point(140, 49);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new Size(62, 19);
            _btnOk.TabIndex = 3;
            _btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new Point(67, 49);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(62, 19);
            _btnCancel.TabIndex = 4;
            _btnCancel.Text = "Cancel";
            // 
            // frmSelectAirway
            // 
            AutoScaleDimensions = new SizeF(6, 13);
            ClientSize = new Size(320, 96);
            Controls.Add(_btnCancel);
            Controls.Add(_btnOk);
            Controls.Add(_Label1);
            Controls.Add(_cmbAwyId);
            Icon = FastRouting.My.Resources.Resources.FastRouting;
            Name = "frmSelectAirway";
            Text = "Select airway";
            ResumeLayout(false);
        }
    }
}
