using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using PPSCodeVerify;
using LanraBex.My;
using LanraBex.My.Resources;

namespace LanraBex
{
	public class TELREREXSettings : System.Windows.Forms.Form
	{
        public TELREREXSettings()
        {
            InitializeComponent();
            Load += TELREREXSettings_Load;
        }
        //Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private Janus.Windows.EditControls.UIGroupBox _UiGroupBox1;
		private Janus.Windows.EditControls.UIButton _UiButtonOK;
		private CheckBox _CheckBoxNotifySMS;
		private Janus.Windows.UI.Tab.UITab _UiTab1;
		private ListBox _lstSMSAvailMsg;
		private Janus.Windows.UI.Tab.UITabPage _TabEmail;
		private CheckBox _CheckBoxNotifyEmail;
		private Label _Label2;
		private Label _Label1;
		private Button _btnSMSSelect;
		private ListBox _lstSMSSelectMsg;
		private Label _Label4;
		private Button _btnSMSDeSelectAll;
		private Button _btnSMSSelectAll;
		private Button _btnSMSDeSelect;
		private Label _Label7;
		private TextBox _txtEmailAddress;
		private Label _Label3;
		private Button _btnEmailDeSelectAll;
		private Button _btnEmailSelectAll;
		private Button _btnEmailDeSelect;
		private Label _Label5;
		private Label _Label6;
		private Button _btnEmailSelect;
		private ListBox _lstEmailSelectMsg;
		private ListBox _lstEmailAvailMsg;
		private ContextMenuStrip _ContextMenuStrip1;
		private ToolStripMenuItem _WhatsThisToolStripMenuItem;
		private Janus.Windows.UI.Tab.UITabPage _TabOther;
		private CheckBox _chkCheckForCBFlightlogsNotFiled;
		private Janus.Windows.UI.Tab.UITabPage _TabSMS;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
        internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox1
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

        internal virtual Janus.Windows.EditControls.UIButton UiButtonOK
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _UiButtonOK;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_UiButtonOK != null)
                {
                    _UiButtonOK.Click -= UiButtonOK_Click;
                }

