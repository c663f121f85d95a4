/*
 * Edits the saved credentials for one of ten accounts, together with the workstation description
 * and contact details. Load reads the current settings into the boxes and then clears the dirty
 * flag. Picking an account in the combo loads that account's username, password and path. Each
 * edit to a wired text box sets dirty again. OK runs SaveUser, which validates and stores the
 * description, checks the typed credentials with the control panel service, and adds or updates
 * the user record. Closing asks before dropping unsaved edits. The handlers share dirty,
 * saveSucceeded, PPSName, SelectedAccount and SelectedUser, and SaveUser depends on Load having
 * set MyService first.
 */
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASIoUtility;
using ASInterfaces.UserInterfaces;
using Janus.Windows.EditControls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static Microsoft.VisualBasic.Interaction;

namespace LanraBex
{
    /// <summary>
    /// A dialog form whose state lives in the fields below and changes only through its event
    /// handlers. It has no public methods of its own for callers.
    /// </summary>
    public class Credentials : Form
    {
        private IContainer components;
        private TextBox _TextContactPhone;
        private Label _Label26;
        private Label _Label19;
        private TextBox _TextContactName;
        private Label _Label24;
        private TextBox _TextDescription;
        private Label _Label16;
        private Label _Label21;
        private Label _Label6;
        private Label _Label1;
        private Label _Label7;
        private Label _Label8;
        private TextBox _TbPassword;
        private TextBox _TbUsername;
        private Label _Label9;
        private UIButton _UiButtonOK;
        private UIButton _UiButtonCancel;
        private UIComboBox _ComboBoxAccount;
        private Label _LabelPPSName;
        private Button _UiButtonBrowse;
        private Label _Label2;
        private TextBox _TBppspath;
        private UIGroupBox _UiGroupBox1;
        /// <summary>
        /// Set by CredentialsTextChanged and cleared at the end of Credentials_Load and SaveUser.
        /// Credentials_Closing reads it to decide on the prompt, and SaveUser reads it to decide
        /// whether user records are written.
        /// </summary>
        private bool dirty;
        /// <summary>
        /// Written only by SaveUser, which resets it to false first. If SaveUser returns early or
        /// throws before its last steps, the flag stays false and UiButtonOK_Click keeps the form
        /// open.
        /// </summary>
        private bool saveSucceeded;
        /// <summary>
        /// Computed once in Credentials_Load. It stays false if Load fails before that step, which
        /// means the executable path is then never written on OK.
        /// </summary>
        private bool FirstTimeCalled;
        /// <summary>
        /// Assigned only in Credentials_Load and used only by SaveUser to check the typed
        /// credentials.
        /// </summary>
        private IControlPanelService MyService;

        /// <summary>
        /// Holds the last name returned by GetUserPPSName. An empty value means the service
        /// rejected the username and password, and UiButtonOK_Click reads it again after SaveUser
        /// returns.
        /// </summary>
        private string PPSName;

        /// <summary>
        /// Starts as the current account from Credentials_Load and is replaced on each combo
        /// selection change. It can become null when GetAccountByIndex finds nothing.
        /// </summary>
        private IAccount SelectedAccount;
        /// <summary>
        /// When null, SaveUser adds a new user record. Otherwise it updates this one and keeps its
        /// Id.
        /// </summary>
        private IUser SelectedUser;

        /// <summary>
        /// The form events are attached after InitializeComponent, so every control exists before
        /// Load or Activated can touch it.
        /// </summary>
        public Credentials()
        {
            InitializeComponent();
            Activated += new EventHandler(Credentials_Activated);
            Load += new EventHandler(Credentials_Load);
            Closing += new CancelEventHandler(Credentials_Closing);
        }

