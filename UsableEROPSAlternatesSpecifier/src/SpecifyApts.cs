/*
 * Runs the form where a user marks airports as usable alternates and saves their ICAO codes to a
 * comma-separated current-list text file. On Shown it checks the stored credentials and then asks
 * a web service for area names. Each request first sends a TestConnect echo, then an async call
 * whose completion handler is attached through Main.OnUIThread and fills the grid or the WX and
 * NOTAMs tabs. The handlers share state through fields: c_sWebConnStatus picks online,
 * failed-connection or offline behaviour; c_dsEROPSAreaApts backs the grid; c_sCurrentAptICAO
 * tracks the selected airport that the tabs scroll to. Drop-down indices 0 and 1 are treated as
 * the file-based current list and an empty list, and other entries load an area from the service.
 * OK and Apply write the checked ICAOs back to the same file that index 0 reads.
 */
using ASInterfaces.UserInterfaces;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference;
using SelnoTix.Foundation.BeldeZa.EROPSAltsSpecifierServiceReference;
using SelnoTix.Foundation.BeldeZa.WXDataServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Legacy;

namespace UsableEROPSAlternatesSpecifier
{
    public partial class SpecifyApts : Form
    {
        /// <summary>
        /// Current user from the settings store, passed with every web-service request.
        /// </summary>
        private IUser c_User;
        /// <summary>
        /// Username from the current account. Only asyncGetCBUser uses it, together with c_sPW, to
        /// decide whether Manage Areas is enabled.
        /// </summary>
        private string c_UserName;
        private string c_sPW;
        private string c_sPPSName;
        /// <summary>
        /// Character position for heading searches. It is reset to 0 before and after each WX or
        /// NOTAMs rebuild, and because it is static every instance of the form shares it.
        /// </summary>
        private static int c_iStartNewHdgSearchAt;
        /// <summary>
        /// ICAO of the airport selected in the grid. ScrollToAptHdg looks for its heading, and
        /// SetCurrentCell uses it to reselect the row after sorting or adding. c_sPreviousAptICAO
        /// holds the one before it, for dgrApts_Sorted.
        /// </summary>
        private string c_sCurrentAptICAO;
        private string c_sPreviousAptICAO;
        /// <summary>
        /// Area names from the service. Tables[0] is the drop-down's DataSource and is read by its
        /// AreaName column.
        /// </summary>
        private DataSet c_dsEROPSAreaNames;
        /// <summary>
        /// Airports shown in the grid: Tables[0] is bound as dgrApts.DataSource, with a Usable flag
        /// in column 0. It may be null until the first load, and Initiate_c_dsEROPSAreaApts
        /// replaces it instead of reusing it.
        /// </summary>
        private DataSet c_dsEROPSAreaApts;
        /// <summary>
        /// Codes and name from the last successful lookup of an airport typed into the add box.
        /// Only the completion handler for that lookup writes them.
        /// </summary>
        private string c_sAptEdit_MatchingIATA_forValidAptFieldEntry;
        private string c_sAptEdit_MatchingICAO_forValidAptFieldEntry;
        private string c_sAptEdit_MatchingName_forValidAptFieldEntry;
        /// <summary>
        /// These two texts are built in the constructor because they append c_sReloadMsg, and C#
        /// field initializers cannot read other instance fields. They appear in the
        /// outdated-information labels of both tabs.
        /// </summary>
        private string c_sAreaAptsChangedMsg;
        private string c_sInfoExpiredMsg;
        private string c_sWebConnStatus;
        /// <summary>
        /// Read by SetUIMode in online mode to decide whether Manage Areas is enabled.
        /// </summary>
        private bool c_boCompanySettingsAdminRights;
        /// <summary>
        /// Directory that holds the current-list file. It comes from an ini file's OUTPUTDIR entry
        /// or, without one, from the settings temp directory, and GetCurrentListFileInfo combines
        /// it with the file name.
        /// </summary>
        private string c_CommDir;
        /// <summary>
        /// Set only after an ini file has loaded, so AreaApts_Load skips the command-line scan when
        /// the public InitializeCommDir(path) already ran.
        /// </summary>
        private bool c_HasCommDirBeenInitialized;

        /// <summary>
        /// True while the area-name list is being bound. Binding the drop-down raises
        /// SelectedIndexChanged, and this flag stops that handler from starting an airport load
        /// before oWS_GetEROPSAreaNamesFromDBCompleted chooses the area itself.
        /// </summary>
        private bool c_boInitialLoadOfAreaNames = true;
        /// <summary>
        /// Area to select once area names arrive. The initial value matches the drop-down's
        /// current-list entry, so the file list is shown first.
        /// </summary>
        private string c_sCurrentAreaName = "[ Current list (from file) ]";

        // ==== MESSAGES TO USER ====
        private string c_sWSConnectionErrMsg = "Could not reach SELNOTIX via internet - please check your internet access and" + '\r' + '\n' + "PPS Control Panel proxy settings - then use 'Connect' button to try to connect";
        private string c_sWSConnectionLostErrMsg = "Your connection to SELNOTIX via internet has been lost." + '\r' + '\n' + "Please use 'OK' button to close the PPS ETOPS Alternates Specifier." + '\r' + '\n' + "You may wish to re-launch PPS ETOPS Alternates Specifier and select offline mode.";
        private string c_sNoAreaAptsFoundMsg = "No airports found for ATOPS area";
        private string c_sReloadMsg = "Use 'Reload WX & NOTAMs' button above for updated information.";
        private bool c_boInitialWSConnectionAttempt = true;

        // ==== MESSAGES FOR 'Select All' BUTTON & TOOLTIP ====
        private string c_sSelectAllBtnTxt = "Select All";
        /// <summary>
        /// Paired captions and tooltips for btnSelectAll. ToggleCmdControl_UpdateTextAndTooltip
        /// swaps between them, and the caption shown decides whether the next click checks or
        /// unchecks every airport.
        /// </summary>
        private string c_sDeSelectAllBtnTxt = "De-select All";
        private string c_sSelectAllTooltipTxt = "Select All Airports - i.e. mark all airports as usable ETOPS alternates";
        private string c_sDeSelectAllTooltipTxt = "De-select All Airports - i.e. unmark all airports as usable ETOPS alternates";

        public SpecifyApts()
        {
            c_sAreaAptsChangedMsg = "Airports in ETOPS area have changed." + '\r' + '\n' + '\r' + '\n' + c_sReloadMsg;
            c_sInfoExpiredMsg = "Information has expired (more than 15 minutes old)." + '\r' + '\n' + '\r' + '\n' + c_sReloadMsg;
            InitializeComponent();
        }

        /// <summary>
        /// Registers Main.UnhandledEvents for UI-thread exceptions first, because the ini
        /// processing that follows can throw. It then resolves the communication directory unless
        /// that was already done.
        /// </summary>
        private void AreaApts_Load(object sender, EventArgs e)
        {
            Application.ThreadException += Main.UnhandledEvents;
            if (!c_HasCommDirBeenInitialized)
                InitializeCommDir();
            this.Visible = true;
            btnDefault.Width = 0;
        }

