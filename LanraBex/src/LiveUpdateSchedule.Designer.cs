using Janus.Windows.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanraBex
{
    public class LiveUpdateSchedule : Form
    {
        private IContainer components;
        private UIButton _ButtonCreateSchedule;
        private Label _Label30;
        private NumericUpDown _NumericMinutes;
        private CheckBox _CheckBoxAutoSchedule;
        private CheckBox _CheckBoxOnLogin;
        private Label _Label29;
        private UIGroupBox _UiGroupBox1;

        public LiveUpdateSchedule()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal virtual UIButton ButtonCreateSchedule
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _ButtonCreateSchedule;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ButtonCreateSchedule = value;
            }
        }

        internal virtual Label Label30
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label30;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label30 = value;
            }
        }

        internal virtual NumericUpDown NumericMinutes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _NumericMinutes;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _NumericMinutes = value;
            }
        }

        internal virtual CheckBox CheckBoxAutoSchedule
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _CheckBoxAutoSchedule;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CheckBoxAutoSchedule = value;
            }
        }

        internal virtual CheckBox CheckBoxOnLogin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _CheckBoxOnLogin;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CheckBoxOnLogin = value;
            }
        }

        internal virtual Label Label29
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label29;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label29 = value;
            }
        }

        internal virtual UIGroupBox UiGroupBox1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _UiGroupBox1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _UiGroupBox1 = value;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveUpdateSchedule));
            _ButtonCreateSchedule = new UIButton();
            _Label30 = new Label();
            _NumericMinutes = new NumericUpDown();
            _CheckBoxAutoSchedule = new CheckBox();
            _CheckBoxOnLogin = new CheckBox();
            _Label29 = new Label();
            _UiGroupBox1 = new UIGroupBox();
            ((System.ComponentModel.ISupportInitialize)_NumericMinutes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_UiGroupBox1).BeginInit();
            _UiGroupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            //ButtonCreateSchedule
            //
            _ButtonCreateSchedule.Location = new System.Drawing.Point(115, 129);
            _ButtonCreateSchedule.Name = "_ButtonCreateSchedule";
            _ButtonCreateSchedule.Size = new System.Drawing.Size(231, 37);
            _ButtonCreateSchedule.TabIndex = 24;
            _ButtonCreateSchedule.Text = "Create Schedule";
            _ButtonCreateSchedule.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            //
            //Label30
            //
            _Label30.BackColor = System.Drawing.Color.Transparent;
            _Label30.Location = new System.Drawing.Point(365, 74);
            _Label30.Name = "_Label30";
            _Label30.Size = new System.Drawing.Size(77, 18);
            _Label30.TabIndex = 23;
            _Label30.Text = "minutes";
            //
            //NumericMinutes
            //
            _NumericMinutes.Location = new System.Drawing.Point(278, 74);
            _NumericMinutes.Maximum = new decimal(new int[] {
			59,
			0,
			0,
			0});
            _NumericMinutes.Minimum = new decimal(new int[] {
			10,
			0,
			0,
			0});
            _NumericMinutes.Name = "_NumericMinutes";
            _NumericMinutes.Size = new System.Drawing.Size(77, 22);
            _NumericMinutes.TabIndex = 22;
            _NumericMinutes.Value = new decimal(new int[] {
			30,
			0,
			0,
			0});
            //
            //CheckBoxAutoSchedule
            //
            _CheckBoxAutoSchedule.BackColor = System.Drawing.Color.Transparent;
            _CheckBoxAutoSchedule.Checked = true;
            _CheckBoxAutoSchedule.CheckState = CheckState.Checked;
            _CheckBoxAutoSchedule.Location = new System.Drawing.Point(58, 74);
            _CheckBoxAutoSchedule.Name = "_CheckBoxAutoSchedule";
            _CheckBoxAutoSchedule.Size = new System.Drawing.Size(211, 18);
            _CheckBoxAutoSchedule.TabIndex = 21;
            _CheckBoxAutoSchedule.Text = "Automatically download every";
            _CheckBoxAutoSchedule.UseVisualStyleBackColor = false;
            //
            //CheckBoxOnLogin
            //
            _CheckBoxOnLogin.BackColor = System.Drawing.Color.Transparent;
            _CheckBoxOnLogin.Location = new System.Drawing.Point(58, 46);
            _CheckBoxOnLogin.Name = "_CheckBoxOnLogin";
            _CheckBoxOnLogin.Size = new System.Drawing.Size(412, 19);
            _CheckBoxOnLogin.TabIndex = 20;
            _CheckBoxOnLogin.Text = "Automatically download every time the computer starts up";
            _CheckBoxOnLogin.UseVisualStyleBackColor = false;
            //
            //Label29
            //
            _Label29.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            _Label29.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            _Label29.BorderStyle = BorderStyle.FixedSingle;
            _Label29.Location = new System.Drawing.Point(0, 0);
            _Label29.Name = "_Label29";
            _Label29.Size = new System.Drawing.Size(560, 46);
            _Label29.TabIndex = 19;
            _Label29.Text = resources.GetString("Label29.Text");
            //
            //UiGroupBox1
            //
            _UiGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            _UiGroupBox1.Controls.Add(_Label30);
            _UiGroupBox1.Controls.Add(_NumericMinutes);
            _UiGroupBox1.Controls.Add(_CheckBoxAutoSchedule);
            _UiGroupBox1.Controls.Add(_CheckBoxOnLogin);
            _UiGroupBox1.Controls.Add(_ButtonCreateSchedule);
            _UiGroupBox1.Icon = (System.Drawing.Icon)resources.GetObject("UiGroupBox1.Icon");
            _UiGroupBox1.Location = new System.Drawing.Point(40, 90);
            _UiGroupBox1.Name = "_UiGroupBox1";
            _UiGroupBox1.Size = new System.Drawing.Size(480, 212);
            _UiGroupBox1.TabIndex = 25;
            _UiGroupBox1.Text = "Create Download Schedule for VELLABEX LiveUpdate";
            _UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            //
            //LiveUpdateSchedule
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(562, 383);
            this.Controls.Add(_UiGroupBox1);
            this.Controls.Add(_Label29);
            this.Name = "LiveUpdateSchedule";
            this.Text = "Download Schedule";
            ((System.ComponentModel.ISupportInitialize)_NumericMinutes).EndInit();
            ((System.ComponentModel.ISupportInitialize)_UiGroupBox1).EndInit();
            _UiGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