        /// <summary>
        /// The base Dispose also disposes the child controls held in Controls, so only the
        /// components container needs handling here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// MethodImplOptions.Synchronized makes each accessor lock on the form instance. This
        /// setter, like the InitializeComponent setup for this box, attaches no TextChanged
        /// handler.
        /// </summary>
        internal virtual TextBox TextContactPhone
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _TextContactPhone; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextContactPhone = value; }
        }

        internal virtual Label Label26
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label26; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label26 = value; }
        }

        internal virtual Label Label19
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label19; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label19 = value; }
        }

        internal virtual TextBox TextContactName
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _TextContactName; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Unhooks the old control before wiring the new one, so a replaced box no longer
                // calls CredentialsTextChanged. InitializeComponent assigns the fields directly
                // and wires them itself.
                if (_TextContactName != null)
                    _TextContactName.TextChanged -= new EventHandler(CredentialsTextChanged);
                _TextContactName = value;
                if (_TextContactName != null)
                    _TextContactName.TextChanged += new EventHandler(CredentialsTextChanged);
            }
        }

        internal virtual Label Label24
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label24; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label24 = value; }
        }

        internal virtual TextBox TextDescription
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _TextDescription; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextDescription != null)
                    _TextDescription.TextChanged -= new EventHandler(CredentialsTextChanged);
                _TextDescription = value;
                if (_TextDescription != null)
                    _TextDescription.TextChanged += new EventHandler(CredentialsTextChanged);
            }
        }

        internal virtual Label Label16
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label16; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label16 = value; }
        }

        internal virtual Label Label21
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label21; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label21 = value; }
        }

        internal virtual Label Label6
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label6; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label6 = value; }
        }

        internal virtual Label Label1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }

        internal virtual Label Label7
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label7; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label7 = value; }
        }

        internal virtual Label Label8
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label8; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label8 = value; }
        }

        internal virtual TextBox TbPassword
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _TbPassword; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TbPassword != null)
                    _TbPassword.TextChanged -= new EventHandler(CredentialsTextChanged);
                _TbPassword = value;
                if (_TbPassword != null)
                    _TbPassword.TextChanged += new EventHandler(CredentialsTextChanged);
            }
        }

        internal virtual TextBox TbUsername
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _TbUsername; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TbUsername != null)
                    _TbUsername.TextChanged -= new EventHandler(CredentialsTextChanged);
                _TbUsername = value;
                if (_TbUsername != null)
                    _TbUsername.TextChanged += new EventHandler(CredentialsTextChanged);
            }
        }

        internal virtual Label Label9
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label9; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label9 = value; }
        }

        /// <summary>
        /// A click on this button goes through UiButtonOK_Click, which sets DialogResult back to
        /// None when the save fails so the dialog stays open.
        /// </summary>
        internal virtual UIButton UiButtonOK
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _UiButtonOK; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_UiButtonOK != null)
                    _UiButtonOK.Click -= new EventHandler(UiButtonOK_Click);
                _UiButtonOK = value;
                if (_UiButtonOK != null)
                    _UiButtonOK.Click += new EventHandler(UiButtonOK_Click);
            }
        }

        internal virtual UIButton UiButtonCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _UiButtonCancel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_UiButtonCancel != null)
                    _UiButtonCancel.Click -= new EventHandler(UiButtonCancel_Click);
                _UiButtonCancel = value;
                if (_UiButtonCancel != null)
                    _UiButtonCancel.Click += new EventHandler(UiButtonCancel_Click);
            }
        }

        /// <summary>
        /// Both handlers are moved together, so a replacement combo gets the same selection and
        /// click behaviour.
        /// </summary>
        internal virtual UIComboBox ComboBoxAccount
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _ComboBoxAccount; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ComboBoxAccount != null)
                {
                    _ComboBoxAccount.SelectedIndexChanged -= new EventHandler(ComboBoxAccount_SelectedIndexChanged);
                    _ComboBoxAccount.MouseClick -= new MouseEventHandler(ComboBoxAccount_MouseClick);
                }

                _ComboBoxAccount = value;
                if (_ComboBoxAccount != null)
                {
                    _ComboBoxAccount.SelectedIndexChanged += new EventHandler(ComboBoxAccount_SelectedIndexChanged);
                    _ComboBoxAccount.MouseClick += new MouseEventHandler(ComboBoxAccount_MouseClick);
                }
            }
        }

        internal virtual Label LabelPPSName
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _LabelPPSName; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _LabelPPSName = value; }
        }

        internal virtual Button UiButtonBrowse
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _UiButtonBrowse; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_UiButtonBrowse != null)
                    _UiButtonBrowse.Click -= new EventHandler(UiButtonBrowse_Click);
                _UiButtonBrowse = value;
                if (_UiButtonBrowse != null)
                    _UiButtonBrowse.Click += new EventHandler(UiButtonBrowse_Click);
            }
        }

        internal virtual Label Label2
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _Label2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
        }

        /// <summary>
        /// This setter only stores the box. The TextChanged wiring that marks the path as dirty
        /// exists only where InitializeComponent assigns the field directly.
        /// </summary>
        internal virtual TextBox TBppspath
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _TBppspath; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TBppspath = value; }
        }

        internal virtual UIGroupBox UiGroupBox1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return _UiGroupBox1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _UiGroupBox1 = value; }
        }

        /// <summary>
        /// Builds every control and wires events straight onto the fields rather than through the
        /// property setters. The ten combo items run from Default to Tenth, and their positions
        /// 0..9 line up with account indices 1..10. The contact phone box and its label start
        /// hidden. All controls except the header label sit inside the group box.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Credentials));
            UIComboBoxItem uIComboBoxItem = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem2 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem3 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem4 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem5 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem6 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem7 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem8 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem9 = new UIComboBoxItem();
            UIComboBoxItem uIComboBoxItem10 = new UIComboBoxItem();
            _TextContactPhone = new TextBox();
            _Label26 = new Label();
            _Label19 = new Label();
            _TextContactName = new TextBox();
            _TextContactName.TextChanged += new EventHandler(CredentialsTextChanged);
            _Label24 = new Label();
            _TextDescription = new TextBox();
            _TextDescription.TextChanged += new EventHandler(CredentialsTextChanged);
            _Label16 = new Label();
            _Label21 = new Label();
            _Label6 = new Label();
            _Label1 = new Label();
            _Label7 = new Label();
            _Label8 = new Label();
            _TbPassword = new TextBox();
            _TbPassword.TextChanged += new EventHandler(CredentialsTextChanged);
            _TbUsername = new TextBox();
            _TbUsername.TextChanged += new EventHandler(CredentialsTextChanged);
            _Label9 = new Label();
            _UiButtonOK = new UIButton();
            _UiButtonOK.Click += new EventHandler(UiButtonOK_Click);
            _UiButtonCancel = new UIButton();
            _UiButtonCancel.Click += new EventHandler(UiButtonCancel_Click);
            _ComboBoxAccount = new UIComboBox();
            _ComboBoxAccount.SelectedIndexChanged += new EventHandler(ComboBoxAccount_SelectedIndexChanged);
            _ComboBoxAccount.MouseClick += new MouseEventHandler(ComboBoxAccount_MouseClick);
            _UiGroupBox1 = new UIGroupBox();
            _UiButtonBrowse = new Button();
            _UiButtonBrowse.Click += new EventHandler(UiButtonBrowse_Click);
            _Label2 = new Label();
            _TBppspath = new TextBox();
            _TBppspath.TextChanged += new EventHandler(CredentialsTextChanged);
            _LabelPPSName = new Label();
            ((ISupportInitialize)_UiGroupBox1).BeginInit();
            _UiGroupBox1.SuspendLayout();
            SuspendLayout();
            _TextContactPhone.Location = new Point(128, 280);
            _TextContactPhone.Name = "_TextContactPhone";
            _TextContactPhone.Size = new Size(168, 20);
            _TextContactPhone.TabIndex = 6;
            _TextContactPhone.Visible = false;
            _Label26.Location = new Point(16, 280);
            _Label26.Name = "_Label26";
            _Label26.Size = new Size(80, 18);
            _Label26.TabIndex = 37;
            _Label26.Text = "Contact Phone";
            _Label26.Visible = false;
            _Label19.Location = new Point(16, 256);
            _Label19.Name = "_Label19";
            _Label19.Size = new Size(96, 18);
            _Label19.TabIndex = 36;
            _Label19.Text = "Contact Name";
            _TextContactName.Location = new Point(128, 256);
            _TextContactName.Name = "_TextContactName";
            _TextContactName.Size = new Size(168, 20);
            _TextContactName.TabIndex = 5;
            _Label24.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _Label24.Location = new Point(16, 171);
            _Label24.Name = "_Label24";
            _Label24.Size = new Size(280, 60);
            _Label24.TabIndex = 34;
            _Label24.Text = "Please enter a description (at least 5 characters) and contact that will identify this computer for support and licence issues. For example your name or the location of the computer.";
            _TextDescription.Location = new Point(128, 232);
            _TextDescription.Name = "_TextDescription";
            _TextDescription.Size = new Size(168, 20);
            _TextDescription.TabIndex = 4;
            _Label16.Location = new Point(16, 232);
            _Label16.Name = "_Label16";
            _Label16.Size = new Size(72, 26);
            _Label16.TabIndex = 32;
            _Label16.Text = "Description";
            _Label21.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _Label21.BackColor = Color.FromArgb(255, 255, 192);
            _Label21.BorderStyle = BorderStyle.FixedSingle;
            _Label21.Location = new Point(0, 0);
            _Label21.Name = "_Label21";
            _Label21.Size = new Size(600, 32);
            _Label21.TabIndex = 31;
            _Label21.Text = "Manage your accounts.  Select the account you wish to change and apply the changes by clicking the OK button.";
            _Label21.TextAlign = ContentAlignment.MiddleCenter;
            _Label6.Location = new Point(16, 64);
            _Label6.Name = "_Label6";
            _Label6.Size = new Size(88, 16);
            _Label6.TabIndex = 30;
            _Label6.Text = "Account";
            _Label1.ForeColor = Color.Red;
            _Label1.Location = new Point(335, 88);
            _Label1.Name = "_Label1";
            _Label1.Size = new Size(184, 138);
            _Label1.TabIndex = 28;
            _Label1.Text = resources.GetString("Label1.Text");
            _Label1.TextAlign = ContentAlignment.MiddleCenter;
            _Label7.Location = new Point(16, 112);
            _Label7.Name = "_Label7";
            _Label7.Size = new Size(80, 16);
            _Label7.TabIndex = 27;
            _Label7.Text = "Password";
            _Label8.Location = new Point(16, 88);
            _Label8.Name = "_Label8";
            _Label8.Size = new Size(88, 24);
            _Label8.TabIndex = 26;
            _Label8.Text = "Username";
            _TbPassword.Location = new Point(128, 112);
            _TbPassword.Name = "_TbPassword";
            _TbPassword.PasswordChar = '*';
            _TbPassword.Size = new Size(168, 20);
            _TbPassword.TabIndex = 2;
            _TbUsername.CharacterCasing = CharacterCasing.Upper;
            _TbUsername.Location = new Point(128, 88);
            _TbUsername.Name = "_TbUsername";
            _TbUsername.Size = new Size(168, 20);
            _TbUsername.TabIndex = 1;
            _Label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _Label9.Location = new Point(16, 24);
            _Label9.Name = "_Label9";
            _Label9.Size = new Size(256, 40);
            _Label9.TabIndex = 25;
            _Label9.Text = "Please enter your BraraFen Username and password if you wish to use BraraFen.";
            _UiButtonOK.DialogResult = DialogResult.OK;
            _UiButtonOK.Location = new Point(296, 312);
            _UiButtonOK.Name = "_UiButtonOK";
            _UiButtonOK.Size = new Size(160, 34);
            _UiButtonOK.TabIndex = 8;
            _UiButtonOK.Text = "OK";
            _UiButtonOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            _UiButtonCancel.DialogResult = DialogResult.Cancel;
            _UiButtonCancel.Location = new Point(64, 312);
            _UiButtonCancel.Name = "_UiButtonCancel";
            _UiButtonCancel.Size = new Size(160, 34);
            _UiButtonCancel.TabIndex = 7;
            _UiButtonCancel.Text = "Cancel";
            _UiButtonCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            uIComboBoxItem.FormatStyle.Alpha = 0;
            uIComboBoxItem.IsSeparator = false;
            uIComboBoxItem.Text = "Default";
            uIComboBoxItem.Value = "Default";
            uIComboBoxItem2.FormatStyle.Alpha = 0;
            uIComboBoxItem2.IsSeparator = false;
            uIComboBoxItem2.Text = "Second";
            uIComboBoxItem2.Value = "Second";
            uIComboBoxItem3.FormatStyle.Alpha = 0;
            uIComboBoxItem3.IsSeparator = false;
            uIComboBoxItem3.Text = "Third";
            uIComboBoxItem3.Value = "Third";
            uIComboBoxItem4.FormatStyle.Alpha = 0;
            uIComboBoxItem4.IsSeparator = false;
            uIComboBoxItem4.Text = "Fourth";
            uIComboBoxItem4.Value = "Fourth";
            uIComboBoxItem5.FormatStyle.Alpha = 0;
            uIComboBoxItem5.IsSeparator = false;
            uIComboBoxItem5.Text = "Fifth";
            uIComboBoxItem5.Value = "Fifth";
            uIComboBoxItem6.FormatStyle.Alpha = 0;
            uIComboBoxItem6.IsSeparator = false;
            uIComboBoxItem6.Text = "Sixth";
            uIComboBoxItem6.Value = "Sixth";
            uIComboBoxItem7.FormatStyle.Alpha = 0;
            uIComboBoxItem7.IsSeparator = false;
            uIComboBoxItem7.Text = "Seventh";
            uIComboBoxItem7.Value = "Seventh";
            uIComboBoxItem8.FormatStyle.Alpha = 0;
            uIComboBoxItem8.IsSeparator = false;
            uIComboBoxItem8.Text = "Eighth";
            uIComboBoxItem8.Value = "Eighth";
            uIComboBoxItem9.FormatStyle.Alpha = 0;
            uIComboBoxItem9.IsSeparator = false;
            uIComboBoxItem9.Text = "Ninth";
            uIComboBoxItem9.Value = "Ninth";
            uIComboBoxItem10.FormatStyle.Alpha = 0;
            uIComboBoxItem10.IsSeparator = false;
            uIComboBoxItem10.Text = "Tenth";
            uIComboBoxItem10.Value = "Tenth";
            _ComboBoxAccount.Items.AddRange(new UIComboBoxItem[]
            {
                uIComboBoxItem,
                uIComboBoxItem2,
                uIComboBoxItem3,
                uIComboBoxItem4,
                uIComboBoxItem5,
                uIComboBoxItem6,
                uIComboBoxItem7,
                uIComboBoxItem8,
                uIComboBoxItem9,
                uIComboBoxItem10
            });
            _ComboBoxAccount.Location = new Point(128, 64);
            _ComboBoxAccount.Name = "_ComboBoxAccount";
            _ComboBoxAccount.Size = new Size(168, 20);
            _ComboBoxAccount.TabIndex = 0;
            _ComboBoxAccount.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            _UiGroupBox1.Anchor = AnchorStyles.None;
            _UiGroupBox1.Controls.Add(_UiButtonBrowse);
            _UiGroupBox1.Controls.Add(_Label2);
            _UiGroupBox1.Controls.Add(_TBppspath);
            _UiGroupBox1.Controls.Add(_LabelPPSName);
            _UiGroupBox1.Controls.Add(_Label8);
            _UiGroupBox1.Controls.Add(_Label6);
            _UiGroupBox1.Controls.Add(_UiButtonCancel);
            _UiGroupBox1.Controls.Add(_ComboBoxAccount);
            _UiGroupBox1.Controls.Add(_Label16);
            _UiGroupBox1.Controls.Add(_TextDescription);
            _UiGroupBox1.Controls.Add(_Label24);
            _UiGroupBox1.Controls.Add(_TextContactName);
            _UiGroupBox1.Controls.Add(_Label19);
            _UiGroupBox1.Controls.Add(_Label26);
            _UiGroupBox1.Controls.Add(_TextContactPhone);
            _UiGroupBox1.Controls.Add(_TbPassword);
            _UiGroupBox1.Controls.Add(_TbUsername);
            _UiGroupBox1.Controls.Add(_Label9);
            _UiGroupBox1.Controls.Add(_Label7);
            _UiGroupBox1.Controls.Add(_UiButtonOK);
            _UiGroupBox1.Controls.Add(_Label1);
            _UiGroupBox1.Icon = (Icon)resources.GetObject("UiGroupBox1.Icon");
            _UiGroupBox1.Location = new Point(28, 44);
            _UiGroupBox1.Name = "_UiGroupBox1";
            _UiGroupBox1.Size = new Size(536, 352);
            _UiGroupBox1.TabIndex = 0;
            _UiGroupBox1.Text = "Credentials";
            _UiGroupBox1.VisualStyle =Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            _UiButtonBrowse.Location = new Point(302, 133);
            _UiButtonBrowse.Name = "_UiButtonBrowse";
            _UiButtonBrowse.Size = new Size(26, 23);
            _UiButtonBrowse.TabIndex = 45;
            _UiButtonBrowse.TabStop = false;
            _UiButtonBrowse.Text = "...";
            _UiButtonBrowse.UseVisualStyleBackColor = true;
            _Label2.Location = new Point(16, 138);
            _Label2.Name = "_Label2";
            _Label2.Size = new Size(80, 16);
            _Label2.TabIndex = 44;
            _Label2.Text = "PPS Path";
            _TBppspath.Location = new Point(128, 135);
            _TBppspath.Name = "_TBppspath";
            _TBppspath.Size = new Size(168, 20);
            _TBppspath.TabIndex = 3;
            _LabelPPSName.AutoSize = true;
            _LabelPPSName.Location = new Point(131, 142);
            _LabelPPSName.Name = "_LabelPPSName";
            _LabelPPSName.Size = new Size(0, 13);
            _LabelPPSName.TabIndex = 42;
            AcceptButton = _UiButtonOK;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = _UiButtonCancel;
            ClientSize = new Size(594, 431);
            Controls.Add(_UiGroupBox1);
            Controls.Add(_Label21);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Credentials";
            Text = "BraraFen Credentials";
            ((ISupportInitialize)_UiGroupBox1).EndInit();
            _UiGroupBox1.ResumeLayout(false);
            _UiGroupBox1.PerformLayout();
            ResumeLayout(false);
        }

        private void Credentials_Activated(object sender, EventArgs e)
        {
            try
            {
                // Runs on every activation, so returning to the form always puts focus back on the
                // account list.
                ComboBoxAccount.Focus();
            }
            catch (Exception exceptionObject)
            {
                MsgBox(exceptionObject.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        private void Credentials_Load(object sender, EventArgs e)
        {
            try
            {
                // Obtained here and needed later by SaveUser. If Load fails before this line, a
                // later save throws inside SaveUser and its catch reports it.
                MyService = WebServiceFactoryFacade.GetControlPanelService();
                TextDescription.Text = PPS2CBSettings.WorkstationDescription;
                TextContactName.Text = PPS2CBSettings.ContactName;
                TextContactPhone.Text = PPS2CBSettings.ContactPhone;
                // Load never fills the username and password boxes itself. Only
                // ComboBoxAccount_SelectedIndexChanged does that.
                SelectedUser = PPS2CBSettings.GetCurrentUser();

                SelectedAccount = PPS2CBSettings.GetCurrentAccount();
                // AccountId is 1-based while the combo items are 0-based, so account 1 selects
                // "Default" at index 0. An id outside 1..10 throws here and lands in the catch
                // below.
                ComboBoxAccount.Text = ComboBoxAccount.Items[(int)SelectedAccount.AccountId - 1].Text;
                // Runs after the account lookup, so an out-of-range account id skips this step and
                // FirstTimeCalled stays false.
                FirstTimeCalled = CheckFirstTimeCalled();
                // Passes a null account, unlike the per-account reads in
                // ComboBoxAccount_SelectedIndexChanged.
                TBppspath.Text = PPS2CBSettings.get_AssetsDir(null);
                // Cleared after all the programmatic fills above. WinForms raises TextChanged for
                // code-set text, which would otherwise leave dirty set before the user has typed
                // anything.
                dirty = false;
                // When the settings type is ASConfigWhenSupported, the path box and browse button
                // stay enabled. In every other case they are disabled.
                if (MSettingsManager.Instance().GetSettingsLegacyType() == SettingsLegacyTypes.ASConfigWhenSupported)
                    return;
                // Once disabled, the user cannot change the path. Account selection still refills
                // the box, and SaveUser still reads it.
                UiButtonBrowse.Enabled = false;
                TBppspath.Enabled = false;
            }
            catch (Exception exceptionObject)
            {
                // When an earlier step throws, every later step is skipped: dirty is not cleared,
                // FirstTimeCalled stays false, and the path box and browse button stay enabled.
                MsgBox(exceptionObject.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        /// <summary>
        /// Returns true only when none of the ten accounts has a username, password or assets dir.
        /// If an exception occurs before a filled account is found, the result stays true.
        /// </summary>
        private bool CheckFirstTimeCalled()
        {
            // Starts as true, so a loop that finds no filled account, or one cut short by an
            // exception, still reports first-time use.
            var result = true;
            try
            {
                int i = 1;
                IAccount account;
                // Indices 1..10 line up with the ten combo items, as in
                // ComboBoxAccount_SelectedIndexChanged.
                for (; i <= 10; i++)
                {
                    account = MSettingsManager.Instance().GetAccountByIndex(i);
                    // The non-short-circuit | means all three getters run for every account, even
                    // after one test already succeeds.
                    if (!string.IsNullOrEmpty(PPS2CBSettings.get_Username(account)) |
                        !string.IsNullOrEmpty(PPS2CBSettings.get_Password(account)) |
                        !string.IsNullOrEmpty(PPS2CBSettings.get_AssetsDir(account))
                        )
                    {
                        // Stops at the first filled account. If account 3 has a username, indices
                        // 4 to 10 are never read.
                        result = false;
                        break;
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        private void Credentials_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // The prompt appears only when edits are pending and the close was not a Cancel.
                // The Cancel button has DialogResult.Cancel, so it discards edits without asking.
                // Any answer other than Yes keeps the form open.
                if (dirty && DialogResult != DialogResult.Cancel &&
                    MsgBox("Do you want to cancel the changes made to the Credentials screen?",
                           MsgBoxStyle.YesNo | MsgBoxStyle.Question, "WARNING") != MsgBoxResult.Yes)
                    e.Cancel = true;
            }
            catch (Exception exceptionObject)
            {
                MsgBox(exceptionObject.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        /// <summary>
        /// The Cancel button carries DialogResult.Cancel, so the Close call below passes through
        /// Credentials_Closing without a prompt.
        /// </summary>
        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exceptionObject)
            {
                MsgBox(exceptionObject.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        /// <summary>
        /// A SelectedIndex of -1 passes index 0 to GetAccountByIndex.
        /// </summary>
        private void ComboBoxAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the 0-based combo index to the 1-based account index used by
            // GetAccountByIndex.
            SelectedAccount = MSettingsManager.Instance().GetAccountByIndex(ComboBoxAccount.SelectedIndex + 1);
            // A null account empties all three boxes but leaves SelectedUser unchanged.
            if (SelectedAccount == null)
            {
                // These assignments raise TextChanged for username and password, so switching
                // accounts sets dirty.
                TbUsername.Text = "";
                TbPassword.Text = "";
                TBppspath.Text = "";
            }
            else
            {
                // The stored password goes into the masked box, so a later SaveUser sends it back
                // to the service unchanged unless the user edits it.
                TbUsername.Text = MSettingsManager.Instance().get_Username(SelectedAccount);
                TbPassword.Text = MSettingsManager.Instance().get_Password(SelectedAccount);
                // Throws InvalidCastException if the account's Path is not an ASPath. This handler
                // has no catch.
                TBppspath.Text = ((ASPath)SelectedAccount.Path).Path;
                // SelectedUser is replaced only in this branch. SaveUser uses it to choose between
                // AddUser and UpdateUser.
                SelectedUser = MSettingsManager.Instance().GetUser(SelectedAccount, false);
            }
        }

        /// <summary>
        /// Only the contact name, description, username, password and path boxes are wired here. Edits to
        /// the contact phone alone do not set dirty.
        /// </summary>
        private void CredentialsTextChanged(object sender, EventArgs e)
        {
            dirty = true;
        }

        private void UiButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveUser catches its own exceptions, so a failure shows up here only as
                // saveSucceeded being false. Exceptions from the later steps, such as the cast of
                // MainForm to Form1, land in the catch of this method, and Close is then skipped.
                SaveUser();
                if (!saveSucceeded)
                {
                    // Resetting to None keeps the dialog open after a failed or rejected save, so
                    // the user can correct the input.
                    DialogResult = DialogResult.None;
                    return;
                }
                // PPSName comes from SaveUser. The executable is set only on first-time setup,
                // with a validated name and an existing file.
                if (FirstTimeCalled && !string.IsNullOrEmpty(PPSName) && File.Exists(TBppspath.Text))
                    PPS2CBSettings.SetPPSExecutable(TBppspath.Text);
                // Null names compare as empty strings. The environment is rebuilt only when the
                // edited account is the active one.
                if ((PPS2CBSettings.GetCurrentAccount().Name ?? "") == (SelectedAccount.Name ?? ""))
                    ((Form1)ControlPanelShared.MainForm).InitiatePPSEnvironment();
                else
                    MessageBox.Show("Settings saved.\r\nPlease be aware that this DOES NOT change your active account. To change your active account, please use the SELNOTIX Control Panel.",
                                    "Settings saved", MessageBoxButtons.OK);
                // Reached only when SaveUser reported a successful save.
                Close();
            }
            catch (Exception exceptionObject)
            {
                // Only the message is shown here, while the other handlers show the full exception
                // text.
                MsgBox(exceptionObject.Message, MsgBoxStyle.Critical, "Error saving credentials...");
            }
        }

        /// <summary>
        /// Description and contact are checked and saved before the password check, so they persist
        /// even when the credentials are rejected.
        /// </summary>
        private void SaveUser()
        {
            try
            {
                IUser newuser;
                // Reset before any check, so every early return reports failure to
                // UiButtonOK_Click.
                saveSucceeded = false;
                // A failed check returns with dirty unchanged, so a later close still prompts
                // about the pending edits.
                if (!CheckDescriptionAndContactName()) return;
                SaveDescriptionAndContactInfo();
                // The username arrives here already upper-cased by the box's CharacterCasing. The
                // password is sent as typed and is encoded with ASEncode only when it is stored
                // below.
                PPSName = MyService.GetUserPPSName(new LegacyPPSUser(0, TbUsername.Text, TbPassword.Text, null, true));
                // An empty name from GetUserPPSName means the credentials were rejected. If the
                // username is also empty, the account's user is cleared.
                if (string.IsNullOrEmpty(PPSName))
                {
                    // An empty username together with a rejected name counts as a request to
                    // remove the account's credentials, not as an error.
                    if (string.IsNullOrEmpty(TbUsername.Text))
                    {
                        MSettingsManager.Instance().ClearUser(SelectedAccount);
                        Dispose();
                        MessageBox.Show("User credentials for this account removed.", "OK", MessageBoxButtons.OK);
                    }
                    else
                        MessageBox.Show("Username/Password not accepted for this account.", "OK", MessageBoxButtons.OK);
                }
                else
                {
                    // User records are written only when something changed since the last load or
                    // save.
                    if (dirty)
                    {
                        LabelPPSName.Text = PPSName;
                        // Substring(0, 3) throws for usernames shorter than three characters, and
                        // the catch below reports it. For example, "ABCDEF" gives "ABC".
                        IAccount asssetsAccount = new LegacyPPSAccount(SelectedAccount.AccountId,
                                                                       TbUsername.Text.Substring(0, 3).ToUpper(), true,
                                                                       PPSName.ToUpper(),
                                                                       new ASDirectory(TBppspath.Text));
                        // With no existing user, the new user's id is the 1-based combo position.
                        // Otherwise the existing id is kept and the record is updated in place.
                        if (SelectedUser == null)
                        {
                            newuser = new LegacyPPSUser(ComboBoxAccount.SelectedIndex + 1, TbUsername.Text.ToUpper(),
                                                        Encryption.ASEncode(TbPassword.Text), asssetsAccount, true);
                            MSettingsManager.Instance().AddUser(newuser);
                        }
                        else
                        {
                            newuser = new LegacyPPSUser(SelectedUser.Id, TbUsername.Text.ToUpper(),
                                                        Encryption.ASEncode(TbPassword.Text), asssetsAccount, true);
                            MSettingsManager.Instance().UpdateUser(SelectedUser, newuser);
                        }
                    }
                }
                // Success when the service accepted the credentials, or when the username was
                // empty and the user was cleared. For example, name "SMITH" with username "ABC"
                // gives true, an empty name with "ABC" gives false, and an empty name with an
                // empty username gives true. An accepted save with no edits writes nothing and
                // still succeeds.
                saveSucceeded = !string.IsNullOrEmpty(PPSName) || string.IsNullOrEmpty(TbUsername.Text);
                // Cleared on every path that gets past the description check, including rejected
                // or removed credentials, so Closing does not prompt afterwards.
                dirty = false;
            }
            catch (Exception ex)
            {
                MsgBox(ex.Message, MsgBoxStyle.Critical, "Error saving credentials...");
            }
        }

        /// <summary>
        /// All three values are written every time, even when unchanged. The hidden phone box
        /// writes back whatever Load read.
        /// </summary>
        private void SaveDescriptionAndContactInfo()
        {
            PPS2CBSettings.WorkstationDescription = TextDescription.Text;
            PPS2CBSettings.ContactName = TextContactName.Text;
            PPS2CBSettings.ContactPhone = TextContactPhone.Text;
        }

        /// <summary>
        /// Whitespace counts toward the length. "Desk" (4 characters) is rejected, "Desk1" passes.
        /// The contact name needs at least 2 characters.
        /// </summary>
        private bool CheckDescriptionAndContactName()
        {
            if (TextDescription.Text.Length < 5)
            {
                MsgBox(
                    "The description is too short or missing\r\nPlease enter a description for this PPS workstation. \r\n(minimum 5 characters)",
                    MsgBoxStyle.Critical, "Description too short or missing");
                return false;
            }
            // For example, "A" is rejected and "Al" passes. Whitespace counts toward the length
            // here too.
            if (TextContactName.Text.Length < 2)
            {
                MsgBox(
                    "The Contact Name is too short or missing\r\nPlease enter the name of the person using this computer.",
                    MsgBoxStyle.Critical, "Contact Name too short or missing");
                return false;
            }
            return true;
        }

        private void UiButtonBrowse_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = "c:\\";
            openFileDialog.Filter = "exe files (*.exe)|*.exe";
            openFileDialog.FilterIndex = 2;
            // RestoreDirectory puts the process working directory back after the dialog closes, so
            // relative paths used elsewhere are not shifted by browsing.
            openFileDialog.RestoreDirectory = true;
            // Preselects the current executable file name. The path box changes only when the
            // dialog returns OK.
            openFileDialog.FileName = PPS2CBSettings.GetPPSExeFileName;
            // Setting the path text raises TextChanged, which marks the form dirty.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                TBppspath.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// The result of SaveUser is not checked here. A rejected or failed save only shows its
        /// message, and the combo selection still goes ahead.
        /// </summary>
        private void ComboBoxAccount_MouseClick(object sender, MouseEventArgs e)
        {
            // Saves the account currently shown when the combo is clicked, but only if an account
            // and a username are present. The non-short-circuit & evaluates both tests, and each
            // click can show the validation messages.
            if ((ComboBoxAccount.Text.Length > 0) & (TbUsername.Text.Length > 0))
                SaveUser();
        }
    }
}
