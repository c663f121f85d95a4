using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LanraBex
{
	public partial class PPSProgramSettings : Form
	{
		public PPSProgramSettings()
		{
			this.InitializeComponent();
			base.Load += this.PPSProgramSettings_Load;
		}

		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}


		internal virtual Label Label25
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label25;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label25 = value;
			}
		}


		internal virtual Label Label1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label1 = value;
			}
		}


		internal virtual TabControl TabControl1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._TabControl1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._TabControl1 != null)
				{
					this._TabControl1.SelectedIndexChanged -= this.TabControl1_SelectedIndexChanged;
				}
				this._TabControl1 = value;
				if (this._TabControl1 != null)
				{
					this._TabControl1.SelectedIndexChanged += this.TabControl1_SelectedIndexChanged;
				}
			}
		}


		internal virtual TabPage tabPPS8Settings
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._tabPPS8Settings;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tabPPS8Settings = value;
			}
		}


		internal virtual Label Label2
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label2 = value;
			}
		}


		internal virtual TextBox txtSIDAddDistance
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtSIDAddDistance;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtSIDAddDistance = value;
			}
		}


		internal virtual Label Label7
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label7 = value;
			}
		}


		internal virtual Label Label6
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label6 = value;
			}
		}


		internal virtual TextBox txtPAXWeightAbove12500
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtPAXWeightAbove12500;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtPAXWeightAbove12500 = value;
			}
		}


		internal virtual Label Label5
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label5 = value;
			}
		}


		internal virtual TextBox txtPAXWeightBelow12500
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtPAXWeightBelow12500;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtPAXWeightBelow12500 = value;
			}
		}


		internal virtual Label Label4
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label4 = value;
			}
		}


		internal virtual TextBox txtAirportTemp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtAirportTemp;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtAirportTemp = value;
			}
		}


		internal virtual Label Label3
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label3 = value;
			}
		}


		internal virtual TextBox txtSTARAddDistance
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtSTARAddDistance;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtSTARAddDistance = value;
			}
		}


		internal virtual Label Label15
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label15;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label15 = value;
			}
		}


		internal virtual Label Label14
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label14;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label14 = value;
			}
		}


		internal virtual TextBox txtPriceAvgas
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtPriceAvgas;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtPriceAvgas = value;
			}
		}


		internal virtual Label Label13
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label13;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label13 = value;
			}
		}


		internal virtual TextBox txtPriceJetFuel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtPriceJetFuel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtPriceJetFuel = value;
			}
		}


		internal virtual Label Label9
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label9;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label9 = value;
			}
		}


		internal virtual TextBox txtGroundTime
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtGroundTime;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtGroundTime = value;
			}
		}


		internal virtual Label Label8
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label8 = value;
			}
		}


		internal virtual TextBox txtRefApt
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtRefApt;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtRefApt = value;
			}
		}


		internal virtual CheckBox chkAlt2InfoAsStandard
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._chkAlt2InfoAsStandard;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkAlt2InfoAsStandard = value;
			}
		}


		internal virtual CheckBox chkPrintATCOnFlightLog
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._chkPrintATCOnFlightLog;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkPrintATCOnFlightLog = value;
			}
		}


		internal virtual Label Label16
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label16;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label16 = value;
			}
		}


		internal virtual CheckBox chkPrintWindOnFlightLog
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._chkPrintWindOnFlightLog;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._chkPrintWindOnFlightLog = value;
			}
		}


		internal virtual ToolTip ToolTip1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._ToolTip1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolTip1 = value;
			}
		}


		internal virtual PropertyGrid PropertyGrid1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._PropertyGrid1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._PropertyGrid1 = value;
			}
		}


		internal virtual Label Label12
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label12;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label12 = value;
			}
		}


		internal virtual TextBox txtBottomText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtBottomText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtBottomText = value;
			}
		}


		internal virtual Label Label11
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._Label11;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label11 = value;
			}
		}


		internal virtual TextBox txtTopText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._txtTopText;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtTopText = value;
			}
		}


		internal virtual Janus.Windows.EditControls.UIButton btnCancelPPSSettings
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._btnCancelPPSSettings;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._btnCancelPPSSettings != null)
				{
					this._btnCancelPPSSettings.Click -= this.btnCancelPPSSettings_Click;
				}
				this._btnCancelPPSSettings = value;
				if (this._btnCancelPPSSettings != null)
				{
					this._btnCancelPPSSettings.Click += this.btnCancelPPSSettings_Click;
				}
			}
		}


		internal virtual Janus.Windows.EditControls.UIButton btnSavePPSSettings
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return this._btnSavePPSSettings;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._btnSavePPSSettings != null)
				{
					this._btnSavePPSSettings.Click -= this.btnSavePPSSettings_Click;
				}
				this._btnSavePPSSettings = value;
				if (this._btnSavePPSSettings != null)
				{
					this._btnSavePPSSettings.Click += this.btnSavePPSSettings_Click;
				}
			}
		}


		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this._Label25 = new global::System.Windows.Forms.Label();
			this._Label1 = new global::System.Windows.Forms.Label();
			this._TabControl1 = new global::System.Windows.Forms.TabControl();
			this._TabControl1.SelectedIndexChanged += this.TabControl1_SelectedIndexChanged;
			this._tabPPS8Settings = new global::System.Windows.Forms.TabPage();
			this._btnCancelPPSSettings = new global::Janus.Windows.EditControls.UIButton();
			this._btnCancelPPSSettings.Click += this.btnCancelPPSSettings_Click;
			this._btnSavePPSSettings = new global::Janus.Windows.EditControls.UIButton();
			this._btnSavePPSSettings.Click += this.btnSavePPSSettings_Click;
			this._PropertyGrid1 = new global::System.Windows.Forms.PropertyGrid();
			this._chkPrintATCOnFlightLog = new global::System.Windows.Forms.CheckBox();
			this._Label16 = new global::System.Windows.Forms.Label();
			this._chkPrintWindOnFlightLog = new global::System.Windows.Forms.CheckBox();
			this._chkAlt2InfoAsStandard = new global::System.Windows.Forms.CheckBox();
			this._Label15 = new global::System.Windows.Forms.Label();
			this._Label14 = new global::System.Windows.Forms.Label();
			this._txtPriceAvgas = new global::System.Windows.Forms.TextBox();
			this._Label13 = new global::System.Windows.Forms.Label();
			this._txtPriceJetFuel = new global::System.Windows.Forms.TextBox();
			this._Label12 = new global::System.Windows.Forms.Label();
			this._txtBottomText = new global::System.Windows.Forms.TextBox();
			this._Label11 = new global::System.Windows.Forms.Label();
			this._txtTopText = new global::System.Windows.Forms.TextBox();
			this._Label9 = new global::System.Windows.Forms.Label();
			this._txtGroundTime = new global::System.Windows.Forms.TextBox();
			this._Label8 = new global::System.Windows.Forms.Label();
			this._txtRefApt = new global::System.Windows.Forms.TextBox();
			this._Label7 = new global::System.Windows.Forms.Label();
			this._Label6 = new global::System.Windows.Forms.Label();
			this._txtPAXWeightAbove12500 = new global::System.Windows.Forms.TextBox();
			this._Label5 = new global::System.Windows.Forms.Label();
			this._txtPAXWeightBelow12500 = new global::System.Windows.Forms.TextBox();
			this._Label4 = new global::System.Windows.Forms.Label();
			this._txtAirportTemp = new global::System.Windows.Forms.TextBox();
			this._Label3 = new global::System.Windows.Forms.Label();
			this._txtSTARAddDistance = new global::System.Windows.Forms.TextBox();
			this._Label2 = new global::System.Windows.Forms.Label();
			this._txtSIDAddDistance = new global::System.Windows.Forms.TextBox();
			this._ToolTip1 = new global::System.Windows.Forms.ToolTip(this.components);
			this._TabControl1.SuspendLayout();
			this._tabPPS8Settings.SuspendLayout();
			base.SuspendLayout();
			this._Label25.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
			this._Label25.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 192);
			this._Label25.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this._Label25.Location = new global::System.Drawing.Point(0, 0);
			this._Label25.Name = "_Label25";
			this._Label25.Size = new global::System.Drawing.Size(991, 56);
			this._Label25.TabIndex = 11;
			this._Label25.Text = "Manage the PPS Program and Price Calculation Settings";
			this._Label25.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this._Label1.AutoSize = true;
			this._Label1.Location = new global::System.Drawing.Point(584, 45);
			this._Label1.Name = "_Label1";
			this._Label1.Size = new global::System.Drawing.Size(30, 13);
			this._Label1.TabIndex = 1;
			this._Label1.Text = "NM+";
			this._Label1.Visible = false;
			this._TabControl1.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
			this._TabControl1.Controls.Add(this._tabPPS8Settings);
			this._TabControl1.Location = new global::System.Drawing.Point(13, 69);
			this._TabControl1.Name = "_TabControl1";
			this._TabControl1.SelectedIndex = 0;
			this._TabControl1.Size = new global::System.Drawing.Size(960, 584);
			this._TabControl1.TabIndex = 15;
			this._tabPPS8Settings.Controls.Add(this._btnCancelPPSSettings);
			this._tabPPS8Settings.Controls.Add(this._btnSavePPSSettings);
			this._tabPPS8Settings.Controls.Add(this._PropertyGrid1);
			this._tabPPS8Settings.Controls.Add(this._chkPrintATCOnFlightLog);
			this._tabPPS8Settings.Controls.Add(this._Label16);
			this._tabPPS8Settings.Controls.Add(this._chkPrintWindOnFlightLog);
			this._tabPPS8Settings.Controls.Add(this._chkAlt2InfoAsStandard);
			this._tabPPS8Settings.Controls.Add(this._Label15);
			this._tabPPS8Settings.Controls.Add(this._Label14);
			this._tabPPS8Settings.Controls.Add(this._txtPriceAvgas);
			this._tabPPS8Settings.Controls.Add(this._Label13);
			this._tabPPS8Settings.Controls.Add(this._txtPriceJetFuel);
			this._tabPPS8Settings.Controls.Add(this._Label12);
			this._tabPPS8Settings.Controls.Add(this._txtBottomText);
			this._tabPPS8Settings.Controls.Add(this._Label11);
			this._tabPPS8Settings.Controls.Add(this._txtTopText);
			this._tabPPS8Settings.Controls.Add(this._Label9);
			this._tabPPS8Settings.Controls.Add(this._txtGroundTime);
			this._tabPPS8Settings.Controls.Add(this._Label8);
			this._tabPPS8Settings.Controls.Add(this._txtRefApt);
			this._tabPPS8Settings.Controls.Add(this._Label7);
			this._tabPPS8Settings.Controls.Add(this._Label6);
			this._tabPPS8Settings.Controls.Add(this._txtPAXWeightAbove12500);
			this._tabPPS8Settings.Controls.Add(this._Label5);
			this._tabPPS8Settings.Controls.Add(this._txtPAXWeightBelow12500);
			this._tabPPS8Settings.Controls.Add(this._Label4);
			this._tabPPS8Settings.Controls.Add(this._txtAirportTemp);
			this._tabPPS8Settings.Controls.Add(this._Label3);
			this._tabPPS8Settings.Controls.Add(this._txtSTARAddDistance);
			this._tabPPS8Settings.Controls.Add(this._Label2);
			this._tabPPS8Settings.Controls.Add(this._txtSIDAddDistance);
			this._tabPPS8Settings.Controls.Add(this._Label1);
			this._tabPPS8Settings.Location = new global::System.Drawing.Point(4, 22);
			this._tabPPS8Settings.Name = "_tabPPS8Settings";
			this._tabPPS8Settings.Padding = new global::System.Windows.Forms.Padding(3);
			this._tabPPS8Settings.Size = new global::System.Drawing.Size(952, 558);
			this._tabPPS8Settings.TabIndex = 1;
			this._tabPPS8Settings.Text = "PPS8 Settings";
			this._tabPPS8Settings.UseVisualStyleBackColor = true;
			this._btnCancelPPSSettings.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right);
			this._btnCancelPPSSettings.Location = new global::System.Drawing.Point(750, 524);
			this._btnCancelPPSSettings.Name = "_btnCancelPPSSettings";
			this._btnCancelPPSSettings.Size = new global::System.Drawing.Size(95, 28);
			this._btnCancelPPSSettings.TabIndex = 43;
			this._btnCancelPPSSettings.Text = "Cancel";
			this._btnCancelPPSSettings.VisualStyle = global::Janus.Windows.UI.VisualStyle.Office2007;
			this._btnSavePPSSettings.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right);
			this._btnSavePPSSettings.Location = new global::System.Drawing.Point(851, 524);
			this._btnSavePPSSettings.Name = "_btnSavePPSSettings";
			this._btnSavePPSSettings.Size = new global::System.Drawing.Size(95, 28);
			this._btnSavePPSSettings.TabIndex = 42;
			this._btnSavePPSSettings.Text = "&Save";
			this._btnSavePPSSettings.VisualStyle = global::Janus.Windows.UI.VisualStyle.Office2007;
			this._PropertyGrid1.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
			this._PropertyGrid1.Location = new global::System.Drawing.Point(3, 3);
			this._PropertyGrid1.Name = "_PropertyGrid1";
			this._PropertyGrid1.Size = new global::System.Drawing.Size(946, 549);
			this._PropertyGrid1.TabIndex = 41;
			this._chkPrintATCOnFlightLog.AutoSize = true;
			this._chkPrintATCOnFlightLog.Location = new global::System.Drawing.Point(807, 377);
			this._chkPrintATCOnFlightLog.Name = "_chkPrintATCOnFlightLog";
			this._chkPrintATCOnFlightLog.Size = new global::System.Drawing.Size(15, 14);
			this._chkPrintATCOnFlightLog.TabIndex = 37;
			this._chkPrintATCOnFlightLog.UseVisualStyleBackColor = true;
			this._chkPrintATCOnFlightLog.Visible = false;
			this._Label16.AutoSize = true;
			this._Label16.Location = new global::System.Drawing.Point(642, 377);
			this._Label16.Name = "_Label16";
			this._Label16.Size = new global::System.Drawing.Size(106, 13);
			this._Label16.TabIndex = 36;
			this._Label16.Text = "Print ATC on flightlog";
			this._Label16.Visible = false;
			this._chkPrintWindOnFlightLog.AutoSize = true;
			this._chkPrintWindOnFlightLog.Location = new global::System.Drawing.Point(807, 397);
			this._chkPrintWindOnFlightLog.Name = "_chkPrintWindOnFlightLog";
			this._chkPrintWindOnFlightLog.Size = new global::System.Drawing.Size(15, 14);
			this._chkPrintWindOnFlightLog.TabIndex = 35;
			this._chkPrintWindOnFlightLog.UseVisualStyleBackColor = true;
			this._chkPrintWindOnFlightLog.Visible = false;
			this._chkAlt2InfoAsStandard.AutoSize = true;
			this._chkAlt2InfoAsStandard.Location = new global::System.Drawing.Point(807, 162);
			this._chkAlt2InfoAsStandard.Name = "_chkAlt2InfoAsStandard";
			this._chkAlt2InfoAsStandard.Size = new global::System.Drawing.Size(15, 14);
			this._chkAlt2InfoAsStandard.TabIndex = 34;
			this._chkAlt2InfoAsStandard.UseVisualStyleBackColor = true;
			this._chkAlt2InfoAsStandard.Visible = false;
			this._Label15.AutoSize = true;
			this._Label15.Location = new global::System.Drawing.Point(642, 397);
			this._Label15.Name = "_Label15";
			this._Label15.Size = new global::System.Drawing.Size(110, 13);
			this._Label15.TabIndex = 29;
			this._Label15.Text = "Print Wind on flightlog";
			this._Label15.Visible = false;
			this._Label14.AutoSize = true;
			this._Label14.Location = new global::System.Drawing.Point(642, 354);
			this._Label14.Name = "_Label14";
			this._Label14.Size = new global::System.Drawing.Size(85, 13);
			this._Label14.TabIndex = 27;
			this._Label14.Text = "Price Avgas/liter";
			this._Label14.Visible = false;
			this._txtPriceAvgas.Location = new global::System.Drawing.Point(807, 351);
			this._txtPriceAvgas.Name = "_txtPriceAvgas";
			this._txtPriceAvgas.Size = new global::System.Drawing.Size(91, 20);
			this._txtPriceAvgas.TabIndex = 26;
			this._txtPriceAvgas.Visible = false;
			this._Label13.AutoSize = true;
			this._Label13.Location = new global::System.Drawing.Point(642, 328);
			this._Label13.Name = "_Label13";
			this._Label13.Size = new global::System.Drawing.Size(89, 13);
			this._Label13.TabIndex = 25;
			this._Label13.Text = "Price Jet fuel/liter";
			this._Label13.Visible = false;
			this._txtPriceJetFuel.Location = new global::System.Drawing.Point(807, 325);
			this._txtPriceJetFuel.Name = "_txtPriceJetFuel";
			this._txtPriceJetFuel.Size = new global::System.Drawing.Size(91, 20);
			this._txtPriceJetFuel.TabIndex = 24;
			this._txtPriceJetFuel.Visible = false;
			this._Label12.AutoSize = true;
			this._Label12.Location = new global::System.Drawing.Point(642, 229);
			this._Label12.Name = "_Label12";
			this._Label12.Size = new global::System.Drawing.Size(60, 13);
			this._Label12.TabIndex = 23;
			this._Label12.Text = "Bottom text";
			this._Label12.Visible = false;
			this._txtBottomText.Location = new global::System.Drawing.Point(807, 226);
			this._txtBottomText.Multiline = true;
			this._txtBottomText.Name = "_txtBottomText";
			this._txtBottomText.Size = new global::System.Drawing.Size(139, 67);
			this._txtBottomText.TabIndex = 22;
			this._txtBottomText.Visible = false;
			this._Label11.AutoSize = true;
			this._Label11.Location = new global::System.Drawing.Point(642, 185);
			this._Label11.Name = "_Label11";
			this._Label11.Size = new global::System.Drawing.Size(46, 13);
			this._Label11.TabIndex = 21;
			this._Label11.Text = "Top text";
			this._Label11.Visible = false;
			this._txtTopText.Location = new global::System.Drawing.Point(807, 182);
			this._txtTopText.Multiline = true;
			this._txtTopText.Name = "_txtTopText";
			this._txtTopText.Size = new global::System.Drawing.Size(139, 38);
			this._txtTopText.TabIndex = 20;
			this._txtTopText.Visible = false;
			this._Label9.AutoSize = true;
			this._Label9.Location = new global::System.Drawing.Point(642, 446);
			this._Label9.Name = "_Label9";
			this._Label9.Size = new global::System.Drawing.Size(97, 13);
			this._Label9.TabIndex = 17;
			this._Label9.Text = "Ground time in min.";
			this._Label9.Visible = false;
			this._txtGroundTime.Location = new global::System.Drawing.Point(807, 443);
			this._txtGroundTime.Name = "_txtGroundTime";
			this._txtGroundTime.Size = new global::System.Drawing.Size(49, 20);
			this._txtGroundTime.TabIndex = 16;
			this._txtGroundTime.Visible = false;
			this._Label8.AutoSize = true;
			this._Label8.Location = new global::System.Drawing.Point(642, 420);
			this._Label8.Name = "_Label8";
			this._Label8.Size = new global::System.Drawing.Size(89, 13);
			this._Label8.TabIndex = 15;
			this._Label8.Text = "Reference airport";
			this._Label8.Visible = false;
			this._txtRefApt.Location = new global::System.Drawing.Point(807, 417);
			this._txtRefApt.Name = "_txtRefApt";
			this._txtRefApt.Size = new global::System.Drawing.Size(49, 20);
			this._txtRefApt.TabIndex = 14;
			this._txtRefApt.Visible = false;
			this._Label7.AutoSize = true;
			this._Label7.Location = new global::System.Drawing.Point(642, 162);
			this._Label7.Name = "_Label7";
			this._Label7.Size = new global::System.Drawing.Size(103, 13);
			this._Label7.TabIndex = 13;
			this._Label7.Text = "Alt2 info as standard";
			this._Label7.Visible = false;
			this._Label6.AutoSize = true;
			this._Label6.Location = new global::System.Drawing.Point(804, 111);
			this._Label6.Name = "_Label6";
			this._Label6.Size = new global::System.Drawing.Size(70, 13);
			this._Label6.TabIndex = 11;
			this._Label6.Text = "above 12500";
			this._Label6.Visible = false;
			this._txtPAXWeightAbove12500.Location = new global::System.Drawing.Point(881, 108);
			this._txtPAXWeightAbove12500.Name = "_txtPAXWeightAbove12500";
			this._txtPAXWeightAbove12500.Size = new global::System.Drawing.Size(49, 20);
			this._txtPAXWeightAbove12500.TabIndex = 10;
			this._txtPAXWeightAbove12500.Visible = false;
			this._Label5.AutoSize = true;
			this._Label5.Location = new global::System.Drawing.Point(584, 111);
			this._Label5.Name = "_Label5";
			this._Label5.Size = new global::System.Drawing.Size(143, 13);
			this._Label5.TabIndex = 9;
			this._Label5.Text = "PAX weight acft up to 12500";
			this._Label5.Visible = false;
			this._txtPAXWeightBelow12500.Location = new global::System.Drawing.Point(749, 108);
			this._txtPAXWeightBelow12500.Name = "_txtPAXWeightBelow12500";
			this._txtPAXWeightBelow12500.Size = new global::System.Drawing.Size(49, 20);
			this._txtPAXWeightBelow12500.TabIndex = 8;
			this._txtPAXWeightBelow12500.Visible = false;
			this._Label4.AutoSize = true;
			this._Label4.Location = new global::System.Drawing.Point(584, 85);
			this._Label4.Name = "_Label4";
			this._Label4.Size = new global::System.Drawing.Size(100, 13);
			this._Label4.TabIndex = 7;
			this._Label4.Text = "Airport Temperature";
			this._Label4.Visible = false;
			this._txtAirportTemp.Location = new global::System.Drawing.Point(749, 82);
			this._txtAirportTemp.Name = "_txtAirportTemp";
			this._txtAirportTemp.Size = new global::System.Drawing.Size(49, 20);
			this._txtAirportTemp.TabIndex = 6;
			this._txtAirportTemp.Visible = false;
			this._Label3.AutoSize = true;
			this._Label3.Location = new global::System.Drawing.Point(804, 45);
			this._Label3.Name = "_Label3";
			this._Label3.Size = new global::System.Drawing.Size(36, 13);
			this._Label3.TabIndex = 5;
			this._Label3.Text = "STAR";
			this._Label3.Visible = false;
			this._txtSTARAddDistance.Location = new global::System.Drawing.Point(881, 42);
			this._txtSTARAddDistance.Name = "_txtSTARAddDistance";
			this._txtSTARAddDistance.Size = new global::System.Drawing.Size(49, 20);
			this._txtSTARAddDistance.TabIndex = 4;
			this._txtSTARAddDistance.Visible = false;
			this._Label2.AutoSize = true;
			this._Label2.Location = new global::System.Drawing.Point(718, 45);
			this._Label2.Name = "_Label2";
			this._Label2.Size = new global::System.Drawing.Size(25, 13);
			this._Label2.TabIndex = 3;
			this._Label2.Text = "SID";
			this._Label2.Visible = false;
			this._txtSIDAddDistance.Location = new global::System.Drawing.Point(749, 42);
			this._txtSIDAddDistance.Name = "_txtSIDAddDistance";
			this._txtSIDAddDistance.Size = new global::System.Drawing.Size(49, 20);
			this._txtSIDAddDistance.TabIndex = 2;
			this._txtSIDAddDistance.Visible = false;
			base.AutoScaleBaseSize = new global::System.Drawing.Size(5, 13);
			base.ClientSize = new global::System.Drawing.Size(985, 665);
			base.Controls.Add(this._TabControl1);
			base.Controls.Add(this._Label25);
			base.Name = "PPSProgramSettings";
			this.Text = "PPS Program Settings";
			this._TabControl1.ResumeLayout(false);
			this._tabPPS8Settings.ResumeLayout(false);
			this._tabPPS8Settings.PerformLayout();
			base.ResumeLayout(false);
		}


		private global::System.ComponentModel.IContainer components;


		private global::System.Windows.Forms.Label _Label25;


		private global::System.Windows.Forms.Label _Label1;


		private global::System.Windows.Forms.TabControl _TabControl1;


		private global::System.Windows.Forms.TabPage _tabPPS8Settings;


		private global::System.Windows.Forms.Label _Label2;


		private global::System.Windows.Forms.TextBox _txtSIDAddDistance;


		private global::System.Windows.Forms.Label _Label7;


		private global::System.Windows.Forms.Label _Label6;


		private global::System.Windows.Forms.TextBox _txtPAXWeightAbove12500;


		private global::System.Windows.Forms.Label _Label5;


		private global::System.Windows.Forms.TextBox _txtPAXWeightBelow12500;


		private global::System.Windows.Forms.Label _Label4;


		private global::System.Windows.Forms.TextBox _txtAirportTemp;


		private global::System.Windows.Forms.Label _Label3;


		private global::System.Windows.Forms.TextBox _txtSTARAddDistance;


		private global::System.Windows.Forms.Label _Label15;


		private global::System.Windows.Forms.Label _Label14;


		private global::System.Windows.Forms.TextBox _txtPriceAvgas;


		private global::System.Windows.Forms.Label _Label13;


		private global::System.Windows.Forms.TextBox _txtPriceJetFuel;


		private global::System.Windows.Forms.Label _Label9;


		private global::System.Windows.Forms.TextBox _txtGroundTime;


		private global::System.Windows.Forms.Label _Label8;


		private global::System.Windows.Forms.TextBox _txtRefApt;


		private global::System.Windows.Forms.CheckBox _chkAlt2InfoAsStandard;


		private global::System.Windows.Forms.CheckBox _chkPrintATCOnFlightLog;


		private global::System.Windows.Forms.Label _Label16;


		private global::System.Windows.Forms.CheckBox _chkPrintWindOnFlightLog;


		private bool StopPPSSearch;


		private global::System.Windows.Forms.ToolTip _ToolTip1;


		private global::System.Windows.Forms.PropertyGrid _PropertyGrid1;


		private global::SelnoTix.Legacy.clsPPSSettings PPSSettings;


		private global::System.Windows.Forms.Label _Label12;


		private global::System.Windows.Forms.TextBox _txtBottomText;


		private global::System.Windows.Forms.Label _Label11;


		private global::System.Windows.Forms.TextBox _txtTopText;


		private global::Janus.Windows.EditControls.UIButton _btnCancelPPSSettings;


		private global::Janus.Windows.EditControls.UIButton _btnSavePPSSettings;
	}
}