                _UiButtonOK = value;
                if (_UiButtonOK != null)
                {
                    _UiButtonOK.Click += UiButtonOK_Click;
                }
            }
        }

        internal virtual CheckBox CheckBoxNotifySMS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _CheckBoxNotifySMS;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CheckBoxNotifySMS = value;
            }
        }

        internal virtual Janus.Windows.UI.Tab.UITab UiTab1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _UiTab1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _UiTab1 = value;
            }
        }

        internal virtual ListBox lstSMSAvailMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lstSMSAvailMsg;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_lstSMSAvailMsg != null)
                {
                    _lstSMSAvailMsg.Click -= lstMsg_Click;
                }

                _lstSMSAvailMsg = value;
                if (_lstSMSAvailMsg != null)
                {
                    _lstSMSAvailMsg.Click += lstMsg_Click;
                }
            }
        }

        internal virtual Janus.Windows.UI.Tab.UITabPage TabEmail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _TabEmail;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TabEmail = value;
            }
        }

        internal virtual CheckBox CheckBoxNotifyEmail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _CheckBoxNotifyEmail;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CheckBoxNotifyEmail = value;
            }
        }

        internal virtual Label Label2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        internal virtual Label Label1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual Button btnSMSSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnSMSSelect;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnSMSSelect != null)
                {
                    _btnSMSSelect.Click -= btnSMSSelect_Click;
                }

                _btnSMSSelect = value;
                if (_btnSMSSelect != null)
                {
                    _btnSMSSelect.Click += btnSMSSelect_Click;
                }
            }
        }

        internal virtual ListBox lstSMSSelectMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lstSMSSelectMsg;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_lstSMSSelectMsg != null)
                {
                    _lstSMSSelectMsg.Click -= lstMsg_Click;
                }

                _lstSMSSelectMsg = value;
                if (_lstSMSSelectMsg != null)
                {
                    _lstSMSSelectMsg.Click += lstMsg_Click;
                }
            }
        }

        internal virtual Label Label4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label4;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }

        internal virtual Button btnSMSDeSelectAll
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnSMSDeSelectAll;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnSMSDeSelectAll != null)
                {
                    _btnSMSDeSelectAll.Click -= btnSMSDeSelectAll_Click;
                }

                _btnSMSDeSelectAll = value;
                if (_btnSMSDeSelectAll != null)
                {
                    _btnSMSDeSelectAll.Click += btnSMSDeSelectAll_Click;
                }
            }
        }

        internal virtual Button btnSMSSelectAll
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnSMSSelectAll;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnSMSSelectAll != null)
                {
                    _btnSMSSelectAll.Click -= btnSMSSelectAll_Click;
                }

                _btnSMSSelectAll = value;
                if (_btnSMSSelectAll != null)
                {
                    _btnSMSSelectAll.Click += btnSMSSelectAll_Click;
                }
            }
        }

        internal virtual Button btnSMSDeSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnSMSDeSelect;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnSMSDeSelect != null)
                {
                    _btnSMSDeSelect.Click -= btnSMSDeSelect_Click;
                }

                _btnSMSDeSelect = value;
                if (_btnSMSDeSelect != null)
                {
                    _btnSMSDeSelect.Click += btnSMSDeSelect_Click;
                }
            }
        }

        internal virtual Label Label7
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label7;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label7 = value;
            }
        }

        internal virtual TextBox txtEmailAddress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _txtEmailAddress;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtEmailAddress = value;
            }
        }

        internal virtual Label Label3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label3;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }

        internal virtual Button btnEmailDeSelectAll
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnEmailDeSelectAll;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnEmailDeSelectAll != null)
                {
                    _btnEmailDeSelectAll.Click -= btnEmailDeSelectAll_Click;
                }

                _btnEmailDeSelectAll = value;
                if (_btnEmailDeSelectAll != null)
                {
                    _btnEmailDeSelectAll.Click += btnEmailDeSelectAll_Click;
                }
            }
        }

        internal virtual Button btnEmailSelectAll
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnEmailSelectAll;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnEmailSelectAll != null)
                {
                    _btnEmailSelectAll.Click -= btnEmailSelectAll_Click;
                }

                _btnEmailSelectAll = value;
                if (_btnEmailSelectAll != null)
                {
                    _btnEmailSelectAll.Click += btnEmailSelectAll_Click;
                }
            }
        }

        internal virtual Button btnEmailDeSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnEmailDeSelect;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnEmailDeSelect != null)
                {
                    _btnEmailDeSelect.Click -= btnEmailDeSelect_Click;
                }

                _btnEmailDeSelect = value;
                if (_btnEmailDeSelect != null)
                {
                    _btnEmailDeSelect.Click += btnEmailDeSelect_Click;
                }
            }
        }

        internal virtual Label Label5
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label5;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label5 = value;
            }
        }

        internal virtual Label Label6
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Label6;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label6 = value;
            }
        }

        internal virtual Button btnEmailSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnEmailSelect;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnEmailSelect != null)
                {
                    _btnEmailSelect.Click -= btnEmailSelect_Click;
                }

                _btnEmailSelect = value;
                if (_btnEmailSelect != null)
                {
                    _btnEmailSelect.Click += btnEmailSelect_Click;
                }
            }
        }

        internal virtual ListBox lstEmailSelectMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lstEmailSelectMsg;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_lstEmailSelectMsg != null)
                {
                    _lstEmailSelectMsg.Click -= lstMsg_Click;
                }

                _lstEmailSelectMsg = value;
                if (_lstEmailSelectMsg != null)
                {
                    _lstEmailSelectMsg.Click += lstMsg_Click;
                }
            }
        }

        internal virtual ListBox lstEmailAvailMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lstEmailAvailMsg;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_lstEmailAvailMsg != null)
                {
                    _lstEmailAvailMsg.Click -= lstMsg_Click;
                }

                _lstEmailAvailMsg = value;
                if (_lstEmailAvailMsg != null)
                {
                    _lstEmailAvailMsg.Click += lstMsg_Click;
                }
            }
        }

        internal virtual ContextMenuStrip ContextMenuStrip1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _ContextMenuStrip1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ContextMenuStrip1 = value;
            }
        }

        internal virtual ToolStripMenuItem WhatsThisToolStripMenuItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _WhatsThisToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_WhatsThisToolStripMenuItem != null)
                {
                    _WhatsThisToolStripMenuItem.Click -= WhatsThisToolStripMenuItem_Click;
                }

                _WhatsThisToolStripMenuItem = value;
                if (_WhatsThisToolStripMenuItem != null)
                {
                    _WhatsThisToolStripMenuItem.Click += WhatsThisToolStripMenuItem_Click;
                }
            }
        }

        internal virtual Janus.Windows.UI.Tab.UITabPage TabOther
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _TabOther;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TabOther = value;
            }
        }

        internal virtual CheckBox chkCheckForCBFlightlogsNotFiled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _chkCheckForCBFlightlogsNotFiled;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _chkCheckForCBFlightlogsNotFiled = value;
            }
        }

        internal virtual Janus.Windows.UI.Tab.UITabPage TabSMS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _TabSMS;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TabSMS = value;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TELREREXSettings));
            _UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            _UiTab1 = new Janus.Windows.UI.Tab.UITab();
            _TabSMS = new Janus.Windows.UI.Tab.UITabPage();
            _Label4 = new Label();
            _btnSMSDeSelectAll = new Button();
            _btnSMSDeSelectAll.Click += new EventHandler(btnSMSDeSelectAll_Click);
            _btnSMSSelectAll = new Button();
            _btnSMSSelectAll.Click += new EventHandler(btnSMSSelectAll_Click);
            _btnSMSDeSelect = new Button();
            _btnSMSDeSelect.Click += new EventHandler(btnSMSDeSelect_Click);
            _Label2 = new Label();
            _Label1 = new Label();
            _btnSMSSelect = new Button();
            _btnSMSSelect.Click += new EventHandler(btnSMSSelect_Click);
            _lstSMSSelectMsg = new ListBox();
            _lstSMSSelectMsg.Click += new EventHandler(lstMsg_Click);
            _ContextMenuStrip1 = new ContextMenuStrip(components);
            _WhatsThisToolStripMenuItem = new ToolStripMenuItem();
            _WhatsThisToolStripMenuItem.Click += new EventHandler(WhatsThisToolStripMenuItem_Click);
            _lstSMSAvailMsg = new ListBox();
            _lstSMSAvailMsg.Click += new EventHandler(lstMsg_Click);
            _CheckBoxNotifySMS = new CheckBox();
            _TabEmail = new Janus.Windows.UI.Tab.UITabPage();
            _Label7 = new Label();
            _txtEmailAddress = new TextBox();
            _Label3 = new Label();
            _btnEmailDeSelectAll = new Button();
            _btnEmailDeSelectAll.Click += new EventHandler(btnEmailDeSelectAll_Click);
            _btnEmailSelectAll = new Button();
            _btnEmailSelectAll.Click += new EventHandler(btnEmailSelectAll_Click);
            _btnEmailDeSelect = new Button();
            _btnEmailDeSelect.Click += new EventHandler(btnEmailDeSelect_Click);
            _Label5 = new Label();
            _Label6 = new Label();
            _btnEmailSelect = new Button();
            _btnEmailSelect.Click += new EventHandler(btnEmailSelect_Click);
            _lstEmailSelectMsg = new ListBox();
            _lstEmailSelectMsg.Click += new EventHandler(lstMsg_Click);
            _lstEmailAvailMsg = new ListBox();
            _lstEmailAvailMsg.Click += new EventHandler(lstMsg_Click);
            _CheckBoxNotifyEmail = new CheckBox();
            _TabOther = new Janus.Windows.UI.Tab.UITabPage();
            _chkCheckForCBFlightlogsNotFiled = new CheckBox();
            _UiButtonOK = new Janus.Windows.EditControls.UIButton();
            _UiButtonOK.Click += new EventHandler(UiButtonOK_Click);
            	((System.ComponentModel.ISupportInitialize)_UiGroupBox1).BeginInit();
            _UiGroupBox1.SuspendLayout();
            	((System.ComponentModel.ISupportInitialize)_UiTab1).BeginInit();
            _UiTab1.SuspendLayout();
            		_TabSMS.SuspendLayout();
            _ContextMenuStrip1.SuspendLayout();
            		_TabEmail.SuspendLayout();
            		_TabOther.SuspendLayout();
            SuspendLayout();
            //
            //UiGroupBox1
            //
            this._UiGroupBox1.Anchor = ((AnchorStyles)(AnchorStyles.None));
            this._UiGroupBox1.Controls.Add(this._UiTab1);
            this._UiGroupBox1.Controls.Add(this._UiButtonOK);
            this._UiGroupBox1.Location = new Point(72, 112);
            this._UiGroupBox1.Name = "_UiGroupBox1";
            this._UiGroupBox1.Size = new Size(568, 368);
            this._UiGroupBox1.TabIndex = 0;
            this._UiGroupBox1.Text = "TELREREX Settings";
            this._UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            //
            //UiTab1
            //
            this._UiTab1.Location = new Point(16, 24);
            this._UiTab1.Name = "_UiTab1";
            this._UiTab1.Size = new Size(536, 299);
            this._UiTab1.TabIndex = 18;
            this._UiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this._TabSMS,
            this._TabEmail,
            this._TabOther});
            //
            //TabSMS
            //
            this._TabSMS.Controls.Add(this._Label4);
            this._TabSMS.Controls.Add(this._btnSMSDeSelectAll);
            this._TabSMS.Controls.Add(this._btnSMSSelectAll);
            this._TabSMS.Controls.Add(this._btnSMSDeSelect);
            this._TabSMS.Controls.Add(this._Label2);
            this._TabSMS.Controls.Add(this._Label1);
            this._TabSMS.Controls.Add(this._btnSMSSelect);
            this._TabSMS.Controls.Add(this._lstSMSSelectMsg);
            this._TabSMS.Controls.Add(this._lstSMSAvailMsg);
            this._TabSMS.Controls.Add(this._CheckBoxNotifySMS);
            this._TabSMS.Key = "TabSMS";
            this._TabSMS.Location = new Point(1, 21);
            this._TabSMS.Name = "_TabSMS";
            this._TabSMS.Size = new Size(532, 275);
            this._TabSMS.TabStop = true;
            this._TabSMS.Text = "SMS Notification";
            //
            //Label4
            //
            this._Label4.BackColor = System.Drawing.Color.Transparent;
            this._Label4.Location = new Point(21, 56);
            this._Label4.Name = "_Label4";
            this._Label4.Size = new Size(483, 32);
            this._Label4.TabIndex = 28;
            this._Label4.Text = "Select the message-types for which SMS notification shall be sent. The number th" + "at the messages will be sent to is managed in the Crew/Aircraft settings.";
            //
            //btnSMSDeSelectAll
            //
            this._btnSMSDeSelectAll.Location = new Point(161, 194);
            this._btnSMSDeSelectAll.Margin = new System.Windows.Forms.Padding(1);
            this._btnSMSDeSelectAll.Name = "_btnSMSDeSelectAll";
            this._btnSMSDeSelectAll.Size = new Size(30, 23);
            this._btnSMSDeSelectAll.TabIndex = 5;
            this._btnSMSDeSelectAll.Text = "<<";
            this._btnSMSDeSelectAll.UseVisualStyleBackColor = true;
            //
            //btnSMSSelectAll
            //
            this._btnSMSSelectAll.Location = new Point(161, 140);
            this._btnSMSSelectAll.Margin = new System.Windows.Forms.Padding(1);
            this._btnSMSSelectAll.Name = "_btnSMSSelectAll";
            this._btnSMSSelectAll.Size = new Size(30, 23);
            this._btnSMSSelectAll.TabIndex = 3;
            this._btnSMSSelectAll.Text = ">>";
            this._btnSMSSelectAll.UseVisualStyleBackColor = true;
            //
            //btnSMSDeSelect
            //
            this._btnSMSDeSelect.Location = new Point(161, 167);
            this._btnSMSDeSelect.Margin = new System.Windows.Forms.Padding(1);
            this._btnSMSDeSelect.Name = "_btnSMSDeSelect";
            this._btnSMSDeSelect.Size = new Size(30, 23);
            this._btnSMSDeSelect.TabIndex = 4;
            this._btnSMSDeSelect.Text = "<";
            this._btnSMSDeSelect.UseVisualStyleBackColor = true;
            //
            //Label2
            //
            this._Label2.AutoSize = true;
            this._Label2.BackColor = System.Drawing.Color.Transparent;
            this._Label2.Location = new Point(203, 97);
            this._Label2.Name = "_Label2";
            this._Label2.Size = new Size(122, 13);
            this._Label2.TabIndex = 23;
            this._Label2.Text = "Selected message types";
            //
            //Label1
            //
            this._Label1.AutoSize = true;
            this._Label1.BackColor = System.Drawing.Color.Transparent;
            this._Label1.Location = new Point(21, 97);
            this._Label1.Name = "_Label1";
            this._Label1.Size = new Size(123, 13);
            this._Label1.TabIndex = 22;
            this._Label1.Text = "Available message types";
            //
            //btnSMSSelect
            //
            this._btnSMSSelect.Location = new Point(161, 113);
            this._btnSMSSelect.Margin = new System.Windows.Forms.Padding(1);
            this._btnSMSSelect.Name = "_btnSMSSelect";
            this._btnSMSSelect.Size = new Size(30, 23);
            this._btnSMSSelect.TabIndex = 2;
            this._btnSMSSelect.Text = ">";
            this._btnSMSSelect.UseVisualStyleBackColor = true;
            //
            //lstSMSSelectMsg
            //
            this._lstSMSSelectMsg.ContextMenuStrip = this._ContextMenuStrip1;
            this._lstSMSSelectMsg.FormattingEnabled = true;
            this._lstSMSSelectMsg.Location = new Point(206, 113);
            this._lstSMSSelectMsg.Name = "_lstSMSSelectMsg";
            this._lstSMSSelectMsg.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this._lstSMSSelectMsg.Size = new Size(120, 108);
            this._lstSMSSelectMsg.TabIndex = 6;
            //
            //ContextMenuStrip1
            //
            this._ContextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this._WhatsThisToolStripMenuItem});
            this._ContextMenuStrip1.Name = "_ContextMenuStrip1";
            this._ContextMenuStrip1.Size = new Size(133, 26);
            //
            //WhatsThisToolStripMenuItem
            //
            this._WhatsThisToolStripMenuItem.Image = global::LanraBex.My.Resources.Resources.NewQuestion;
            this._WhatsThisToolStripMenuItem.Name = "_WhatsThisToolStripMenuItem";
            this._WhatsThisToolStripMenuItem.Size = new Size(132, 22);
            this._WhatsThisToolStripMenuItem.Text = "What's this";
            //
            //lstSMSAvailMsg
            //
            this._lstSMSAvailMsg.ContextMenuStrip = this._ContextMenuStrip1;
            this._lstSMSAvailMsg.FormattingEnabled = true;
            this._lstSMSAvailMsg.Location = new Point(24, 113);
            this._lstSMSAvailMsg.Name = "_lstSMSAvailMsg";
            this._lstSMSAvailMsg.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this._lstSMSAvailMsg.Size = new Size(120, 108);
            this._lstSMSAvailMsg.TabIndex = 1;
            //
            //CheckBoxNotifySMS
            //
            this._CheckBoxNotifySMS.BackColor = System.Drawing.Color.Transparent;
            this._CheckBoxNotifySMS.Location = new Point(24, 24);
            this._CheckBoxNotifySMS.Name = "_CheckBoxNotifySMS";
            this._CheckBoxNotifySMS.Size = new Size(258, 17);
            this._CheckBoxNotifySMS.TabIndex = 0;
            this._CheckBoxNotifySMS.Text = "Send SMS notification when receiving messages";
            this._CheckBoxNotifySMS.UseVisualStyleBackColor = false;
            //
            //TabEmail
            //
            this._TabEmail.Controls.Add(this._Label7);
            this._TabEmail.Controls.Add(this._txtEmailAddress);
            this._TabEmail.Controls.Add(this._Label3);
            this._TabEmail.Controls.Add(this._btnEmailDeSelectAll);
            this._TabEmail.Controls.Add(this._btnEmailSelectAll);
            this._TabEmail.Controls.Add(this._btnEmailDeSelect);
            this._TabEmail.Controls.Add(this._Label5);
            this._TabEmail.Controls.Add(this._Label6);
            this._TabEmail.Controls.Add(this._btnEmailSelect);
            this._TabEmail.Controls.Add(this._lstEmailSelectMsg);
            this._TabEmail.Controls.Add(this._lstEmailAvailMsg);
            this._TabEmail.Controls.Add(this._CheckBoxNotifyEmail);
            this._TabEmail.Key = "TabEmail";
            this._TabEmail.Location = new Point(1, 21);
            this._TabEmail.Name = "_TabEmail";
            this._TabEmail.Size = new Size(532, 275);
            this._TabEmail.TabStop = true;
            this._TabEmail.Text = "Email Notification";
            //
            //Label7
            //
            this._Label7.BackColor = System.Drawing.Color.Transparent;
            this._Label7.Location = new Point(21, 224);
            this._Label7.Name = "_Label7";
            this._Label7.Size = new Size(483, 21);
            this._Label7.TabIndex = 39;
            this._Label7.Text = "Email address";
            this._Label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            //txtEmailAddress
            //
            this._txtEmailAddress.Location = new Point(24, 248);
            this._txtEmailAddress.Name = "_txtEmailAddress";
            this._txtEmailAddress.Size = new Size(480, 20);
            this._txtEmailAddress.TabIndex = 7;
            //
            //Label3
            //
            this._Label3.BackColor = System.Drawing.Color.Transparent;
            this._Label3.Location = new Point(21, 56);
            this._Label3.Name = "_Label3";
            this._Label3.Size = new Size(483, 21);
            this._Label3.TabIndex = 37;
            this._Label3.Text = "Select the message-types for which Email notification shall be sent.";
            //
            //btnEmailDeSelectAll
            //
            this._btnEmailDeSelectAll.Location = new Point(161, 194);
            this._btnEmailDeSelectAll.Margin = new System.Windows.Forms.Padding(1);
            this._btnEmailDeSelectAll.Name = "_btnEmailDeSelectAll";
            this._btnEmailDeSelectAll.Size = new Size(30, 23);
            this._btnEmailDeSelectAll.TabIndex = 5;
            this._btnEmailDeSelectAll.Text = "<<";
            this._btnEmailDeSelectAll.UseVisualStyleBackColor = true;
            //
            //btnEmailSelectAll
            //
            this._btnEmailSelectAll.Location = new Point(161, 140);
            this._btnEmailSelectAll.Margin = new System.Windows.Forms.Padding(1);
            this._btnEmailSelectAll.Name = "_btnEmailSelectAll";
            this._btnEmailSelectAll.Size = new Size(30, 23);
            this._btnEmailSelectAll.TabIndex = 3;
            this._btnEmailSelectAll.Text = ">>";
            this._btnEmailSelectAll.UseVisualStyleBackColor = true;
            //
            //btnEmailDeSelect
            //
            this._btnEmailDeSelect.Location = new Point(161, 167);
            this._btnEmailDeSelect.Margin = new System.Windows.Forms.Padding(1);
            this._btnEmailDeSelect.Name = "_btnEmailDeSelect";
            this._btnEmailDeSelect.Size = new Size(30, 23);
            this._btnEmailDeSelect.TabIndex = 4;
            this._btnEmailDeSelect.Text = "<";
            this._btnEmailDeSelect.UseVisualStyleBackColor = true;
            //
            //Label5
            //
            this._Label5.AutoSize = true;
            this._Label5.BackColor = System.Drawing.Color.Transparent;
            this._Label5.Location = new Point(203, 97);
            this._Label5.Name = "_Label5";
            this._Label5.Size = new Size(122, 13);
            this._Label5.TabIndex = 33;
            this._Label5.Text = "Selected message types";
            //
            //Label6
            //
            this._Label6.AutoSize = true;
            this._Label6.BackColor = System.Drawing.Color.Transparent;
            this._Label6.Location = new Point(21, 97);
            this._Label6.Name = "_Label6";
            this._Label6.Size = new Size(123, 13);
            this._Label6.TabIndex = 32;
            this._Label6.Text = "Available message types";
            //
            //btnEmailSelect
            //
            this._btnEmailSelect.Location = new Point(161, 113);
            this._btnEmailSelect.Margin = new System.Windows.Forms.Padding(1);
            this._btnEmailSelect.Name = "_btnEmailSelect";
            this._btnEmailSelect.Size = new Size(30, 23);
            this._btnEmailSelect.TabIndex = 2;
            this._btnEmailSelect.Text = ">";
            this._btnEmailSelect.UseVisualStyleBackColor = true;
            //
            //lstEmailSelectMsg
            //
            this._lstEmailSelectMsg.ContextMenuStrip = this._ContextMenuStrip1;
            this._lstEmailSelectMsg.FormattingEnabled = true;
            this._lstEmailSelectMsg.Location = new Point(206, 113);
            this._lstEmailSelectMsg.Name = "_lstEmailSelectMsg";
            this._lstEmailSelectMsg.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this._lstEmailSelectMsg.Size = new Size(120, 108);
            this._lstEmailSelectMsg.TabIndex = 6;
            //
            //lstEmailAvailMsg
            //
            this._lstEmailAvailMsg.ContextMenuStrip = this._ContextMenuStrip1;
            this._lstEmailAvailMsg.FormattingEnabled = true;
            this._lstEmailAvailMsg.Location = new Point(24, 113);
            this._lstEmailAvailMsg.Name = "_lstEmailAvailMsg";
            this._lstEmailAvailMsg.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this._lstEmailAvailMsg.Size = new Size(120, 108);
            this._lstEmailAvailMsg.TabIndex = 1;
            //
            //CheckBoxNotifyEmail
            //
            this._CheckBoxNotifyEmail.AutoSize = true;
            this._CheckBoxNotifyEmail.BackColor = System.Drawing.Color.Transparent;
            this._CheckBoxNotifyEmail.Location = new Point(24, 24);
            this._CheckBoxNotifyEmail.Name = "_CheckBoxNotifyEmail";
            this._CheckBoxNotifyEmail.Size = new Size(258, 17);
            this._CheckBoxNotifyEmail.TabIndex = 0;
            this._CheckBoxNotifyEmail.Text = "Send Email notification when receiving messages";
            this._CheckBoxNotifyEmail.UseVisualStyleBackColor = false;
            //
            //TabOther
            //
            this._TabOther.Controls.Add(this._chkCheckForCBFlightlogsNotFiled);
            this._TabOther.Key = "TabOther";
            this._TabOther.Location = new Point(1, 21);
            this._TabOther.Name = "_TabOther";
            this._TabOther.Size = new Size(532, 275);
            this._TabOther.TabStop = true;
            this._TabOther.Text = "Other settings";
            //
            //chkCheckForCBFlightlogsNotFiled
            //
            this._chkCheckForCBFlightlogsNotFiled.AutoSize = true;
            this._chkCheckForCBFlightlogsNotFiled.BackColor = System.Drawing.Color.Transparent;
            this._chkCheckForCBFlightlogsNotFiled.Location = new Point(24, 24);
            this._chkCheckForCBFlightlogsNotFiled.Name = "_chkCheckForCBFlightlogsNotFiled";
            this._chkCheckForCBFlightlogsNotFiled.Size = new Size(251, 17);
            this._chkCheckForCBFlightlogsNotFiled.TabIndex = 19;
            this._chkCheckForCBFlightlogsNotFiled.Text = "Show warning if BraraFen flights are not filed";
            this._chkCheckForCBFlightlogsNotFiled.UseVisualStyleBackColor = false;
            //
            //UiButtonOK
            //
            this._UiButtonOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this._UiButtonOK.Location = new Point(413, 329);
            this._UiButtonOK.Name = "_UiButtonOK";
            this._UiButtonOK.Size = new Size(136, 24);
            this._UiButtonOK.TabIndex = 0;
            this._UiButtonOK.Text = "OK";
            this._UiButtonOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            //
            //TELREREXSettings
            //
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(722, 551);
            this.Controls.Add(this._UiGroupBox1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "TELREREXSettings";
            this.Text = "TELREREX Settings";
            	((System.ComponentModel.ISupportInitialize)_UiGroupBox1).EndInit();
            this._UiGroupBox1.ResumeLayout(false);
            	((System.ComponentModel.ISupportInitialize)_UiTab1).EndInit();
            this._UiTab1.ResumeLayout(false);
            		this._TabSMS.ResumeLayout(false);
            this._TabSMS.PerformLayout();
            this._ContextMenuStrip1.ResumeLayout(false);
            		this._TabEmail.ResumeLayout(false);
            this._TabEmail.PerformLayout();
            		this._TabOther.ResumeLayout(false);
            this._TabOther.PerformLayout();
            ResumeLayout(false);
        }
        #region "Main form code"
        public ASInterfaces.UserInterfaces.IUser CurrentUser;
        private List<string> NotifyTypes;
        private ListBox ActiveList;
        private Verify CodeVerify;
        #region "Initial processing"
        private void TELREREXSettings_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                CodeVerify = new Verify(CurrentUser.CurrentAccount.Name);

                if (CodeVerify.TELREREX_SMS)
                {
                    if ((UiTab1.TabPages[0].Name ?? "") != (TabSMS.Name ?? ""))
                    {
                        UiTab1.TabPages.Insert(0, TabSMS);
                    }
                }
                else if ((UiTab1.TabPages[0].Name ?? "") == (TabSMS.Name ?? ""))
                {
                    UiTab1.TabPages.RemoveAt(0);
                }

                UpdateAvailTypes();

                SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TELREREXSettings TELREREXSettings;

                using (var axws = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetTELREREXService())
                {
                    TELREREXSettings = axws.GetTELREREXSettings(CurrentUser);
                }

                CheckBoxNotifySMS.Checked = TELREREXSettings.SMSActive;
                CheckBoxNotifyEmail.Checked = TELREREXSettings.EmailActive;
                txtEmailAddress.Text = TELREREXSettings.EmailAddress;
                chkCheckForCBFlightlogsNotFiled.Checked = TELREREXSettings.CheckForCBFlightlogsNotFiled;
                UpdateSMSSelectedTypes(TELREREXSettings);
                UpdateEmailSelectedTypes(TELREREXSettings);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void UpdateAvailTypes()
        {
            try
            {
                using (var axws = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetTELREREXService())
                {
                    NotifyTypes = axws.GetTELREREXNotifyTypes(CurrentUser);
                }

                foreach (string NotifyType in NotifyTypes)
                {
                    lstSMSAvailMsg.Items.Add(NotifyType);
                    lstEmailAvailMsg.Items.Add(NotifyType);
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void UpdateSMSSelectedTypes(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TELREREXSettings Settings)
        {
            try
            {
                foreach (string NotifyType in Settings.SMSMessageTypes)
                {
                    SelectSMSMessageType(NotifyType);
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void UpdateEmailSelectedTypes(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TELREREXSettings Settings)
        {
            try
            {
                foreach (string NotifyType in Settings.EmailMessageTypes)
                {
                    SelectEmailMessageType(NotifyType);
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        #endregion

        #region "Handle Selected Types"
        private void DeSelectSMSMessageType(string MsgType)
        {
            try
            {
                DeSelectMessageType(MsgType, lstSMSSelectMsg, lstSMSAvailMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void DeSelectEmailMessageType(string MsgType)
        {
            try
            {
                DeSelectMessageType(MsgType, lstEmailSelectMsg, lstEmailAvailMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void DeSelectMessageType(string MsgType, ListBox SelectList, ListBox AvailList)
        {
            int idx = -1;

            try
            {
                for (int i = 0, loopTo = SelectList.Items.Count - 1; i <= loopTo; i++)
                {
                    if ((SelectList.Items[i].ToString() ?? "") == (MsgType ?? ""))
                    {
                        AvailList.Items.Add(MsgType);
                        idx = i;
                        break;
                    }
                }

                if (idx > -1)
                {
                    SelectList.Items.RemoveAt(idx);
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void SelectSMSMessageType(string MsgType)
        {
            try
            {
                SelectMessageType(MsgType, lstSMSAvailMsg, lstSMSSelectMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void SelectEmailMessageType(string MsgType)
        {
            try
            {
                SelectMessageType(MsgType, lstEmailAvailMsg, lstEmailSelectMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void SelectMessageType(string MsgType, ListBox AvailList, ListBox SelectList)
        {
            int idx = -1;

            try
            {
                for (int i = 0, loopTo = AvailList.Items.Count - 1; i <= loopTo; i++)
                {
                    if ((AvailList.Items[i].ToString() ?? "") == (MsgType ?? ""))
                    {
                        SelectList.Items.Add(MsgType);
                        idx = i;
                        break;
                    }
                }

                if (idx > -1)
                {
                    AvailList.Items.RemoveAt(idx);
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void SelectFromList(ListBox AvailList)
        {
            string item;
            List<string> SelectedItems = new List<string>();

            try
            {
                if (AvailList.SelectedItems.Count > 0)
                {
                    for (int i = 0, loopTo = AvailList.SelectedItems.Count - 1; i <= loopTo; i++)
                    {
                        item = AvailList.SelectedItems[i].ToString();
                        SelectedItems.Add(item);
                    }
                }

                foreach (var selectedItem in SelectedItems)
                {
                    item = selectedItem;

                    switch (AvailList.Name ?? "")
                    {
                        case var @case when @case == (lstSMSAvailMsg.Name ?? ""):
                            {
                                SelectSMSMessageType(item);
                                break;
                            }

                        case var case1 when case1 == (lstEmailAvailMsg.Name ?? ""):
                            {
                                SelectEmailMessageType(item);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void DeSelectFromList(ListBox SelectList)
        {
            string item;
            List<string> SelectedItems = new List<string>();

            try
            {
                if (SelectList.SelectedItems.Count > 0)
                {
                    for (int i = 0, loopTo = SelectList.SelectedItems.Count - 1; i <= loopTo; i++)
                    {
                        item = SelectList.SelectedItems[i].ToString();
                        SelectedItems.Add(item);
                    }
                }

                foreach (var selectedItem in SelectedItems)
                {
                    item = selectedItem;

                    switch (SelectList.Name ?? "")
                    {
                        case var @case when @case == (lstSMSSelectMsg.Name ?? ""):
                            {
                                DeSelectSMSMessageType(item);
                                break;
                            }

                        case var case1 when case1 == (lstEmailSelectMsg.Name ?? ""):
                            {
                                DeSelectEmailMessageType(item);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void SelectAllFromList(ListBox AvailList)
        {
            string item;
            var SelectedItems = new List<string>();

            try
            {
                for (int i = 0, loopTo = AvailList.Items.Count - 1; i <= loopTo; i++)
                {
                    item = AvailList.Items[i].ToString();
                    SelectedItems.Add(item);
                }

                foreach (var selectedItem in SelectedItems)
                {
                    item = selectedItem;

                    switch (AvailList.Name ?? "")
                    {
                        case var @case when @case == (lstSMSAvailMsg.Name ?? ""):
                            {
                                SelectSMSMessageType(item);
                                break;
                            }

                        case var case1 when case1 == (lstEmailAvailMsg.Name ?? ""):
                            {
                                SelectEmailMessageType(item);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void DeSelectAllFromList(ListBox SelectList)
        {
            string item;
            var SelectedItems = new List<string>();

            try
            {
                for (int i = 0, loopTo = SelectList.Items.Count - 1; i <= loopTo; i++)
                {
                    item = SelectList.Items[i].ToString();
                    SelectedItems.Add(item);
                }

                foreach (var selectedItem in SelectedItems)
                {
                    item = selectedItem;

                    switch (SelectList.Name ?? "")
                    {
                        case var @case when @case == (lstSMSSelectMsg.Name ?? ""):
                            {
                                DeSelectSMSMessageType(item);
                                break;
                            }

                        case var case1 when case1 == (lstEmailSelectMsg.Name ?? ""):
                            {
                                DeSelectEmailMessageType(item);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        #endregion

        #region "Control eventhandlers"
        private void btnSMSSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectFromList(lstSMSAvailMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void btnEmailSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectFromList(lstEmailAvailMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void btnSMSSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectAllFromList(lstSMSAvailMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void btnSMSDeSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                DeSelectFromList(lstSMSSelectMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void btnSMSDeSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                DeSelectAllFromList(lstSMSSelectMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void btnEmailSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectAllFromList(lstEmailAvailMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void btnEmailDeSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                DeSelectFromList(lstEmailSelectMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void btnEmailDeSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                DeSelectAllFromList(lstEmailSelectMsg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void UiButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveTELREREXSettings();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void SaveTELREREXSettings()
        {
            SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TELREREXSettings TELREREXSettings = new SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TELREREXSettings();
            string SetResult;
            SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ArrayOfString SMSMessageTypes = new SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ArrayOfString();
            SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ArrayOfString EmailMessageTypes = new SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ArrayOfString();
            TELREREXSettings.PPSName =
                SelnoTix.Legacy.PPS2CBSettings.get_PPSName(CurrentUser.CurrentAccount);
            TELREREXSettings.EmailActive = CheckBoxNotifyEmail.Checked;

            if (IsValidEmail(txtEmailAddress.Text))
            {
                TELREREXSettings.EmailAddress = txtEmailAddress.Text;
            }
            else
            {
                Interaction.MsgBox(
                    TextResources.SaveEMAXSYSettings_PleaseVerifyEmailAddresses);
                return;
            }

            TELREREXSettings.SMSActive = CheckBoxNotifySMS.Checked;

            foreach (var item in lstSMSSelectMsg.Items)
            {
                SMSMessageTypes.Add((string)item);
            }
            TELREREXSettings.SMSMessageTypes = SMSMessageTypes;

            foreach (var item in lstEmailSelectMsg.Items)
            {
                EmailMessageTypes.Add((string)item);
            }

            TELREREXSettings.EmailMessageTypes = EmailMessageTypes;
            TELREREXSettings.CheckForCBFlightlogsNotFiled =
                chkCheckForCBFlightlogsNotFiled.Checked;

            using (var axws = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetTELREREXService())
            {
                SetResult = axws.SetTELREREXSettings(CurrentUser, TELREREXSettings);
            }

            if ((SetResult ?? "") == "ok")
            {
                Close();
            }
            else
            {
                Interaction.MsgBox(SetResult);
            }
        }

        public bool IsValidEmail(string Email)
        {
            try
            {
                foreach (string email in Email.Split(';'))
                {
                    if (!string.IsNullOrWhiteSpace(email))
                    {
                        try
                        {
                            if (new System.Net.Mail.MailAddress(email) == null)
                            {
                                Interaction.MsgBox(
                                    string.Format(
                                        TextResources
                                            .IsValidEmail_PleaseVerifyEmailAddress,
                                        email).ToString());
                                return false;
                            }
                        }
                        catch (Exception)
                        {
                            Interaction.MsgBox(
                                string.Format(
                                    TextResources
                                        .IsValidEmail_PleaseVerifyEmailAddress,
                                    email).ToString());
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }

            return false;
        }

        private void WhatsThisToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string MsgType, Message;
            var frmViewMessage = new TELREREXViewMessage();

            try
            {
                if (ActiveList != null && ActiveList.SelectedItems.Count >= 1)
                {
                    MsgType = ActiveList.SelectedItems[0].ToString().ToUpper();

                    if (!string.IsNullOrEmpty(MsgType.Trim()))
                    {
                        using (var axws = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetTELREREXService())
                        {
                            Message = axws.GetTELREREXMsgTypeHelp(MsgType);
                        }
                        Message = Message.Replace("\r\n", "{vbcrlf}");
                        Message = Message.Replace("\n\n", "{vbcrlf}");
                        Message = Message.Replace("\n", "{vbcrlf}");
                        Message = Message.Replace("{vbcrlf}{vbcrlf}{vbcrlf}", "{vbcrlf}");
                        Message = Message.Replace("{vbcrlf}{vbcrlf}", "{vbcrlf}");
                        Message = Message.Replace("{vbcrlf}", "\r\n");
                        frmViewMessage.Message = Message;
                        frmViewMessage.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }

        private void lstMsg_Click(object sender, System.EventArgs e)
        {
            try
            {
                var lstBox = (ListBox)sender;
                ActiveList = lstBox;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
            }
        }
        #endregion
        #endregion
    }
}
