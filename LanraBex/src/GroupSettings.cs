/*
 * Lets the user pick one of three group modes (none, client or server) and stores that choice as
 * marker files on disk. When the form loads, it gets the control panel service and reads the
 * marker files to preselect the combo box. Only after that does it set HandleEvents, so later
 * selection changes can act. A selection change may look up the user's group name through the
 * service, ask for confirmation, and then delete and rewrite the marker files. A white panel sits
 * on top of the settings until the user ticks the acknowledgement box and presses OK. The server
 * choice also shows buttons that start an upload or register a scheduled upload task.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using SelnoTix.Legacy;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa;

namespace LanraBex
{
	/// <summary>
	/// Settings form for the group mode. The mode is kept only as marker files: a client file, a
	/// server file, or neither for No Group.
	/// </summary>
	public class GroupSettings : System.Windows.Forms.Form
	{
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Builds the controls, then attaches the Load handler that reads the current mode.
		/// </summary>
		public GroupSettings()
		{
			InitializeComponent();
            // Load is hooked after InitializeComponent. The handler sets the combo box from the
            // marker files before change events are allowed to act.
            this.Load += GroupSettings_Load;
		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// InitializeComponent never assigns components, so this check is what stops a null
				// dereference here.
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			// The base call runs whether or not disposing is true.
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private Janus.Windows.EditControls.UIButton _ButtonGroupUpload;
		/// <summary>
		/// The setter moves the Click handler from the old button to the new one, so a handler
		/// stays attached to exactly one button. InitializeComponent wires the backing field
		/// directly and does not go through this setter.
		/// </summary>
		internal virtual Janus.Windows.EditControls.UIButton ButtonGroupUpload
		{
			// Synchronized locks on the form instance for each get and set. Every accessor in this
			// class therefore shares one lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _ButtonGroupUpload;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_ButtonGroupUpload != null)
				{
					_ButtonGroupUpload.Click -= ButtonGroupUpload_Click;
				}
				_ButtonGroupUpload = value;
				if (_ButtonGroupUpload != null)
				{
					_ButtonGroupUpload.Click += ButtonGroupUpload_Click;
				}
			}
		}
		private Janus.Windows.EditControls.UIButton _ButtonCreateGroupSchedule;
		/// <summary>
		/// Uses the same handler swap as ButtonGroupUpload, here for the schedule button's Click
		/// handler.
		/// </summary>
		internal virtual Janus.Windows.EditControls.UIButton ButtonCreateGroupSchedule
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _ButtonCreateGroupSchedule;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_ButtonCreateGroupSchedule != null)
				{
					_ButtonCreateGroupSchedule.Click -= ButtonCreateGroupSchedule_Click;
				}
				_ButtonCreateGroupSchedule = value;
				if (_ButtonCreateGroupSchedule != null)
				{
					_ButtonCreateGroupSchedule.Click += ButtonCreateGroupSchedule_Click;
				}
			}
		}
		private System.Windows.Forms.Label _LabelGroupServerOptions;
		/// <summary>
		/// This property, like the other label, group box and picture box properties, only stores
		/// the field and attaches no events.
		/// </summary>
		internal virtual System.Windows.Forms.Label LabelGroupServerOptions
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _LabelGroupServerOptions;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_LabelGroupServerOptions = value;
			}
		}
		private Janus.Windows.EditControls.UIGroupBox _UiGroupBox1;
		internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _UiGroupBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_UiGroupBox1 = value;
			}
		}
		private Janus.Windows.EditControls.UIComboBox _UiComboBoxGroupMode;
		/// <summary>
		/// The setter moves the SelectedIndexChanged handler to the new combo box. That handler
		/// still does nothing until HandleEvents is true.
		/// </summary>
		internal virtual Janus.Windows.EditControls.UIComboBox UiComboBoxGroupMode
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _UiComboBoxGroupMode;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_UiComboBoxGroupMode != null)
				{
					_UiComboBoxGroupMode.SelectedIndexChanged -= UiComboBoxGroupMode_SelectedIndexChanged;
				}
				_UiComboBoxGroupMode = value;
				if (_UiComboBoxGroupMode != null)
				{
					_UiComboBoxGroupMode.SelectedIndexChanged += UiComboBoxGroupMode_SelectedIndexChanged;
				}
			}
		}
		private System.Windows.Forms.Label _Label2;
		internal virtual System.Windows.Forms.Label Label2
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label2 = value;
			}
		}
		private System.Windows.Forms.Panel _Panel1;
		/// <summary>
		/// The setter moves the Paint handler between panels, in the same way as the button
		/// properties.
		/// </summary>
		internal virtual System.Windows.Forms.Panel Panel1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Panel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Panel1 != null)
				{
					_Panel1.Paint -= Panel1_Paint;
				}
				_Panel1 = value;
				if (_Panel1 != null)
				{
					_Panel1.Paint += Panel1_Paint;
				}
			}
		}
		private System.Windows.Forms.PictureBox _PictureBox1;
		internal virtual System.Windows.Forms.PictureBox PictureBox1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _PictureBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_PictureBox1 = value;
			}
		}
		private System.Windows.Forms.Label _Label5;
		internal virtual System.Windows.Forms.Label Label5
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label5 = value;
			}
		}
		private System.Windows.Forms.Label _Label4;
		internal virtual System.Windows.Forms.Label Label4
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label4 = value;
			}
		}
		private System.Windows.Forms.Label _Label3;
		internal virtual System.Windows.Forms.Label Label3
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label3 = value;
			}
		}
		private System.Windows.Forms.Label _Label7;
		internal virtual System.Windows.Forms.Label Label7
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label7 = value;
			}
		}
		private System.Windows.Forms.Label _Label6;
		internal virtual System.Windows.Forms.Label Label6
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label6 = value;
			}
		}
		private System.Windows.Forms.Button _Button1;
		/// <summary>
		/// The setter moves the OK button's Click handler. The button starts disabled in the
		/// designer.
		/// </summary>
		internal virtual System.Windows.Forms.Button Button1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Button1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Button1 != null)
				{
					_Button1.Click -= Button1_Click;
				}
				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += Button1_Click;
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox1;
		/// <summary>
		/// The setter moves the CheckedChanged handler, which is the only code that enables the OK
		/// button.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox CheckBox1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _CheckBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_CheckBox1 != null)
				{
					_CheckBox1.CheckedChanged -= CheckBox1_CheckedChanged;
				}
				_CheckBox1 = value;
				if (_CheckBox1 != null)
				{
					_CheckBox1.CheckedChanged += CheckBox1_CheckedChanged;
				}
			}
		}
		private System.Windows.Forms.Label _LabelPPSProgram;
		internal virtual System.Windows.Forms.Label LabelPPSProgram
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _LabelPPSProgram;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_LabelPPSProgram = value;
			}
		}
		private System.Windows.Forms.Label _LabelPPSUser;
		internal virtual System.Windows.Forms.Label LabelPPSUser
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _LabelPPSUser;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_LabelPPSUser = value;
			}
		}
		private System.Windows.Forms.Label _Label9;
		internal virtual System.Windows.Forms.Label Label9
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label9;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label9 = value;
			}
		}
		private System.Windows.Forms.Label _Label8;
		internal virtual System.Windows.Forms.Label Label8
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label8 = value;
			}
		}
		private System.Windows.Forms.Label _Label1;
		internal virtual System.Windows.Forms.Label Label1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}
		/// <summary>
		/// Creates the controls and subscribes handlers on the backing fields. The combo items are
		/// added in the order No Group, Client, Server, and the handlers depend on that order.
		/// Their Value strings are never read here. The server-only label and buttons start hidden.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupSettings));
			Janus.Windows.EditControls.UIComboBoxItem UiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem UiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem UiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
			this._ButtonGroupUpload = new Janus.Windows.EditControls.UIButton();
			this._ButtonGroupUpload.Click += new System.EventHandler(this.ButtonGroupUpload_Click);
			this._ButtonCreateGroupSchedule = new Janus.Windows.EditControls.UIButton();
			this._ButtonCreateGroupSchedule.Click += new System.EventHandler(this.ButtonCreateGroupSchedule_Click);
			this._LabelGroupServerOptions = new System.Windows.Forms.Label();
			this._UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this._LabelPPSUser = new System.Windows.Forms.Label();
			this._Label9 = new System.Windows.Forms.Label();
			this._Label8 = new System.Windows.Forms.Label();
			this._LabelPPSProgram = new System.Windows.Forms.Label();
			this._Label2 = new System.Windows.Forms.Label();
			this._Label1 = new System.Windows.Forms.Label();
			this._UiComboBoxGroupMode = new Janus.Windows.EditControls.UIComboBox();
			this._UiComboBoxGroupMode.SelectedIndexChanged += new System.EventHandler(this.UiComboBoxGroupMode_SelectedIndexChanged);
			this._Panel1 = new System.Windows.Forms.Panel();
			this._Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
			this._Button1 = new System.Windows.Forms.Button();
			this._Button1.Click += new System.EventHandler(this.Button1_Click);
			this._CheckBox1 = new System.Windows.Forms.CheckBox();
			this._CheckBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
			this._Label7 = new System.Windows.Forms.Label();
			this._Label6 = new System.Windows.Forms.Label();
			this._Label5 = new System.Windows.Forms.Label();
			this._Label4 = new System.Windows.Forms.Label();
			this._Label3 = new System.Windows.Forms.Label();
			this._PictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)this._UiGroupBox1).BeginInit();
			this._UiGroupBox1.SuspendLayout();
			this._Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this._PictureBox1).BeginInit();
			this.SuspendLayout();
			//
			//ButtonGroupUpload
			//
			this._ButtonGroupUpload.Location = new System.Drawing.Point(58, 438);
			this._ButtonGroupUpload.Name = "_ButtonGroupUpload";
			this._ButtonGroupUpload.Size = new System.Drawing.Size(259, 37);
			this._ButtonGroupUpload.TabIndex = 21;
			this._ButtonGroupUpload.Text = "Group Upload";
			this._ButtonGroupUpload.Visible = false;
			this._ButtonGroupUpload.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            //
            //ButtonCreateGroupSchedule
			//
			this._ButtonCreateGroupSchedule.Location = new System.Drawing.Point(336, 438);
			this._ButtonCreateGroupSchedule.Name = "_ButtonCreateGroupSchedule";
			this._ButtonCreateGroupSchedule.Size = new System.Drawing.Size(259, 37);
			this._ButtonCreateGroupSchedule.TabIndex = 20;
			this._ButtonCreateGroupSchedule.Text = "Create Group Upload Schedule";
			this._ButtonCreateGroupSchedule.Visible = false;
			this._ButtonCreateGroupSchedule.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            //
            //LabelGroupServerOptions
			//
			this._LabelGroupServerOptions.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this._LabelGroupServerOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._LabelGroupServerOptions.Location = new System.Drawing.Point(48, 392);
			this._LabelGroupServerOptions.Name = "_LabelGroupServerOptions";
			this._LabelGroupServerOptions.Size = new System.Drawing.Size(557, 37);
			this._LabelGroupServerOptions.TabIndex = 19;
			this._LabelGroupServerOptions.Text = "Group data will be uploaded from this computer.  You must generate a schedule for" + 
"  automatic uploads.  You can view and change the schedule in Windows Scheduled T" + 
"asks.";
			this._LabelGroupServerOptions.Visible = false;
            //
            //UiGroupBox1
			//
			this._UiGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._UiGroupBox1.Controls.Add(this._LabelPPSUser);
			this._UiGroupBox1.Controls.Add(this._Label9);
			this._UiGroupBox1.Controls.Add(this._Label8);
			this._UiGroupBox1.Controls.Add(this._LabelPPSProgram);
			this._UiGroupBox1.Controls.Add(this._Label2);
			this._UiGroupBox1.Controls.Add(this._Label1);
			this._UiGroupBox1.Controls.Add(this._UiComboBoxGroupMode);
			this._UiGroupBox1.Controls.Add(this._LabelGroupServerOptions);
			this._UiGroupBox1.Controls.Add(this._ButtonGroupUpload);
			this._UiGroupBox1.Controls.Add(this._ButtonCreateGroupSchedule);
			this._UiGroupBox1.Icon = (System.Drawing.Icon)(resources.GetObject("UiGroupBox1.Icon"));
			this._UiGroupBox1.Location = new System.Drawing.Point(-25, 35);
			this._UiGroupBox1.Name = "_UiGroupBox1";
			this._UiGroupBox1.Size = new System.Drawing.Size(647, 498);
			this._UiGroupBox1.TabIndex = 22;
			this._UiGroupBox1.Text = "Group Settings";
			this._UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Standard;
			//
			//LabelPPSUser
			//
			this._LabelPPSUser.AutoSize = true;
			this._LabelPPSUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._LabelPPSUser.Location = new System.Drawing.Point(53, 193);
			this._LabelPPSUser.Name = "_LabelPPSUser";
			this._LabelPPSUser.Size = new System.Drawing.Size(176, 29);
			this._LabelPPSUser.TabIndex = 28;
			this._LabelPPSUser.Text = "NO PPS USER";
            this._LabelPPSUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //Label9
			//
			this._Label9.AutoSize = true;
			this._Label9.Location = new System.Drawing.Point(54, 178);
			this._Label9.Name = "_Label9";
			this._Label9.Size = new System.Drawing.Size(187, 17);
			this._Label9.TabIndex = 27;
			this._Label9.Text = "Using settings for PPS User:";
            //
            //Label8
			//
			this._Label8.AutoSize = true;
			this._Label8.Location = new System.Drawing.Point(54, 91);
			this._Label8.Name = "_Label8";
			this._Label8.Size = new System.Drawing.Size(203, 17);
			this._Label8.TabIndex = 26;
			this._Label8.Text = "Setting group for pps-program:";
            //
            //LabelPPSProgram
			//
			this._LabelPPSProgram.AutoSize = true;
			this._LabelPPSProgram.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._LabelPPSProgram.Location = new System.Drawing.Point(53, 106);
			this._LabelPPSProgram.Name = "_LabelPPSProgram";
			this._LabelPPSProgram.Size = new System.Drawing.Size(232, 29);
			this._LabelPPSProgram.TabIndex = 25;
			this._LabelPPSProgram.Text = "NO PPS PROGRAM";
            this._LabelPPSProgram.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //Label2
			//
			this._Label2.AutoSize = true;
			this._Label2.Location = new System.Drawing.Point(17, 28);
			this._Label2.Name = "_Label2";
			this._Label2.Size = new System.Drawing.Size(256, 17);
			this._Label2.TabIndex = 24;
			this._Label2.Text = "PPS Group functionality will syncronize ";
            //
            //Label1
			//
			this._Label1.Location = new System.Drawing.Point(138, 305);
			this._Label1.Name = "_Label1";
			this._Label1.Size = new System.Drawing.Size(374, 18);
			this._Label1.TabIndex = 23;
			this._Label1.Text = "Group mode";
            //
            //UiComboBoxGroupMode
			//
			UiComboBoxItem1.FormatStyle.Alpha = 0;
			UiComboBoxItem1.IsSeparator = false;
			UiComboBoxItem1.Text = "No Group (Individual PPS installation will not share data)";
			UiComboBoxItem1.Value = "NO";
			UiComboBoxItem2.FormatStyle.Alpha = 0;
			UiComboBoxItem2.IsSeparator = false;
			UiComboBoxItem2.Text = "Group Client (will download data from the group server)";
			UiComboBoxItem2.Value = "CLIENT";
			UiComboBoxItem3.FormatStyle.Alpha = 0;
			UiComboBoxItem3.IsSeparator = false;
			UiComboBoxItem3.Text = "Group Server (will upload data to group clients)";
			UiComboBoxItem3.Value = "SERVER";
			this._UiComboBoxGroupMode.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
				UiComboBoxItem1,
				UiComboBoxItem2,
				UiComboBoxItem3
			});
			this._UiComboBoxGroupMode.Location = new System.Drawing.Point(138, 332);
			this._UiComboBoxGroupMode.Name = "_UiComboBoxGroupMode";
			this._UiComboBoxGroupMode.Size = new System.Drawing.Size(384, 22);
			this._UiComboBoxGroupMode.TabIndex = 22;
            //
            //Panel1
			//
			this._Panel1.BackColor = System.Drawing.Color.White;
			this._Panel1.Controls.Add(this._Button1);
			this._Panel1.Controls.Add(this._CheckBox1);
			this._Panel1.Controls.Add(this._Label7);
			this._Panel1.Controls.Add(this._Label6);
			this._Panel1.Controls.Add(this._Label5);
			this._Panel1.Controls.Add(this._Label4);
			this._Panel1.Controls.Add(this._Label3);
			this._Panel1.Controls.Add(this._PictureBox1);
			this._Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this._Panel1.Location = new System.Drawing.Point(0, 0);
			this._Panel1.Name = "_Panel1";
			this._Panel1.Size = new System.Drawing.Size(610, 560);
			this._Panel1.TabIndex = 25;
            //
            //Button1
			//
			this._Button1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this._Button1.Enabled = false;
			this._Button1.Location = new System.Drawing.Point(274, 483);
			this._Button1.Name = "_Button1";
			this._Button1.Size = new System.Drawing.Size(128, 24);
			this._Button1.TabIndex = 7;
			this._Button1.Text = "OK";
			this._Button1.UseVisualStyleBackColor = false;
            //
            //CheckBox1
			//
			this._CheckBox1.AutoSize = true;
			this._CheckBox1.Location = new System.Drawing.Point(37, 455);
			this._CheckBox1.Name = "_CheckBox1";
			this._CheckBox1.Size = new System.Drawing.Size(419, 21);
			this._CheckBox1.TabIndex = 6;
			this._CheckBox1.Text = "I understand the implications of setting up Group functionality.";
			this._CheckBox1.UseVisualStyleBackColor = true;
            //
            //Label7
			//
			this._Label7.AutoSize = true;
			this._Label7.Location = new System.Drawing.Point(31, 426);
			this._Label7.Name = "_Label7";
			this._Label7.Size = new System.Drawing.Size(627, 17);
			this._Label7.TabIndex = 5;
			this._Label7.Text = "A PPS installation configured as \"No Group\" will work as a stand-alone version wi" + 
"th individual data.";
            //
            //Label6
			//
			this._Label6.AutoSize = true;
			this._Label6.Location = new System.Drawing.Point(31, 400);
			this._Label6.Name = "_Label6";
			this._Label6.Size = new System.Drawing.Size(191, 17);
			this._Label6.TabIndex = 4;
			this._Label6.Text = "configured as \"Group Client\".";
            //
            //Label5
			//
			this._Label5.AutoSize = true;
			this._Label5.Location = new System.Drawing.Point(31, 384);
			this._Label5.Name = "_Label5";
			this._Label5.Size = new System.Drawing.Size(659, 17);
			this._Label5.TabIndex = 3;
			this._Label5.Text = "If you configure your PPS installation as \"Group Server\", your data will overwr" + 
"ite other PPS installations ";
            //
            //Label4
			//
			this._Label4.AutoSize = true;
			this._Label4.Location = new System.Drawing.Point(31, 366);
			this._Label4.Name = "_Label4";
			this._Label4.Size = new System.Drawing.Size(694, 17);
			this._Label4.TabIndex = 2;
			this._Label4.Text = "If you configure your PPS Installation as \"Group Client\", data from the \"Group Se" + 
"rver\" will overwrite your data.";
            //
            //Label3
			//
			this._Label3.AutoSize = true;
			this._Label3.Location = new System.Drawing.Point(31, 35);
			this._Label3.Name = "_Label3";
			this._Label3.Size = new System.Drawing.Size(707, 17);
			this._Label3.TabIndex = 1;
			this._Label3.Text = "PPS Group functionality will synchronize data between PPS systems installed i" + 
"n distributed physical locations.   ";
			//
			//PictureBox1
			//
			this._PictureBox1.ErrorImage = null;
			this._PictureBox1.Image = (System.Drawing.Image)(resources.GetObject("PictureBox1.Image"));
			this._PictureBox1.InitialImage = null;
			this._PictureBox1.Location = new System.Drawing.Point(144, 68);
			this._PictureBox1.Name = "_PictureBox1";
			this._PictureBox1.Size = new System.Drawing.Size(414, 294);
			this._PictureBox1.TabIndex = 0;
			this._PictureBox1.TabStop = false;
            //
            //GroupSettings
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(610, 560);
			this.Controls.Add(this._Panel1);
			this.Controls.Add(this._UiGroupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GroupSettings";
			((System.ComponentModel.ISupportInitialize)this._UiGroupBox1).EndInit();
			this._UiGroupBox1.ResumeLayout(false);
			this._UiGroupBox1.PerformLayout();
			this._Panel1.ResumeLayout(false);
			this._Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this._PictureBox1).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Application-specific code

		/// <summary>
		/// Stays false until the form has loaded. Selection changes made while reading the marker
		/// files then do not call the service, prompt the user or rewrite files.
		/// </summary>
		private bool HandleEvents;
		private IControlPanelService MyService;

        /// <summary>
        /// MyService must be set before events are enabled, because the Client and Server cases
        /// call it. HandleEvents is turned on only after SetGroupUI has picked the starting index.
        /// </summary>
        private void GroupSettings_Load(object sender, System.EventArgs e)
        {
			// The service is fetched anew on each load, and the Client and Server cases of the
			// selection handler use it.
			this.MyService = WebServiceFactoryFacade.GetControlPanelService();
			// Any SelectedIndexChanged raised inside SetGroupUI returns at once, because
			// HandleEvents is still false.
			this.SetGroupUI();
			this.HandleEvents = true;
			// Shows the assets directory in place of the "NO PPS PROGRAM" placeholder.
			this.LabelPPSProgram.Text = PPS2CBSettings.get_AssetsDir(null);
			// Shows the current account's PPS name in place of the "NO PPS USER" placeholder.
			this.LabelPPSUser.Text = PPS2CBSettings.get_PPSName(PPS2CBSettings.GetCurrentAccount());
		}
		
		/// <summary>
		/// Maps the marker files to a combo index and shows the server-only controls when the
		/// server file exists.
		/// </summary>
		private void SetGroupUI()
		{
			// The client file is checked first, so if both files exist the form shows Client.
			if (File.Exists(MFileLocationsManager.Instance().GroupClnFilePath())) {
				// Index 1 is Client. The early return skips the HandleEvents assignment at the end
				// of the method.
				this.UiComboBoxGroupMode.SelectedIndex = 1;
				return;
			} else {
				if (File.Exists(MFileLocationsManager.Instance().GroupSrvFilePath())) {
					// Index 2 is Server, and only this branch makes the upload and schedule
					// controls visible.
					this.UiComboBoxGroupMode.SelectedIndex = 2;
					this.LabelGroupServerOptions.Visible = true;
					this.ButtonCreateGroupSchedule.Visible = true;
					this.ButtonGroupUpload.Visible = true;
					return;
				} else {
					// Neither file exists, so the form shows No Group.
					this.UiComboBoxGroupMode.SelectedIndex = 0;
				}
			}
			// Only the No Group branch reaches this line. During Load it sets the flag before
			// GroupSettings_Load sets it again.
			this.HandleEvents = true;
		}

		/// <summary>
		/// Removes both marker files, leaving the No Group state. Files that are missing are
		/// skipped.
		/// </summary>
		private void DeleteGroupFiles()
		{
			if (File.Exists(MFileLocationsManager.Instance().GroupClnFilePath())) {
				File.Delete(MFileLocationsManager.Instance().GroupClnFilePath());
			}
			if (File.Exists(MFileLocationsManager.Instance().GroupSrvFilePath())) {
				File.Delete(MFileLocationsManager.Instance().GroupSrvFilePath());
			}
		}

		/// <summary>
		/// Any exception from starting the upload is reported as a blocked component, and nothing
		/// is rethrown.
		/// </summary>
		private void ButtonGroupUpload_Click(object sender, System.EventArgs e)
		{
			// Only the start call is guarded. A failure shows the message and leaves the form as
			// it was.
			try {
				Programs.StartGroupUpload();
			} catch (Exception) {
				MessageBox.Show("The component was is not installed or you do not have permission to use it.", "Component blocked", MessageBoxButtons.OK);
				return;
			}
		}

		private void ButtonCreateGroupSchedule_Click(object sender, System.EventArgs e)
		{
			// Registers a task named "PPS Group Upload" that runs the group upload executable with
			// the "GROUP" argument. Nothing catches exceptions here, unlike in the upload button
			// handler.
			Schedule.CreateSchedule("PPS Group Upload", (short)30, false, MFileLocationsManager.Instance().GroupUploadExeFilePath(), "GROUP", "PPS Group upload");
			// Runs only after CreateSchedule returns without throwing.
			Interaction.MsgBox("You can manage the schedule from 'Scheduled Tasks' in the Control Panel in Windows", MsgBoxStyle.OkOnly, "GROUP UPLOAD Schedule created");
		}

		/// <summary>
		/// Each accepted change rewrites the marker files immediately. There is no separate save
		/// step.
		/// </summary>
		private void UiComboBoxGroupMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Drops changes made while the form loads or while a declined choice is being
			// restored.
			if (!(this.HandleEvents)) {
				return;
			}
			// With no item selected the index is -1, so no case matches and nothing changes.
			int filesat = this.UiComboBoxGroupMode.SelectedIndex;
			// The cases rely on the item order set in the designer: 0 is NO, 1 is CLIENT and 2 is
			// SERVER.
			switch (filesat) {
				// No Group needs no service call and no confirmation. The marker files are removed
				// as soon as it is picked.
				case 0:
					//DELETE Group files
					DeleteGroupFiles();
					// The server-only controls are hidden because no server marker remains.
					this.LabelGroupServerOptions.Visible = false;
					this.ButtonCreateGroupSchedule.Visible = false;
					this.ButtonGroupUpload.Visible = false;
					break;
				case 1:
					//CLIENT
					string groupName = null;
					// Membership is looked up with the current account's credentials. Only the
					// cell read below is guarded, so an error from this call is not caught here.
					System.Data.DataSet ds = MyService.GetGroupInfo(PPS2CBSettings.get_Username(PPS2CBSettings.GetCurrentAccount()), PPS2CBSettings.get_Password(PPS2CBSettings.GetCurrentAccount()));
					try {
						// The group name is the first cell of the first row of the first table. A
						// null DataSet, no table, no row or a failed conversion all give an empty
						// name.
						groupName = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(ds.Tables[0].Rows[0][0]);
					} catch (Exception) {
						groupName = "";
					}
					// With no group name, the handler returns. The combo box keeps the new
					// selection and the marker files are left as they were.
					if (string.IsNullOrEmpty(groupName)) {
						Interaction.MsgBox("No group functionality on your username, please contact Fabrikam Aviation Ltd");
						return;
					}
					// Only a Yes answer changes files. Any other answer restores the earlier
					// selection.
					if (Interaction.MsgBox("This option will overwrite data in your pps installation with data produced at a remote pps installation. Continue?", MsgBoxStyle.YesNo, "WARNING") == MsgBoxResult.Yes) {
						// Both files are deleted before writing, so at most one marker exists
						// afterwards.
						DeleteGroupFiles();
						// The client marker holds the group name plus ".ZIP". For example, "North"
						// is stored as "North.ZIP", while the server marker stores just "North".
						File.WriteAllText(MFileLocationsManager.Instance().GroupClnFilePath(), groupName + ".ZIP");
						// A client has no upload role, so the server-only controls are hidden.
						this.LabelGroupServerOptions.Visible = false;
						this.ButtonCreateGroupSchedule.Visible = false;
						this.ButtonGroupUpload.Visible = false;
					} else {
						// Events are held off while the selection is set back from the marker
						// files, so declining keeps the mode that was set before.
						this.HandleEvents = false;
						this.SetGroupUI();
						this.HandleEvents = true;
					}
					break;
				// Server follows the same steps as Client: look up the group, check the name,
				// confirm, then rewrite the files. The differences are the warning text, the file
				// written and the visibility of the server controls.
				case 2:
					//SERVER
					System.Data.DataSet myDS = MyService.GetGroupInfo(PPS2CBSettings.get_Username(PPS2CBSettings.GetCurrentAccount()), PPS2CBSettings.get_Password(PPS2CBSettings.GetCurrentAccount()));
					// As in the Client case, the service call above is not guarded, so only the
					// cell read below can fall back to an empty name.
					string groupName1 = null;
					try {
						// A null DataSet, a missing table or row, or a failed conversion ends in
						// the catch and gives an empty name.
						groupName1 = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(myDS.Tables[0].Rows[0][0]);
					} catch (Exception) {
						groupName1 = "";
					}
					// With no name, the method returns. The combo box keeps showing Server, but
					// the marker files are unchanged.
					if (string.IsNullOrEmpty(groupName1)) {
						Interaction.MsgBox("No group functionality on your username, please contact Fabrikam Aviation Ltd");
						return;
					}
					if (Interaction.MsgBox("This option will overwrite data in remote pps installation with data in your PPS installation.  Continue?", MsgBoxStyle.YesNo, "WARNING") == MsgBoxResult.Yes) {
						// Clearing both files first means a client marker left from before cannot
						// sit next to the new server marker.
						DeleteGroupFiles();
						// The server marker stores the bare group name, with no ".ZIP" suffix.
						File.WriteAllText(MFileLocationsManager.Instance().GroupSrvFilePath(), groupName1);
						// The upload and schedule controls appear right away, so the form does not
						// need to be reopened.
						this.LabelGroupServerOptions.Visible = true;
						this.ButtonCreateGroupSchedule.Visible = true;
						this.ButtonGroupUpload.Visible = true;

					} else {
						// Declining reloads the mode from the marker files with events held off,
						// in the same way as the Client case.
						this.HandleEvents = false;
						this.SetGroupUI();
						this.HandleEvents = true;
					}
					break;
			}
		}

		/// <summary>
		/// The OK button is enabled on any change, including unchecking, and nothing disables it
		/// again.
		/// </summary>
		private void CheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any change to the check box enables OK.
			this.Button1.Enabled = true;
		}

		/// <summary>
		/// Reveals the settings by hiding the panel. The panel is never shown again while this form
		/// stays open.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Panel1 was added to Controls before the group box, so it sits on top of it. Hiding
			// the panel reveals the settings beneath.
			this.Panel1.Visible = false;
		}

		/// <summary>
		/// This handler does no custom drawing. It is attached in InitializeComponent and through
		/// the Panel1 setter.
		/// </summary>
		private void Panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}


		#endregion

	}

}
