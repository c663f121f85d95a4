/*
 * A Windows Forms dialog for viewing, editing and testing the application's proxy and network
 * settings. On Load it fills the auto-proxy combo, copies the stored values from PPS2CBSettings
 * into a ProxySettings object, and shows them in the controls. It then runs a web-service
 * connection test and, if that test passes, keeps a clone of the settings as the last known good
 * values. Apply reads the controls back into ProxySettings, writes them to PPS2CBSettings, and
 * tests again. If that test fails and a snapshot exists, the snapshot is restored. The radio
 * buttons and the auth check box control which inputs are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using SelnoTix.Legacy;

using ErrorHandler;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Legacy.Connectivity;
using Microsoft.VisualBasic;
namespace LanraBex
{
	public class ProxyServer : Form
	{
		/// <summary>
		/// Working copy shared by every step. Load and Apply fill it, InitProxySettings shows it,
		/// and SaveProxySettings writes it to PPS2CBSettings. A rollback replaces the reference
		/// with a clone of the snapshot.
		/// </summary>
		ProxySettings MyProxySettings = new ProxySettings();
		/// <summary>
		/// Stays null until a connection test in Load passes. Apply rolls back only when it is
		/// non-null.
		/// </summary>
		ProxySettings OldProxySettings = null;
		string CurrentlyConnectedText = "You are currently connected.  Your proxy settings seems to be correct";
		string NotConnectedText = "You are not connected to SELNOTIX A/S.  If you should be connected at this time, then please contact your network administrator to edit Proxy/Network settings.";
		/// <summary>
		/// Set only by TestConnect. Load and Apply read it right after each call to decide whether
		/// to snapshot or roll back.
		/// </summary>
		bool ConnectionSucceeded;

		private System.ComponentModel.IContainer components;
		private RadioButton _RadioDefault;
		private Label _Label10;
		private Label _Label11;
		private Label _Label12;
		private TextBox _TextPassword;
		private TextBox _TextUser;
		private CheckBox _CheckAuth;
		private RadioButton _RadioYes;
		private RadioButton _RadioNo;
		private RadioButton _RadioAuto;
		private TextBox _TextPort;
		private Label _Label13;
		private TextBox _TextAddress;
		private Janus.Windows.EditControls.UIButton _UiButton1;
		private TrackBar _TrackBarTimeout;
		private TextBox _TextBoxHTTPServer;
		private Janus.Windows.EditControls.UIGroupBox _UiGroupBox1;
		private Janus.Windows.EditControls.UIGroupBox _UiGroupBox2;
		private Janus.Windows.EditControls.UIGroupBox _UiGroupBox3;
		private Label _LabelMessage;
		private Label _Label1;
		private Label _LabelWSVersion;
		private Label _Label2;
		private Label _lblNotConnected;
		private ComboBox _cmbAutoProxyType;
		private Janus.Windows.EditControls.UIGroupBox _UiGroupBox4;
	
		public ProxyServer()
		{
			this.InitializeComponent();
			// The handler is attached here rather than called from the constructor, so loading and
			// the network test wait until the form is first shown.
			this.Load += ProxyServer_Load;
		}
	
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The wrapper properties move the event handler from the old control to the new one when a
		/// control is reassigned. InitializeComponent assigns the fields directly and wires the
		/// handlers itself.
		/// </summary>
		internal virtual RadioButton RadioDefault {
			get { return _RadioDefault; }
			set {
				if (_RadioDefault != null) {
					_RadioDefault.CheckedChanged -= Radio_CheckedChanged;
				}
				_RadioDefault = value;
				if (_RadioDefault != null) {
					_RadioDefault.CheckedChanged += Radio_CheckedChanged;
				}
			}
		}

		internal virtual Label Label10 {
			get { return _Label10; }
			set { _Label10 = value; }
		}

		internal virtual Label Label11 {
			get { return _Label11; }
			set { _Label11 = value; }
		}

		internal virtual Label Label12 {
			get { return _Label12; }
			set { _Label12 = value; }
		}

		internal virtual TextBox TextPassword {
			get { return _TextPassword; }
			set { _TextPassword = value; }
		}

		internal virtual TextBox TextUser {
			get { return _TextUser; }
			set { _TextUser = value; }
		}

		/// <summary>
		/// Through this setter, a replaced check box stops driving the user and password boxes and
		/// the new one takes over.
		/// </summary>
		internal virtual CheckBox CheckAuth {
			get { return _CheckAuth; }
			set {
				if (_CheckAuth != null) {
					_CheckAuth.CheckedChanged -= CheckAuth_CheckedChanged;
				}
				_CheckAuth = value;
				if (_CheckAuth != null) {
					_CheckAuth.CheckedChanged += CheckAuth_CheckedChanged;
				}
			}
		}

		internal virtual RadioButton RadioYes {
			get { return _RadioYes; }
			set {
				if (_RadioYes != null) {
					_RadioYes.CheckedChanged -= Radio_CheckedChanged;
				}
				_RadioYes = value;
				if (_RadioYes != null) {
					_RadioYes.CheckedChanged += Radio_CheckedChanged;
				}
			}
		}

		internal virtual RadioButton RadioNo {
			get { return _RadioNo; }
			set {
				if (_RadioNo != null) {
					_RadioNo.CheckedChanged -= Radio_CheckedChanged;
				}
				_RadioNo = value;
				if (_RadioNo != null) {
					_RadioNo.CheckedChanged += Radio_CheckedChanged;
				}
			}
		}

		internal virtual RadioButton RadioAuto {
			get { return _RadioAuto; }
			set {
				if (_RadioAuto != null) {
					_RadioAuto.CheckedChanged -= Radio_CheckedChanged;
				}
				_RadioAuto = value;
				if (_RadioAuto != null) {
					_RadioAuto.CheckedChanged += Radio_CheckedChanged;
				}
			}
		}

		internal virtual TextBox TextPort {
			get { return _TextPort; }
			set { _TextPort = value; }
		}

		internal virtual Label Label13 {
			get { return _Label13; }
			set { _Label13 = value; }
		}

		internal virtual TextBox TextAddress {
			get { return _TextAddress; }
			set { _TextAddress = value; }
		}

		internal virtual Janus.Windows.EditControls.UIButton UiButton1 {
			get { return _UiButton1; }
			set {
				if (_UiButton1 != null) {
					_UiButton1.Click -= UiButton1_Click;
				}
				_UiButton1 = value;
				if (_UiButton1 != null) {
					_UiButton1.Click += UiButton1_Click;
				}
			}
		}

		internal virtual TrackBar TrackBarTimeout {
			get { return _TrackBarTimeout; }
			set { _TrackBarTimeout = value; }
		}

		internal virtual TextBox TextBoxHTTPServer {
			get { return _TextBoxHTTPServer; }
			set { _TextBoxHTTPServer = value; }
		}

		internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox1 {
			get { return _UiGroupBox1; }
			set { _UiGroupBox1 = value; }
		}

		internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox2 {
			get { return _UiGroupBox2; }
			set { _UiGroupBox2 = value; }
		}

		internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox3 {
			get { return _UiGroupBox3; }
			set { _UiGroupBox3 = value; }
		}

		internal virtual Label LabelMessage {
			get { return _LabelMessage; }
			set { _LabelMessage = value; }
		}

		internal virtual Label Label1 {
			get { return _Label1; }
			set { _Label1 = value; }
		}

		internal virtual Label LabelWSVersion {
			get { return _LabelWSVersion; }
			set {
				if (_LabelWSVersion != null) {
					_LabelWSVersion.Click -= LabelWSVersion_Click;
				}
				_LabelWSVersion = value;
				if (_LabelWSVersion != null) {
					_LabelWSVersion.Click += LabelWSVersion_Click;
				}
			}
		}

		internal virtual Label Label2 {
			get { return _Label2; }
			set { _Label2 = value; }
		}

		internal virtual Label lblNotConnected {
			get { return _lblNotConnected; }
			set { _lblNotConnected = value; }
		}

		internal virtual ComboBox cmbAutoProxyType {
			get { return _cmbAutoProxyType; }
			set { _cmbAutoProxyType = value; }
		}

		internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox4 {
			get { return _UiGroupBox4; }
			set { _UiGroupBox4 = value; }
		}
		#region Windows Form Designer generated code
	
		/// <summary>
		/// The defaults set here are placeholders: automatic detection checked, port 80, a sample
		/// address and a 10000 timeout. On Load, InitProxySettings overwrites them when stored
		/// settings exist. Each BeginInit and SuspendLayout is paired with an EndInit and
		/// ResumeLayout at the end.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyServer));
            this._RadioDefault = new System.Windows.Forms.RadioButton();
            this._RadioDefault.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            this._LabelMessage = new System.Windows.Forms.Label();
            this._Label10 = new System.Windows.Forms.Label();
            this._Label11 = new System.Windows.Forms.Label();
            this._Label12 = new System.Windows.Forms.Label();
            this._TextPassword = new System.Windows.Forms.TextBox();
            this._TextUser = new System.Windows.Forms.TextBox();
            this._CheckAuth = new System.Windows.Forms.CheckBox();
            this._CheckAuth.CheckedChanged += new System.EventHandler(this.CheckAuth_CheckedChanged);
            this._RadioYes = new System.Windows.Forms.RadioButton();
            this._RadioYes.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            this._RadioNo = new System.Windows.Forms.RadioButton();
            this._RadioNo.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            this._RadioAuto = new System.Windows.Forms.RadioButton();
            this._RadioAuto.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            this._TextPort = new System.Windows.Forms.TextBox();
            this._Label13 = new System.Windows.Forms.Label();
            this._TextAddress = new System.Windows.Forms.TextBox();
            this._UiButton1 = new Janus.Windows.EditControls.UIButton();
            this._UiButton1.Click += new System.EventHandler(this.UiButton1_Click);
            this._TrackBarTimeout = new System.Windows.Forms.TrackBar();
            this._TextBoxHTTPServer = new System.Windows.Forms.TextBox();
            this._UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this._cmbAutoProxyType = new System.Windows.Forms.ComboBox();
            this._UiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this._Label1 = new System.Windows.Forms.Label();
            this._UiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
            this._Label2 = new System.Windows.Forms.Label();
            this._LabelWSVersion = new System.Windows.Forms.Label();
            this._LabelWSVersion.Click += new System.EventHandler(this.LabelWSVersion_Click);
            this._UiGroupBox4 = new Janus.Windows.EditControls.UIGroupBox();
            this._lblNotConnected = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._TrackBarTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox1)).BeginInit();
            this._UiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox2)).BeginInit();
            this._UiGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox3)).BeginInit();
            this._UiGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox4)).BeginInit();
            this._UiGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // _RadioDefault
            // 
            this._RadioDefault.Location = new System.Drawing.Point(220, 80);
            this._RadioDefault.Name = "_RadioDefault";
            this._RadioDefault.Size = new System.Drawing.Size(114, 18);
            this._RadioDefault.TabIndex = 55;
            this._RadioDefault.Text = "Default proxy Server";
            this._RadioDefault.Visible = false;
            // 
            // _LabelMessage
            // 
            this._LabelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._LabelMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this._LabelMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._LabelMessage.Location = new System.Drawing.Point(0, 0);
            this._LabelMessage.Name = "_LabelMessage";
            this._LabelMessage.Size = new System.Drawing.Size(744, 55);
            this._LabelMessage.TabIndex = 54;
            this._LabelMessage.Text = "A company network may use a proxy server to reach the internet.  Please contact " +
    "your network administrator to get the settings needed for proxy configuration.";
            this._LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _Label10
            // 
            this._Label10.Location = new System.Drawing.Point(19, 149);
            this._Label10.Name = "_Label10";
            this._Label10.Size = new System.Drawing.Size(48, 18);
            this._Label10.TabIndex = 53;
            this._Label10.Text = "Port";
            // 
            // _Label11
            // 
            this._Label11.Location = new System.Drawing.Point(19, 241);
            this._Label11.Name = "_Label11";
            this._Label11.Size = new System.Drawing.Size(67, 19);
            this._Label11.TabIndex = 52;
            this._Label11.Text = "Password";
            // 
            // _Label12
            // 
            this._Label12.Location = new System.Drawing.Point(19, 213);
            this._Label12.Name = "_Label12";
            this._Label12.Size = new System.Drawing.Size(67, 19);
            this._Label12.TabIndex = 51;
            this._Label12.Text = "Username";
            // 
            // _TextPassword
            // 
            this._TextPassword.Enabled = false;
            this._TextPassword.Location = new System.Drawing.Point(86, 241);
            this._TextPassword.Name = "_TextPassword";
            this._TextPassword.PasswordChar = '*';
            this._TextPassword.Size = new System.Drawing.Size(298, 22);
            this._TextPassword.TabIndex = 50;
            // 
            // _TextUser
            // 
            this._TextUser.Enabled = false;
            this._TextUser.Location = new System.Drawing.Point(86, 213);
            this._TextUser.Name = "_TextUser";
            this._TextUser.Size = new System.Drawing.Size(298, 22);
            this._TextUser.TabIndex = 49;
            // 
            // _CheckAuth
            // 
            this._CheckAuth.Location = new System.Drawing.Point(19, 186);
            this._CheckAuth.Name = "_CheckAuth";
            this._CheckAuth.Size = new System.Drawing.Size(221, 18);
            this._CheckAuth.TabIndex = 48;
            this._CheckAuth.Text = "Use Proxy username/password";
            // 
            // _RadioYes
            // 
            this._RadioYes.Location = new System.Drawing.Point(19, 80);
            this._RadioYes.Name = "_RadioYes";
            this._RadioYes.Size = new System.Drawing.Size(192, 18);
            this._RadioYes.TabIndex = 47;
            this._RadioYes.Text = "Specific proxy server";
            // 
            // _RadioNo
            // 
            this._RadioNo.Location = new System.Drawing.Point(19, 54);
            this._RadioNo.Name = "_RadioNo";
            this._RadioNo.Size = new System.Drawing.Size(192, 19);
            this._RadioNo.TabIndex = 46;
            this._RadioNo.Text = "No proxy server";
            // 
            // _RadioAuto
            // 
            this._RadioAuto.Checked = true;
            this._RadioAuto.Location = new System.Drawing.Point(19, 29);
            this._RadioAuto.Name = "_RadioAuto";
            this._RadioAuto.Size = new System.Drawing.Size(192, 18);
            this._RadioAuto.TabIndex = 45;
            this._RadioAuto.TabStop = true;
            this._RadioAuto.Text = "Automatic proxy detection";
            // 
            // _TextPort
            // 
            this._TextPort.Enabled = false;
            this._TextPort.Location = new System.Drawing.Point(77, 149);
            this._TextPort.Name = "_TextPort";
            this._TextPort.Size = new System.Drawing.Size(48, 22);
            this._TextPort.TabIndex = 44;
            this._TextPort.Text = "80";
            // 
            // _Label13
            // 
            this._Label13.Location = new System.Drawing.Point(19, 121);
            this._Label13.Name = "_Label13";
            this._Label13.Size = new System.Drawing.Size(58, 19);
            this._Label13.TabIndex = 43;
            this._Label13.Text = "Address";
            // 
            // _TextAddress
            // 
            this._TextAddress.Enabled = false;
            this._TextAddress.Location = new System.Drawing.Point(77, 121);
            this._TextAddress.Name = "_TextAddress";
            this._TextAddress.Size = new System.Drawing.Size(307, 22);
            this._TextAddress.TabIndex = 42;
            this._TextAddress.Text = "10.10.10.197";
            // 
            // _UiButton1
            // 
            this._UiButton1.Location = new System.Drawing.Point(125, 451);
            this._UiButton1.Name = "_UiButton1";
            this._UiButton1.Size = new System.Drawing.Size(387, 46);
            this._UiButton1.TabIndex = 56;
            this._UiButton1.Text = "Test settings and apply if successful";
            this._UiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // _TrackBarTimeout
            // 
            this._TrackBarTimeout.LargeChange = 1000;
            this._TrackBarTimeout.Location = new System.Drawing.Point(10, 18);
            this._TrackBarTimeout.Maximum = 60000;
            this._TrackBarTimeout.Minimum = 3000;
            this._TrackBarTimeout.Name = "_TrackBarTimeout";
            this._TrackBarTimeout.Size = new System.Drawing.Size(240, 56);
            this._TrackBarTimeout.SmallChange = 5000;
            this._TrackBarTimeout.TabIndex = 1;
            this._TrackBarTimeout.TickFrequency = 1000;
            this._TrackBarTimeout.Value = 10000;
            // 
            // _TextBoxHTTPServer
            // 
            this._TextBoxHTTPServer.Location = new System.Drawing.Point(10, 18);
            this._TextBoxHTTPServer.Name = "_TextBoxHTTPServer";
            this._TextBoxHTTPServer.Size = new System.Drawing.Size(240, 22);
            this._TextBoxHTTPServer.TabIndex = 60;
            this._TextBoxHTTPServer.Text = "http://www.briefingservice.example";
            // 
            // _UiGroupBox1
            // 
            this._UiGroupBox1.Controls.Add(this._cmbAutoProxyType);
            this._UiGroupBox1.Controls.Add(this._RadioDefault);
            this._UiGroupBox1.Controls.Add(this._Label10);
            this._UiGroupBox1.Controls.Add(this._Label11);
            this._UiGroupBox1.Controls.Add(this._Label12);
            this._UiGroupBox1.Controls.Add(this._TextPassword);
            this._UiGroupBox1.Controls.Add(this._RadioNo);
            this._UiGroupBox1.Controls.Add(this._TextUser);
            this._UiGroupBox1.Controls.Add(this._RadioAuto);
            this._UiGroupBox1.Controls.Add(this._CheckAuth);
            this._UiGroupBox1.Controls.Add(this._RadioYes);
            this._UiGroupBox1.Controls.Add(this._TextPort);
            this._UiGroupBox1.Controls.Add(this._TextAddress);
            this._UiGroupBox1.Controls.Add(this._Label13);
            this._UiGroupBox1.Location = new System.Drawing.Point(48, 46);
            this._UiGroupBox1.Name = "_UiGroupBox1";
            this._UiGroupBox1.Size = new System.Drawing.Size(547, 296);
            this._UiGroupBox1.TabIndex = 63;
            this._UiGroupBox1.Text = "Proxy Server Settings";
            this._UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // _cmbAutoProxyType
            // 
            this._cmbAutoProxyType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this._cmbAutoProxyType.FormattingEnabled = true;
            this._cmbAutoProxyType.Location = new System.Drawing.Point(218, 28);
            this._cmbAutoProxyType.Name = "_cmbAutoProxyType";
            this._cmbAutoProxyType.Size = new System.Drawing.Size(116, 24);
            this._cmbAutoProxyType.TabIndex = 56;
            // 
            // _UiGroupBox2
            // 
            this._UiGroupBox2.Controls.Add(this._Label1);
            this._UiGroupBox2.Controls.Add(this._TrackBarTimeout);
            this._UiGroupBox2.Location = new System.Drawing.Point(48, 348);
            this._UiGroupBox2.Name = "_UiGroupBox2";
            this._UiGroupBox2.Size = new System.Drawing.Size(259, 77);
            this._UiGroupBox2.TabIndex = 64;
            this._UiGroupBox2.Text = "Network Timeout";
            this._UiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // _Label1
            // 
            this._Label1.AutoSize = true;
            this._Label1.Location = new System.Drawing.Point(23, 52);
            this._Label1.Name = "_Label1";
            this._Label1.Size = new System.Drawing.Size(256, 17);
            this._Label1.TabIndex = 2;
            this._Label1.Text = "3 sec                                           60 sec";
            // 
            // _UiGroupBox3
            // 
            this._UiGroupBox3.Controls.Add(this._Label2);
            this._UiGroupBox3.Controls.Add(this._LabelWSVersion);
            this._UiGroupBox3.Controls.Add(this._TextBoxHTTPServer);
            this._UiGroupBox3.Location = new System.Drawing.Point(336, 348);
            this._UiGroupBox3.Name = "_UiGroupBox3";
            this._UiGroupBox3.Size = new System.Drawing.Size(259, 77);
            this._UiGroupBox3.TabIndex = 65;
            this._UiGroupBox3.Text = "Server";
            this._UiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // _Label2
            // 
            this._Label2.AutoSize = true;
            this._Label2.Location = new System.Drawing.Point(7, 45);
            this._Label2.Name = "_Label2";
            this._Label2.Size = new System.Drawing.Size(86, 17);
            this._Label2.TabIndex = 68;
            this._Label2.Text = "WS Version:";
            // 
            // _LabelWSVersion
            // 
            this._LabelWSVersion.AutoSize = true;
            this._LabelWSVersion.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._LabelWSVersion.Location = new System.Drawing.Point(94, 45);
            this._LabelWSVersion.Name = "_LabelWSVersion";
            this._LabelWSVersion.Size = new System.Drawing.Size(82, 17);
            this._LabelWSVersion.TabIndex = 67;
            this._LabelWSVersion.Text = "WS Version";
            // 
            // _UiGroupBox4
            // 
            this._UiGroupBox4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._UiGroupBox4.Controls.Add(this._lblNotConnected);
            this._UiGroupBox4.Controls.Add(this._UiButton1);
            this._UiGroupBox4.Controls.Add(this._UiGroupBox1);
            this._UiGroupBox4.Controls.Add(this._UiGroupBox2);
            this._UiGroupBox4.Controls.Add(this._UiGroupBox3);
            this._UiGroupBox4.Icon = ((System.Drawing.Icon)(resources.GetObject("UiGroupBox4.Icon")));
            this._UiGroupBox4.Location = new System.Drawing.Point(51, 56);
            this._UiGroupBox4.Name = "_UiGroupBox4";
            this._UiGroupBox4.Size = new System.Drawing.Size(638, 534);
            this._UiGroupBox4.TabIndex = 66;
            this._UiGroupBox4.Text = "Proxy and Network settings";
            this._UiGroupBox4.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // _lblNotConnected
            // 
            this._lblNotConnected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._lblNotConnected.Location = new System.Drawing.Point(152, 502);
            this._lblNotConnected.Name = "_lblNotConnected";
            this._lblNotConnected.Size = new System.Drawing.Size(330, 23);
            this._lblNotConnected.TabIndex = 66;
            this._lblNotConnected.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ProxyServer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(746, 599);
            this.Controls.Add(this._UiGroupBox4);
            this.Controls.Add(this._LabelMessage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProxyServer";
            this.Text = "Proxy server and IP settings";
            ((System.ComponentModel.ISupportInitialize)(this._TrackBarTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox1)).EndInit();
            this._UiGroupBox1.ResumeLayout(false);
            this._UiGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox2)).EndInit();
            this._UiGroupBox2.ResumeLayout(false);
            this._UiGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox3)).EndInit();
            this._UiGroupBox3.ResumeLayout(false);
            this._UiGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._UiGroupBox4)).EndInit();
            this._UiGroupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region Code

		/// <summary>
		/// Order matters. The combo must hold the enum names before InitProxySettings sets its
		/// SelectedIndex, or that assignment throws and is swallowed. The connection test runs only
		/// after the settings are loaded and shown.
		/// </summary>
		private void ProxyServer_Load(object sender, System.EventArgs e)
		{
			InitAutoProxyTypeComboBox();
			LoadProxySettings();
			InitProxySettings();
			// This DoEvents call lets the form paint its loaded values before the modal box
			// blocks.
			Application.DoEvents();

			// The box is modal, so the test starts only after the user dismisses it. The DoEvents
			// calls let the form paint first.
			Interaction.MsgBox("Testing connection", MsgBoxStyle.Exclamation, "PLEASE WAIT");
			Application.DoEvents();
			// A passing test shows its own information box, so the user dismisses two boxes before
			// the form becomes usable.
			TestConnect();

			// The snapshot is taken only when the first test passes. A failed test on Apply can
			// therefore roll back only to settings known to work; without a snapshot, failed
			// settings stay saved.
			if (ConnectionSucceeded)
				OldProxySettings = (ProxySettings)MyProxySettings.Clone();

			// The version shown is whatever remains of the endpoint after the host, the configured
			// HTTP path and the service file name are removed.
			string Ver = WebServiceFactoryFacade.GetControlPanelService().ControlPanelServiceEndpoint;
			Ver = Ver.Replace("http://www.briefingservice.example/", "");
			Ver = Ver.Replace(PPS2CBSettings.HTTPPath, "");
			Ver = Ver.Replace("/ControlPanel.asmx", "");
			this.LabelWSVersion.Text = Ver;
		}



		/// <summary>
		/// A single catch covers the whole block, so one failing assignment skips every later one.
		/// A timeout outside the track bar's 3000–60000 range is shown at the nearest end of that
		/// range.
		/// </summary>
		void InitProxySettings()
		{
			try {
				this.RadioAuto.Checked = MyProxySettings.AutoProxy;
				this.RadioNo.Checked = MyProxySettings.NoProxy;
				this.RadioYes.Checked = MyProxySettings.SpecificProxy;

				this.TextBoxHTTPServer.Text = MyProxySettings.HttpPath;
				// Example: a stored 90000 is shown as 60000 and a stored 1000 as 3000. If the user
				// then clicks Apply, the clamped value is the one saved.
				this.TrackBarTimeout.Value = Math.Max(this.TrackBarTimeout.Minimum, Math.Min(this.TrackBarTimeout.Maximum, MyProxySettings.IpTimeOut));

				this.TextAddress.Text = MyProxySettings.ProxyAddress;
				// Port is kept as text here and in PPS2CBSettings, so no numeric check happens in
				// this form.
				this.TextPort.Text = MyProxySettings.ProxyPort;
				this.TextUser.Text = MyProxySettings.ProxyUsername;
				this.TextPassword.Text = MyProxySettings.ProxyPassword;
				this.CheckAuth.Checked = MyProxySettings.ProxyAuth;


				// This relies on the enum's values running 0, 1, 2… in the same order as the names
				// added from Enum.GetNames. Otherwise the index selects the wrong entry or throws.
				cmbAutoProxyType.SelectedIndex = (int)(MyProxySettings.AutoProxySetting);
			} catch {
			}
		}

		void LoadProxySettings()
		{
			// As in InitProxySettings, one catch covers every assignment. If a read from
			// PPS2CBSettings throws, that field and all later fields keep the values a new
			// ProxySettings starts with.
			try {
				this.MyProxySettings.UseProxy = PPS2CBSettings.UseProxy;
				this.MyProxySettings.HttpPath = PPS2CBSettings.HTTPPath;
				this.MyProxySettings.IpTimeOut = PPS2CBSettings.IPTimeout;

				this.MyProxySettings.ProxyAddress = PPS2CBSettings.ProxyAddress;
				this.MyProxySettings.ProxyPort = PPS2CBSettings.ProxyPort;
				this.MyProxySettings.ProxyUsername = PPS2CBSettings.ProxyUser;

				// An empty stored user name becomes the literal "username". That text is then
				// shown and saved back on Apply.
				if (string.IsNullOrEmpty(this.MyProxySettings.ProxyUsername))
					this.MyProxySettings.ProxyUsername = "username";

				this.MyProxySettings.ProxyPassword = PPS2CBSettings.ProxyPassword;
				this.MyProxySettings.AuthProxy = PPS2CBSettings.ProxyAuth;

				// Only raw stored values are copied here. The AutoProxy, NoProxy, SpecificProxy
				// and AutoProxySetting values that InitProxySettings reads are obtained from
				// ProxySettings itself.
				this.MyProxySettings.UseSystemProxy = PPS2CBSettings.UseSystemProxy;
			} catch {
			}
		}

		/// <summary>
		/// The user and password boxes are enabled only when a specific proxy and authentication
		/// are both chosen. Address, port and the auth box follow the specific-proxy option alone.
		/// </summary>
		private void Radio_CheckedChanged(object sender, System.EventArgs e)
		{
			this.TextUser.Enabled = this.RadioYes.Checked & this.CheckAuth.Checked;
			this.TextPassword.Enabled = this.RadioYes.Checked & this.CheckAuth.Checked;
			this.TextAddress.Enabled = this.RadioYes.Checked;
			this.TextPort.Enabled = this.RadioYes.Checked;
			this.CheckAuth.Enabled = this.RadioYes.Checked;

			// The auto-proxy type combo makes sense only for automatic detection, so it is
			// disabled under the other two options.
			this.cmbAutoProxyType.Enabled = this.RadioAuto.Checked;
		}

		private void CheckAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			// This uses the check box alone. Because Radio_CheckedChanged disables CheckAuth
			// unless a specific proxy is chosen, a user click reaches here only in that mode.
			this.TextUser.Enabled = this.CheckAuth.Checked;
			this.TextPassword.Enabled = this.CheckAuth.Checked;
		}

		private void UiButton1_Click(object sender, System.EventArgs e)
		{
			try {
				// The finally block restores the cursor even if a step throws out of the outer
				// try.
				this.Cursor = Cursors.WaitCursor;
				// This first check updates the labels before the slow test starts. Its result is
				// not used to skip the test.
				if (Network.IsConnected) {
					lblNotConnected.Text = "";
					LabelMessage.Text = CurrentlyConnectedText;
				} else {
					lblNotConnected.Text = "There is no internet connection!";
				}
				// TestConnect takes nothing from this form, so the new values are written to
				// PPS2CBSettings before it runs.
				SetProxySettings();
				// The new values are saved before they are known to work. A failed test leaves
				// them saved unless a snapshot from Load exists.
				SaveProxySettings();

				try {
					TestConnect();
				} catch {
				}

				// On failure the last working settings are saved again and reloaded into the
				// controls. The retest makes the message label reflect the restored settings. With
				// no snapshot, nothing is restored.
				if (!ConnectionSucceeded && OldProxySettings != null) {
					// The snapshot is cloned again, so the next rollback still starts from an
					// untouched copy.
					MyProxySettings = (ProxySettings)OldProxySettings.Clone();
					SaveProxySettings();
					InitProxySettings();
					try {
						TestConnect();
					} catch {
					}
				}

				// The network state is checked again after the test so the red label matches the
				// final state. The yellow message is restored only when the last test passed.
				if (Network.IsConnected) {
					lblNotConnected.Text = "";
					if (ConnectionSucceeded)
						LabelMessage.Text = CurrentlyConnectedText;
				} else {
					lblNotConnected.Text = "There is no internet connection!";
				}
			} finally {
				this.Cursor = Cursors.Default;
			}

		}

		/// <summary>
		/// Exactly one radio button is expected to be checked; UseProxy stores that option's enum
		/// name as text.
		/// </summary>
		private void SetProxySettings()
		{
			try {
				// These are separate ifs, not else-ifs. If none of the buttons is checked,
				// UseProxy keeps its previous value. If more than one were checked, YES would
				// override NO, which overrides AUTO.
				if (RadioAuto.Checked)
					MyProxySettings.UseProxy = ProxySettings.ProxyOptions.AUTO.ToString();
				if (RadioNo.Checked)
					MyProxySettings.UseProxy = ProxySettings.ProxyOptions.NO.ToString();
				if (RadioYes.Checked)
					MyProxySettings.UseProxy = ProxySettings.ProxyOptions.YES.ToString();
				// The check box maps to the YES or NO name of ProxyAuthOptions, stored as text
				// like UseProxy.
				MyProxySettings.AuthProxy = CheckAuth.Checked ? ProxySettings.ProxyAuthOptions.YES.ToString() : ProxySettings.ProxyAuthOptions.NO.ToString();
				MyProxySettings.ProxyAddress = TextAddress.Text;
				MyProxySettings.ProxyPort = TextPort.Text;
				MyProxySettings.ProxyUsername = TextUser.Text;
				MyProxySettings.ProxyPassword = TextPassword.Text;
				// The track bar value is already within 3000–60000, so a saved timeout always
				// falls in that range.
				MyProxySettings.IpTimeOut = this.TrackBarTimeout.Value;
				MyProxySettings.HttpPath = this.TextBoxHTTPServer.Text;

				// System-proxy use is YES only when the combo text matches the System enum name
				// exactly. Any other or typed text gives NO.
				MyProxySettings.UseSystemProxy = cmbAutoProxyType.Text == ProxySettings.AutoProxySettings.System.ToString() ? ProxySettings.SystemProxyOptions.YES.ToString() : ProxySettings.SystemProxyOptions.NO.ToString();
			} catch {
			}

		}

		void InitAutoProxyTypeComboBox()
		{
			try {
				// The items are added in GetNames order, which is the order InitProxySettings
				// relies on when it sets SelectedIndex from the enum's numeric value.
				foreach (string s in Enum.GetNames(typeof(ProxySettings.AutoProxySettings)))
					cmbAutoProxyType.Items.Add(s);
				// If the enum had no names, this assignment would throw and be swallowed, leaving
				// the combo empty.
				cmbAutoProxyType.SelectedIndex = 0;
			} catch {
			}

		}



		void SaveProxySettings()
		{
			// One catch covers all nine writes. If a write throws, the earlier fields are already
			// stored and the later ones keep their old values.
			try {
				PPS2CBSettings.UseProxy = MyProxySettings.UseProxy;
				PPS2CBSettings.ProxyAuth = MyProxySettings.AuthProxy;
				PPS2CBSettings.ProxyAddress = MyProxySettings.ProxyAddress;
				PPS2CBSettings.ProxyPort = MyProxySettings.ProxyPort;
				PPS2CBSettings.ProxyUser = MyProxySettings.ProxyUsername;
				PPS2CBSettings.ProxyPassword = MyProxySettings.ProxyPassword;
				PPS2CBSettings.IPTimeout = MyProxySettings.IpTimeOut;
				PPS2CBSettings.HTTPPath = MyProxySettings.HttpPath;
			
				PPS2CBSettings.UseSystemProxy = MyProxySettings.UseSystemProxy;
			} catch {
			}
		}

		/// <summary>
		/// Callers read ConnectionSucceeded, not the return value. The label turns yellow on
		/// success and red on failure.
		/// </summary>
		private bool TestConnect()
		{

			try {
				// The test goes through the same service factory whose settings were just saved,
				// which is why callers write PPS2CBSettings before calling it.
				WebServiceFactoryFacade.GetControlPanelService().TestConnect();
				ConnectionSucceeded = true;
				LabelMessage.Text = CurrentlyConnectedText;
				LabelMessage.BackColor = Color.FromArgb(255, 255, 192);
				// Every passing test shows a modal box, including the retest after a rollback on
				// Apply.
				Interaction.MsgBox(CurrentlyConnectedText, MsgBoxStyle.Information, "Test");
			} catch (Exception ex) {
				ConnectionSucceeded = false;
				LabelMessage.Text = NotConnectedText;
				// The user-facing text and the exception message are joined with a CRLF before
				// they are passed to the error handler.
				ErrorHandler.ErrorHandler.CatchError(LabelMessage.Text + "\r\n" + ex.Message);
				LabelMessage.BackColor = Color.FromArgb(255, 192, 192);
			}
			return false;
		}

		private void LabelWSVersion_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			try {

				// Argument 1 is used twice, so the text becomes "Webservices: " followed by two
				// CRLF line breaks.
				sb.AppendFormat("{0}{1}{1}", "Webservices: ", "\r\n");

				sb = sb.Replace(".asmx", "");
				sb = sb.Replace("http://", "");
				sb = sb.Replace("www.briefingservice.example", "");

				Interaction.MsgBox(sb.ToString(), MsgBoxStyle.OkOnly);

			} catch {
			}
		}
		#endregion
	}
}
