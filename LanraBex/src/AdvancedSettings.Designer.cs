using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelnoTix.Legacy;
using Janus.Windows.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using LanraBex.My.Resources;

namespace LanraBex
{
    [DesignerGenerated()]
    public class AdvancedSettings : PPSControlPannelBaseForm
    {
        private System.ComponentModel.IContainer components;
        private List<string> TabsOpened = new List<string>();
        public AdvancedSettings()
        {
            InitializeComponent();
            Load += AdvancedSettings_Load;
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        internal UIGroupBox UiGroupBox1;
        internal Label Label1;
        private UIButton _UiButtonOK;

        internal UIButton UiButtonOK
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _UiButtonOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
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

        internal CheckBox CheckBoxSilent;
        private UITab _UiTab1;

        internal UITab UiTab1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _UiTab1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_UiTab1 != null)
                {
                    _UiTab1.SelectedTabChanged -= UiTab1_SelectedTabChanged;
                }

                _UiTab1 = value;
                if (_UiTab1 != null)
                {
                    _UiTab1.SelectedTabChanged += UiTab1_SelectedTabChanged;
                }
            }
        }

        internal UITabPage UITabFlightlogUpload;
        internal UITabPage UITabDocumentUpload;
        internal UITabPage UITabMiscellaneous;
        internal CheckBox CheckBoxPromptForFilename;
        internal Label Label20;
        internal TextBox TextCBUpload;
        internal CheckBox CheckDeleteFiles;
        internal CheckBox CheckDocUploadShow;
        internal CheckBox CheckBoxAutoCreateRA;
        internal Label Label18;
        internal CheckBox CheckBoxWarn;
        internal UITabPage UITabSecurity;
        internal TextBox txtControlPanelPassword;
        internal Label Label2;
        internal CheckBox CheckBoxSpecialEncoding;
        internal UITabPage UITabLiveUpdate;
        internal TextBox TextBoxLiveUpdateSwitch;
        internal Label Label3;
        internal UITabPage UITabSQLServer;
        internal CheckBox CheckBoxUserInstance;
        private CheckBox _CheckBoxUseExternalSQL;

        internal CheckBox CheckBoxUseExternalSQL
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _CheckBoxUseExternalSQL;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_CheckBoxUseExternalSQL != null)
                {
                    _CheckBoxUseExternalSQL.CheckedChanged -= CheckBoxUseExternalSQL_CheckedChanged;
                }

                _CheckBoxUseExternalSQL = value;
                if (_CheckBoxUseExternalSQL != null)
                {
                    _CheckBoxUseExternalSQL.CheckedChanged += CheckBoxUseExternalSQL_CheckedChanged;
                }
            }
        }

        internal UITabPage UITabPPSStart;
        internal TextBox TextBoxPPSCommandLine;
        internal Label Label8;
        internal CheckBox CheckBoxShowPPS;
        internal UITabPage UITabErrorHandling;
        private TextBox _TextBoxSMTPErrorMailAddress;

        internal TextBox TextBoxSMTPErrorMailAddress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _TextBoxSMTPErrorMailAddress;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBoxSMTPErrorMailAddress != null)
                {
                    _TextBoxSMTPErrorMailAddress.TextChanged -= TextBoxSMTPErrorMailAddress_TextChanged;
                }

                _TextBoxSMTPErrorMailAddress = value;
                if (_TextBoxSMTPErrorMailAddress != null)
                {
                    _TextBoxSMTPErrorMailAddress.TextChanged += TextBoxSMTPErrorMailAddress_TextChanged;
                }
            }
        }

        internal CheckBox CheckBoxSendErrors;
        internal Label Label13;
        internal Label Label12;
        internal Label Label11;
        internal Label Label10;
        private TextBox _TextBoxSMTPPassword;

        internal TextBox TextBoxSMTPPassword
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _TextBoxSMTPPassword;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBoxSMTPPassword != null)
                {
                    _TextBoxSMTPPassword.TextChanged -= TextBoxSMTPErrorMailAddress_TextChanged;
                }

                _TextBoxSMTPPassword = value;
                if (_TextBoxSMTPPassword != null)
                {
                    _TextBoxSMTPPassword.TextChanged += TextBoxSMTPErrorMailAddress_TextChanged;
                }
            }
        }

        private TextBox _TextBoxSMTPUsername;

        internal TextBox TextBoxSMTPUsername
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _TextBoxSMTPUsername;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBoxSMTPUsername != null)
                {
                    _TextBoxSMTPUsername.TextChanged -= TextBoxSMTPErrorMailAddress_TextChanged;
                }

                _TextBoxSMTPUsername = value;
                if (_TextBoxSMTPUsername != null)
                {
                    _TextBoxSMTPUsername.TextChanged += TextBoxSMTPErrorMailAddress_TextChanged;
                }
            }
        }

        private Button _ButtonSMTPTest;

        internal Button ButtonSMTPTest
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ButtonSMTPTest;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ButtonSMTPTest != null)
                {
                    _ButtonSMTPTest.Click -= ButtonSMTPTest_Click;
                }

                _ButtonSMTPTest = value;
                if (_ButtonSMTPTest != null)
                {
                    _ButtonSMTPTest.Click += ButtonSMTPTest_Click;
                }
            }
        }

        private TextBox _TextBoxSMTPServer;

        internal TextBox TextBoxSMTPServer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _TextBoxSMTPServer;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextBoxSMTPServer != null)
                {
                    _TextBoxSMTPServer.TextChanged -= TextBoxSMTPErrorMailAddress_TextChanged;
                }

                _TextBoxSMTPServer = value;
                if (_TextBoxSMTPServer != null)
                {
                    _TextBoxSMTPServer.TextChanged += TextBoxSMTPErrorMailAddress_TextChanged;
                }
            }
        }

        internal UITabPage UITabPrinting2;
        internal Label Label9;
        internal NumericUpDown NumericUpDownDeletePDFDays;
        private Button _btnSQLDbMngr;

        internal Button btnSQLDbMngr
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnSQLDbMngr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_btnSQLDbMngr != null)
                {
                    _btnSQLDbMngr.Click -= btnSQLDbMngr_Click;
                }

                _btnSQLDbMngr = value;
                if (_btnSQLDbMngr != null)
                {
                    _btnSQLDbMngr.Click += btnSQLDbMngr_Click;
                }
            }
        }

        internal UITabPage UITabPrinting;
        internal Label Label14;
        internal TextBox TextBoxPrintFolder;
        private Button _ButtonSelectFolder;

        internal Button ButtonSelectFolder
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ButtonSelectFolder;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ButtonSelectFolder != null)
                {
                    _ButtonSelectFolder.Click -= ButtonSelectFolder_Click;
                }

                _ButtonSelectFolder = value;
                if (_ButtonSelectFolder != null)
                {
                    _ButtonSelectFolder.Click += ButtonSelectFolder_Click;
                }
            }
        }

        internal FolderBrowserDialog FolderBrowserDialogPrintFolder;
        internal Panel PanelExternalSQL;
        internal Button btnSQLSettingsActivate;
        internal TextBox TextBoxLog;
        internal Label Label7;
        internal ListBox ListBoxDatabases;
        private Button _btnSQLSettingsTest;

        internal Button btnSQLSettingsTest
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnSQLSettingsTest;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_btnSQLSettingsTest != null)
                {
                    _btnSQLSettingsTest.Click -= btnSQLSettingsTest_Click;
                }

                _btnSQLSettingsTest = value;
                if (_btnSQLSettingsTest != null)
                {
                    _btnSQLSettingsTest.Click += btnSQLSettingsTest_Click;
                }
            }
        }

        internal TextBox TextBoxExPassword;
        internal TextBox TextBoxExUsername;
        internal TextBox TextBoxExServer;
        internal Label Label6;
        internal Label Label5;
        internal Label Label4;
        internal UITabPage UITabFlightList;
        internal Label Label16;
        internal Label Label15;
        internal TextBox txtDraftFlightsCleanup;
        private CheckBox _cbActivateCleanupOldFlight;

        internal CheckBox cbActivateCleanupOldFlight
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _cbActivateCleanupOldFlight;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cbActivateCleanupOldFlight != null)
                {
                    _cbActivateCleanupOldFlight.CheckedChanged -= cbActivateCleanupOldFlight_CheckedChanged;
                }

                _cbActivateCleanupOldFlight = value;
                if (_cbActivateCleanupOldFlight != null)
                {
                    _cbActivateCleanupOldFlight.CheckedChanged += cbActivateCleanupOldFlight_CheckedChanged;
                }
            }
        }

        private CheckBox _cbEnableFlightList;

        internal CheckBox cbEnableFlightList
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _cbEnableFlightList;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_cbEnableFlightList != null)
                {
                    _cbEnableFlightList.CheckedChanged -= cbEnableFlightList_CheckedChanged;
                }

                _cbEnableFlightList = value;
                if (_cbEnableFlightList != null)
                {
                    _cbEnableFlightList.CheckedChanged += cbEnableFlightList_CheckedChanged;
                }
            }
        }

        internal TextBox txtSettingsPassword;
        internal Label Label17;
        internal CheckBox chkNewCodeRegSystem;
        private Button _bunUpdateCodes;

        internal Button bunUpdateCodes
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _bunUpdateCodes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_bunUpdateCodes != null)
                {
                    _bunUpdateCodes.Click -= bunUpdateCodes_Click;
                }

                _bunUpdateCodes = value;
                if (_bunUpdateCodes != null)
                {
                    _bunUpdateCodes.Click += bunUpdateCodes_Click;
                }
            }
        }

        internal CheckBox chbUse32Bit;
        internal Janus.Windows.TimeLine.TimeLinePrintDocument TimeLinePrintDocument1;
        private CheckBox _CheckBoxUploadLog;

        internal CheckBox CheckBoxUploadLog
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _CheckBoxUploadLog;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _CheckBoxUploadLog = value;
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanraBex.AdvancedSettings));
            this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.UiTab1 = new Janus.Windows.UI.Tab.UITab();
            this.UITabFlightlogUpload = new Janus.Windows.UI.Tab.UITabPage();
            this.CheckBoxSpecialEncoding = new System.Windows.Forms.CheckBox();
            this.CheckBoxWarn = new System.Windows.Forms.CheckBox();
            this.CheckBoxSilent = new System.Windows.Forms.CheckBox();
            this.UITabDocumentUpload = new Janus.Windows.UI.Tab.UITabPage();
            this.CheckBoxPromptForFilename = new System.Windows.Forms.CheckBox();
            this.Label20 = new System.Windows.Forms.Label();
            this.TextCBUpload = new System.Windows.Forms.TextBox();
            this.CheckDeleteFiles = new System.Windows.Forms.CheckBox();
            this.CheckDocUploadShow = new System.Windows.Forms.CheckBox();
            this.UITabMiscellaneous = new Janus.Windows.UI.Tab.UITabPage();
            this.CheckBoxUploadLog = new System.Windows.Forms.CheckBox();
            this.CheckBoxAutoCreateRA = new System.Windows.Forms.CheckBox();
            this.Label18 = new System.Windows.Forms.Label();
            this.UITabSecurity = new Janus.Windows.UI.Tab.UITabPage();
            this._bunUpdateCodes = new System.Windows.Forms.Button();
            _bunUpdateCodes.Click += new EventHandler(bunUpdateCodes_Click);
            this.chkNewCodeRegSystem = new System.Windows.Forms.CheckBox();
            this.txtSettingsPassword = new System.Windows.Forms.TextBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.txtControlPanelPassword = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.UITabLiveUpdate = new Janus.Windows.UI.Tab.UITabPage();
            this.TextBoxLiveUpdateSwitch = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.UITabSQLServer = new Janus.Windows.UI.Tab.UITabPage();
            this.PanelExternalSQL = new System.Windows.Forms.Panel();
            this.btnSQLSettingsActivate = new System.Windows.Forms.Button();
            this.TextBoxLog = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.ListBoxDatabases = new System.Windows.Forms.ListBox();
            this.btnSQLSettingsTest = new System.Windows.Forms.Button();
            this.TextBoxExPassword = new System.Windows.Forms.TextBox();
            this.TextBoxExUsername = new System.Windows.Forms.TextBox();
            this.TextBoxExServer = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnSQLDbMngr = new System.Windows.Forms.Button();
            this.CheckBoxUserInstance = new System.Windows.Forms.CheckBox();
            this.CheckBoxUseExternalSQL = new System.Windows.Forms.CheckBox();
            this.UITabPPSStart = new Janus.Windows.UI.Tab.UITabPage();
            this.chbUse32Bit = new System.Windows.Forms.CheckBox();
            this.TextBoxPPSCommandLine = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.CheckBoxShowPPS = new System.Windows.Forms.CheckBox();
            this.UITabErrorHandling = new Janus.Windows.UI.Tab.UITabPage();
            this.CheckBoxSendErrors = new System.Windows.Forms.CheckBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.TextBoxSMTPPassword = new System.Windows.Forms.TextBox();
            this.TextBoxSMTPUsername = new System.Windows.Forms.TextBox();
            this.ButtonSMTPTest = new System.Windows.Forms.Button();
            this.TextBoxSMTPServer = new System.Windows.Forms.TextBox();
            this.TextBoxSMTPErrorMailAddress = new System.Windows.Forms.TextBox();
            this.UITabPrinting2 = new Janus.Windows.UI.Tab.UITabPage();
            this.Label9 = new System.Windows.Forms.Label();
            this.NumericUpDownDeletePDFDays = new System.Windows.Forms.NumericUpDown();
            this.UITabPrinting = new Janus.Windows.UI.Tab.UITabPage();
            this.ButtonSelectFolder = new System.Windows.Forms.Button();
            this.Label14 = new System.Windows.Forms.Label();
            this.TextBoxPrintFolder = new System.Windows.Forms.TextBox();
            this.UITabFlightList = new Janus.Windows.UI.Tab.UITabPage();
            this.cbActivateCleanupOldFlight = new System.Windows.Forms.CheckBox();
            this.cbEnableFlightList = new System.Windows.Forms.CheckBox();
            this.txtDraftFlightsCleanup = new System.Windows.Forms.TextBox();
            this.Label16 = new System.Windows.Forms.Label();
            this.Label15 = new System.Windows.Forms.Label();
            this.UiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.Label1 = new System.Windows.Forms.Label();
            this.FolderBrowserDialogPrintFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.TimeLinePrintDocument1 = new Janus.Windows.TimeLine.TimeLinePrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).BeginInit();
            this.UiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UiTab1)).BeginInit();
            this.UiTab1.SuspendLayout();
            this.UITabFlightlogUpload.SuspendLayout();
            this.UITabDocumentUpload.SuspendLayout();
            this.UITabMiscellaneous.SuspendLayout();
            this.UITabSecurity.SuspendLayout();
            this.UITabLiveUpdate.SuspendLayout();
            this.UITabSQLServer.SuspendLayout();
            this.PanelExternalSQL.SuspendLayout();
            this.UITabPPSStart.SuspendLayout();
            this.UITabErrorHandling.SuspendLayout();
            this.UITabPrinting2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDeletePDFDays)).BeginInit();
            this.UITabPrinting.SuspendLayout();
            this.UITabFlightList.SuspendLayout();
            this.SuspendLayout();
            // 
            // UiGroupBox1
            // 
            this.UiGroupBox1.Anchor = AnchorStyles.None;
            this.UiGroupBox1.Controls.Add(this.UiTab1);
            this.UiGroupBox1.Controls.Add(this.UiButtonOK);
            this.UiGroupBox1.Location = new System.Drawing.Point(12, 74);
            this.UiGroupBox1.Name = "_UiGroupBox1";
            this.UiGroupBox1.Size = new System.Drawing.Size(698, 397);
            this.UiGroupBox1.TabIndex = 0;
            this.UiGroupBox1.Text = "Advanced Settings";
            this.UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // UiTab1
            // 
            this.UiTab1.Location = new System.Drawing.Point(16, 24);
            this.UiTab1.Name = "_UiTab1";
            this.UiTab1.Size = new System.Drawing.Size(659, 327);
            this.UiTab1.TabIndex = 18;
            this.UiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] { this.UITabFlightlogUpload, this.UITabDocumentUpload, this.UITabMiscellaneous, this.UITabSecurity, this.UITabLiveUpdate, this.UITabSQLServer, this.UITabPPSStart, this.UITabErrorHandling, this.UITabPrinting2, this.UITabPrinting, this.UITabFlightList });
            // 
            // UITabFlightlogUpload
            // 
            this.UITabFlightlogUpload.Controls.Add(this.CheckBoxSpecialEncoding);
            this.UITabFlightlogUpload.Controls.Add(this.CheckBoxWarn);
            this.UITabFlightlogUpload.Controls.Add(this.CheckBoxSilent);
            this.UITabFlightlogUpload.Key = "UITabFlightlogUpload";
            this.UITabFlightlogUpload.Location = new System.Drawing.Point(1, 21);
            this.UITabFlightlogUpload.Name = "_UITabFlightlogUpload";
            this.UITabFlightlogUpload.Size = new System.Drawing.Size(655, 303);
            this.UITabFlightlogUpload.TabStop = true;
            this.UITabFlightlogUpload.Text = "Flightlog Upload";
            // 
            // CheckBoxSpecialEncoding
            // 
            this.CheckBoxSpecialEncoding.AutoSize = true;
            this.CheckBoxSpecialEncoding.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxSpecialEncoding.Location = new System.Drawing.Point(24, 77);
            this.CheckBoxSpecialEncoding.Name = "_CheckBoxSpecialEncoding";
            this.CheckBoxSpecialEncoding.Size = new System.Drawing.Size(230, 17);
            this.CheckBoxSpecialEncoding.TabIndex = 19;
            this.CheckBoxSpecialEncoding.Text = LanraBex.My.Resources.TextResources.UseWindows1252Encoding;
            this.CheckBoxSpecialEncoding.UseVisualStyleBackColor = false;
            // 
            // CheckBoxWarn
            // 
            this.CheckBoxWarn.AutoSize = true;
            this.CheckBoxWarn.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxWarn.Location = new System.Drawing.Point(24, 54);
            this.CheckBoxWarn.Name = "_CheckBoxWarn";
            this.CheckBoxWarn.Size = new System.Drawing.Size(436, 17);
            this.CheckBoxWarn.TabIndex = 18;
            this.CheckBoxWarn.Text = "Warn before uploading flights that have already been downloaded by BraraFen u" + "ser";
            this.CheckBoxWarn.UseVisualStyleBackColor = false;
            // 
            // CheckBoxSilent
            // 
            this.CheckBoxSilent.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxSilent.Location = new System.Drawing.Point(24, 24);
            this.CheckBoxSilent.Name = "_CheckBoxSilent";
            this.CheckBoxSilent.Size = new System.Drawing.Size(152, 24);
            this.CheckBoxSilent.TabIndex = 17;
            this.CheckBoxSilent.Text = "Force Silent-mode";
            this.CheckBoxSilent.UseVisualStyleBackColor = false;
            // 
            // UITabDocumentUpload
            // 
            this.UITabDocumentUpload.Controls.Add(this.CheckBoxPromptForFilename);
            this.UITabDocumentUpload.Controls.Add(this.Label20);
            this.UITabDocumentUpload.Controls.Add(this.TextCBUpload);
            this.UITabDocumentUpload.Controls.Add(this.CheckDeleteFiles);
            this.UITabDocumentUpload.Controls.Add(this.CheckDocUploadShow);
            this.UITabDocumentUpload.Key = "UITabDocumentUpload";
            this.UITabDocumentUpload.Location = new System.Drawing.Point(1, 21);
            this.UITabDocumentUpload.Name = "_UITabDocumentUpload";
            this.UITabDocumentUpload.Size = new System.Drawing.Size(655, 303);
            this.UITabDocumentUpload.TabStop = true;
            this.UITabDocumentUpload.Text = "Document Upload";
            // 
            // CheckBoxPromptForFilename
            // 
            this.CheckBoxPromptForFilename.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxPromptForFilename.Location = new System.Drawing.Point(16, 80);
            this.CheckBoxPromptForFilename.Name = "_CheckBoxPromptForFilename";
            this.CheckBoxPromptForFilename.Size = new System.Drawing.Size(328, 24);
            this.CheckBoxPromptForFilename.TabIndex = 9;
            this.CheckBoxPromptForFilename.Text = "Prompt for file name when printing to PDF";
            this.CheckBoxPromptForFilename.UseVisualStyleBackColor = false;
            // 
            // Label20
            // 
            this.Label20.BackColor = System.Drawing.Color.Transparent;
            this.Label20.Location = new System.Drawing.Point(16, 120);
            this.Label20.Name = "_Label20";
            this.Label20.Size = new System.Drawing.Size(96, 16);
            this.Label20.TabIndex = 8;
            this.Label20.Text = "PDF Directory";
            // 
            // TextCBUpload
            // 
            this.TextCBUpload.Location = new System.Drawing.Point(120, 120);
            this.TextCBUpload.Name = "_TextCBUpload";
            this.TextCBUpload.Size = new System.Drawing.Size(128, 20);
            this.TextCBUpload.TabIndex = 7;
            // 
            // CheckDeleteFiles
            // 
            this.CheckDeleteFiles.BackColor = System.Drawing.Color.Transparent;
            this.CheckDeleteFiles.Location = new System.Drawing.Point(16, 32);
            this.CheckDeleteFiles.Name = "_CheckDeleteFiles";
            this.CheckDeleteFiles.Size = new System.Drawing.Size(304, 48);
            this.CheckDeleteFiles.TabIndex = 6;
            this.CheckDeleteFiles.Text = "Move files to uploaded-directory after upload. (only applies to files uploaded f" + "rom default directory)";
            this.CheckDeleteFiles.UseVisualStyleBackColor = false;
            // 
            // CheckDocUploadShow
            // 
            this.CheckDocUploadShow.BackColor = System.Drawing.Color.Transparent;
            this.CheckDocUploadShow.Location = new System.Drawing.Point(16, 190);
            this.CheckDocUploadShow.Name = "_CheckDocUploadShow";
            this.CheckDocUploadShow.Size = new System.Drawing.Size(216, 16);
            this.CheckDocUploadShow.TabIndex = 5;
            this.CheckDocUploadShow.Text = "Only show future flights";
            this.CheckDocUploadShow.UseVisualStyleBackColor = false;
            this.CheckDocUploadShow.Visible = false;
            // 
            // UITabMiscellaneous
            // 
            this.UITabMiscellaneous.Controls.Add(this.CheckBoxUploadLog);
            this.UITabMiscellaneous.Controls.Add(this.CheckBoxAutoCreateRA);
            this.UITabMiscellaneous.Controls.Add(this.Label18);
            this.UITabMiscellaneous.Key = "UITabMiscellaneous";
            this.UITabMiscellaneous.Location = new System.Drawing.Point(1, 21);
            this.UITabMiscellaneous.Name = "_UITabMiscellaneous";
            this.UITabMiscellaneous.Size = new System.Drawing.Size(534, 250);
            this.UITabMiscellaneous.TabStop = true;
            this.UITabMiscellaneous.TabVisible = false;
            this.UITabMiscellaneous.Text = "Miscellaneous";
            // 
            // CheckBoxUploadLog
            // 
            this.CheckBoxUploadLog.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxUploadLog.Checked = true;
            this.CheckBoxUploadLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxUploadLog.Location = new System.Drawing.Point(24, 84);
            this.CheckBoxUploadLog.Name = "_CheckBoxUploadLog";
            this.CheckBoxUploadLog.Size = new System.Drawing.Size(88, 16);
            this.CheckBoxUploadLog.TabIndex = 9;
            this.CheckBoxUploadLog.Text = "Upload Log";
            this.CheckBoxUploadLog.UseVisualStyleBackColor = false;
            this.CheckBoxUploadLog.Visible = false;
            // 
            // CheckBoxAutoCreateRA
            // 
            this.CheckBoxAutoCreateRA.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxAutoCreateRA.Location = new System.Drawing.Point(294, 18);
            this.CheckBoxAutoCreateRA.Name = "_CheckBoxAutoCreateRA";
            this.CheckBoxAutoCreateRA.Size = new System.Drawing.Size(168, 24);
            this.CheckBoxAutoCreateRA.TabIndex = 8;
            this.CheckBoxAutoCreateRA.Text = "Auto-create analysis";
            this.CheckBoxAutoCreateRA.UseVisualStyleBackColor = false;
            // 
            // Label18
            // 
            this.Label18.BackColor = System.Drawing.Color.Transparent;
            this.Label18.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label18.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Label18.Location = new System.Drawing.Point(8, 16);
            this.Label18.Name = "_Label18";
            this.Label18.Size = new System.Drawing.Size(280, 24);
            this.Label18.TabIndex = 7;
            this.Label18.Text = "Aircraft Performance Group, Inc.";
            this.Label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UITabSecurity
            // 
            this.UITabSecurity.Controls.Add(this._bunUpdateCodes);
            this.UITabSecurity.Controls.Add(this.chkNewCodeRegSystem);
            this.UITabSecurity.Controls.Add(this.txtSettingsPassword);
            this.UITabSecurity.Controls.Add(this.Label17);
            this.UITabSecurity.Controls.Add(this.txtControlPanelPassword);
            this.UITabSecurity.Controls.Add(this.Label2);
            this.UITabSecurity.Key = "UITabSecurity";
            this.UITabSecurity.Location = new System.Drawing.Point(1, 21);
            this.UITabSecurity.Name = "_UITabSecurity";
            this.UITabSecurity.Size = new System.Drawing.Size(655, 303);
            this.UITabSecurity.TabStop = true;
            this.UITabSecurity.Text = "Security";
            // 
            // bunUpdateCodes
            // 
            this._bunUpdateCodes.Location = new System.Drawing.Point(26, 223);
            this._bunUpdateCodes.Name = "_bunUpdateCodes";
            this._bunUpdateCodes.Size = new System.Drawing.Size(154, 23);
            this._bunUpdateCodes.TabIndex = 5;
            this._bunUpdateCodes.Text = "Update Codes";
            this._bunUpdateCodes.UseVisualStyleBackColor = true;
            this._bunUpdateCodes.Visible = false;
            // 
            // chkNewCodeRegSystem
            // 
            this.chkNewCodeRegSystem.AutoSize = true;
            this.chkNewCodeRegSystem.Location = new System.Drawing.Point(26, 199);
            this.chkNewCodeRegSystem.Name = "_chkNewCodeRegSystem";
            this.chkNewCodeRegSystem.Size = new System.Drawing.Size(154, 17);
            this.chkNewCodeRegSystem.TabIndex = 4;
            this.chkNewCodeRegSystem.Text = "Use New Code reg. system";
            this.chkNewCodeRegSystem.UseVisualStyleBackColor = true;
            this.chkNewCodeRegSystem.Visible = false;
            // 
            // txtSettingsPassword
            // 
            this.txtSettingsPassword.Location = new System.Drawing.Point(26, 137);
            this.txtSettingsPassword.Name = "_txtSettingsPassword";
            this.txtSettingsPassword.PasswordChar = '*';
            this.txtSettingsPassword.Size = new System.Drawing.Size(222, 20);
            this.txtSettingsPassword.TabIndex = 3;
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.BackColor = System.Drawing.Color.Transparent;
            this.Label17.Location = new System.Drawing.Point(23, 102);
            this.Label17.Name = "_Label17";
            this.Label17.Size = new System.Drawing.Size(376, 13);
            this.Label17.TabIndex = 2;
            this.Label17.Text = "Block access to Settings (this program) with password: (blank for no password)";
            // 
            // txtControlPanelPassword
            // 
            this.txtControlPanelPassword.Location = new System.Drawing.Point(26, 59);
            this.txtControlPanelPassword.Name = "_txtControlPanelPassword";
            this.txtControlPanelPassword.PasswordChar = '*';
            this.txtControlPanelPassword.Size = new System.Drawing.Size(222, 20);
            this.txtControlPanelPassword.TabIndex = 1;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Location = new System.Drawing.Point(23, 24);
            this.Label2.Name = "_Label2";
            this.Label2.Size = new System.Drawing.Size(390, 13);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Block access to Contoso Control Panel with password: (blank for no password)";
            // 
            // UITabLiveUpdate
            // 
            this.UITabLiveUpdate.Controls.Add(this.TextBoxLiveUpdateSwitch);
            this.UITabLiveUpdate.Controls.Add(this.Label3);
            this.UITabLiveUpdate.Key = "UITabLiveUpdate";
            this.UITabLiveUpdate.Location = new System.Drawing.Point(1, 21);
            this.UITabLiveUpdate.Name = "_UITabLiveUpdate";
            this.UITabLiveUpdate.Size = new System.Drawing.Size(655, 303);
            this.UITabLiveUpdate.TabStop = true;
            this.UITabLiveUpdate.Text = "Live Update";
            // 
            // TextBoxLiveUpdateSwitch
            // 
            this.TextBoxLiveUpdateSwitch.Location = new System.Drawing.Point(17, 39);
            this.TextBoxLiveUpdateSwitch.Name = "_TextBoxLiveUpdateSwitch";
            this.TextBoxLiveUpdateSwitch.Size = new System.Drawing.Size(405, 20);
            this.TextBoxLiveUpdateSwitch.TabIndex = 1;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.Location = new System.Drawing.Point(15, 12);
            this.Label3.Name = "_Label3";
            this.Label3.Size = new System.Drawing.Size(148, 13);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "Live Update Command switch";
            // 
            // UITabSQLServer
            // 
            this.UITabSQLServer.Controls.Add(this.PanelExternalSQL);
            this.UITabSQLServer.Controls.Add(this.btnSQLDbMngr);
            this.UITabSQLServer.Controls.Add(this.CheckBoxUserInstance);
            this.UITabSQLServer.Controls.Add(this.CheckBoxUseExternalSQL);
            this.UITabSQLServer.Key = "UITabSQLServer";
            this.UITabSQLServer.Location = new System.Drawing.Point(1, 21);
            this.UITabSQLServer.Name = "_UITabSQLServer";
            this.UITabSQLServer.Size = new System.Drawing.Size(655, 303);
            this.UITabSQLServer.TabStop = true;
            this.UITabSQLServer.Text = "SQL Server";
            // 
            // PanelExternalSQL
            // 
            this.PanelExternalSQL.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.PanelExternalSQL.BackColor = System.Drawing.Color.Transparent;
            this.PanelExternalSQL.Controls.Add(this.btnSQLSettingsActivate);
            this.PanelExternalSQL.Controls.Add(this.TextBoxLog);
            this.PanelExternalSQL.Controls.Add(this.Label7);
            this.PanelExternalSQL.Controls.Add(this.ListBoxDatabases);
            this.PanelExternalSQL.Controls.Add(this.btnSQLSettingsTest);
            this.PanelExternalSQL.Controls.Add(this.TextBoxExPassword);
            this.PanelExternalSQL.Controls.Add(this.TextBoxExUsername);
            this.PanelExternalSQL.Controls.Add(this.TextBoxExServer);
            this.PanelExternalSQL.Controls.Add(this.Label6);
            this.PanelExternalSQL.Controls.Add(this.Label5);
            this.PanelExternalSQL.Controls.Add(this.Label4);
            this.PanelExternalSQL.Location = new System.Drawing.Point(14, 70);
            this.PanelExternalSQL.Name = "_PanelExternalSQL";
            this.PanelExternalSQL.Size = new System.Drawing.Size(626, 197);
            this.PanelExternalSQL.TabIndex = 36;
            // 
            // btnSQLSettingsActivate
            // 
            this.btnSQLSettingsActivate.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnSQLSettingsActivate.Enabled = false;
            this.btnSQLSettingsActivate.Location = new System.Drawing.Point(530, 164);
            this.btnSQLSettingsActivate.Name = "_btnSQLSettingsActivate";
            this.btnSQLSettingsActivate.Size = new System.Drawing.Size(86, 22);
            this.btnSQLSettingsActivate.TabIndex = 45;
            this.btnSQLSettingsActivate.Text = "Activate";
            this.btnSQLSettingsActivate.UseVisualStyleBackColor = true;
            // 
            // TextBoxLog
            // 
            this.TextBoxLog.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.TextBoxLog.Location = new System.Drawing.Point(304, 8);
            this.TextBoxLog.Multiline = true;
            this.TextBoxLog.Name = "_TextBoxLog";
            this.TextBoxLog.ReadOnly = true;
            this.TextBoxLog.Size = new System.Drawing.Size(312, 150);
            this.TextBoxLog.TabIndex = 44;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.Location = new System.Drawing.Point(2, 94);
            this.Label7.Name = "_Label7";
            this.Label7.Size = new System.Drawing.Size(58, 13);
            this.Label7.TabIndex = 43;
            this.Label7.Text = "Databases";
            // 
            // ListBoxDatabases
            // 
            this.ListBoxDatabases.FormattingEnabled = true;
            this.ListBoxDatabases.Location = new System.Drawing.Point(76, 85);
            this.ListBoxDatabases.Name = "_ListBoxDatabases";
            this.ListBoxDatabases.Size = new System.Drawing.Size(222, 69);
            this.ListBoxDatabases.TabIndex = 42;
            // 
            // btnSQLSettingsTest
            // 
            this.btnSQLSettingsTest.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnSQLSettingsTest.Location = new System.Drawing.Point(443, 164);
            this.btnSQLSettingsTest.Name = "_btnSQLSettingsTest";
            this.btnSQLSettingsTest.Size = new System.Drawing.Size(81, 22);
            this.btnSQLSettingsTest.TabIndex = 41;
            this.btnSQLSettingsTest.Text = "Test";
            this.btnSQLSettingsTest.UseVisualStyleBackColor = true;
            // 
            // TextBoxExPassword
            // 
            this.TextBoxExPassword.Location = new System.Drawing.Point(76, 59);
            this.TextBoxExPassword.Name = "_TextBoxExPassword";
            this.TextBoxExPassword.Size = new System.Drawing.Size(222, 20);
            this.TextBoxExPassword.TabIndex = 40;
            this.TextBoxExPassword.Text = "<password>";
            // 
            // TextBoxExUsername
            // 
            this.TextBoxExUsername.Location = new System.Drawing.Point(76, 33);
            this.TextBoxExUsername.Name = "_TextBoxExUsername";
            this.TextBoxExUsername.Size = new System.Drawing.Size(222, 20);
            this.TextBoxExUsername.TabIndex = 39;
            this.TextBoxExUsername.Text = "PPS";
            // 
            // TextBoxExServer
            // 
            this.TextBoxExServer.Location = new System.Drawing.Point(76, 7);
            this.TextBoxExServer.Name = "_TextBoxExServer";
            this.TextBoxExServer.Size = new System.Drawing.Size(222, 20);
            this.TextBoxExServer.TabIndex = 38;
            this.TextBoxExServer.Text = ".\\PPSCLIENT";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.Location = new System.Drawing.Point(4, 66);
            this.Label6.Name = "_Label6";
            this.Label6.Size = new System.Drawing.Size(53, 13);
            this.Label6.TabIndex = 37;
            this.Label6.Text = "Password";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.Location = new System.Drawing.Point(2, 40);
            this.Label5.Name = "_Label5";
            this.Label5.Size = new System.Drawing.Size(55, 13);
            this.Label5.TabIndex = 36;
            this.Label5.Text = "Username";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.Location = new System.Drawing.Point(2, 14);
            this.Label4.Name = "_Label4";
            this.Label4.Size = new System.Drawing.Size(38, 13);
            this.Label4.TabIndex = 35;
            this.Label4.Text = "Server";
            // 
            // btnSQLDbMngr
            // 
            this.btnSQLDbMngr.Location = new System.Drawing.Point(18, 273);
            this.btnSQLDbMngr.Name = "_btnSQLDbMngr";
            this.btnSQLDbMngr.Size = new System.Drawing.Size(81, 22);
            this.btnSQLDbMngr.TabIndex = 35;
            this.btnSQLDbMngr.Text = "DB Manager";
            this.btnSQLDbMngr.UseVisualStyleBackColor = true;
            // 
            // CheckBoxUserInstance
            // 
            this.CheckBoxUserInstance.AutoSize = true;
            this.CheckBoxUserInstance.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxUserInstance.Checked = true;
            this.CheckBoxUserInstance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxUserInstance.Location = new System.Drawing.Point(14, 13);
            this.CheckBoxUserInstance.Name = "_CheckBoxUserInstance";
            this.CheckBoxUserInstance.Size = new System.Drawing.Size(298, 17);
            this.CheckBoxUserInstance.TabIndex = 23;
            this.CheckBoxUserInstance.Text = "Use User Instance of SQL Server when using local server";
            this.CheckBoxUserInstance.UseVisualStyleBackColor = false;
            // 
            // CheckBoxUseExternalSQL
            // 
            this.CheckBoxUseExternalSQL.AutoSize = true;
            this.CheckBoxUseExternalSQL.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxUseExternalSQL.Location = new System.Drawing.Point(14, 47);
            this.CheckBoxUseExternalSQL.Name = "_CheckBoxUseExternalSQL";
            this.CheckBoxUseExternalSQL.Size = new System.Drawing.Size(143, 17);
            this.CheckBoxUseExternalSQL.TabIndex = 22;
            this.CheckBoxUseExternalSQL.Text = "Use external SQL Server";
            this.CheckBoxUseExternalSQL.UseVisualStyleBackColor = false;
            // 
            // UITabPPSStart
            // 
            this.UITabPPSStart.Controls.Add(this.chbUse32Bit);
            this.UITabPPSStart.Controls.Add(this.TextBoxPPSCommandLine);
            this.UITabPPSStart.Controls.Add(this.Label8);
            this.UITabPPSStart.Controls.Add(this.CheckBoxShowPPS);
            this.UITabPPSStart.Key = "UITabPPSStart";
            this.UITabPPSStart.Location = new System.Drawing.Point(1, 21);
            this.UITabPPSStart.Name = "_UITabPPSStart";
            this.UITabPPSStart.Size = new System.Drawing.Size(655, 303);
            this.UITabPPSStart.TabStop = true;
            this.UITabPPSStart.Text = "PPS Start";
            // 
            // chbUse32Bit
            // 
            this.chbUse32Bit.AutoSize = true;
            this.chbUse32Bit.BackColor = System.Drawing.Color.Transparent;
            this.chbUse32Bit.Location = new System.Drawing.Point(18, 112);
            this.chbUse32Bit.Name = "_chbUse32Bit";
            this.chbUse32Bit.Size = new System.Drawing.Size(147, 17);
            this.chbUse32Bit.TabIndex = 3;
            this.chbUse32Bit.Text = "Use 32 bit version of PPS";
            this.chbUse32Bit.UseVisualStyleBackColor = false;
            // 
            // TextBoxPPSCommandLine
            // 
            this.TextBoxPPSCommandLine.Location = new System.Drawing.Point(18, 76);
            this.TextBoxPPSCommandLine.Name = "_TextBoxPPSCommandLine";
            this.TextBoxPPSCommandLine.Size = new System.Drawing.Size(486, 20);
            this.TextBoxPPSCommandLine.TabIndex = 2;
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.BackColor = System.Drawing.Color.Transparent;
            this.Label8.Location = new System.Drawing.Point(15, 48);
            this.Label8.Name = "_Label8";
            this.Label8.Size = new System.Drawing.Size(142, 13);
            this.Label8.TabIndex = 1;
            this.Label8.Text = "PPS Start command options:";
            // 
            // CheckBoxShowPPS
            // 
            this.CheckBoxShowPPS.AutoSize = true;
            this.CheckBoxShowPPS.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxShowPPS.Location = new System.Drawing.Point(18, 19);
            this.CheckBoxShowPPS.Name = "_CheckBoxShowPPS";
            this.CheckBoxShowPPS.Size = new System.Drawing.Size(167, 17);
            this.CheckBoxShowPPS.TabIndex = 0;
            this.CheckBoxShowPPS.Text = "Show PPS Start in Tray Menu";
            this.CheckBoxShowPPS.UseVisualStyleBackColor = false;
            // 
            // UITabErrorHandling
            // 
            this.UITabErrorHandling.Controls.Add(this.CheckBoxSendErrors);
            this.UITabErrorHandling.Controls.Add(this.Label13);
            this.UITabErrorHandling.Controls.Add(this.Label12);
            this.UITabErrorHandling.Controls.Add(this.Label11);
            this.UITabErrorHandling.Controls.Add(this.Label10);
            this.UITabErrorHandling.Controls.Add(this.TextBoxSMTPPassword);
            this.UITabErrorHandling.Controls.Add(this.TextBoxSMTPUsername);
            this.UITabErrorHandling.Controls.Add(this.ButtonSMTPTest);
            this.UITabErrorHandling.Controls.Add(this.TextBoxSMTPServer);
            this.UITabErrorHandling.Controls.Add(this.TextBoxSMTPErrorMailAddress);
            this.UITabErrorHandling.Key = "UITabErrorHandling";
            this.UITabErrorHandling.Location = new System.Drawing.Point(1, 21);
            this.UITabErrorHandling.Name = "_UITabErrorHandling";
            this.UITabErrorHandling.Size = new System.Drawing.Size(655, 303);
            this.UITabErrorHandling.TabStop = true;
            this.UITabErrorHandling.Text = "Error Handling";
            // 
            // CheckBoxSendErrors
            // 
            this.CheckBoxSendErrors.AutoSize = true;
            this.CheckBoxSendErrors.BackColor = System.Drawing.Color.White;
            this.CheckBoxSendErrors.Location = new System.Drawing.Point(28, 30);
            this.CheckBoxSendErrors.Name = "_CheckBoxSendErrors";
            this.CheckBoxSendErrors.Size = new System.Drawing.Size(375, 17);
            this.CheckBoxSendErrors.TabIndex = 10;
            this.CheckBoxSendErrors.Text = "Send Error messages to Email (please test account before you enable this)";
            this.CheckBoxSendErrors.UseVisualStyleBackColor = false;
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.BackColor = System.Drawing.Color.White;
            this.Label13.Location = new System.Drawing.Point(25, 73);
            this.Label13.Name = "_Label13";
            this.Label13.Size = new System.Drawing.Size(73, 13);
            this.Label13.TabIndex = 9;
            this.Label13.Text = "Email Address";
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.BackColor = System.Drawing.Color.White;
            this.Label12.Location = new System.Drawing.Point(24, 197);
            this.Label12.Name = "_Label12";
            this.Label12.Size = new System.Drawing.Size(141, 13);
            this.Label12.TabIndex = 8;
            this.Label12.Text = "SMTP Password (if required)";
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.BackColor = System.Drawing.Color.White;
            this.Label11.Location = new System.Drawing.Point(24, 151);
            this.Label11.Name = "_Label11";
            this.Label11.Size = new System.Drawing.Size(143, 13);
            this.Label11.TabIndex = 7;
            this.Label11.Text = "SMTP Username (if required)";
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.BackColor = System.Drawing.Color.White;
            this.Label10.Location = new System.Drawing.Point(24, 112);
            this.Label10.Name = "_Label10";
            this.Label10.Size = new System.Drawing.Size(71, 13);
            this.Label10.TabIndex = 6;
            this.Label10.Text = "SMTP Server";
            // 
            // TextBoxSMTPPassword
            // 
            this.TextBoxSMTPPassword.Location = new System.Drawing.Point(27, 213);
            this.TextBoxSMTPPassword.Name = "_TextBoxSMTPPassword";
            this.TextBoxSMTPPassword.Size = new System.Drawing.Size(287, 20);
            this.TextBoxSMTPPassword.TabIndex = 5;
            // 
            // TextBoxSMTPUsername
            // 
            this.TextBoxSMTPUsername.Location = new System.Drawing.Point(28, 174);
            this.TextBoxSMTPUsername.Name = "_TextBoxSMTPUsername";
            this.TextBoxSMTPUsername.Size = new System.Drawing.Size(286, 20);
            this.TextBoxSMTPUsername.TabIndex = 4;
            // 
            // ButtonSMTPTest
            // 
            this.ButtonSMTPTest.Location = new System.Drawing.Point(344, 213);
            this.ButtonSMTPTest.Name = "_ButtonSMTPTest";
            this.ButtonSMTPTest.Size = new System.Drawing.Size(66, 20);
            this.ButtonSMTPTest.TabIndex = 3;
            this.ButtonSMTPTest.Text = "test";
            this.ButtonSMTPTest.UseVisualStyleBackColor = true;
            // 
            // TextBoxSMTPServer
            // 
            this.TextBoxSMTPServer.Location = new System.Drawing.Point(27, 128);
            this.TextBoxSMTPServer.Name = "_TextBoxSMTPServer";
            this.TextBoxSMTPServer.Size = new System.Drawing.Size(287, 20);
            this.TextBoxSMTPServer.TabIndex = 2;
            // 
            // TextBoxSMTPErrorMailAddress
            // 
            this.TextBoxSMTPErrorMailAddress.Location = new System.Drawing.Point(27, 89);
            this.TextBoxSMTPErrorMailAddress.Name = "_TextBoxSMTPErrorMailAddress";
            this.TextBoxSMTPErrorMailAddress.Size = new System.Drawing.Size(287, 20);
            this.TextBoxSMTPErrorMailAddress.TabIndex = 1;
            // 
            // UITabPrinting2
            // 
            this.UITabPrinting2.Controls.Add(this.Label9);
            this.UITabPrinting2.Controls.Add(this.NumericUpDownDeletePDFDays);
            this.UITabPrinting2.Key = "UITabPrinting2";
            this.UITabPrinting2.Location = new System.Drawing.Point(1, 21);
            this.UITabPrinting2.Name = "_UITabPrinting2";
            this.UITabPrinting2.Size = new System.Drawing.Size(655, 303);
            this.UITabPrinting2.TabStop = true;
            this.UITabPrinting2.TabVisible = false;
            this.UITabPrinting2.Text = "Printing";
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.BackColor = System.Drawing.Color.White;
            this.Label9.Location = new System.Drawing.Point(14, 32);
            this.Label9.Name = "_Label9";
            this.Label9.Size = new System.Drawing.Size(248, 13);
            this.Label9.TabIndex = 1;
            this.Label9.Text = "Delete print-preview PDF files after number of days:";
            // 
            // NumericUpDownDeletePDFDays
            // 
            this.NumericUpDownDeletePDFDays.Location = new System.Drawing.Point(277, 25);
            this.NumericUpDownDeletePDFDays.Name = "_NumericUpDownDeletePDFDays";
            this.NumericUpDownDeletePDFDays.Size = new System.Drawing.Size(50, 20);
            this.NumericUpDownDeletePDFDays.TabIndex = 0;
            // 
            // UITabPrinting
            // 
            this.UITabPrinting.Controls.Add(this.ButtonSelectFolder);
            this.UITabPrinting.Controls.Add(this.Label14);
            this.UITabPrinting.Controls.Add(this.TextBoxPrintFolder);
            this.UITabPrinting.Key = "UITabPrinting";
            this.UITabPrinting.Location = new System.Drawing.Point(1, 21);
            this.UITabPrinting.Name = "_UITabPrinting";
            this.UITabPrinting.Size = new System.Drawing.Size(655, 303);
            this.UITabPrinting.TabStop = true;
            this.UITabPrinting.Text = "Printing";
            // 
            // ButtonSelectFolder
            // 
            this.ButtonSelectFolder.Location = new System.Drawing.Point(334, 73);
            this.ButtonSelectFolder.Name = "_ButtonSelectFolder";
            this.ButtonSelectFolder.Size = new System.Drawing.Size(88, 20);
            this.ButtonSelectFolder.TabIndex = 3;
            this.ButtonSelectFolder.Text = "Select Folder";
            this.ButtonSelectFolder.UseVisualStyleBackColor = true;
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.Location = new System.Drawing.Point(12, 57);
            this.Label14.Name = "_Label14";
            this.Label14.Size = new System.Drawing.Size(101, 13);
            this.Label14.TabIndex = 2;
            this.Label14.Text = "Custom Print Folder:";
            // 
            // TextBoxPrintFolder
            // 
            this.TextBoxPrintFolder.Enabled = false;
            this.TextBoxPrintFolder.Location = new System.Drawing.Point(15, 73);
            this.TextBoxPrintFolder.Name = "_TextBoxPrintFolder";
            this.TextBoxPrintFolder.Size = new System.Drawing.Size(313, 20);
            this.TextBoxPrintFolder.TabIndex = 1;
            // 
            // UITabFlightList
            // 
            this.UITabFlightList.Controls.Add(this.cbActivateCleanupOldFlight);
            this.UITabFlightList.Controls.Add(this.cbEnableFlightList);
            this.UITabFlightList.Controls.Add(this.txtDraftFlightsCleanup);
            this.UITabFlightList.Controls.Add(this.Label16);
            this.UITabFlightList.Controls.Add(this.Label15);
            this.UITabFlightList.Key = "UITabFlightList";
            this.UITabFlightList.Location = new System.Drawing.Point(1, 21);
            this.UITabFlightList.Name = "_UITabFlightList";
            this.UITabFlightList.Size = new System.Drawing.Size(655, 303);
            this.UITabFlightList.TabStop = true;
            this.UITabFlightList.Text = "Flight List";
            // 
            // cbActivateCleanupOldFlight
            // 
            this.cbActivateCleanupOldFlight.AutoSize = true;
            this.cbActivateCleanupOldFlight.BackColor = System.Drawing.Color.Transparent;
            this.cbActivateCleanupOldFlight.Location = new System.Drawing.Point(45, 88);
            this.cbActivateCleanupOldFlight.Name = "_cbActivateCleanupOldFlight";
            this.cbActivateCleanupOldFlight.Size = new System.Drawing.Size(168, 17);
            this.cbActivateCleanupOldFlight.TabIndex = 5;
            this.cbActivateCleanupOldFlight.Text = "Activate cleanup for old flights";
            this.cbActivateCleanupOldFlight.UseVisualStyleBackColor = false;
            // 
            // cbEnableFlightList
            // 
            this.cbEnableFlightList.AutoSize = true;
            this.cbEnableFlightList.BackColor = System.Drawing.Color.Transparent;
            this.cbEnableFlightList.Location = new System.Drawing.Point(45, 25);
            this.cbEnableFlightList.Name = "_cbEnableFlightList";
            this.cbEnableFlightList.Size = new System.Drawing.Size(106, 17);
            this.cbEnableFlightList.TabIndex = 4;
            this.cbEnableFlightList.Text = "Enable Flight List";
            this.cbEnableFlightList.UseVisualStyleBackColor = false;
            // 
            // txtDraftFlightsCleanup
            // 
            this.txtDraftFlightsCleanup.Enabled = false;
            this.txtDraftFlightsCleanup.Location = new System.Drawing.Point(289, 147);
            this.txtDraftFlightsCleanup.Name = "_txtDraftFlightsCleanup";
            this.txtDraftFlightsCleanup.Size = new System.Drawing.Size(67, 20);
            this.txtDraftFlightsCleanup.TabIndex = 3;
            this.txtDraftFlightsCleanup.Text = "0";
            this.txtDraftFlightsCleanup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label16
            // 
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.Location = new System.Drawing.Point(42, 108);
            this.Label16.Name = "_Label16";
            this.Label16.Size = new System.Drawing.Size(314, 28);
            this.Label16.TabIndex = 1;
            this.Label16.Text = "To clean up old draft flights you can set how many days a draft flight should be " + "saved.";
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.BackColor = System.Drawing.Color.Transparent;
            this.Label15.Location = new System.Drawing.Point(42, 150);
            this.Label15.Name = "_Label15";
            this.Label15.Size = new System.Drawing.Size(240, 13);
            this.Label15.TabIndex = 0;
            this.Label15.Text = "The amount of days a draft flight should be saved";
            // 
            // UiButtonOK
            // 
            this.UiButtonOK.Location = new System.Drawing.Point(536, 357);
            this.UiButtonOK.Name = "_UiButtonOK";
            this.UiButtonOK.Size = new System.Drawing.Size(136, 24);
            this.UiButtonOK.TabIndex = 0;
            this.UiButtonOK.Text = "OK";
            this.UiButtonOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.Label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label1.Location = new System.Drawing.Point(0, 0);
            this.Label1.Name = "_Label1";
            this.Label1.Padding = new System.Windows.Forms.Padding(5);
            this.Label1.Size = new System.Drawing.Size(722, 40);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Please only change Advanced Settings if instructed by CONTOSO SOFTWARE";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AdvancedSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(722, 502);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.UiGroupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AdvancedSettings";
            this.Text = "Advanced Settings";
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).EndInit();
            this.UiGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UiTab1)).EndInit();
            this.UiTab1.ResumeLayout(false);
            this.UITabFlightlogUpload.ResumeLayout(false);
            this.UITabFlightlogUpload.PerformLayout();
            this.UITabDocumentUpload.ResumeLayout(false);
            this.UITabDocumentUpload.PerformLayout();
            this.UITabMiscellaneous.ResumeLayout(false);
            this.UITabSecurity.ResumeLayout(false);
            this.UITabSecurity.PerformLayout();
            this.UITabLiveUpdate.ResumeLayout(false);
            this.UITabLiveUpdate.PerformLayout();
            this.UITabSQLServer.ResumeLayout(false);
            this.UITabSQLServer.PerformLayout();
            this.PanelExternalSQL.ResumeLayout(false);
            this.PanelExternalSQL.PerformLayout();
            this.UITabPPSStart.ResumeLayout(false);
            this.UITabPPSStart.PerformLayout();
            this.UITabErrorHandling.ResumeLayout(false);
            this.UITabErrorHandling.PerformLayout();
            this.UITabPrinting2.ResumeLayout(false);
            this.UITabPrinting2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDeletePDFDays)).EndInit();
            this.UITabPrinting.ResumeLayout(false);
            this.UITabPrinting.PerformLayout();
            this.UITabFlightList.ResumeLayout(false);
            this.UITabFlightList.PerformLayout();
            this.ResumeLayout(false);

        }

        private void AdvancedSettings_Load(object sender, EventArgs e)
        {
            TextCBUpload.Text = PPS2CBSettings.DefaultDOC2CBDir;
            if (MSettingsManager.Instance().GetSettingsLegacyType() == SettingsLegacyTypes.PPSControlPanel)
            {
                UITabSQLServer.TabVisible = true;
                UITabPPSStart.TabVisible = true;
                UITabFlightList.TabVisible = true;
            }
            else
            {
                UITabSQLServer.TabVisible = false;
                UITabPPSStart.TabVisible = false;
                UITabFlightList.TabVisible = false;
            }
        }

        private void UiButtonOK_Click(object sender, EventArgs e)
        {
            if (SaveAll())
            {
                Close();
                Interaction.MsgBox("Settings saved", MsgBoxStyle.OkOnly, "Advanced Settings");
            }
        }

        private bool SaveAll()
        {
            if (TabsOpened.Contains(UITabFlightlogUpload.Name))
                SaveFlightUploadSettings();
            if (TabsOpened.Contains(UITabDocumentUpload.Name))
                SaveDocumentUploadSettings();
            if (TabsOpened.Contains(UITabSecurity.Name))
                SaveSecuritySettings();
            if (TabsOpened.Contains(UITabLiveUpdate.Name))
                SaveLiveUpdateSettings();
            if (TabsOpened.Contains(UITabSQLServer.Name))
                SaveSQLServerSettings();
            if (TabsOpened.Contains(UITabPPSStart.Name))
                SavePPSStartSettings();
            if (TabsOpened.Contains(UITabErrorHandling.Name))
                SaveErrorHandlingSettings();
            if (TabsOpened.Contains(UITabPrinting.Name))
                SavePrintingSettings();
            if (TabsOpened.Contains(UITabPrinting2.Name))
                SavePrinting2Settings();
            if (TabsOpened.Contains(UITabMiscellaneous.Name))
                SaveMiscellaneousSettings();
            if (TabsOpened.Contains(UITabFlightList.Name))
            {
                if (!SaveFlightListSettings())
                    return false;
            }
            return true;
        }


        private void UiTab1_SelectedTabChanged(object sender, TabEventArgs e)
        {
            try
            {
                if (e.PreviousPage != null && e.PreviousPage.Key == "UITabFlightList" && cbActivateCleanupOldFlight.Checked == (bool)true && txtDraftFlightsCleanup.Text == "0")
                {
                    MessageBox.Show("Cleanup days for draft flights can't be 0!");
                    UiTab1.SelectedTab = e.PreviousPage;
                }

                if (!TabsOpened.Contains(e.Page.Name))
                    TabsOpened.Add(e.Page.Name);

                if (Operators.CompareString(e.Page.Name, UITabFlightlogUpload.Name, false) == 0)
                {
                    InitFlightUploadTab();
                }
                else if (Operators.CompareString(e.Page.Name, UITabDocumentUpload.Name, false) == 0)
                {
                    InitDocumentUploadTab();
                }
                else if (Operators.CompareString(e.Page.Name, UITabSecurity.Name, false) == 0)
                {
                    InitSecurityTab();
                }
                else if (Operators.CompareString(e.Page.Name, UITabLiveUpdate.Name, false) == 0)
                {
                    InitLiveUpdateTab();
                }
                else if (Operators.CompareString(e.Page.Name, UITabSQLServer.Name, false) == 0)
                {
                    InitSQLServerTab();
                }
                else if (Operators.CompareString(e.Page.Name, UITabPPSStart.Name, false) == 0)
                {
                    InitTabPPSStart();
                }
                else if (Operators.CompareString(e.Page.Name, UITabErrorHandling.Name, false) == 0)
                {
                    InitTabErrorhandling();
                }
                else if (Operators.CompareString(e.Page.Name, UITabPrinting.Name, false) == 0)
                {
                    InitTabPrinting();
                }
                else if (Operators.CompareString(e.Page.Name, UITabFlightList.Name, false) == 0)
                {
                    InitTabFlightList();
                }
                else if (Operators.CompareString(e.Page.Name, UITabPrinting2.Name, false) == 0)
                {
                    InitTabPrinting2();
                }
                else if (Operators.CompareString(e.Page.Name, UITabMiscellaneous.Name, false) == 0)
                {
                    InitTabMiscellaneous();
                }

                // Access Restrictions
                if (MustBeAdmin(e.Page.Name) == true & !Form1.IsCurrentUserAdmin())
                {
                    e.Page.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private bool MustBeAdmin(string TabPageName)
        {
            bool result = true;

            try
            {
                if (Operators.CompareString(TabPageName, UITabPrinting2.Name, false) == 0)
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return result;
        }


        /// <summary>
        /// Upload
        /// </summary>
        private void InitFlightUploadTab()
        {
            try
            {
                CheckBoxSilent.Checked = PPS2CBSettings.ForceSilent;
                if (PPS2CBSettings.CheckIfFlightsWereDownloadedBeforeUpload == (bool)true)
                {
                    CheckBoxWarn.Checked = true;
                }
                else
                {
                    CheckBoxWarn.Checked = false;
                }
                if (PPS2CBSettings.SpecialTextEncoding == (bool)true)
                {
                    CheckBoxSpecialEncoding.Checked = true;
                }
                else
                {
                    CheckBoxSpecialEncoding.Checked = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }

        private void SaveFlightUploadSettings()
        {
            try
            {
                PPS2CBSettings.ForceSilent = CheckBoxSilent.Checked;
                if (CheckBoxWarn.Checked == (bool)true)
                {
                    PPS2CBSettings.CheckIfFlightsWereDownloadedBeforeUpload = true;
                }
                else
                {
                    PPS2CBSettings.CheckIfFlightsWereDownloadedBeforeUpload = false;
                }
                if (CheckBoxSpecialEncoding.Checked == (bool)true)
                {
                    PPS2CBSettings.SpecialTextEncoding = true;
                }
                else
                {
                    PPS2CBSettings.SpecialTextEncoding = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Documents
        /// </summary>
        private void InitDocumentUploadTab()
        {
            try
            {
                if (PPS2CBSettings.DOC2CBDeleteFiles == (bool)true)
                {
                    CheckDeleteFiles.Checked = true;
                }
                else
                {
                    CheckDeleteFiles.Checked = false;
                }
                if (PPS2CBSettings.DOC2CBPromtForFilename == (bool)true)
                {
                    CheckBoxPromptForFilename.Checked = true;
                }
                else
                {
                    CheckBoxPromptForFilename.Checked = false;
                }
                TextCBUpload.Text = PPS2CBSettings.DOC2CBDir;
                if (string.IsNullOrEmpty(TextCBUpload.Text))
                {
                    TextCBUpload.Text = PPS2CBSettings.DefaultDOC2CBDir;
                }
                CheckDocUploadShow.Checked = PPS2CBSettings.DOC2CBShowOnlyFutureFlights;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }

        private void SaveDocumentUploadSettings()
        {
            try
            {
                PPS2CBSettings.DOC2CBDeleteFiles = CheckDeleteFiles.Checked;
                PPS2CBSettings.DOC2CBPromtForFilename = CheckBoxPromptForFilename.Checked;
                if (Directory.Exists(TextCBUpload.Text))
                {
                    PPS2CBSettings.DOC2CBDir = TextCBUpload.Text;
                }
                else
                {
                    Interaction.MsgBox(TextCBUpload.Text, MsgBoxStyle.Critical, "Directory not found - setting not saved");
                }
                PPS2CBSettings.DOC2CBShowOnlyFutureFlights = CheckDocUploadShow.Checked;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Security
        /// </summary>
        private void InitSecurityTab()
        {
            try
            {
                if (!string.IsNullOrEmpty(PPS2CBSettings.LocalPassword))
                    txtControlPanelPassword.Text = PPS2CBSettings.LocalPassword;
                if (!string.IsNullOrEmpty(PPS2CBSettings.LocalSettingsPassword))
                    txtSettingsPassword.Text = PPS2CBSettings.LocalSettingsPassword;
                if (TraySettings.UseNewCodeRegSystemHasValue == true)
                {
                    chkNewCodeRegSystem.Checked = TraySettings.UseNewCodeRegSystem;
                }
                else
                {
                    TraySettings.UseNewCodeRegSystem = true;
                    chkNewCodeRegSystem.Checked = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void SaveSecuritySettings()
        {
            try
            {
                if (string.IsNullOrEmpty(txtControlPanelPassword.Text))
                {
                    PPS2CBSettings.LocalPassword = "";
                }
                else if (Operators.CompareString(PPS2CBSettings.LocalPassword, txtControlPanelPassword.Text, false) != 0)
                {
                    PPS2CBSettings.LocalPassword = HashLocalPassword(txtControlPanelPassword.Text);
                }
                if (string.IsNullOrEmpty(txtSettingsPassword.Text))
                {
                    PPS2CBSettings.LocalSettingsPassword = "";
                }
                else if (Operators.CompareString(PPS2CBSettings.LocalSettingsPassword, txtSettingsPassword.Text, false) != 0)
                {
                    PPS2CBSettings.LocalSettingsPassword = HashLocalPassword(txtSettingsPassword.Text);
                }
                TraySettings.UseNewCodeRegSystem = chkNewCodeRegSystem.Checked;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// The stored form of a local password: "PBKDF2:", its random salt, ':' and the key derived
        /// with PBKDF2 (HMAC-SHA256), both in Base64.
        /// </summary>
        internal static string HashLocalPassword(string password)
        {
            using (var kdf = new Rfc2898DeriveBytes(password, 16, 100000, HashAlgorithmName.SHA256))
                return "PBKDF2:" + Convert.ToBase64String(kdf.Salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
        }

        /// <summary>
        /// Whether the password matches its stored form. A value stored before that form, the
        /// password itself or its GetHashCode text, is still accepted.
        /// </summary>
        internal static bool LocalPasswordMatches(string password, string stored)
        {
            string[] parts = stored.Split(':');
            if (parts.Length != 3 || parts[0] != "PBKDF2")
                return password == stored || password.GetHashCode().ToString() == stored;
            using (var kdf = new Rfc2898DeriveBytes(password, Convert.FromBase64String(parts[1]), 100000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(kdf.GetBytes(32)) == parts[2];
        }

        private void bunUpdateCodes_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Live Update
        /// </summary>
        private void InitLiveUpdateTab()
        {
            try
            {
                TextBoxLiveUpdateSwitch.Text = PPS2CBSettings.LiveUpdateCommandSwitch;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void SaveLiveUpdateSettings()
        {
            try
            {
                PPS2CBSettings.LiveUpdateCommandSwitch = TextBoxLiveUpdateSwitch.Text;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Miscellaneous
        /// </summary>
        private void InitTabMiscellaneous()
        {
            try
            {
                CheckBoxAutoCreateRA.Checked = PPS2CBSettings.APG_RAAutoCreate;

                //Show Upload log checkbox if the current user is a master user
                if (PPS2CBSettings.GetCurrentUser().UserNameString.Contains("MASTERUSER"))
                {
                    CheckBoxUploadLog.Visible = true;
                }
                CheckBoxUploadLog.Checked = PPS2CBSettings.UploadLog;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void DeletePPSFile(string FileName)
        {
            try
            {
                FileInfo fi = new FileInfo(Path.Combine(MFileLocationsManager.Instance().LiveUpdateDownloadDir(), FileName));
                if (fi.Exists)
                {
                    fi.Delete();
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Error deleting file - please restart computer");
            }
        }

        private void SaveMiscellaneousSettings()
        {
            try
            {
                PPS2CBSettings.APG_RAAutoCreate = CheckBoxAutoCreateRA.Checked;
                PPS2CBSettings.UploadLog = CheckBoxUploadLog.Checked;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        //SQL Server
        private void InitSQLServerTab()
        {
            try
            {
                if (PPS2CBSettings.UseExternalSQLServer == (bool)true)
                {
                    CheckBoxUseExternalSQL.Checked = true;
                    PanelExternalSQL.Enabled = true;
                }
                else
                {
                    CheckBoxUseExternalSQL.Checked = false;
                    PanelExternalSQL.Enabled = false;
                }
                if (PPS2CBSettings.UseUserSQLInstance == (bool)true)
                {
                    CheckBoxUserInstance.Checked = true;
                }
                else
                {
                    CheckBoxUserInstance.Checked = false;
                }
                try
                {
                    FileInfo fi = new FileInfo(MFileLocationsManager.Instance().PPSClientXMLFilePath());
                    if (fi.Exists)
                    {
                        SQLServerConfig PPSClientConfig = default(SQLServerConfig);
                        XmlSerializer xml = new XmlSerializer(typeof(SQLServerConfig));
                        StreamReader reader = new StreamReader(fi.FullName);
                        PPSClientConfig = (SQLServerConfig)xml.Deserialize(reader);
                        reader.Close();
                        TextBoxExServer.Text = PPSClientConfig.SERVER;
                        TextBoxExUsername.Text = PPSClientConfig.USER;
                        TextBoxExPassword.Text = PPSClientConfig.PASSWORD;
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void btnSQLSettingsTest_Click(object sender, EventArgs e)
        {
            TextBoxLog.Text = "*** PLEASE WAIT - TESTING ***\r\n";

            Application.DoEvents();

            btnSQLSettingsActivate.Enabled = true;

            foreach (string db in ListBoxDatabases.Items)
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = TextBoxExServer.Text;
                builder.InitialCatalog = db;
                builder.UserID = TextBoxExUsername.Text;
                builder.Password = TextBoxExPassword.Text;
                builder.ConnectTimeout = 5;
                string ConnectionString = builder.ConnectionString;
                TextBoxLog.Text = TextBoxLog.Text + "Testing:" + "SERVER=" + TextBoxExServer.Text + ";DATABASE=" + db + ";User=" + TextBoxExUsername.Text + ";";

                try
                {
                    SqlConnection sCon = new SqlConnection(ConnectionString);
                    sCon.Open();
                    sCon.Close();
                    TextBoxLog.Text = TextBoxLog.Text + " OK!";
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    btnSQLSettingsActivate.Enabled = false;
                    MessageBox.Show(ex.Message, "Error connecting to " + db);
                    TextBoxLog.Text = TextBoxLog.Text + " ERROR!";
                }

                TextBoxLog.Text = TextBoxLog.Text + "\r\n";
            }
        }


        private void btnSQLDbMngr_Click(object sender, EventArgs e)
        {
            frmDbMngr frm = new frmDbMngr();
            try
            {
                frm.txtPPSTempDir.Text = PPS2CBSettings.PPSTempDir;
                frm.txtPPSServerInstanceName.Text = TextBoxExServer.Text.Replace(".\\", "");
                frm.Show();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        private void CheckBoxUseExternalSQL_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                PanelExternalSQL.Enabled = CheckBoxUseExternalSQL.Checked;
                if (CheckBoxUseExternalSQL.Checked == true)
                {
                    CheckBoxUserInstance.Checked = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void SaveSQLServerSettings()
        {
            try
            {
                if (CheckBoxUseExternalSQL.Checked == (bool)true)
                {
                    PPS2CBSettings.UseExternalSQLServer = true;
                }
                else
                {
                    PPS2CBSettings.UseExternalSQLServer = false;
                }
                if (CheckBoxUserInstance.Checked == (bool)true)
                {
                    PPS2CBSettings.UseUserSQLInstance = true;
                }
                else
                {
                    PPS2CBSettings.UseUserSQLInstance = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        //Error handling
        private void InitTabErrorhandling()
        {
            try
            {
                TextBoxSMTPServer.Text = PPS2CBSettings.SMTPServer;
                TextBoxSMTPUsername.Text = PPS2CBSettings.SMTPUsername;
                TextBoxSMTPPassword.Text = PPS2CBSettings.SMTPPassword;
                TextBoxSMTPErrorMailAddress.Text = PPS2CBSettings.SMTPErrorEmailAddress;
                if (PPS2CBSettings.SMTPSendErrors == (bool)true)
                {
                    CheckBoxSendErrors.Enabled = true;
                    CheckBoxSendErrors.Checked = true;
                }
                else
                {
                    CheckBoxSendErrors.Checked = false;
                    CheckBoxSendErrors.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void ButtonSMTPTest_Click(object sender, EventArgs e)
        {
            try
            {
                SmtpClient client = new SmtpClient(TextBoxSMTPServer.Text);
                if (!string.IsNullOrEmpty(TextBoxSMTPUsername.Text))
                {
                    NetworkCredential credentials = new NetworkCredential(TextBoxSMTPUsername.Text, TextBoxSMTPPassword.Text);
                    client.Credentials = credentials;
                }
                client.Send(TextBoxSMTPErrorMailAddress.Text, TextBoxSMTPErrorMailAddress.Text, "Test Email", "Your email configuration is working");
                CheckBoxSendErrors.Enabled = true;
                MessageBox.Show("Please check your incomming email", "Email sent", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error sending email", MessageBoxButtons.OK);
                CheckBoxSendErrors.Enabled = false;
            }
        }

        private void TextBoxSMTPErrorMailAddress_TextChanged(object sender, EventArgs e)
        {
            CheckBoxSendErrors.Checked = false;
            CheckBoxSendErrors.Enabled = false;
        }


        private void SaveErrorHandlingSettings()
        {
            try
            {
                if (CheckBoxSendErrors.Checked == (bool)true)
                {
                    PPS2CBSettings.SMTPSendErrors = true;
                }
                else
                {
                    PPS2CBSettings.SMTPSendErrors = false;
                }
                PPS2CBSettings.SMTPServer = TextBoxSMTPServer.Text;
                PPS2CBSettings.SMTPUsername = TextBoxSMTPUsername.Text;
                PPS2CBSettings.SMTPPassword = TextBoxSMTPPassword.Text;
                PPS2CBSettings.SMTPErrorEmailAddress = TextBoxSMTPErrorMailAddress.Text;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void InitTabPrinting()
        {
            try
            {
                TextBoxPrintFolder.Text = PPS2CBSettings.PDFPrintFolder;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void InitTabPrinting2()
        {
            try
            {
                NumericUpDownDeletePDFDays.Value = (decimal)PPS2CBSettings.DeletePrintoutsAfterDays;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void ButtonSelectFolder_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PPS2CBSettings.PDFPrintFolder))
            {
                DirectoryInfo diDefault = null;
                try
                {
                    diDefault = new DirectoryInfo(new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName + "\\PPSToPdf\\");
                    FolderBrowserDialogPrintFolder.SelectedPath = diDefault.FullName;
                }
                catch (Exception)
                {
                    FolderBrowserDialogPrintFolder.SelectedPath = "c:\\";
                }
            }
            else
            {
                FolderBrowserDialogPrintFolder.SelectedPath = PPS2CBSettings.PDFPrintFolder;
            }

            FolderBrowserDialogPrintFolder.ShowDialog();
            if (Directory.Exists(FolderBrowserDialogPrintFolder.SelectedPath))
            {
                TextBoxPrintFolder.Text = FolderBrowserDialogPrintFolder.SelectedPath;
            }
            else
            {
                TextBoxPrintFolder.Text = "";
            }
        }
        private void SavePrintingSettings()
        {
            try
            {
                PPS2CBSettings.PDFPrintFolder = TextBoxPrintFolder.Text;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void SavePrinting2Settings()
        {
            try
            {
                PPS2CBSettings.DeletePrintoutsAfterDays = Convert.ToInt16(Math.Round(NumericUpDownDeletePDFDays.Value));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void InitTabPPSStart()
        {
            try
            {
                CheckBoxShowPPS.Checked = TraySettings.ShowPPSStartIcon;
                TextBoxPPSCommandLine.Text = PPSSettings.PPSCommandSwitch;
                if (Operators.CompareString(PPSSettings.PPSVersion32Bit, "NO", false) == 0)
                { chbUse32Bit.Checked = false; }
                else
                { chbUse32Bit.Checked = true; }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        private void SavePPSStartSettings()
        {

            try
            {
                TraySettings.ShowPPSStartIcon = CheckBoxShowPPS.Checked;
                PPSSettings.PPSCommandSwitch = TextBoxPPSCommandLine.Text;
                Save32bitSettings();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void InitTabFlightList()
        {
            try
            {
                if (TraySettings.FlightListDraftFlightsCleanUpActiveHasValue == true)
                {
                    txtDraftFlightsCleanup.Enabled = TraySettings.FlightListDraftFlightsCleanUpActive;
                    cbActivateCleanupOldFlight.Checked = TraySettings.FlightListDraftFlightsCleanUpActive;
                    if (TraySettings.FlightListDraftFlightsCleanUpHasValue == true)
                    {
                        txtDraftFlightsCleanup.Text = TraySettings.FlightListDraftFlightsCleanUp.ToString();
                    }
                }
                if (TraySettings.EnableFlightListHasValue == true)
                {
                    cbEnableFlightList.Checked = TraySettings.EnableFlightList;
                }
                txtDraftFlightsCleanup.Text = TraySettings.FlightListDraftFlightsCleanUp.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void cbEnableFlightList_CheckedChanged(object sender, EventArgs e)
        {
            TraySettings.EnableFlightList = cbEnableFlightList.Checked;
        }



        private void cbActivateCleanupOldFlight_CheckedChanged(object sender, EventArgs e)
        {
            TraySettings.FlightListDraftFlightsCleanUpActive = cbActivateCleanupOldFlight.Checked;
            txtDraftFlightsCleanup.Enabled = cbActivateCleanupOldFlight.Checked;
        }



        private bool SaveFlightListSettings()
        {
            bool result = false;
            try
            {
                int CleanupDays = 0;
                if (cbActivateCleanupOldFlight.Checked == true && (!int.TryParse(txtDraftFlightsCleanup.Text, out CleanupDays) || CleanupDays == 0))
                {
                    MessageBox.Show("Cleanup days for draft flights must be a whole number other than 0!");
                    UiTab1.SelectedTab = UiTab1.TabPages["UITabFlightList"];
                    return false;
                }
                if (cbActivateCleanupOldFlight.Checked == true)
                {
                    TraySettings.FlightListDraftFlightsCleanUp = CleanupDays;
                }
                result = true;

            }

            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return result;
        }

        private bool Save32bitSettings()
        {
            bool _Save32bitSettings = false;
            try
            {
                if (chbUse32Bit.Checked == true)
                { PPSSettings.PPSVersion32Bit = "YES"; }
                else
                { PPSSettings.PPSVersion32Bit = "NO"; }

                if (!string.IsNullOrEmpty(PPS2CBSettings.PPSExecutable))
                { PPS2CBSettings.PPSExecutable = Path.Combine(Path.GetDirectoryName(PPS2CBSettings.PPSExecutable), PPS2CBSettings.GetPPSExeFileName); }

                _Save32bitSettings = true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return _Save32bitSettings;
        }

    }
}