        /// <summary>
        /// Looks through all command-line arguments, including the program path in the first slot,
        /// for the first existing absolute .ini path and loads from it. Without one, the
        /// current-list file lives in the settings temp directory.
        /// </summary>
        private void InitializeCommDir()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Count() > 0)
            {
                foreach (string thisArg in args)
                {
                    if (IsIniFile(thisArg))
                    {
                        this.InitializeCommDir(thisArg);
                        return;
                    }
                }
            }
            c_CommDir = SelnoTix.Legacy.PPS2CBSettings.PPSTempDir;
        }

        /// <summary>
        /// Public so a caller can set up the directory from a known ini path before the form loads.
        /// On success the title's "Current List" becomes "Current Flight" (a case-sensitive
        /// Replace), and the flag prevents a second setup in AreaApts_Load.
        /// </summary>
        public void InitializeCommDir(string iniFilePath)
        {
            var success = LoadStartupDataFromIniFile(iniFilePath);
            if (success)
            {
                this.Text = this.Text.Replace("Current List", "Current Flight");
                c_HasCommDirBeenInitialized = true;
            }
        }

        private bool IsIniFile(string value)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(value)) 
                    return false;
                // The path must be absolute (contain ":\", or start with "/" on Unix) and contain,
                // case-insensitively, ".ini". For example, "C:\Data\flight.ini" passes if the file
                // exists, while a relative path does not. Any exception counts as false.
                if ((value.IndexOf(":\\") < 0) || (value.ToLower().IndexOf(".ini") < 0)) 
                    return false;

                System.IO.FileInfo fi = new System.IO.FileInfo(value);
                if (fi.Exists)
                    result = true;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Reads the ini file line by line. A line that starts with OUTPUTDIR; in any letter case
        /// sets c_CommDir, and that directory must exist. A line that starts with CURRENTAPTLIST;
        /// supplies the list text, and the last such line wins. For example, "CurrentAptList;
        /// EGLL,KJFK " yields "EGLL,KJFK" after Trim.
        /// </summary>
        private bool LoadStartupDataFromIniFile(string iniFile)
        {
            bool success = false;
            string textContent = "";
            string currentListContent = "";

            try
            {
                if (!IsIniFile(iniFile))
                    return success;


                textContent = File.ReadAllText(iniFile);
                var reader = new StringReader(textContent);

                string line = reader.ReadLine();
                while (line != null)
                {
                    // OUTPUTDIR;<output directory>
                    string kOutputDir = "OUTPUTDIR;";
                    if (line.ToUpperInvariant().StartsWith(kOutputDir))
                    {
                        var value = line.Substring(kOutputDir.Length).Trim();
                        if (!Directory.Exists(value))
                            throw new Exception(string.Format("Error loading startup data from ini file. The OutputDir {0} doesn't exist", value));
                        c_CommDir = value;
                    }

                    // CurrentAptList;APT1,APT2; ..etc. entries are terminated with '\r\n'
                    string kCurrentAptList = "CURRENTAPTLIST;";
                    if (line.ToUpperInvariant().StartsWith(kCurrentAptList))
                    {
                        currentListContent = line.Substring(kCurrentAptList.Length).Trim();
                    }

                    line = reader.ReadLine();
                }

                // apply the content to the current list, on the condition that it isn't present yet
                if (!string.IsNullOrEmpty(currentListContent) && !this.DoesCurrentListExist())
                {
                    // c_CommDir must already hold the OUTPUTDIR value here, because the file path
                    // is built from it. A list from the ini never overwrites an existing
                    // current-list file.
                    string fileName = this.GetCurrentListFileInfo().FullName;
                    System.IO.File.WriteAllText(fileName, currentListContent);
                }

                success = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing output directory, is rethrown as a new
                // Exception carrying the full text of the original.
                throw new Exception(ex.ToString());
            }

            return success;
        }

        /// <summary>
        /// Returns false when c_CommDir is not an existing directory (Directory.Exists returns
        /// false for null) or when building the file path throws.
        /// </summary>
        private bool DoesCurrentListExist()
        {
            bool result = false;

            try
            {
                if (!System.IO.Directory.Exists(c_CommDir)) return false;
                if (this.GetCurrentListFileInfo().Exists)
                    result = true;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Returns the trimmed file text, or an empty string when the file is absent.
        /// </summary>
        private string ReadCurrentList()
        {
            string result = "";

            if (this.DoesCurrentListExist())
            {
                result = System.IO.File.ReadAllText(this.GetCurrentListFileInfo().FullName).Trim();
            }

            return result;
        }

        /// <summary>
        /// Full path of the current-list file: c_CommDir combined with the name from the
        /// file-locations manager. Path.Combine throws if c_CommDir is null, which is why several
        /// callers wrap this call in try blocks.
        /// </summary>
        private System.IO.FileInfo GetCurrentListFileInfo()
        {
            string fileName = string.Empty;
            
            var fileLocationMgr = SelnoTix.Legacy.MFileLocationsManager.Instance();
            fileName = fileLocationMgr.EROPSAltTxtFileName();
            
            var result = new System.IO.FileInfo(System.IO.Path.Combine(c_CommDir, fileName));
            return result;
        }

        /// <summary>
        /// Runs once the form is visible. If any piece of account data is missing, it shows the
        /// credentials message and stops. Otherwise it adds the Usable checkbox column before any
        /// data is bound, so that column becomes column 0, which ModifyLayoutOfDataGridView later
        /// renames.
        /// </summary>
        private void SpecifyApts_Shown(object sender, EventArgs e)
        {
            IAccount currentPPSAcct = PPS2CBSettings.GetCurrentAccount();
            if ((currentPPSAcct == null) || currentPPSAcct.Name == "None" | string.IsNullOrEmpty(currentPPSAcct.Name))
            {
                this.InvalidCredentialsMsgAndExitApp();
                return;
            }
            c_User = PPS2CBSettings.GetCurrentUser();
            if (c_User == null)
            {
                this.InvalidCredentialsMsgAndExitApp();
                return;
            }
            c_UserName = PPS2CBSettings.get_Username(currentPPSAcct);
            if (string.IsNullOrEmpty(c_UserName))
            {
                this.InvalidCredentialsMsgAndExitApp();
                return;
            }
            c_sPW = PPS2CBSettings.get_Password(currentPPSAcct);
            if (string.IsNullOrEmpty(c_UserName))
            {
                this.InvalidCredentialsMsgAndExitApp();
                return;
            }
            c_sPPSName = PPS2CBSettings.get_PPSName(currentPPSAcct);
            if (string.IsNullOrEmpty(c_UserName))
            {
                this.InvalidCredentialsMsgAndExitApp();
                return;
            }
            AddChkBoxClmnToDataGridView();
            dgrApts.UseWaitCursor = true;
            lblLoadingData.Visible = true;
            // DoEvents lets the loading label and wait cursor paint before the service calls
            // start.
            System.Windows.Forms.Application.DoEvents();
            asyncGetEROPSAreaNamesFromDB();
        }
        
        /// <summary>
        /// Shows a modal message and then asks the application to exit. Callers return right after,
        /// because Exit does not stop the method that calls it.
        /// </summary>
        private void InvalidCredentialsMsgAndExitApp()
        {
            var sInvalidUserCredentialsMsg = "User credentials were rejected." + '\r' + '\n' + '\r' + '\n' + "Please use 'OK' button to close the PPS ETOPS Alternates Specifier" + '\r' + '\n' + "and then enter valid credentials in PPS Control Panel.";
            var dlgBtnRes = MessageBox.Show(sInvalidUserCredentialsMsg, "Invalid User Credentials - PPS ETOPS Alternates Specifier", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Application.Exit();
        }

        /// <summary>
        /// Resets the select toggle to "Select All" so it matches the fresh data. Online, it
        /// empties the WX and NOTAMs tabs and, unless area names are still being bound, reloads the
        /// grid for the new entry. Any other status, including "1", takes the offline loader.
        /// </summary>
        private void ddlEROPSArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplayInfoLabel("");
            if (btnSelectAll.Text == c_sDeSelectAllBtnTxt)
                ToggleCmdControl_UpdateTextAndTooltip(btnSelectAll, ToolTip1, c_sSelectAllBtnTxt, c_sDeSelectAllBtnTxt, c_sSelectAllTooltipTxt, c_sDeSelectAllTooltipTxt);
            if ((Conversions.ToDouble(c_sWebConnStatus) == (double)((int)WebConnectionStatus.Online)))
            {
                ClearInfo();
                ClrOutdatedInfoMsgs();
                if (!c_boInitialLoadOfAreaNames)
                {
                    LoadDataAsAppropriate();
                }
            }
            else
            {
                LoadDataAsAppropriate_OfflineMode();
            }
        }

        /// <summary>
        /// Online only: scrolls both text tabs to the heading of c_sCurrentAptICAO whenever the
        /// grid selection moves.
        /// </summary>
        private void dgrApts_SelectionChanged(object sender, EventArgs e)
        {
            if ((Conversions.ToDouble(c_sWebConnStatus) == (double)((int)WebConnectionStatus.Online)))
            {
                ScrollToAptHdg(InfoType.BothWXAndNOTAMs);
            }
        }

        /// <summary>
        /// Fires 15 minutes (Interval 900000 ms) after the last WX or NOTAMs load. If the grid has
        /// airports, both tabs are emptied and the expired notice is shown.
        /// </summary>
        private void Timer1_Tick_1(object sender, EventArgs e)
        {
            if ((c_dsEROPSAreaApts.Tables[0].Rows.Count > 0))
            {
                ClearWXNOTAMsInfo(c_sInfoExpiredMsg);
            }
        }

        /// <summary>
        /// Records the ICAO of the row being entered; UpdateCurrentAptICAO keeps the earlier one as
        /// the previous value.
        /// </summary>
        private void dgrApts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            UpdateCurrentAptICAO(Conversions.ToString(dgrApts["ICAO", e.RowIndex].Value));
        }

        /// <summary>
        /// Sorting can enter a different row and shift the selected airport into
        /// c_sPreviousAptICAO. Taking that value back as current, clearing the previous value and
        /// reselecting by ICAO in the same column keeps the same airport selected after the sort.
        /// </summary>
        private void dgrApts_Sorted(object sender, EventArgs e)
        {
            UpdateCurrentAptICAO(c_sPreviousAptICAO, true);
            SetCurrentCell(c_sCurrentAptICAO, dgrApts.CurrentCell.ColumnIndex);
        }

        /// <summary>
        /// Clicking a cell's content, such as a Usable checkbox, clears any status message.
        /// </summary>
        private void dgrApts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DisplayInfoLabel("");
        }

        /// <summary>
        /// Enter (character 13) acts as the add button when that button is enabled. Handled is set
        /// either way, so the key goes no further.
        /// </summary>
        private void txtNewAptIATAorICAO_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == Strings.ChrW(13)))
            {
                if ((btnAddApt.Enabled))
                {
                    btnAddApt_ActionOf();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enables adding only for 3 or 4 characters, the lengths of IATA and ICAO codes. "KJF" or
        /// "KJFK" enables the button; "KJ" or "KJFKX" disables it.
        /// </summary>
        private void txtNewAptIATAorICAO_TextChanged(object sender, EventArgs e)
        {
            if ((!string.IsNullOrEmpty(txtNewAptIATAorICAO.Text) & (Strings.Len(txtNewAptIATAorICAO.Text) == 3 || (Strings.Len(txtNewAptIATAorICAO.Text) == 4))))
                btnAddApt.Enabled = true;
            else
                btnAddApt.Enabled = false;
        }

        /// <summary>
        /// Starts loading area names. A TestConnect echo of "test" confirms the service, the hidden
        /// label is set to "1" to record that a connection has worked, and the async request is
        /// sent with its completion routed to oWS_GetEROPSAreaNamesFromDBCompleted. If the echo
        /// differs without throwing, no request is sent.
        /// </summary>
        public void asyncGetEROPSAreaNamesFromDB()
        {
            DisplayInfoLabel("Loading ETOPS area names from database - please wait...");

            IEROPSAltsSpecifierService proxy = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    var connTest = proxy.TestConnect("test");
                    if (connTest == "test")
                    {
                        this.lblWSConnectionAchievedAtLeastOnce.Text = "1";
                        proxy.Client.GetEROPSAreaNamesFromDBCompleted += Main.OnUIThread<GetEROPSAreaNamesFromDBCompletedEventArgs>(this, this.oWS_GetEROPSAreaNamesFromDBCompleted);
                        proxy.GetEROPSAreaNamesFromDBAsync(true, c_User);
                    }
                }
                catch (Exception ex)
                {
                    // The label still holds its designer text only when no connection has ever
                    // succeeded. In that case the user chooses offline mode (status 0) or not
                    // (status 1). After an earlier success, a failure is treated as a lost
                    // connection and the program exits.
                    if (this.lblWSConnectionAchievedAtLeastOnce.Text == "lblWSConnectionAchievedAtLeastOnce=0")
                    {
                        var dlgBtnRes = MessageBox.Show("Could not connect to SELNOTIX via internet." + '\r' + '\n' + '\r' + '\n' + "Do you want to work in offline mode, i.e. edit current list of ICAOs only?", "No Connection Via Internet - PPS ETOPS Alternates Specifier", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (dlgBtnRes == DialogResult.Yes)
                        {
                            // The status is set before SetUIMode because SetUIMode selects a
                            // drop-down item, and the SelectedIndexChanged handler that this can
                            // raise reads the status to choose the offline loader.
                            c_sWebConnStatus = Conversions.ToString(0);
                            SetUIMode();
                        }
                        else
                        {
                            c_sWebConnStatus = Conversions.ToString(1);
                            SetUIMode();
                        }
                    }
                    else
                    {
                        MessageBox.Show(c_sWSConnectionLostErrMsg, "Connection Via Internet Lost - PPS ETOPS Alternates Specifier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the area-name result: marks the service online, binds the names and then chooses
        /// the area. A blank current name takes the drop-down's text and loads from the file. A
        /// name missing from the list also takes the drop-down's text but fetches the names again.
        /// A listed name is selected and loaded.
        /// </summary>
        public void oWS_GetEROPSAreaNamesFromDBCompleted(object sender, GetEROPSAreaNamesFromDBCompletedEventArgs e)
        {
            // kick-out if user credentials were rejected
            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            c_dsEROPSAreaNames = e.Result;
            c_sWebConnStatus = Conversions.ToString(2);
            SetUIMode();
            try
            {
                var ddl = ddlEROPSArea;
                // Binding can raise SelectedIndexChanged while c_boInitialLoadOfAreaNames is still
                // true, so the handler clears the tabs but loads nothing. The flag is lowered only
                // after binding.
                ddl.DataSource = c_dsEROPSAreaNames.Tables[0];
                ddl.DisplayMember = "AreaName";
                ddl.ValueMember = "AreaName";
            }
            catch (Exception ex)
            {
                var userMsg = "Failure loading ETOPS area names." + '\r' + '\n' + "Please use 'OK' button to close the PPS ETOPS Alternates Specifier.";
                MessageBox.Show(userMsg, "Unexpected Error - PPS ETOPS Alternates Specifier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            c_boInitialLoadOfAreaNames = false;

            // if no area is specified then use current list as default
            if (string.IsNullOrEmpty(c_sCurrentAreaName))
            {
                c_sCurrentAreaName = ddlEROPSArea.Text;
                LoadAptICAOsFromFile(false);
            }
            else if (!AreaNameContainedInAreasDropDownList_Chk(c_sCurrentAreaName))
            {
                c_sCurrentAreaName = ddlEROPSArea.Text;
                // ReloadAreas fetches the names again. On that return, the name taken from the
                // drop-down is in the list, so the final branch loads it.
                ReloadAreas();
            }
            else
            {
                // SelectedValue is matched against the AreaName column set as ValueMember above.
                ddlEROPSArea.SelectedValue = c_sCurrentAreaName;
                ClearInfo();
                ClrOutdatedInfoMsgs();
                LoadDataAsAppropriate();

            }
            
            // get details for current user so can show manage areas button
            if ((Conversions.ToDouble(c_sWebConnStatus) != (double)((int)WebConnectionStatus.Offline)))
                asyncGetCBUser();
        }

        /// <summary>
        /// Chooses where the airports come from. With no delimited list, it fetches the drop-down
        /// area's ICAOs from the service. More than 3 characters (at least one ICAO) goes straight
        /// to the name lookup. One to 3 characters counts as no airports, which disables the save
        /// and refresh buttons.
        /// </summary>
        public void asyncLoadEROPSAreaApts(bool boSetFirstRowAsCurrent = false, string sEROPSAreaAptICAOsDelimited = "")
        {
            if (string.IsNullOrEmpty(sEROPSAreaAptICAOsDelimited))
            {
                this.asyncGetEROPSAreaAptICAOsFromDB(ddlEROPSArea.Text);
            }
            else if (Strings.Len(sEROPSAreaAptICAOsDelimited) > 3)
            {
                asyncLoadAreaAptsCodesAndNames(sEROPSAreaAptICAOsDelimited, true);
            }
            else
            {
                if (c_dsEROPSAreaApts is object)
                    c_dsEROPSAreaApts.Clear();

                dgrApts.UseWaitCursor = false;
                lblLoadingData.Visible = false;
                DisplayInfoLabel(c_sNoAreaAptsFoundMsg);
                Application.DoEvents();

                NoApts_DisableCtrls(false);
            }
        }

        /// <summary>
        /// Requests the area's ICAO list, which arrives in oWS_GetEROPSAreaAptICAOsFromDBCompleted.
        /// Any exception here is treated as a lost connection and ends the program.
        /// </summary>
        public void asyncGetEROPSAreaAptICAOsFromDB(string sTheArea)
        {
            DisplayInfoLabel("Loading ETOPS area airport ICAO codes from database - please wait...");

            IEROPSAltsSpecifierService proxy = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {

                try
                {
                    var connTest = proxy.TestConnect("test");
                    if (connTest == "test")
                    {
                        proxy.Client.GetEROPSAreaAptICAOsFromDBCompleted += Main.OnUIThread<GetEROPSAreaAptICAOsFromDBCompletedEventArgs>(this, this.oWS_GetEROPSAreaAptICAOsFromDBCompleted);
                        proxy.GetEROPSAreaAptICAOsFromDBAsync(sTheArea, c_User);
                    }
                }
                catch (Exception ex)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Uses the same length rule as asyncLoadEROPSAreaApts. More than 3 characters goes on to
        /// the name lookup; anything shorter empties the grid and reports that no airports were
        /// found.
        /// </summary>
        public void oWS_GetEROPSAreaAptICAOsFromDBCompleted(object sender, GetEROPSAreaAptICAOsFromDBCompletedEventArgs e)
        {
            // kick-out if user credentials were rejected
            Main.CheckForWSUserCredentialsRejectionInfo_Str(e.Result);

            string sEROPSAreaAptICAOsDelimited = e.Result;
            if (Strings.Len(sEROPSAreaAptICAOsDelimited) > 3)
            {
                asyncLoadAreaAptsCodesAndNames(sEROPSAreaAptICAOsDelimited, true);
            }
            else
            {
                if (c_dsEROPSAreaApts is object)
                    c_dsEROPSAreaApts.Clear();

                dgrApts.UseWaitCursor = false;
                lblLoadingData.Visible = false;
                DisplayInfoLabel(c_sNoAreaAptsFoundMsg);
                Application.DoEvents();
                NoApts_DisableCtrls(false);
            }
        }

        /// <summary>
        /// Sends the delimited ICAO list to be expanded into grid rows. Lists of 3 characters or
        /// fewer are ignored without a message, and the flag argument is passed to the service
        /// unchanged.
        /// </summary>
        public void asyncLoadAreaAptsCodesAndNames(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts = false)
        {
            if (Strings.Len(sEROPSAreaAptICAOsDelimited) > 3)
            {
                DisplayInfoLabel("Loading area airports from database - please wait...");

                IEROPSAltsSpecifierService proxy = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
                {
                    try
                    {
                        var connTest = proxy.TestConnect("test");
                        if (connTest == "test")
                        {
                            proxy.Client.LoadAreaAptsCodesAndNamesCompleted += Main.OnUIThread<LoadAreaAptsCodesAndNamesCompletedEventArgs>(this, this.oWS_LoadAreaAptsCodesAndNamesCompleted);
                            proxy.LoadAreaAptsCodesAndNamesAsync(sEROPSAreaAptICAOsDelimited, boForm_SpecifyApts, c_User);
                        }
                    }
                    catch (Exception ex)
                    {
                        Main.MsgConnectionViaInternetLost();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Handles four outcomes. A null result shows an error and binds a fresh empty table so the
        /// grid keeps its columns. A result with no tables does the same but shows the no-airports
        /// notice. An empty first table is cleared. Otherwise the table is bound, sorted and laid
        /// out, and WX and NOTAMs are requested for its airports.
        /// </summary>
        public void oWS_LoadAreaAptsCodesAndNamesCompleted(object sender, LoadAreaAptsCodesAndNamesCompletedEventArgs e)
        {
            // kick-out if user credentials were rejected
            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            c_dsEROPSAreaApts = e.Result;
            if (c_dsEROPSAreaApts is null)
            {
                DisplayErrorLabel("Failed to load airports for area.");
                dgrApts.UseWaitCursor = false;
                lblLoadingData.Visible = false;
                Application.DoEvents();
                Initiate_c_dsEROPSAreaApts(true);
                dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                ModifyLayoutOfDataGridView();
                NoApts_DisableCtrls(false);
            }
            else if ((c_dsEROPSAreaApts.Tables.Count == 0))
            {
                dgrApts.UseWaitCursor = false;
                lblLoadingData.Visible = false;
                DisplayInfoLabel(c_sNoAreaAptsFoundMsg);
                Application.DoEvents();
                Initiate_c_dsEROPSAreaApts(true);
                dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                ModifyLayoutOfDataGridView();
                NoApts_DisableCtrls(false);
            }
            else if ((c_dsEROPSAreaApts.Tables[0].Rows.Count == 0))
            {
                if (c_dsEROPSAreaApts is object)
                    c_dsEROPSAreaApts.Clear();
                dgrApts.UseWaitCursor = false;
                lblLoadingData.Visible = false;
                DisplayInfoLabel(c_sNoAreaAptsFoundMsg);
                Application.DoEvents();
                NoApts_DisableCtrls(false);
            }
            else
            {
                DisplayInfoLabel("Airports for area were loaded.");
                dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                // Sorting and layout come before RefreshWXAndNOTAMs because the ICAO list sent to
                // the services is read from the grid rows in display order.
                UpdateSortClmn();
                ModifyLayoutOfDataGridView();
                RefreshWXAndNOTAMs();
                dgrApts.UseWaitCursor = false;
                lblLoadingData.Visible = false;
                Application.DoEvents();
                // c_sCurrentAptICAO is filled only when it is empty, so an earlier selection is
                // kept across reloads.
                if (string.IsNullOrEmpty(c_sCurrentAptICAO) & dgrApts.CurrentCell is object)
                {
                    c_sCurrentAptICAO = Conversions.ToString(dgrApts.CurrentRow.Cells["ICAO"].Value);
                }
                NoApts_DisableCtrls(true);
            }
        }

        /// <summary>
        /// Sends the typed, upper-cased code for validation; the result arrives in
        /// oWS_AptCodeValidationAndLookupCompleted_btnAddApt_ActionOf.
        /// </summary>
        public void asyncAptCodeValidationAndLookup_btnAddApt_ActionOf(string sAptICAOorIATA)
        {
            DisplayInfoLabel("Validating airport code - please wait...");

            IEROPSAltsSpecifierService proxy = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    var connTest = proxy.TestConnect("test");
                    if (connTest == "test")
                    {
                        proxy.Client.AptCodeValidationAndLookupCompleted += Main.OnUIThread<AptCodeValidationAndLookupCompletedEventArgs>(this, this.oWS_AptCodeValidationAndLookupCompleted_btnAddApt_ActionOf);
                        proxy.AptCodeValidationAndLookupAsync(sAptICAOorIATA, c_User);
                    }
                }
                catch (Exception ex)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Reads the lookup table by its row count. One row is an error whose first cell names the
        /// code type that was not recognised. Two rows mean success: row 0 carries IATA, ICAO, Name
        /// and AptHeading, and the first cell of row 1 says which code type was entered. Any other
        /// shape is reported as a failed validation.
        /// </summary>
        public void oWS_AptCodeValidationAndLookupCompleted_btnAddApt_ActionOf(object sender, AptCodeValidationAndLookupCompletedEventArgs e)
        {
            // kick-out if user credentials were rejected
            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            DataSet oAptIcaoAndName = e.Result;

            // A lookup can finish before any area was loaded, so an empty table is created and
            // bound first for AddDataRow to use.
            if (c_dsEROPSAreaApts is null)
            {
                Initiate_c_dsEROPSAreaApts(true);
                dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                ModifyLayoutOfDataGridView();
            }

            DisplayInfoLabel("");
            if (oAptIcaoAndName is null)
            {
                Main.MsgWSValidationOfCodeForAptToAddFailed();
                FocusAndSelect(txtNewAptIATAorICAO);
            }
            else
            {
                if (oAptIcaoAndName.Tables.Count > 0)
                {
                    DataTable oDTable = oAptIcaoAndName.Tables[0];
                    if ((oDTable.Rows is object))
                    {
                        int iNumOfRows = oDTable.Rows.Count;

                        if (iNumOfRows == 1) // typically error info
                        {
                            string sInfoType = oDTable.Rows[0][0].ToString();
                            switch (sInfoType ?? "")
                            {
                                case "ICAO code": // Unrecognized ICAO code
                                    {
                                        Main.MsgWSUnrecognizedICAOCode();
                                        break;
                                    }
                                case "IATA code": // Unrecognized IATA code
                                    {
                                        Main.MsgWSUnrecognizedIATACode();
                                        break;
                                    }
                                default: // Unexpected column title
                                    {
                                        Main.MsgWSValidationOfCodeForAptToAddFailed();
                                        break;
                                    }
                            }
                            FocusAndSelect(txtNewAptIATAorICAO);
                        }
                        else if (iNumOfRows == 2)
                        {
                            string sIatAorIcaoValue = "";
                            string sHeading = oDTable.Rows[1][0].ToString();
                            switch (sHeading ?? "")
                            {
                                case "ICAO code":
                                    {
                                        sIatAorIcaoValue = Conversions.ToString(oDTable.Rows[0]["ICAO"]);
                                        c_sAptEdit_MatchingIATA_forValidAptFieldEntry = Conversions.ToString(oDTable.Rows[0]["IATA"]);
                                        c_sAptEdit_MatchingName_forValidAptFieldEntry = Conversions.ToString(oDTable.Rows[0]["Name"]);

                                        // Duplicates are checked on the code type that was typed,
                                        // so an ICAO entry is compared with the ICAO column.
                                        if (!AptAlreadyPartOfArea_Chk(sIatAorIcaoValue))
                                        {
                                            // After the unchecked Usable flag, the arguments
                                            // follow the column order IATA, ICAO, Name,
                                            // AptHeading.
                                            AddDataRow(false, c_sAptEdit_MatchingIATA_forValidAptFieldEntry, sIatAorIcaoValue, c_sAptEdit_MatchingName_forValidAptFieldEntry, Conversions.ToString(oDTable.Rows[0]["AptHeading"]), false);
                                            UpdateCurrentAptICAO(sIatAorIcaoValue);
                                            txtNewAptIATAorICAO.Text = "";
                                            UpdateSortClmn("ICAO");
                                            SetCurrentCell(c_sCurrentAptICAO, dgrApts.Columns["ICAO"].Index);
                                            // The WX and NOTAMs tabs do not cover the new airport,
                                            // so they are emptied and the changed-airports notice
                                            // tells the user to reload.
                                            ClearWXNOTAMsInfo(c_sAreaAptsChangedMsg);
                                            NoApts_DisableCtrls(true);
                                        }
                                        else
                                        {
                                            FocusAndSelect(txtNewAptIATAorICAO);
                                        }

                                        break;
                                    }
                                case "IATA code":
                                    {
                                        // For an IATA entry, the entered code is the IATA value.
                                        // The matching ICAO becomes the current airport, because
                                        // grid rows are found by ICAO.
                                        sIatAorIcaoValue = Conversions.ToString(oDTable.Rows[0]["IATA"]);
                                        c_sAptEdit_MatchingICAO_forValidAptFieldEntry = Conversions.ToString(oDTable.Rows[0]["ICAO"]);
                                        c_sAptEdit_MatchingName_forValidAptFieldEntry = Conversions.ToString(oDTable.Rows[0]["Name"]);

                                        if (!AptAlreadyPartOfArea_Chk(sIatAorIcaoValue))
                                        {
                                            AddDataRow(false, sIatAorIcaoValue, c_sAptEdit_MatchingICAO_forValidAptFieldEntry, c_sAptEdit_MatchingName_forValidAptFieldEntry, Conversions.ToString(oDTable.Rows[0]["AptHeading"]), false);
                                            UpdateCurrentAptICAO(c_sAptEdit_MatchingICAO_forValidAptFieldEntry);
                                            txtNewAptIATAorICAO.Text = "";
                                            UpdateSortClmn("IATA");
                                            SetCurrentCell(c_sCurrentAptICAO, dgrApts.Columns["IATA"].Index);
                                            ClearWXNOTAMsInfo(c_sAreaAptsChangedMsg);
                                            NoApts_DisableCtrls(true);
                                        }
                                        else
                                        {
                                            FocusAndSelect(txtNewAptIATAorICAO);
                                        }

                                        break;
                                    }
                                // An unknown second-row heading leaves the grid and the message
                                // unchanged.
                                default: // Unexpected column title
                                    {
                                        break;
                                    }
                            }
                        }
                        else // should never happen - bug
                        {
                            Main.MsgWSValidationOfCodeForAptToAddFailed();
                            FocusAndSelect(txtNewAptIATAorICAO);
                        }
                    }
                    else  // looks like bug if no table rows
                    {
                        Main.MsgWSValidationOfCodeForAptToAddFailed();
                        FocusAndSelect(txtNewAptIATAorICAO);
                    }
                }
                else // looks like bug if no tables
                {
                    Main.MsgWSValidationOfCodeForAptToAddFailed();
                    FocusAndSelect(txtNewAptIATAorICAO);
                }
            }
        }

        /// <summary>
        /// Despite its name, this call blocks. It fetches the account from the user service with
        /// the stored username and password, and enables Manage Areas only when the account has
        /// company-settings admin rights. Any failure ends the program.
        /// </summary>
        public void asyncGetCBUser()
        {
            try
            {
                var oWSAdmin = WebServiceFactoryFacade.GetBraraFenUserService();
                SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.CBUser CBUserResult = oWSAdmin.GetCBUser(c_UserName, c_sPW);
                if ((CBUserResult.CompanySettingsAdminRights))
                    btnManageAreas.Enabled = true;
                else
                    btnManageAreas.Enabled = false;
            }
            catch (Exception ex)
            {
                Main.MsgConnectionViaInternetLost();
                Application.Exit();
            }
        }

        /// <summary>
        /// Requests WX for the ICAOs in the given single-column table when it has at least one row;
        /// the completion handler fills the WX tab.
        /// </summary>
        public void asyncLoadWXForAllAptICAOsInAnArea(DataSet dsAllAptICAOsOfCurrentArea)
        {
            if ((dsAllAptICAOsOfCurrentArea.Tables[0].Rows.Count > 0))
            {
                DisplayInfoLabel("Loading WX from database - please wait...");

                IWXDataService proxy = WebServiceFactoryFacade.GetWXDataService(); // left open: closing it at once (Mono) would cut off the async call below
                {
                    try
                    {
                        var connTest = proxy.TestConnect("test");
                        if (connTest == "test")
                        {
                            proxy.Client.LoadWXForAllAptICAOsInAnAreaCompleted += Main.OnUIThread<LoadWXForAllAptICAOsInAnAreaCompletedEventArgs>(this, this.oWS_LoadWXForAllAptICAOsInAnAreaCompleted);
                            proxy.LoadWXForAllAptICAOsInAnAreaAsync(dsAllAptICAOsOfCurrentArea, c_User);
                        }
                    }
                    catch (Exception ex)
                    {
                        Main.MsgConnectionViaInternetLost();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the WX tab from the result. For each row it appends the airport heading from
        /// the grid's data (AptHeading column), a blank line, then that airport's WX text, bolding
        /// each heading as it goes. Afterwards every non-bold "FG" is painted red, the tab scrolls
        /// to the current airport, and the expiry timer restarts.
        /// </summary>
        public void oWS_LoadWXForAllAptICAOsInAnAreaCompleted(object sender, LoadWXForAllAptICAOsInAnAreaCompletedEventArgs e)
        {
            // kick-out if user credentials were rejected
            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            DataTable oWX = e.Result.Tables[0];
            DisplayInfoLabel("");
            c_iStartNewHdgSearchAt = 0;
            txtWXSearchHeading.Clear();
            rtxWXBody.Clear();
            txtWXSearchHeading.Text = "(WX search performed " + Strings.Format(DateTime.UtcNow, "yyyy-MM-dd HH:mm:ss") + " UTC. Searched for METAR, TAF and LONG TAF.) ";
            RichTextBox oRtfBox = rtxWXBody;
            string r_sAptICAO;
            string r_sAllWXForAnApt;
            string sNextAptHeading;
            string sText_BoldOutRed;
            foreach (DataRow r in oWX.Rows)
            {
                r_sAptICAO = Conversions.ToString(r["sAptICAO"]);
                r_sAllWXForAnApt = Conversions.ToString(r["sAllWXForAnApt"]);

                // An ICAO that is not found exactly once in the grid's table yields a placeholder
                // heading instead.
                sNextAptHeading = GetAptHeading_FromDataGridViewDataSource(r_sAptICAO);
                oRtfBox.AppendText(sNextAptHeading);
                oRtfBox.AppendText("\r\n");
                oRtfBox.AppendText("\r\n");
                // No start position is passed, so the search for each heading begins at position
                // 0.
                c_iStartNewHdgSearchAt = ApplyAptHeadingStyle(oRtfBox, sNextAptHeading);
                oRtfBox.AppendText(r_sAllWXForAnApt);
                oRtfBox.AppendText("\r\n");
            }
            c_iStartNewHdgSearchAt = 0;

            // special processing for WX list, e.g. make text 'FG' in red & bold
            sText_BoldOutRed = "FG";
            // This runs after the headings are bold because BoldRedText skips bold matches, so an
            // "FG" inside a heading keeps its heading style.
            BoldRedText(rtxWXBody, sText_BoldOutRed);

            ScrollToAptHdg(InfoType.WX);
            // Turning Enabled off and on restarts the 15-minute countdown from now.
            Timer1.Enabled = false;
            Timer1.Enabled = true;
        }

        // Full LoadNOTAMsForAllAptICAOsInAnArea process inclusive of call to WS method
        public void asyncLoadNOTAMsForAllAptICAOsInAnArea(DataSet dsAllAptICAOsOfCurrentArea)
        {
            // Follows the same pattern as the WX request, but against the alternates service.
            if ((dsAllAptICAOsOfCurrentArea.Tables[0].Rows.Count > 0))
            {
                DisplayInfoLabel("Loading NOTAMs from database - please wait...");

                IEROPSAltsSpecifierService proxy = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
                {
                    try
                    {
                        var connTest = proxy.TestConnect("test");
                        if (connTest == "test")
                        {
                            proxy.Client.LoadNOTAMsForAllAptICAOsInAnAreaCompleted += Main.OnUIThread<LoadNOTAMsForAllAptICAOsInAnAreaCompletedEventArgs>(this, this.oWS_LoadNOTAMsForAllAptICAOsInAnAreaCompleted);
                            proxy.LoadNOTAMsForAllAptICAOsInAnAreaAsync(dsAllAptICAOsOfCurrentArea, c_User);
                        }
                    }
                    catch (Exception ex)
                    {
                        Main.MsgConnectionViaInternetLost();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// NOTAMs counterpart of oWS_LoadWXForAllAptICAOsInAnAreaCompleted, without the red
        /// highlighting step.
        /// </summary>
        public void oWS_LoadNOTAMsForAllAptICAOsInAnAreaCompleted(object sender, LoadNOTAMsForAllAptICAOsInAnAreaCompletedEventArgs e)
        {
            // kick-out if user credentials were rejected
            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            DataTable oNOTAMs = e.Result.Tables[0];
            DisplayInfoLabel("");
            c_iStartNewHdgSearchAt = 0;
            txtNOTAMsSearchHeading.Clear();
            rtxNOTAMsBody.Clear();
            txtNOTAMsSearchHeading.Text = "(NOTAMs search performed " + Strings.Format(DateTime.UtcNow, "yyyy-MM-dd HH:mm:ss") + " UTC. Searched for any apt ICAO NOTAMs.) ";
            RichTextBox oRtfBox = rtxNOTAMsBody;
            string r_sAptICAO;
            string r_sAllNOTAMsForAnApt;
            string sNextAptHeading;
            foreach (DataRow r in oNOTAMs.Rows)
            {
                r_sAptICAO = Conversions.ToString(r["sAptICAO"]);
                r_sAllNOTAMsForAnApt = Conversions.ToString(r["sAllNOTAMsForAnApt"]);

                sNextAptHeading = GetAptHeading_FromDataGridViewDataSource(r_sAptICAO);
                oRtfBox.AppendText(sNextAptHeading);
                oRtfBox.AppendText("\r\n");
                oRtfBox.AppendText("\r\n");
                c_iStartNewHdgSearchAt = ApplyAptHeadingStyle(oRtfBox, sNextAptHeading);
                oRtfBox.AppendText(r_sAllNOTAMsForAnApt);
                oRtfBox.AppendText("\r\n");
            }
            c_iStartNewHdgSearchAt = 0;
            ScrollToAptHdg(InfoType.NOTAMs);
            Timer1.Enabled = false;
            Timer1.Enabled = true;
        }

        /// <summary>
        /// Clears any message and requests fresh WX and NOTAMs for the airports in the grid.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            DisplayInfoLabel("");
            RefreshWXAndNOTAMs();
        }

        /// <summary>
        /// Closes without writing; the caller sees DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Writes the checked ICAOs and keeps the form open. With nothing checked,
        /// GetUsableAlternatesSpecified shows an error and nothing is written.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (WriteFileAttempt())
            {
                DisplayInfoLabel("Specified usable ETOPS alternates were saved to current list file");
            }

        }

        /// <summary>
        /// Closes with DialogResult.OK only after a successful write, so a failed or empty save
        /// leaves the form open with its message showing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (WriteFileAttempt())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The button's caption picks the action: "Select All" sets Usable to true on every row,
        /// and any other caption sets it to false. The grid is bound to this table, so its
        /// checkboxes follow. The button toggles even when no airports are loaded.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            DisplayInfoLabel("");
            bool boSelectAll = false; // i.e. 'De-select All'
            if (c_dsEROPSAreaApts is object)
            {
                if (string.Equals(btnSelectAll.Text, c_sSelectAllBtnTxt))
                    boSelectAll = true;
                else
                    boSelectAll = false;

                DataTable oApts = c_dsEROPSAreaApts.Tables[0];
                if ((oApts.Rows.Count > 0))
                {
                    int i;
                    var loopTo = oApts.Rows.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                        oApts.Rows[i]["Usable"] = boSelectAll;
                }
            }
            ToggleCmdControl_UpdateTextAndTooltip(btnSelectAll, ToolTip1, c_sSelectAllBtnTxt, c_sDeSelectAllBtnTxt, c_sSelectAllTooltipTxt, c_sDeSelectAllTooltipTxt);
        }

        private void btnManageAreas_Click(object sender, EventArgs e)
        {
            ShowAptAreasManagerDialog();
        }

        private void btnReloadAreas_Click(object sender, EventArgs e)
        {
            DisplayInfoLabel("");
            ReloadAreas();
        }

        /// <summary>
        /// Starts over from the area names. It raises the initial-load flag so that rebinding the
        /// drop-down does not trigger a load, empties the grid's table, shows the loading notice
        /// and requests the names; the completion handler then reselects c_sCurrentAreaName. When
        /// the connection has failed the button reads "Connect", so this is also the retry.
        /// </summary>
        public void ReloadAreas()
        {
            c_boInitialLoadOfAreaNames = true;
            if (c_dsEROPSAreaApts is object)
                c_dsEROPSAreaApts.Clear();
            dgrApts.UseWaitCursor = true;
            lblLoadingData.Visible = true;
            System.Windows.Forms.Application.DoEvents();
            asyncGetEROPSAreaNamesFromDB();
        }

        private void btnAddApt_Click(object sender, EventArgs e)
        {
            DisplayInfoLabel("");
            btnAddApt_ActionOf();
        }

        /// <summary>
        /// Validates the text-box entry before adding it. Offline, only a 4-character ICAO is
        /// accepted, so "KJF" gets the ICAO message. A non-empty entry that passes
        /// Main.CheckForInvalidAptCodeChars is looked up online or added directly offline; one that
        /// fails gets a message chosen by its length. An empty entry gets a prompt worded for the
        /// current mode.
        /// </summary>
        public void btnAddApt_ActionOf()
        {
            string sTextEntryUCase = Strings.UCase(txtNewAptIATAorICAO.Text);
            // & binds tighter than && here, so the condition reads: offline, and the length is
            // neither 4 nor 0.
            if ((Conversions.ToDouble(c_sWebConnStatus) == (double)((int)WebConnectionStatus.Offline) && (Strings.Len(sTextEntryUCase) != 4) & Strings.Len(sTextEntryUCase) != 0))
            {
                // Show invalid ICAO specified message then select contents of txtbox for user editing
                MessageBox.Show("Please enter a valid 4 character ICAO code.", "Invalid ICAO Code Specified for Airport To Add", MessageBoxButtons.OK, MessageBoxIcon.Information);
                FocusAndSelect(txtNewAptIATAorICAO);
            }
            else if (!string.IsNullOrEmpty(sTextEntryUCase))
            {
                if ((Main.CheckForInvalidAptCodeChars(sTextEntryUCase)))
                {
                    if ((Conversions.ToDouble(c_sWebConnStatus) == (double)((int)WebConnectionStatus.Online)))
                    {
                        asyncAptCodeValidationAndLookup_btnAddApt_ActionOf(sTextEntryUCase);
                    }
                    else
                    {
                        AddDataRow_OfflineMode(sTextEntryUCase);
                    }
                }
                else
                {
                    int iEntryLength = Strings.Len(sTextEntryUCase);
                    switch (iEntryLength)
                    {
                        case 3:
                            {
                                MessageBox.Show(UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_IATA_CODE_CHARS, UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_IATA_CODE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtNewAptIATAorICAO.Focus();
                                txtNewAptIATAorICAO.SelectAll();

                                break;
                            }
                        case 4:
                            {
                                MessageBox.Show(UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_ICAO_CODE_CHARS, UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_ICAO_CODE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtNewAptIATAorICAO.Focus();
                                txtNewAptIATAorICAO.SelectAll();
                                break;
                            }
                        default:
                            {
                                MessageBox.Show("Please enter a valid 3 character IATA code or 4 character ICAO code.", "Invalid IATA or ICAO Code Specified for Airport To Add", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtNewAptIATAorICAO.Focus();
                                txtNewAptIATAorICAO.SelectAll();
                                break;
                            }
                    }
                    FocusAndSelect(txtNewAptIATAorICAO);
                }
            }
            else if ((Conversions.ToDouble(c_sWebConnStatus) == (double)((int)WebConnectionStatus.Online)))
            {
                MessageBox.Show("Please enter IATA or ICAO code for the airport to add before pressing Enter or using the '" + Strings.Replace(btnAddApt.Text, "&", "") + "' button.", "No IATA or ICAO Code Specified for Airport To Add", MessageBoxButtons.OK, MessageBoxIcon.Information);
                FocusAndSelect(txtNewAptIATAorICAO);
            }
            else
            {
                MessageBox.Show("Please enter ICAO code for the airport to add before pressing Enter or using the '" + Strings.Replace(btnAddApt.Text, "&", "") + "' button.", "No ICAO Code Specified for Airport To Add", MessageBoxButtons.OK, MessageBoxIcon.Information);
                FocusAndSelect(txtNewAptIATAorICAO);
            }
        }

        /// <summary>
        /// Runs the add only while the airport text box has focus.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if ((txtNewAptIATAorICAO.Focused))
            {
                this.btnAddApt_ActionOf();
            }
        }

        /// <summary>
        /// Reloads the current drop-down entry with the loader for the current mode.
        /// </summary>
        private void btnReloadApts_Click(object sender, EventArgs e)
        {
            DisplayInfoLabel("");
            if ((Conversions.ToDouble(c_sWebConnStatus) == (double)((int)WebConnectionStatus.Online)))
            {
                LoadDataAsAppropriate();
            }
            else
            {
                LoadDataAsAppropriate_OfflineMode();
            }
        }

        /// <summary>
        /// Index 0 is the file-based current list, index 1 is the empty [ None ] entry, and any
        /// other index is an area whose airports come from the service. Each branch records
        /// c_sCurrentAreaName so that a later reload of area names returns to the same entry.
        /// </summary>
        public void LoadDataAsAppropriate()
        {
            //Work out what data should be in the grid...
            int iSelIndex = ddlEROPSArea.SelectedIndex;
            switch (iSelIndex)
            {
                case 0:
                    {
                        // i.e. [ Current list (from file) ]
                        dgrApts.UseWaitCursor = true;
                        if (c_dsEROPSAreaApts is object)
                            c_dsEROPSAreaApts.Clear();
                        lblLoadingData.Visible = true;
                        Application.DoEvents();
                        c_sCurrentAreaName = "[ Current list (from file) ]";
                        // In online mode the ICAOs read from the file are expanded by the service,
                        // so the grid also gets names and headings.
                        LoadAptICAOsFromFile();

                        break;
                    }
                case 1:
                    {
                        // i.e. [ None ]
                        // ensure no data displayed
                        if (c_dsEROPSAreaApts is object)
                            c_dsEROPSAreaApts.Clear();
                        txtWXSearchHeading.Clear();
                        rtxWXBody.Clear();
                        txtNOTAMsSearchHeading.Clear();
                        rtxNOTAMsBody.Clear();
                        lblLoadingData.Visible = false;
                        if (string.IsNullOrEmpty(c_sCurrentAptICAO) & dgrApts.CurrentCell is object)
                        {
                            c_sCurrentAptICAO = Conversions.ToString(dgrApts.CurrentRow.Cells["ICAO"].Value);
                        }
                        NoApts_DisableCtrls(false);
                        c_sCurrentAreaName = "[ None ]";

                        break;
                    }
                default:
                    {
                        // i.e. existing EROPS area name
                        if (!string.IsNullOrEmpty(ddlEROPSArea.Text))
                        {
                            dgrApts.UseWaitCursor = true;
                            if (c_dsEROPSAreaApts is object)
                                c_dsEROPSAreaApts.Clear();
                            lblLoadingData.Visible = true;
                            Application.DoEvents();
                            c_sCurrentAreaName = ddlEROPSArea.Text;
                            // No list argument is passed, so asyncLoadEROPSAreaApts fetches the
                            // drop-down area's ICAOs from the service.
                            asyncLoadEROPSAreaApts();
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Offline loader: starts from a fresh ICAO-only table, then fills it from the file for
        /// index 0 or leaves it empty for index 1. The offline drop-down has only those two
        /// entries.
        /// </summary>
        public void LoadDataAsAppropriate_OfflineMode()
        {
            var boOfflineFlag = true;
            var boAddUsableClmnFlag = true;
            // Initiate_c_dsEROPSAreaApts clears the old table before dropping it, so a grid still
            // bound to that table shows no rows even where this method does not rebind.
            this.Initiate_c_dsEROPSAreaApts(boAddUsableClmnFlag, boOfflineFlag);

            int iSelIndex = ddlEROPSArea.SelectedIndex;
            switch (iSelIndex)
            {
                case 0:
                    {
                        // i.e. [ Current list (from file) ]
                        LoadAptICAOsFromFile(boOfflineFlag);
                        c_sCurrentAreaName = "[ Current list (from file) ]";
                        if (string.IsNullOrEmpty(c_sCurrentAptICAO) & dgrApts.CurrentCell is object)
                        {
                            c_sCurrentAptICAO = Conversions.ToString(dgrApts.CurrentRow.Cells["ICAO"].Value);
                        }
                        // The save and refresh buttons are enabled only when the file gave at
                        // least one airport.
                        if ((c_dsEROPSAreaApts.Tables[0].Rows.Count > 0))
                        {
                            NoApts_DisableCtrls(true);
                        }
                        else
                        {
                            NoApts_DisableCtrls(false);
                        }

                        break;
                    }
                case 1:
                    {
                        // i.e. [ None ]
                        NoApts_DisableCtrls(false);
                        c_sCurrentAreaName = "[ None ]";
                        c_sCurrentAptICAO = "";
                        break;
                    }
            }
        }

        /// <summary>
        /// Reads the file's ICAOs. More than 3 characters means at least one code: online, the
        /// codes go to the service; offline, each becomes an ICAO-only row with Usable unchecked.
        /// Fewer means the file was empty or held no valid codes, so the drop-down moves to [ None
        /// ] with an error naming the file. Any exception takes the same path.
        /// </summary>
        public void LoadAptICAOsFromFile(bool boOfflineMode = false)
        {
            try
            {
                string sICAOsFromFile = GetICAOsFromFile();

                // load airport details
                if (Strings.Len(sICAOsFromFile) > 3)
                {
                    if (!boOfflineMode)
                        asyncLoadEROPSAreaApts(false, sICAOsFromFile);
                    else
                    {
                        var boOfflineFlag = true;
                        var boAddUsableClmnFlag = true;
                        this.Initiate_c_dsEROPSAreaApts(boAddUsableClmnFlag, boOfflineFlag);

                        var alAptICAOs = new ArrayList();
                        // GetICAOsFromFile joins codes with ">", so splitting on it restores the
                        // list; for example, "EGLL>KJFK" gives two rows.
                        alAptICAOs.AddRange(Strings.Split(sICAOsFromFile, ">"));
                        foreach (string sLoopAptICAO in alAptICAOs)
                            AddDataRow(false, sLoopAptICAO, "", "", "", true);
                        dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                        ModifyLayoutOfDataGridView(boOfflineFlag);
                        btnReloadApts.Enabled = true;
                        btnSelectAll.Enabled = true;
                        if (string.IsNullOrEmpty(c_sCurrentAptICAO) & dgrApts.CurrentCell is object)
                        {
                            c_sCurrentAptICAO = Conversions.ToString(dgrApts.CurrentRow.Cells["ICAO"].Value);
                        }
                    }
                }
                else
                {
                    lblLoadingData.Visible = false;
                    dgrApts.UseWaitCursor = false;
                    // If this changes the index, SelectedIndexChanged runs and loads the [ None ]
                    // entry.
                    ddlEROPSArea.SelectedIndex = 1;
                    string sFileNameEtAl = "[ unknown file location ]";
                    try
                    {
                        // The path lookup itself can throw when the directory is unknown, which
                        // leaves the placeholder text in place.
                        sFileNameEtAl = this.GetCurrentListFileInfo().FullName;
                    }
                    catch
                    {
                    }
                    DisplayErrorLabel("Could not load current list of EROPS alternates from file:" + '\r' + '\n' + "'" + sFileNameEtAl + "'.");
                    NoApts_DisableCtrls(false);
                }
            }
            catch
            {
                lblLoadingData.Visible = false;
                dgrApts.UseWaitCursor = false;
                ddlEROPSArea.SelectedIndex = 1;
                string sFileNameEtAl = "[ unknown file location ]";
                try
                {
                    sFileNameEtAl = GetCurrentListFileInfo().FullName;
                }
                catch
                {
                }
                DisplayErrorLabel("Could not load current list of ETOPS alternates from file:" + '\r' + '\n' + "'" + sFileNameEtAl + "'.");
                NoApts_DisableCtrls(false);
            }
        }

        /// <summary>
        /// Returns the valid ICAOs from the current-list file, sorted and joined with "&gt;". The
        /// text is split on line breaks and then on commas. Empty pieces are skipped, and any other
        /// piece that is not 4 characters passing Main.CheckForInvalidAptCodeChars is reported and
        /// dropped. For example, "LFPG,EGLL\r\nKJFK" gives "EGLL&gt;KJFK&gt;LFPG", while " KJFK"
        /// has 5 characters, so a space after a comma drops that code.
        /// </summary>
        public string GetICAOsFromFile()
        {
            string result = "";

            var sFileLoc = GetCurrentListFileInfo().FullName;

            if (string.IsNullOrEmpty(sFileLoc))
            {
                MessageBox.Show("Failed to get file containing the current list of ETOPS alternates - please specify file location in the PPS Control Panel.", "Unknown File Location", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // ReadAllText throws for a missing file; LoadAptICAOsFromFile catches that and
                // shows its file error.
                var content = File.ReadAllText(sFileLoc).Trim();

                var arrMainChops = new List<string>();
                arrMainChops.AddRange(SplitByLineBreak(content));

                var arrSubChops = new List<string>();
                var sbIcaos = new StringBuilder();

                foreach (var eachMainChop in arrMainChops)
                {
                    arrSubChops.AddRange(Strings.Split(eachMainChop, ","));
                }

                // Sorting before filtering makes the joined result, and any warnings, come out in
                // sorted order.
                arrSubChops.Sort();

                foreach (var eachChop in arrSubChops)
                {
                    int iEntryLength = Strings.Len(eachChop);
                    if (iEntryLength == 0) continue;
                    if (iEntryLength == 4)
                    {
                        if (Main.CheckForInvalidAptCodeChars(eachChop))
                        {
                            if (sbIcaos.Length > 0)
                                sbIcaos.Append(">");

                            sbIcaos.Append(eachChop);
                        }
                        else
                            InformUserOfInvalidICAOTextReadFromFile(eachChop, sFileLoc);
                    }
                    else
                        InformUserOfInvalidICAOTextReadFromFile(eachChop, sFileLoc);
                }

                result = sbIcaos.ToString();
            }

            return result;
        }

        /// <summary>
        /// Builds the single-column table that the WX and NOTAMs services take, with one row per
        /// grid row that has a non-empty ICAO, in the grid's display order.
        /// </summary>
        public DataSet GetAllAptICAOsOfCurrentArea()
        {
            DataSet odsOfDelimitedICAOs = new DataSet();
            DataTable oEROPSAreaAptICAOs = CreateDataTable_EROPSAreaAptICAOs();
            {
                DataRow xNewDataRow;
                int i;
                var loopTo = dgrApts.Rows.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if ((dgrApts.Rows[i].Cells["ICAO"].Value is object) && dgrApts.Rows[i].Cells["ICAO"].Value.ToString().Length != 0)
                    {
                        xNewDataRow = oEROPSAreaAptICAOs.NewRow();
                        xNewDataRow["sAptICAO"] = dgrApts.Rows[i].Cells["ICAO"].Value.ToString();
                        oEROPSAreaAptICAOs.Rows.Add(xNewDataRow);
                    }
                }
            }
            odsOfDelimitedICAOs.Tables.Add(oEROPSAreaAptICAOs);
            return odsOfDelimitedICAOs;
        }

        /// <summary>
        /// sAptICAO is also the column name read from the WX and NOTAMs results.
        /// </summary>
        public DataTable CreateDataTable_EROPSAreaAptICAOs()
        {
            DataTable oTableToReturn = new DataTable();
            DataColumn oDataColumn = new DataColumn(@"sAptICAO");
            oDataColumn.DataType = Type.GetType("System.String");
            oTableToReturn.Columns.Add(oDataColumn);
            return oTableToReturn;
        }

        public DataTable CreateDataTable_EROPSAreaApts()
        {
            DataTable oTableToReturn = new DataTable();
            DataColumn oDataColumn = new DataColumn(@"sAptICAO");
            oDataColumn.DataType = Type.GetType("System.String");
            oTableToReturn.Columns.Add(oDataColumn);
            return oTableToReturn;
        }

        /// <summary>
        /// Both requests go out one after the other and may complete in either order; each handler
        /// rewrites only its own tab. Outdated notices are hidden straight away.
        /// </summary>
        public void RefreshWXAndNOTAMs()
        {
            LoadWXForAllApts();
            LoadNOTAMsForAllApts();
            ClrOutdatedInfoMsgs();
        }

        /// <summary>
        /// The heading gets a timestamp when the request is made, and the completion handler
        /// replaces it with the time the reply arrived. No request is made for an empty grid.
        /// </summary>
        public void LoadWXForAllApts()
        {
            txtWXSearchHeading.Clear();
            rtxWXBody.Clear();
            txtWXSearchHeading.Text = "(WX search performed " + Strings.Format(DateTime.UtcNow, "yyyy-MM-dd HH:mm:ss") + " UTC. Searched for METAR, TAF and LONG TAF.) ";
            DataSet dsAllAptICAOsOfCurrentArea = GetAllAptICAOsOfCurrentArea();
            if ((dsAllAptICAOsOfCurrentArea.Tables[0].Rows.Count > 0))
            {
                asyncLoadWXForAllAptICAOsInAnArea(dsAllAptICAOsOfCurrentArea);
            }
            c_iStartNewHdgSearchAt = 0;
        }

        public void LoadNOTAMsForAllApts()
        {
            txtNOTAMsSearchHeading.Clear();
            rtxNOTAMsBody.Clear();
            txtNOTAMsSearchHeading.Text = "(NOTAMs search performed " + Strings.Format(DateTime.UtcNow, "yyyy-MM-dd HH:mm:ss") + " UTC. Searched for any apt ICAO NOTAMs.) ";
            DataSet dsAllAptICAOsOfCurrentArea = GetAllAptICAOsOfCurrentArea();
            if ((dsAllAptICAOsOfCurrentArea.Tables[0].Rows.Count > 0))
            {
                asyncLoadNOTAMsForAllAptICAOsInAnArea(dsAllAptICAOsOfCurrentArea);
            }
            c_iStartNewHdgSearchAt = 0;
        }

        /// <summary>
        /// Collects the ICAOs of rows whose Usable cell is true or 1, with DBNull and null counted
        /// as unchecked, comma-separated in display order. For example, EGLL checked, KJFK
        /// unchecked and LFPG checked gives "EGLL,LFPG". An empty result shows an error; otherwise
        /// any message is hidden.
        /// </summary>
        public string GetUsableAlternatesSpecified()
        {
            var sb = new StringBuilder();

            var cRows = dgrApts;
            int iRow;
            var loopTo = cRows.Rows.Count - 1;
            for (iRow = 0; iRow <= loopTo; iRow++)
            {
                if ((cRows.Rows[iRow].Cells["Usable"].Value is object)
                    && !Information.IsDBNull(cRows.Rows[iRow].Cells["Usable"].Value)
                    && (Operators.ConditionalCompareObjectEqual(cRows.Rows[iRow].Cells["Usable"].Value, 1, false)
                    || Operators.ConditionalCompareObjectEqual(cRows.Rows[iRow].Cells["Usable"].Value, true, false)))
                {
                    // After the first 4-character ICAO the builder holds more than 3 characters,
                    // so commas go only between codes.
                    if (sb.Length > 3) sb.Append(",");
                    sb.Append(cRows.Rows[iRow].Cells["ICAO"].Value);
                }
            }

            if (string.IsNullOrEmpty(sb.ToString()))
                DisplayErrorLabel("No check marked airports to save as usable ETOPS alternates" + '\r' + '\n' + " - use 'Cancel' button if you wish to exit");
            else
                lblMsgsToUser.Visible = false;

            return sb.ToString();
        }

        /// <summary>
        /// Overwrites the current-list file (append is false) with the comma-separated list, which
        /// GetICAOsFromFile reads back by splitting on commas. On failure it shows the path and
        /// returns false.
        /// </summary>
        public bool WriteSpecifiedEROPSAlternatesToFile(string sUsableAlternatesSpecified)
        {
            bool zResult = false;

            var sFullPathPlusFileName = GetCurrentListFileInfo().FullName;

            try
            {
                var outFI = new StreamWriter(sFullPathPlusFileName, false);
                outFI.Write(sUsableAlternatesSpecified);
                outFI.Close();
                zResult = true;
            }
            catch (Exception ex)
            {
                DisplayErrorLabel("Failed to save specified usable ETOPS alternates to current list file" + '\r' + '\n' + "'" + sFullPathPlusFileName + "'. Please try again.");
                zResult = false;
            }

            return zResult;
        }

        /// <summary>
        /// Replaces the grid's data set with one that holds a new table from Main.CreateDataTable.
        /// The old set is cleared first, so a grid still bound to its table shows no rows until the
        /// caller rebinds.
        /// </summary>
        public void Initiate_c_dsEROPSAreaApts(bool boAddUsableClmnFlag = true, bool boOfflineFlag = false)
        {
            if (c_dsEROPSAreaApts is object)
            {
                c_dsEROPSAreaApts.Clear();
                c_dsEROPSAreaApts = null;
            }
            c_dsEROPSAreaApts = new DataSet();
            c_dsEROPSAreaApts.Tables.Add(Main.CreateDataTable(boAddUsableClmnFlag, false, boOfflineFlag));
        }

        /// <summary>
        /// Adds the Usable checkbox column, bound to the data column Usable; null cells show as
        /// unchecked. It must be added once and before binding, so it is column 0.
        /// </summary>
        public void AddChkBoxClmnToDataGridView()
        {
            DataGridViewCheckBoxColumn oChkBoxClmn = new DataGridViewCheckBoxColumn();
            DataGridViewCellStyle oChkBoxClmnCellStyle = new DataGridViewCellStyle();
            Font oChkBoxClmnCellFont = new Font("Courier New", 8.25f);
            oChkBoxClmnCellStyle.Font = oChkBoxClmnCellFont;
            oChkBoxClmnCellStyle.NullValue = false;
            oChkBoxClmnCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oChkBoxClmn.DefaultCellStyle = oChkBoxClmnCellStyle;
            oChkBoxClmn.HeaderText = "Usable";
            oChkBoxClmn.ToolTipText = "Check/Uncheck to Specify/De-select an Airport as Usable";
            oChkBoxClmn.Resizable = DataGridViewTriState.False;
            oChkBoxClmn.SortMode = DataGridViewColumnSortMode.Automatic;
            oChkBoxClmn.DataPropertyName = "Usable";
            oChkBoxClmn.MinimumWidth = 65;
            oChkBoxClmn.Width = 65;
            dgrApts.Columns.Add(oChkBoxClmn);
        }

        /// <summary>
        /// Warns about one rejected entry from the current-list file; GetICAOsFromFile then drops
        /// that entry.
        /// </summary>
        public void InformUserOfInvalidICAOTextReadFromFile(string sTheInvalidICAO, string sFullPathOfFileRead)
        {
            MessageBox.Show("'" + sTheInvalidICAO + "' not recognized as an airport ICAO code." + '\r' + '\n'
                            + "(Source file: '" + sFullPathOfFileRead + "')." + '\r' + '\n' + '\r' + '\n'
                            + "'" + sTheInvalidICAO + "' will be ignored.",
                            "Unrecognizable ICAO Airport Code Read From File", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Applies c_sWebConnStatus to the controls. Status "0" (offline) uses ICAO-only wording,
        /// adds the two fixed drop-down entries if missing, selects the file entry and disables the
        /// WX/NOTAMs tabs. Status "1" (failed attempt) shows the error and disables editing. Status
        /// "2" (online) removes the offline marker from the title and re-enables everything. In "0"
        /// and "1" the reload-areas button reads "Connect".
        /// </summary>
        public void SetUIMode()
        {
            string sFurtherInfoToInformUserOfAbilityToAddApt = "\r\n" + "NOTE: Ad Hoc airports are not saved to any area, use Manage Areas for this (management of ETOPS areas requires CB company settings admin rights and is not available in offline mode).";
            switch (c_sWebConnStatus ?? "")
            {
                case "0":
                    {
                        if (Strings.InStr(Text, " - OFFLINE MODE") <= 0)
                            Text = Text + " - OFFLINE MODE";
                        ddlEROPSArea.Enabled = true;
                        DisplayInfoLabel("");
                        lblAreaHdgLead.Text = lblAreaHdgLead.Text + " (OFFLINE - ICAO codes ONLY)";
                        btnReloadAreas.Text = "Connect";
                        btnManageAreas.Enabled = false;
                        lblIATAorICAO.Text = "ICAO:";
                        var sToolTip = "Type ICAO code of temporary ad hoc airport to add and press 'Enter'/'Return' key or click 'Add Apt' button.";
                        sToolTip = sToolTip + sFurtherInfoToInformUserOfAbilityToAddApt;
                        ToolTip1.SetToolTip(txtNewAptIATAorICAO, sToolTip);
                        sToolTip = "Add temporary ad hoc airport specified by ICAO in the 'ICAO' textbox.";
                        sToolTip = sToolTip + sFurtherInfoToInformUserOfAbilityToAddApt;
                        ToolTip1.SetToolTip(btnAddApt, sToolTip);
                        txtNewAptIATAorICAO.Enabled = true;
                        DataGridView cDataGridViewCtrl = dgrApts;
                        cDataGridViewCtrl.Enabled = true;
                        cDataGridViewCtrl.UseWaitCursor = false;
                        ComboBox cmbBoxCtrl = ddlEROPSArea;
                        if (!cmbBoxCtrl.Items.Contains("[ Current list (from file) ]"))
                            cmbBoxCtrl.Items.Add("[ Current list (from file) ]");
                        if (!cmbBoxCtrl.Items.Contains("[ None ]"))
                            cmbBoxCtrl.Items.Add("[ None ]");
                        // When this changes the selection, SelectedIndexChanged runs
                        // LoadDataAsAppropriate_OfflineMode for the file entry.
                        cmbBoxCtrl.SelectedItem = "[ Current list (from file) ]";
                        lblLoadingData.Visible = false;
                        TabControl1.Enabled = false;
                        btnReloadApts.Enabled = true;
                        btnRefresh.Enabled = false;
                        break;
                    }
                case "1":
                    {
                        DisplayErrorLabel(c_sWSConnectionErrMsg);
                        if (Strings.InStr(Text, " - OFFLINE MODE") <= 0)
                            Text = Text + " - OFFLINE MODE";
                        ddlEROPSArea.Enabled = false;
                        lblAreaHdgLead.Text = "Airports in ETOPS Area and/or any added temporary Ad hoc airports:";
                        btnReloadAreas.Text = "Connect";
                        btnManageAreas.Enabled = false;
                        txtNewAptIATAorICAO.Enabled = false;
                        btnAddApt.Enabled = false;
                        DataGridView cDataGridViewCtrl = dgrApts;
                        cDataGridViewCtrl.Enabled = false;
                        cDataGridViewCtrl.UseWaitCursor = false;
                        lblLoadingData.Visible = false;
                        TabControl1.Enabled = false;
                        btnRefresh.Enabled = false;
                        break;
                    }
                case "2":
                    {
                        if (Strings.InStr(this.Text, " - OFFLINE MODE") > 0)
                            this.Text = Strings.Replace(this.Text, " - OFFLINE MODE", "");
                        ddlEROPSArea.Enabled = true;
                        DisplayInfoLabel("");
                        lblAreaHdgLead.Text = "Airports in ETOPS Area and/or any added temporary Ad hoc airports:";
                        btnReloadAreas.Text = "Reload Areas";
                        // Manage Areas is enabled here only when the admin flag is set;
                        // asyncGetCBUser can enable it separately.
                        if (c_boCompanySettingsAdminRights)
                            btnManageAreas.Enabled = true;
                        lblIATAorICAO.Text = "IATA or ICAO:";
                        string sToolTip = "Type IATA or ICAO code of temporary ad hoc airport to add and press 'Enter'/'Return' key or click 'Add Apt' button.";
                        sToolTip = sToolTip + sFurtherInfoToInformUserOfAbilityToAddApt;
                        ToolTip1.SetToolTip(txtNewAptIATAorICAO, sToolTip);
                        sToolTip = "Add temporary ad hoc airport specified by IATA or ICAO in the 'IATA or ICAO' textbox.";
                        sToolTip = sToolTip + sFurtherInfoToInformUserOfAbilityToAddApt;
                        ToolTip1.SetToolTip(btnAddApt, sToolTip);
                        txtNewAptIATAorICAO.Enabled = true;
                        DataGridView cDataGridViewCtrl = dgrApts;
                        cDataGridViewCtrl.Enabled = true;
                        cDataGridViewCtrl.UseWaitCursor = false;
                        ddlEROPSArea.Enabled = true;
                        lblLoadingData.Visible = false;
                        TabControl1.Enabled = true;
                        btnReloadApts.Enabled = true;
                        btnRefresh.Enabled = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Empties both tabs without showing the outdated notice.
        /// </summary>
        public void ClearInfo()
        {
            txtWXSearchHeading.Text = "";
            rtxWXBody.Clear();
            txtNOTAMsSearchHeading.Text = "";
            rtxNOTAMsBody.Clear();
        }

        /// <summary>
        /// Empties both tabs and shows the given text in red on each. This is used for the expired
        /// and changed-airports notices until ClrOutdatedInfoMsgs hides them.
        /// </summary>
        public void ClearWXNOTAMsInfo(string sTextToDisplay)
        {
            txtWXSearchHeading.Text = "";
            rtxWXBody.Clear();
            lblOutdatedInfoMsg_WX.Text = sTextToDisplay;
            lblOutdatedInfoMsg_WX.Visible = true;

            txtNOTAMsSearchHeading.Text = "";
            rtxNOTAMsBody.Clear();
            lblOutdatedInfoMsg_NOTAMs.Text = sTextToDisplay;
            lblOutdatedInfoMsg_NOTAMs.Visible = true;
        }

        /// <summary>
        /// Offline add of a 4-character ICAO. It creates and binds an ICAO-only table if none
        /// exists, skips duplicates, adds the row unchecked, then sorts and moves to the new row.
        /// </summary>
        public void AddDataRow_OfflineMode(string sEntryText)
        {
            var boOfflineFlag = true;
            var boAddUsableClmnFlag = true;
            if (c_dsEROPSAreaApts is null)
            {
                this.Initiate_c_dsEROPSAreaApts(boAddUsableClmnFlag, boOfflineFlag);

                dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                ModifyLayoutOfDataGridView(boAddUsableClmnFlag);
            }
            if (!AptAlreadyPartOfArea_Chk(sEntryText))
            {
                AddDataRow(false, sEntryText, "", "", "", true);
                // The first row triggers a rebind and layout so that the grid's columns match the
                // table.
                if (c_dsEROPSAreaApts.Tables[0].Rows.Count == 1)
                {
                    dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                    ModifyLayoutOfDataGridView(boAddUsableClmnFlag);
                }
                UpdateCurrentAptICAO(sEntryText);
                txtNewAptIATAorICAO.Text = "";
                UpdateSortClmn("ICAO");
                SetCurrentCell(c_sCurrentAptICAO, dgrApts.Columns["ICAO"].Index);
                NoApts_DisableCtrls(true);
            }
            else
            {
                FocusAndSelect(txtNewAptIATAorICAO);
            }
        }

        /// <summary>
        /// Sets column widths and read-only state, leaving only the Usable checkbox editable.
        /// Column 0 is renamed Usable so that code can look it up by name. Offline tables have no
        /// IATA, Name or AptHeading columns, so those steps are skipped. AptHeading is hidden
        /// because it feeds the text tabs, not the grid.
        /// </summary>
        private void ModifyLayoutOfDataGridView(bool boOffline = false)
        {
            var oGridCol = dgrApts.Columns[0];
            oGridCol.Width = 65;
            oGridCol.Resizable = DataGridViewTriState.False;
            oGridCol.Name = "Usable";
            if (!boOffline)
            {
                oGridCol = dgrApts.Columns["IATA"];
                oGridCol.Width = 65;
                oGridCol.Resizable = DataGridViewTriState.False;
                oGridCol.ReadOnly = true;
            }
            oGridCol = dgrApts.Columns["ICAO"];
            oGridCol.Width = 60;
            oGridCol.Resizable = DataGridViewTriState.False;
            oGridCol.ReadOnly = true;
            if (!boOffline)
            {
                oGridCol = dgrApts.Columns["Name"];
                oGridCol.Width = 233;
                oGridCol.Resizable = DataGridViewTriState.False;
                oGridCol.ReadOnly = true;
            }
            if (!boOffline)
            {
                oGridCol = dgrApts.Columns["AptHeading"];
                oGridCol.Visible = false;
                oGridCol.ReadOnly = true;
            }
        }

        /// <summary>
        /// Finds the heading text for an ICAO with a DataTable.Select filter such as ICAO='EGLL',
        /// where single quotes in the code are doubled as the filter syntax requires. A failed
        /// query, a missing table, or zero or several matches return the placeholder.
        /// </summary>
        public string GetAptHeading_FromDataGridViewDataSource(string sTheAptICAO)
        {
            string sResult = "[ Error generating airport heading ]";
            var sFindExpr = "ICAO='" + (sTheAptICAO ?? "").Replace("'", "''") + "'";

            DataRow[] foundRows = null;
            try
            {
                foundRows = c_dsEROPSAreaApts.Tables[0].Select(sFindExpr);
            }
            catch
            {
            }

            if ((foundRows is object))
            {
                if (foundRows.Length == 1)
                {
                    DataRow oDataRow = (DataRow)foundRows.GetValue(0);
                    sResult = Conversions.ToString(oDataRow["AptHeading"]);
                }
            }
            return sResult;
        }

        /// <summary>
        /// Bolds a heading just appended to the box and returns the position where the bolded text
        /// ends, or 0 if nothing was bolded. A heading longer than 65 characters is split at its
        /// line break, and each line is found separately, the second searched from the end of the
        /// first.
        /// </summary>
        private int ApplyAptHeadingStyle(RichTextBox oTheRtfBox, string sTheTextToApplyStyleTo, int iStartSearchAtLocation = 0)
        {
            int iSelectionEnd = 0;
            if (Strings.Len(sTheTextToApplyStyleTo) > 65) // text is spanning two lines in the text box
            {
                var sarrLines = new List<string>();
                sarrLines.AddRange(SplitByLineBreak(sTheTextToApplyStyleTo));

                oTheRtfBox.Find(sarrLines[0], iStartSearchAtLocation, RichTextBoxFinds.None);
                // SelectionFont is null when the selection mixes fonts, and then no style is
                // applied.
                if ((oTheRtfBox.SelectionFont is object))
                {
                    oTheRtfBox.SelectionFont = new Font("Verdana", 10f, FontStyle.Bold);
                    iSelectionEnd = oTheRtfBox.SelectionStart + oTheRtfBox.SelectionLength;
                }

                oTheRtfBox.Find(sarrLines[1], iSelectionEnd, RichTextBoxFinds.None);
                if ((oTheRtfBox.SelectionFont is object))
                {
                    oTheRtfBox.SelectionFont = new Font("Verdana", 10f, FontStyle.Bold);
                    iSelectionEnd = oTheRtfBox.SelectionStart + oTheRtfBox.SelectionLength;
                }
            }
            else
            {
                oTheRtfBox.Find(sTheTextToApplyStyleTo, iStartSearchAtLocation, RichTextBoxFinds.None);
                if ((oTheRtfBox.SelectionFont is object))
                {
                    oTheRtfBox.SelectionFont = new Font("Verdana", 10f, FontStyle.Bold);
                    iSelectionEnd = oTheRtfBox.SelectionStart + oTheRtfBox.SelectionLength;
                }
            }

            return iSelectionEnd;
        }

        /// <summary>
        /// Splits on \r\n when present, otherwise on \n. Null or empty input gives one empty
        /// string, and text without breaks is returned whole. For example, "A\r\nB" gives "A" and
        /// "B".
        /// </summary>
        private List<string> SplitByLineBreak(string sTheTextToApplyStyleTo)
        {
            if(string.IsNullOrEmpty(sTheTextToApplyStyleTo))
            {
                return new List<string> { "" };
            }
            else if (sTheTextToApplyStyleTo.Contains("\r\n"))
            {
                return sTheTextToApplyStyleTo.Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
            }
            else if (sTheTextToApplyStyleTo.Contains("\n"))
            {
                return sTheTextToApplyStyleTo.Split(Conversions.ToChar("\n")).ToList();
            }
            else
            {
                return new List<string> { sTheTextToApplyStyleTo };
            }

        }

        /// <summary>
        /// Acts only when the grid has a current row. The text searched for is "Airport  " (two
        /// spaces) followed by the current ICAO.
        /// </summary>
        private void ScrollToAptHdg(InfoType eInfoRtfBox)
        {
            if (dgrApts.CurrentRow is object)
            {
                switch (eInfoRtfBox)
                {
                    case InfoType.WX:
                        {
                            ScrollToAptHeadingText(rtxWXBody, "Airport  " + c_sCurrentAptICAO);
                            break;
                        }
                    case InfoType.NOTAMs:
                        {
                            ScrollToAptHeadingText(rtxNOTAMsBody, "Airport  " + c_sCurrentAptICAO);
                            break;
                        }
                    case InfoType.BothWXAndNOTAMs:
                        {
                            ScrollToAptHeadingText(rtxWXBody, "Airport  " + c_sCurrentAptICAO);
                            ScrollToAptHeadingText(rtxNOTAMsBody, "Airport  " + c_sCurrentAptICAO);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Searches case-sensitively from the top, skipping matches in plain body text. The first
        /// bold match, a heading bolded by ApplyAptHeadingStyle, is scrolled into view; if there is
        /// no bold match, nothing moves.
        /// </summary>
        private void ScrollToAptHeadingText(RichTextBox oTheRtfBox, string sTheTextToScrollTo)
        {
            int iSearchStartingPosition = 0;

            string sBodyText = oTheRtfBox.Text;
            int result;
            result = oTheRtfBox.Find(sTheTextToScrollTo, iSearchStartingPosition, RichTextBoxFinds.MatchCase);

            if (result != -1)
            {
                while (result != -1)
                {
                    if (oTheRtfBox.SelectionFont.Bold)
                    {
                        oTheRtfBox.ScrollToCaret();
                        break;
                    }
                    else
                    {
                        // Continuing after the end of each match ensures progress, and the loop
                        // ends once Find returns -1.
                        iSearchStartingPosition = result + Strings.Len(sTheTextToScrollTo);
                        result = oTheRtfBox.Find(sTheTextToScrollTo, iSearchStartingPosition, RichTextBoxFinds.MatchCase);
                    }
                }
            }
        }

        /// <summary>
        /// Every case-sensitive match that is not already bold turns red and bold. Matches are
        /// plain substrings, so an "FG" inside a longer word is marked too.
        /// </summary>
        private void BoldRedText(RichTextBox oTheRtfBox, string sTheTextToApplyStyleTo)
        {
            int iSearchStartingPosition = 0;
            int result;
            result = oTheRtfBox.Find(sTheTextToApplyStyleTo, iSearchStartingPosition, RichTextBoxFinds.MatchCase);
            if (result != -1)
            {
                while (result != -1)
                {
                    if (!oTheRtfBox.SelectionFont.Bold)
                    {
                        oTheRtfBox.SelectionColor = Color.Red;
                        oTheRtfBox.SelectionFont = new Font("Courier New", 9f, FontStyle.Bold);
                    }

                    iSearchStartingPosition = result + Strings.Len(sTheTextToApplyStyleTo);
                    result = oTheRtfBox.Find(sTheTextToApplyStyleTo, iSearchStartingPosition, RichTextBoxFinds.MatchCase);
                }
            }
        }

        /// <summary>
        /// Swaps a control between two captions with matching tooltips: caption 1 becomes caption 2
        /// with tooltip 2, and any other caption becomes caption 1 with tooltip 1. For example,
        /// "Select All" becomes "De-select All".
        /// </summary>
        private void ToggleCmdControl_UpdateTextAndTooltip(Control cmdCtrl, ToolTip totCtrl, string sCmdCtrlTxt1, string sCmdCtrlTxt2, string sTooltipTxt1, string sTooltipTxt2)
        {
            string sToolTipTexttoUse = "";

            if (string.Equals(cmdCtrl.Text.ToString(), sCmdCtrlTxt1))
            {
                cmdCtrl.Text = sCmdCtrlTxt2;
                sToolTipTexttoUse = sTooltipTxt2;
            }
            else
            {
                cmdCtrl.Text = sCmdCtrlTxt1;
                sToolTipTexttoUse = sTooltipTxt1;
            }

            ToolTip1.SetToolTip(cmdCtrl, sToolTipTexttoUse);
        }

        public void ClearErrMsgs()
        {
            lblMsgsToUser.Visible = false;
        }

        /// <summary>
        /// Error and info messages share one label and differ only in colour, red or green. Errors
        /// also copy their text to the tooltip, because the label is capped at 567 by 36 and long
        /// text may be cut off.
        /// </summary>
        public void DisplayErrorLabel(string sErrTxt)
        {
            var lblCurrentctrl = lblMsgsToUser;
            lblCurrentctrl.Text = sErrTxt;
            lblCurrentctrl.ForeColor = Color.Red;
            lblCurrentctrl.Visible = true;
            ToolTip1.SetToolTip(lblMsgsToUser, lblMsgsToUser.Text);
        }

        public void DisplayInfoLabel(string sInfoTxt)
        {
            var lblCurrentctrl = lblMsgsToUser;
            lblCurrentctrl.Text = sInfoTxt;
            lblCurrentctrl.ForeColor = Color.Green;
            lblCurrentctrl.Visible = true;
        }

        /// <summary>
        /// Finds the first row whose ICAO equals the given code, makes the given column's cell
        /// current and scrolls it to the top of the view. With no match the grid is left as it is.
        /// </summary>
        public void SetCurrentCell(string sTheICAO, int iTheClmnIdx)
        {
            bool zRowFound = false;
            int iIdxOfRow = 0;
            foreach (DataGridViewRow r in dgrApts.Rows)
            {
                if (string.Equals(r.Cells["ICAO"].Value.ToString(), sTheICAO))
                {
                    zRowFound = true;
                    break;
                }
                iIdxOfRow += 1;
            }
            if (zRowFound)
            {
                var gridView = dgrApts;
                gridView.CurrentCell = gridView[iTheClmnIdx, iIdxOfRow];
                gridView.FirstDisplayedCell = gridView.CurrentCell;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the AreaName column; returns false when no names are
        /// loaded.
        /// </summary>
        public bool AreaNameContainedInAreasDropDownList_Chk(string sAreaNameToChk)
        {
            if (c_dsEROPSAreaNames is object)
            {
                if ((c_dsEROPSAreaNames.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow r in c_dsEROPSAreaNames.Tables[0].Rows)
                    {
                        if (string.Equals(r["AreaName"].ToString(), sAreaNameToChk))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the column by the code's length: 3 checks IATA and 4 checks ICAO. Any other length
        /// returns true, so callers treat the code as present and add nothing. Offline callers pass
        /// only 4-character codes, so offline tables are never searched by IATA.
        /// </summary>
        public bool AptAlreadyPartOfArea_Chk(string sICAOorIATAValue)
        {
            string sIDCodeTypeToSearchFor;
            int iEntryLength = Strings.Len(sICAOorIATAValue);
            switch (iEntryLength)
            {
                case 3:
                    {
                        sIDCodeTypeToSearchFor = "IATA";
                        break;
                    }
                case 4:
                    {
                        sIDCodeTypeToSearchFor = "ICAO";
                        break;
                    }

                default:
                    {
                        return true;
                    }
            }
            if (c_dsEROPSAreaApts is object)
            {
                if ((c_dsEROPSAreaApts.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow r in c_dsEROPSAreaApts.Tables[0].Rows)
                    {
                        if (string.Equals(r[sIDCodeTypeToSearchFor].ToString(), sICAOorIATAValue))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Appends one row. Cell 0 is the Usable flag; online, the four strings fill cells 1 to 4
        /// in column order, and offline only cell 1 (the ICAO) is set. AcceptChanges marks the row
        /// as unchanged. Nothing happens when no data set exists.
        /// </summary>
        public void AddDataRow(bool boCell0Value, string sCell1Value, string sCell2Value = "", string sCell3Value = "", string sCell4Value = "", bool boOfflineFlag = false)
        {
            if (c_dsEROPSAreaApts is object)
            {
                DataTable oEROPSAreaApts = c_dsEROPSAreaApts.Tables[0];
                DataRow newRow = c_dsEROPSAreaApts.Tables[0].NewRow();
                newRow[0] = boCell0Value;
                if (!boOfflineFlag)
                    newRow[1] = sCell1Value;
                if (!boOfflineFlag)
                    newRow[2] = sCell2Value;
                else // in offline mode just single ICAO col so col idx = 1
                    newRow[1] = sCell1Value;
                if (!boOfflineFlag)
                    newRow[3] = sCell3Value;
                if (!boOfflineFlag)
                    newRow[4] = sCell4Value;
                oEROPSAreaApts.Rows.Add(newRow);
                oEROPSAreaApts.AcceptChanges();
            }
        }

        /// <summary>
        /// Changes the selection record only when the new and the current ICAO are both set and
        /// differ. For example, current EGLL and new KJFK give previous EGLL and current KJFK. An
        /// empty current value is never replaced here. The flag then clears the previous value.
        /// </summary>
        public void UpdateCurrentAptICAO(string sNewCurrentAptICAO, bool boClearValueForPreviousApt = false)
        {
            if (!string.IsNullOrEmpty(sNewCurrentAptICAO) & !string.IsNullOrEmpty(c_sCurrentAptICAO) & !string.Equals(sNewCurrentAptICAO, c_sCurrentAptICAO))
            {
                c_sPreviousAptICAO = c_sCurrentAptICAO;
                c_sCurrentAptICAO = sNewCurrentAptICAO;
            }
            if (boClearValueForPreviousApt)
                c_sPreviousAptICAO = "";
        }

        /// <summary>
        /// Re-sorts after a change. If the grid is sorted by Usable, IATA or Name, that column and
        /// direction are kept. A sort on any other column is replaced by the column of the entered
        /// code type, or ICAO when none is given, in the same direction. An unsorted grid sorts
        /// ascending by the same rule. For example, a grid sorted descending by Name with an IATA
        /// added is sorted descending by Name again.
        /// </summary>
        public void UpdateSortClmn(string sAptCodeTypeEntered = "")
        {
            DataGridViewColumn oSortedCol = dgrApts.SortedColumn;

            if (oSortedCol is object)
            {
                ListSortDirection oSortDirection;
                switch (dgrApts.SortOrder)
                {
                    case SortOrder.Ascending:
                        {
                            oSortDirection = ListSortDirection.Ascending;
                            break;
                        }
                    default:
                        {
                            // Any sort order other than ascending is treated as descending.
                            oSortDirection = ListSortDirection.Descending;
                            break;
                        }
                }
                string sCurAptSortedClmn = oSortedCol.Name;
                switch (sCurAptSortedClmn ?? "")
                {
                    case "Usable":
                    case "IATA":
                    case "Name":
                        {
                            dgrApts.Sort(dgrApts.Columns[oSortedCol.Name], oSortDirection);
                            break;
                        }
                    default:
                        {
                            if (string.IsNullOrEmpty(sAptCodeTypeEntered))
                                dgrApts.Sort(dgrApts.Columns["ICAO"], oSortDirection);
                            else
                                dgrApts.Sort(dgrApts.Columns[sAptCodeTypeEntered], oSortDirection);

                            break;
                        }
                }
            }
            else if (string.IsNullOrEmpty(sAptCodeTypeEntered))
                dgrApts.Sort(dgrApts.Columns["ICAO"], ListSortDirection.Ascending);
            else if (dgrApts is object)
                dgrApts.Sort(dgrApts.Columns[sAptCodeTypeEntered], ListSortDirection.Ascending);
        }

        /// <summary>
        /// Shows the area manager modally with the current area, then reads the hidden label after
        /// it closes. Its designer text means nothing changed. Empty text resets the label and
        /// reloads the areas. Any other text becomes the area to select, and the areas are
        /// reloaded.
        /// </summary>
        public void ShowAptAreasManagerDialog()
        {
            ManageEROPSAreas frmMgrDiaog = new ManageEROPSAreas();
            frmMgrDiaog.ActiveArea = ddlEROPSArea.Text;
            frmMgrDiaog.ShowDialog();

            string sLbl_AreaNameChange = lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text;
            if (string.Equals(sLbl_AreaNameChange, "AreaNameChange_ValueOfAnyLastChange"))
            {
                lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text = "AreaNameChange_ValueOfAnyLastChange";
            }
            else if (string.Equals(sLbl_AreaNameChange, ""))
            {
                lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text = "AreaNameChange_ValueOfAnyLastChange";
                ReloadAreas();
            }
            else
            {
                // a name was specified as current after the dialog was closed
                c_sCurrentAreaName = lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text;
                ReloadAreas();
            }
        }

        public void FocusAndSelect(TextBox oTheTextBox)
        {
            oTheTextBox.Focus();
            oTheTextBox.SelectAll();
        }

        public void ClrOutdatedInfoMsgs()
        {
            lblOutdatedInfoMsg_WX.Visible = false;
            lblOutdatedInfoMsg_NOTAMs.Visible = false;
        }

        /// <summary>
        /// Nothing is written when no airport is checked, and the false result keeps OK from
        /// closing the form.
        /// </summary>
        private bool WriteFileAttempt()
        {
            bool boResult = false;
            string sUsableAlternatesSpecified = GetUsableAlternatesSpecified();
            if (!string.IsNullOrEmpty(sUsableAlternatesSpecified))
            {
                boResult = WriteSpecifiedEROPSAlternatesToFile(sUsableAlternatesSpecified);
            }
            return boResult;
        }

        /// <summary>
        /// True enables and false disables Select All, Apply, OK and Reload WX &amp; NOTAMs
        /// together, following whether the grid has airports.
        /// </summary>
        public void NoApts_DisableCtrls(bool boEnable = false)
        {
            var boCan = boEnable;
            btnSelectAll.Enabled = boCan;
            btnApply.Enabled = boCan;
            btnOK.Enabled = boCan;
            btnRefresh.Enabled = boCan;
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void AboutEROPSAlternatesSpecifierToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAboutDialog();
        }

        public void ShowAboutDialog()
        {
            About frmAbout = new About();
            frmAbout.ShowDialog();
        }

        /// <summary>
        /// Values whose text forms are stored in c_sWebConnStatus; SetUIMode's cases "0", "1" and
        /// "2" correspond to them.
        /// </summary>
        public enum WebConnectionStatus
        {
            Offline = 0,
            ConnectionAttempt = 1,
            Online = 2
        }

        /// <summary>
        /// Chooses which text tab ScrollToAptHdg scrolls.
        /// </summary>
        public enum InfoType
        {
            WX = 0,
            NOTAMs = 1,
            BothWXAndNOTAMs = 2
        }
    }
}
