/*
 * Runs a dialog that lists named areas in a dropdown and the selected area's airports in a grid,
 * reading and writing both through the EROPS alternates web service. Each service call builds a
 * service object, echo-tests it with "test", subscribes a completion handler wrapped by
 * Main.OnUIThread and starts the async call. An exception shows a lost-connection message and
 * exits the application. Loading chains three calls: the area names, then the area's airport ICAO
 * string, then those airports' codes and names. Area inserts, renames and deletes go to the
 * database at once and reload the names. Airport edits stay in a local DataSet until Apply or OK
 * sends the whole list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SelnoTix.Foundation.BeldeZa;

using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;

using System.ComponentModel;
using SelnoTix.Foundation.BeldeZa.EROPSAltsSpecifierServiceReference;
using UsableEROPSAlternatesSpecifier.My;
using UsableEROPSAlternatesSpecifier.My.Resources;

namespace UsableEROPSAlternatesSpecifier
{
    public partial class ManageEROPSAreas : Form
    {
        // User log-in variables
        private IUser c_User;
        private string c_UserName;
        private string c_sPW;
        private string c_sPPSName;

        // Web service result variables
        private string c_sCurrentAreaName;
        private string c_sAptEdit_Value_CellBeginEdit;
        private string c_sAptEdit_Value_CellValidating;
        /// <summary>
        /// These hold the IATA or ICAO code and the name returned by the last successful
        /// add-airport lookup. They are written in that lookup's completion handler and passed
        /// straight to AddDataRow.
        /// </summary>
        private string c_sAptEdit_MatchingIATA_forValidAptFieldEntry;
        private string c_sAptEdit_MatchingICAO_forValidAptFieldEntry;
        private string c_sAptEdit_MatchingName_forValidAptFieldEntry;
        private string c_sValidateCellValue_Result;
        private bool c_boRevertCellChg; // Flag for revert of flights DataGridView cell change occurrence at OK/Apply button press.
        private int c_iClmnIdx_RevertCellChg;
        private int c_iRowIdx_RevertCellChg;
        private string c_sPreChgTxt_RevertCellChg;
        private bool c_boKillRow;
        /// <summary>
        /// Area names as last returned by the service. Its first table is the dropdown's data
        /// source, and it is also the list the duplicate-name check scans.
        /// </summary>
        private DataSet c_dsEROPSAreaNames;
        /// <summary>
        /// Airports of the selected area, bound to the grid through its first table. Additions and
        /// removals change only this DataSet, and DelimitedStringOfAptICAOsForArea turns it into
        /// the string sent on Apply or OK. It stays null until the first airport load or the first
        /// airport addition.
        /// </summary>
        private DataSet c_dsEROPSAreaApts;
        /// <summary>
        /// OK sets this before the airport update is sent. The update completion closes the form
        /// only when this is true and the write succeeded, and a failed write resets it so a later
        /// Apply does not close the form.
        /// </summary>
        private bool c_boCloseForm;
        /// <summary>
        /// True while the dropdown is being bound to a fresh name table, so the
        /// SelectedIndexChanged events raised by that binding do not each start an airport load.
        /// The names completion sets it false when done. The insert, rename and delete completions
        /// set it true again before reloading the names.
        /// </summary>
        private bool c_boInitialLoadOfAreaNames = true;

        // General variables
        public string ActiveArea { get; set; }
        /// <summary>
        /// ICAO of the grid's current airport and of the one that was current before it. RowEnter,
        /// Sorted and the load completion keep these in step, so the selection can follow an
        /// airport across a sort.
        /// </summary>
        private string c_sCurrentAptICAO;
        private string c_sPreviousAptICAO;
        // Code values
        private string c_sIATAFormatErrFeedback = "Invalid entry - IATA code must be 3 characters long and letters only.";
        private string c_sICAOFormatErrFeedback = "Invalid entry - ICAO code must be 4 characters long and letters only.";
        private bool c_boInitialCellBeginEditEvt = true;
        // User message constants
        private string c_sWSConnectionErrMsg = "Could not connect to SELNOTIX Web Service - please check your PPS Control Panel proxy settings";
        /// <summary>
        /// Info text for an area with no airports, info text for an empty area list, and the prompt
        /// shown when Apply or OK find an empty grid.
        /// </summary>
        private string c_sNoAreaAptsFoundMsg = "No airports found for ETOPS area";
        private string c_sNoEROPSAreasFoundMsg = "No ETOPS areas found";
        private string c_sNoAptsToSaveMsg = "No airports to save for selected ETOPS area - use 'Cancel' button if you wish to exit ETOPS area management";
        // DB write result handling variables
        private bool c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted;
        private string c_sNewAreaName_DBChangeAttemptValue = "";
        /// <summary>
        /// Upper bound on grid rows. btnAddApt_ActionOf refuses a new airport once the grid holds
        /// 100 rows, so with 100 rows shown a 101st is turned away before any lookup.
        /// </summary>
        private int c_iMaxAptsPrArea = 100;

        // Startup method
        public ManageEROPSAreas()
        {
            InitializeComponent();
        }

        // Misc public methods

        public void NoAreas_DisableCtrls(bool boEnable = false)
        {
            // The argument sets the state both ways: false (the default) disables area deletion,
            // airport code entry, airport removal, Apply and OK, and true enables them all. The
            // Add Apt, Add Area and Change Name buttons are left to their text boxes' TextChanged
            // handlers.
            btnDeleteArea.Enabled = boEnable;

            txtNewAptIATAorICAO.Enabled = boEnable;
            btnDeleteApt.Enabled = boEnable;
            
            btnApply.Enabled = boEnable;
            btnOK.Enabled = boEnable;
        }

        public void NoApts_DisableCtrls(bool boEnable = false)
        {
            // Same two-way switch for the controls that need at least one airport: removal, Apply
            // and OK. It is called with false when an area has no airports or the last one is
            // removed, and with true once airports are loaded or added.
            btnDeleteApt.Enabled = boEnable;

            btnApply.Enabled = boEnable;
            btnOK.Enabled = boEnable;
        }

        /// <summary>
        /// Gives the grid an empty airport table to add rows to when no area's airports have been
        /// loaded yet. The columns come from Main.CreateDataTable, and ModifyLayoutOfDataGridView,
        /// run right after, looks up IATA, ICAO and Name by name.
        /// </summary>
        public void Initiate_c_dsEROPSAreaApts()
        {
            // Creating a new dataset clears all rows 
            c_dsEROPSAreaApts = new DataSet();
            c_dsEROPSAreaApts.Tables.Add(UsableEROPSAlternatesSpecifier.Main.CreateDataTable(false, false, false));
        }

        private void ManageEROPSAreas_Load(object sender, EventArgs e)
        {
            // The designer makes btnDefault the form's AcceptButton. Zero width hides it but keeps
            // it as the Enter-key target, and btnDefault_Click routes Enter to whichever text box
            // has focus.
            btnDefault.Width = 0;

            // c_User is passed with every service call this form makes.
            c_User = PPS2CBSettings.GetCurrentUser();
            c_UserName = PPS2CBSettings.get_Username(PPS2CBSettings.GetCurrentAccount());
            c_sPW = PPS2CBSettings.get_Password(PPS2CBSettings.GetCurrentAccount());
            c_sPPSName = PPS2CBSettings.get_PPSName(PPS2CBSettings.GetCurrentAccount());
            // Shows the wait cursor and loading label, and DoEvents lets them paint before the
            // service call starts. The airport load completions clear both.
            dgrApts.UseWaitCursor = true;
            lblLoadingData.Visible = true;
            Application.DoEvents();
            asyncGetEROPSAreaNamesFromDB();
        }

        private void ddlEROPSArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClrAllFeedbackMsgsAndFormatting();

            // Skipped while the names are being bound (see c_boInitialLoadOfAreaNames) and when
            // the list is empty. DisplayMember and ValueMember are both AreaName, so SelectedValue
            // here and the Text used by asyncLoadEROPSAreaApts name the same area.
            if (!c_boInitialLoadOfAreaNames && !string.IsNullOrEmpty(ddlEROPSArea.Text))
            {
                c_sCurrentAreaName = Conversions.ToString(ddlEROPSArea.SelectedValue);
                asyncLoadEROPSAreaApts();
            }
        }

        private void dgrApts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            ClrAllFeedbackMsgsAndFormatting();
        }

        private void txtNewAreaName_TextChanged(object sender, EventArgs e)
        {
            ClrAllFeedbackMsgsAndFormatting();

            // Typing a name enables adding and renaming and disables airport removal. Clearing the
            // box reverses this and re-enables removal whether or not the area has airports.
            if (!string.IsNullOrEmpty(txtNewAreaName.Text))
            {
                btnAddNewArea.Enabled = true;
                btnChangeName.Enabled = true;
                btnDeleteApt.Enabled = false;
            }
            else
            {
                btnAddNewArea.Enabled = false;
                btnChangeName.Enabled = false;
                btnDeleteApt.Enabled = true;
            }
        }


        private void txtNewAptIATAorICAO_TextChanged(object sender, EventArgs e)
        {
            // C# binds the == tests, then |, before &&, so this reads as non-empty AND (length 3
            // OR length 4). For example, "LHR" or "EGLL" enables Add Apt, while "EGLLX" or "EG"
            // disables it. Characters are checked only when the button is used.
            if (!string.IsNullOrEmpty(txtNewAptIATAorICAO.Text) && Strings.Len(txtNewAptIATAorICAO.Text) == 3 | Strings.Len(txtNewAptIATAorICAO.Text) == 4)
                btnAddApt.Enabled = true;
            else
                btnAddApt.Enabled = false;
        }

        /// <summary>
        /// Starts the area name load, and oWS_GetEROPSAreaNamesFromDBCompleted does the rest. In
        /// this and every other call of this form, if the echo test returns anything other than
        /// "test", no call is made and the "please wait" message stays on screen.
        /// </summary>
        public void asyncGetEROPSAreaNamesFromDB()
        {
            DisplayInfoLabel("Loading ETOPS area names from database - please wait...");

            var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    if (svc.TestConnect("test")== "test")
                    {
                        svc.Client.GetEROPSAreaNamesFromDBCompleted += Main.OnUIThread<GetEROPSAreaNamesFromDBCompletedEventArgs>(this, oWS_GetEROPSAreaNamesFromDBCompleted);
                        svc.GetEROPSAreaNamesFromDBAsync(false, c_User);
                    }
                }
                catch (Exception)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }           
           }

        public void oWS_GetEROPSAreaNamesFromDBCompleted(object sender, GetEROPSAreaNamesFromDBCompletedEventArgs e)
        {
            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            c_dsEROPSAreaNames = e.Result;
            // A null DataSet ends the application through FailureLoadingEROPSAreas.
            if (c_dsEROPSAreaNames is null || c_dsEROPSAreaNames.Tables[0] is null || c_dsEROPSAreaNames.Tables[0].Rows is null)
            {
                FailureLoadingEROPSAreas();
                return;
            }

            // With no areas the user can only add one, so focus goes to the new-name box and the
            // dependent controls are disabled. After the last area is deleted, the flag is set
            // with an empty value, which clears the SpecifyApts label.
            if (c_dsEROPSAreaNames.Tables[0].Rows.Count == 0)
            {
                DisplayInfoLabel(c_sNoEROPSAreasFoundMsg);
                FocusAndSelect(txtNewAreaName);
                NoAreas_DisableCtrls(false);
                dgrApts.UseWaitCursor = false;


                if (c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted)

                {
                    MyProject.Forms.SpecifyApts.lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text = c_sNewAreaName_DBChangeAttemptValue;
                }

                c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted = false;

                // The empty table is still bound so the dropdown shows no stale names.
                try
                {
                    var areaDropDown = ddlEROPSArea;
                    areaDropDown.DataSource = c_dsEROPSAreaNames.Tables[0];
                    areaDropDown.DisplayMember = "AreaName";
                    areaDropDown.ValueMember = "AreaName";
                }

                catch (Exception)
                {
                    FailureLoadingEROPSAreas();
                }
            }

            else
            {
                bool boEnable = true;
                NoAreas_DisableCtrls(boEnable);

                // Binding the table raises SelectedIndexChanged, which c_boInitialLoadOfAreaNames
                // still mutes. The airport load is started explicitly below instead, once the
                // right area is selected.
                try
                {
                    var areaDropDown = ddlEROPSArea;
                    areaDropDown.DataSource = c_dsEROPSAreaNames.Tables[0];
                    areaDropDown.DisplayMember = "AreaName";
                    areaDropDown.ValueMember = "AreaName";



                    // After a successful insert or rename, the new name is selected if the fresh
                    // list has it. For example, renaming "North" to "South" reselects "South" and
                    // makes it the current area.
                    if (c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted)
                    {
                        c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted = false;

                        MyProject.Forms.SpecifyApts.lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text = c_sNewAreaName_DBChangeAttemptValue;

                        if (!string.IsNullOrEmpty(c_sNewAreaName_DBChangeAttemptValue) && c_dsEROPSAreaNames.Tables[0].Select("AreaName='" + c_sNewAreaName_DBChangeAttemptValue + "'").Length != 0)

                        {
                            areaDropDown.SelectedValue = c_sNewAreaName_DBChangeAttemptValue;
                            c_sCurrentAreaName = c_sNewAreaName_DBChangeAttemptValue;
                        }
                    }
                    else if (!string.IsNullOrEmpty(c_sCurrentAreaName))
                    {
                        // Otherwise the area that was selected before the reload is kept.
                        areaDropDown.SelectedValue = c_sCurrentAreaName;
                    }
                }
                catch (Exception)
                {
                    FailureLoadingEROPSAreas();
                }

                // Loads the airports of whichever area the dropdown now shows.
                asyncLoadEROPSAreaApts();
            }

            // From here on, dropdown changes made by the user load airports through
            // SelectedIndexChanged.
            c_boInitialLoadOfAreaNames = false;

            // A non-empty ActiveArea is applied after the flag is cleared. If it changes the
            // selection, SelectedIndexChanged starts a second airport load for that area.
            if (ActiveArea.Length > 0)
            {
                ddlEROPSArea.Text = ActiveArea;
            }
        }

        public void FailureLoadingEROPSAreas()
        {
            // Used for any failure while binding names. After the message box the whole
            // application exits, not just this form.
            string sErrPromptTXT = "Failure loading ETOPS area names.\r\n" + "Please use 'OK' button to close the PPS ETOPS Alternates Specifier.";

            MessageBox.Show(sErrPromptTXT, "Unexpected Error - PPS ETOPS Alternates Specifier", MessageBoxButtons.OK, MessageBoxIcon.Error);

            Application.Exit();
        }

        /// <summary>
        /// Starts the three-step airport load for the area whose name is the dropdown's current
        /// text.
        /// </summary>
        public void asyncLoadEROPSAreaApts(bool boSetFirstRowAsCurrent = false)
        {
            asyncGetEROPSAreaAptICAOsFromDB(ddlEROPSArea.Text);
        }

        public void asyncGetEROPSAreaAptICAOsFromDB(string sTheArea)

        // Retrieves area airport ICAO codes from database.
        {
            DisplayInfoLabel("Loading ETOPS area airport ICAO codes from database - please wait...");


            var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    // Each call subscribes its handler to the service client's completed event
                    // just before starting, and the result arrives in that handler, not here.
                    if (svc.TestConnect("test") == "test")
                    {
                        svc.Client.GetEROPSAreaAptICAOsFromDBCompleted += Main.OnUIThread<GetEROPSAreaAptICAOsFromDBCompletedEventArgs>(this, oWS_GetEROPSAreaAptICAOsFromDBCompleted);
                        svc.GetEROPSAreaAptICAOsFromDBAsync(sTheArea, c_User);
                    }
                }
                catch (Exception)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        public void oWS_GetEROPSAreaAptICAOsFromDBCompleted(object sender, GetEROPSAreaAptICAOsFromDBCompletedEventArgs e)
        {
            // Take credentials error handling action if such error occurred and act appropriately if not

            Main.CheckForWSUserCredentialsRejectionInfo_Str(e.Result);

            // Load result and trigger load of airport codes and names if call wasn't rejected    

            string EROPSAreaAptICAOsDelimited = e.Result;

            // More than 3 characters means at least one 4-letter ICAO, so "EGLL" (length 4) goes
            // on to the lookup. Strings.Len returns 0 for null, so a null, empty or shorter reply
            // takes the else branch and is treated as an area with no airports.
            if (Strings.Len(EROPSAreaAptICAOsDelimited) > 3)
            {
                asyncLoadAreaAptsCodesAndNames(EROPSAreaAptICAOsDelimited);
            }
            else
            {
                // Clearing the DataSet empties the grid bound to its table. It is null if no
                // airports were ever loaded or added.
                if (c_dsEROPSAreaApts != null)
                {
                    c_dsEROPSAreaApts.Clear();
                }

                NoApts_DisableCtrls(false);
                dgrApts.UseWaitCursor = false;
                lblLoadingData.Visible = false;
                DisplayInfoLabel(c_sNoAreaAptsFoundMsg);
                Application.DoEvents();
            }
        }

        public void asyncLoadAreaAptsCodesAndNames(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts = false)

        // Retrieves area airport codes from database.
        {
            // Same length guard as the caller, so a shorter string returns without any service
            // call.
            if (Strings.Len(sEROPSAreaAptICAOsDelimited) > 3)
            {
                DisplayInfoLabel("Loading area airports from database - please wait...");

                var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
                {
                    try
                    {
                        if (svc.TestConnect("test") == "test")
                        {
                            svc.Client.LoadAreaAptsCodesAndNamesCompleted += Main.OnUIThread<LoadAreaAptsCodesAndNamesCompletedEventArgs>(this, oWS_LoadAreaAptsCodesAndNamesCompleted);
                            // boForm_SpecifyApts is passed to the service unchanged; this form's
                            // own caller leaves it false.
                            svc.LoadAreaAptsCodesAndNamesAsync(sEROPSAreaAptICAOsDelimited, boForm_SpecifyApts, c_User);
                        }
                    }
                    catch (Exception)
                    {
                        Main.MsgConnectionViaInternetLost();
                        Application.Exit();
                    }
                }
            }
        }

        public void oWS_LoadAreaAptsCodesAndNamesCompleted(object sender, LoadAreaAptsCodesAndNamesCompletedEventArgs e)
        {
            // Take credentials error handling action if such error occurred and act appropriately if not

            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            // Load result

            c_dsEROPSAreaApts = e.Result;
            DisplayInfoLabel("Airports for area were loaded.");
            // Binding replaces the previous area's table, so the sort and the column layout are
            // applied again after each bind.
            dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
            UpdateSortClmn();
            ModifyLayoutOfDataGridView();
            dgrApts.UseWaitCursor = false;
            lblLoadingData.Visible = false;
            Application.DoEvents();
            string theICAOclmnIdxStr = dgrApts.Columns[0].Name.ToString();

            // Seeds the current airport only once. After that, RowEnter and Sorted keep it up to
            // date, because UpdateCurrentAptICAO never sets a value while c_sCurrentAptICAO is
            // empty.
            if (string.IsNullOrEmpty(c_sCurrentAptICAO))
            {

                if (dgrApts.CurrentCell != null)

                {
                    c_sCurrentAptICAO = Conversions.ToString(dgrApts.CurrentRow.Cells["ICAO"].Value);
                }
            }

            NoApts_DisableCtrls(true);
        }

        public void asyncInsertAreaNameInDB(string sNewAreaName)
        {
            DisplayInfoLabel("Writing area name to database - please wait...");

            // Recorded before the call so the names reload after a success can select the new
            // name. The flag stays false unless the completion reports success.
            c_sNewAreaName_DBChangeAttemptValue = sNewAreaName;
            c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted = false;

            var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    if (svc.TestConnect("test") == "test")
                    {
                        svc.Client.InsertAreaNameInDBCompleted += Main.OnUIThread<InsertAreaNameInDBCompletedEventArgs>(this, oWS_InsertAreaNameInDBCompleted);
                        svc.InsertAreaNameInDBAsync(sNewAreaName, c_User);
                    }
                }

                catch (Exception)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        public void oWS_InsertAreaNameInDBCompleted(object sender, InsertAreaNameInDBCompletedEventArgs e)
        {
            // Take credentials error handling action if such error occurred and act appropriately if not

            Main.CheckForWSUserCredentialsRejectionInfo_Int(e.Result);

            int iOperationResult = e.Result;

            // Only a result of exactly 1 counts as success here, whereas rename and delete accept
            // any positive count.
            if (iOperationResult == 1)
            {
                txtNewAreaName.Text = "";
                DisplayInfoLabel("Area name added to database.");
                c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted = true;
                // Re-arms the mute flag before the dropdown is rebound to the reloaded names.
                c_boInitialLoadOfAreaNames = true;
                asyncGetEROPSAreaNamesFromDB();
            }
            else
            {
                DisplayErrorLabel("Could not write new area name to database (SQL return value='" + e.Result.ToString() + "')");
            }
        }

        public void asyncUpdateAreaNameInDB(string sOldAreaName, string sNewAreaName)
        {
            DisplayInfoLabel("Updating area name in database - please wait...");
            c_sNewAreaName_DBChangeAttemptValue = sNewAreaName;
            c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted = false;

            var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    if (svc.TestConnect("test") == "test")
                    {
                        svc.Client.UpdateAreaNameInDBCompleted += Main.OnUIThread<UpdateAreaNameInDBCompletedEventArgs>(this, oWS_UpdateAreaNameInDBCompleted);
                        svc.UpdateAreaNameInDBAsync(sOldAreaName, sNewAreaName, c_User);
                    }
                }

                catch (Exception)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        public void oWS_UpdateAreaNameInDBCompleted(object sender, UpdateAreaNameInDBCompletedEventArgs e)
        {
            int iOperationResult = Conversions.ToInteger(e.Result);

            // Take credentials error handling action if such error occurred and act appropriately if not
            Main.CheckForWSUserCredentialsRejectionInfo_Int(iOperationResult);

            // Zero and negative results fall to the two error branches below, and neither reloads
            // the names.
            if (iOperationResult > 0)
            {
                // Operation successful
                txtNewAreaName.Text = "";
                DisplayInfoLabel("Area name updated in database.");
                c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted = true;
                c_boInitialLoadOfAreaNames = true;
                asyncGetEROPSAreaNamesFromDB();
            }
            else if (iOperationResult == 0)
            {
                // Area name not found (i.e. no row has been updated)
                DisplayErrorLabel("Area name not found in database (possibly deleted by other user)");
            }
            else
            {
                DisplayErrorLabel("Could not change area name in database");
            }
        }

        public void asyncDeleteAreaNameInDB(string sAreaName)
        {
            DisplayInfoLabel("Deleting area name from database - please wait...");

            var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    if (svc.TestConnect("test") == "test")
                    {
                        svc.Client.DeleteAreaNameInDBCompleted += Main.OnUIThread<DeleteAreaNameInDBCompletedEventArgs>(this, oWS_DeleteAreaNameInDBCompleted);
                        svc.DeleteAreaNameInDBAsync(sAreaName, c_User);
                    }
                }
                catch (Exception)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        public void oWS_DeleteAreaNameInDBCompleted(object sender, DeleteAreaNameInDBCompletedEventArgs e)
        {
            // Take credentials error handling action if such error occurred and act appropriately if not
            Main.CheckForWSUserCredentialsRejectionInfo_Int(e.Result);

            int iOperationResult = e.Result;

            if (iOperationResult > 0)
            {
                DisplayInfoLabel("Area name deleted from database.");

                if (c_dsEROPSAreaApts != null)
                {
                    c_dsEROPSAreaApts.Clear();
                }

                // The deleted area's airports leave the grid at once. The empty value with the
                // flag set makes the names completion clear the SpecifyApts label and select no
                // particular name, so the dropdown stays on whatever the binding selects.
                NoApts_DisableCtrls(false);
                c_sNewAreaName_DBChangeAttemptValue = "";
                c_boNewAreaName_DBChangeAttemptSuccessfullyCompleted = true;
                c_boInitialLoadOfAreaNames = true;
                asyncGetEROPSAreaNamesFromDB();
            }
            else if (iOperationResult == 0)
            {
                DisplayErrorLabel("Area name not found in database (possibly deleted by other user)");
            }
            else
            {
                DisplayErrorLabel("Could not delete area name in database");
            }
        }

        public void asyncUpdateAreaAptsInDB(string sAptICAOsDelimited)
        {
            // The area is read from the dropdown when the save starts. The whole list from the
            // grid is sent, not just the changes since the last load.
            string sTheAreaName = Conversions.ToString(ddlEROPSArea.SelectedValue);
            DisplayInfoLabel("Updating area name airports in database - please wait...");

            var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    if (svc.TestConnect("test") == "test")
                    {
                        svc.Client.UpdateAreaNameAptsInDBCompleted += Main.OnUIThread<UpdateAreaNameAptsInDBCompletedEventArgs>(this, oWS_UpdateAreaNameAptsInDBCompleted);
                        svc.UpdateAreaNameAptsInDBAsync(sTheAreaName, sAptICAOsDelimited, c_User);
                    }
                }
                catch (Exception)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        public void oWS_UpdateAreaNameAptsInDBCompleted(object sender, UpdateAreaNameAptsInDBCompletedEventArgs e)
        {
            // Take credentials error handling action if such error occurred and act appropriately if not

            Main.CheckForWSUserCredentialsRejectionInfo_Int(e.Result);

            int iOperationResult = e.Result;

            // Any result of 0 or more is success. The SpecifyApts label receives the last area
            // name inserted or renamed in this session, or "" if there was none or after a delete.
            if (iOperationResult > -1)
            {
                MyProject.Forms.SpecifyApts.lblManageEROPSAreas_AreaNameChange_ValueOfAnyLastChange.Text = c_sNewAreaName_DBChangeAttemptValue;

                // Apply leaves the form open with a message. OK, which set c_boCloseForm, closes
                // it only here, after the write succeeded.
                if (!c_boCloseForm)
                {
                    DisplayInfoLabel("Airports for area were updated in database.");
                    c_boCloseForm = false;
                }
                else
                {
                    Close();
                }
            }
            else
            {
                DisplayErrorLabel("Could not update area name airports in database (SQL return value='" + e.Result.ToString() + "')");
                c_boCloseForm = false;
            }
        }

        public void asyncAptCodeValidationAndLookup_btnAddApt_ActionOf(string sAptICAOorIATA)
        {
            // Server-side check of a code that has already passed the local length, duplicate and
            // character checks in btnAddApt_ActionOf.
            DisplayInfoLabel("Validating airport code - please wait...");

            var svc = WebServiceFactoryFacade.GetEROPSAltsSpecifierService(); // left open: closing it at once (Mono) would cut off the async call below
            {
                try
                {
                    if (svc.TestConnect("test") == "test")
                    {
                        svc.Client.AptCodeValidationAndLookupCompleted += Main.OnUIThread<AptCodeValidationAndLookupCompletedEventArgs>(this, oWS_AptCodeValidationAndLookupCompleted_btnAddApt_ActionOf);
                        svc.AptCodeValidationAndLookupAsync(sAptICAOorIATA, c_User);
                    }
                }
                catch (Exception)
                {
                    Main.MsgConnectionViaInternetLost();
                    Application.Exit();
                }
            }
        }

        public void oWS_AptCodeValidationAndLookupCompleted_btnAddApt_ActionOf(object sender, AptCodeValidationAndLookupCompletedEventArgs e)
        {
            // Take credentials error handling action if such error occurred and act appropriately if not
            Main.CheckForWSUserCredentialsRejectionInfo_DS(e.Result);

            // Assign result

            DataSet dsValidAptsTable = e.Result;

            // Add airport is no airport already added (error can only happen if Apt DataSet hasn't been initiate - as first rows can't be added)
            if (c_dsEROPSAreaApts is null)
            {
                Initiate_c_dsEROPSAreaApts();
                // Bound here so the added row shows in the grid even when no area's airports had
                // been loaded before.
                dgrApts.DataSource = c_dsEROPSAreaApts.Tables[0];
                ModifyLayoutOfDataGridView();
            }

            // Display table contents to user

            DisplayInfoLabel("");
            // A null DataSet means the lookup itself failed, and focus returns to the code box
            // with its text selected for retyping.
            if (dsValidAptsTable is null)
            {
                Main.MsgWSValidationOfCodeForAptToAddFailed();
                FocusAndSelect(txtNewAptIATAorICAO);
            }
            else if (dsValidAptsTable.Tables.Count > 0)
            {
                DataTable tblValidatedEROPSArea = dsValidAptsTable.Tables[0];

                if (tblValidatedEROPSArea.Rows != null)
                {
                    int iRowsCount = tblValidatedEROPSArea.Rows.Count;

                    // One row means no match. Its first cell names which code type failed, "ICAO
                    // code" or "IATA code", and that picks the message; any other value gets the
                    // generic failure message.
                    if (iRowsCount == 1)
                    {
                        string sMtchTypeThatFailedValidation = tblValidatedEROPSArea.Rows[0][0].ToString() ?? "";

                        switch (sMtchTypeThatFailedValidation ?? "")
                        {
                            case "ICAO code":
                                {
                                    Main.MsgWSUnrecognizedICAOCode();

                                    break;
                                }

                            case "IATA code":
                                {
                                    Main.MsgWSUnrecognizedIATACode();

                                    break;
                                }

                            default:
                                {
                                    Main.MsgWSValidationOfCodeForAptToAddFailed();

                                    break;
                                }
                        }

                        FocusAndSelect(txtNewAptIATAorICAO);
                    }
                    else if (iRowsCount == 2)
                    {
                        // Two rows mean a match. Row 0 holds the airport's IATA, ICAO and Name,
                        // and the first cell of row 1 says which code type matched, which decides
                        // the column used for the duplicate check. Any other match type in that
                        // cell adds nothing and shows no message.
                        string sAptICAO = "";

                        string sMtchTypeThatPassedValidation = tblValidatedEROPSArea.Rows[1][0].ToString() ?? "";

                        switch (sMtchTypeThatPassedValidation ?? "")
                        {
                            case "ICAO code":
                                {
                                    sAptICAO = Conversions.ToString(tblValidatedEROPSArea.Rows[0]["ICAO"]);
                                    c_sAptEdit_MatchingIATA_forValidAptFieldEntry = Conversions.ToString(tblValidatedEROPSArea.Rows[0]["IATA"]);
                                    c_sAptEdit_MatchingName_forValidAptFieldEntry = Conversions.ToString(tblValidatedEROPSArea.Rows[0]["Name"]);

                                    // Checked again with the ICAO returned by the service.
                                    // AddDataRow takes IATA, ICAO and Name in that order.
                                    if (!AptAlreadyPartOfArea_Chk(sAptICAO))
                                    {
                                        AddDataRow(c_sAptEdit_MatchingIATA_forValidAptFieldEntry, sAptICAO, c_sAptEdit_MatchingName_forValidAptFieldEntry);
                                        txtNewAptIATAorICAO.Text = "";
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
                                    // Here the variable is reused to hold the matched IATA code.
                                    // AptAlreadyPartOfArea_Chk compares it against the IATA column
                                    // because it has 3 characters.
                                    sMtchTypeThatPassedValidation = Conversions.ToString(tblValidatedEROPSArea.Rows[0]["IATA"]);
                                    c_sAptEdit_MatchingICAO_forValidAptFieldEntry = Conversions.ToString(tblValidatedEROPSArea.Rows[0]["ICAO"]);
                                    c_sAptEdit_MatchingName_forValidAptFieldEntry = Conversions.ToString(tblValidatedEROPSArea.Rows[0]["Name"]);

                                    if (!AptAlreadyPartOfArea_Chk(sMtchTypeThatPassedValidation))
                                    {
                                        AddDataRow(sMtchTypeThatPassedValidation, c_sAptEdit_MatchingICAO_forValidAptFieldEntry, c_sAptEdit_MatchingName_forValidAptFieldEntry);
                                        txtNewAptIATAorICAO.Text = "";
                                        NoApts_DisableCtrls(true);
                                    }

                                    else
                                    {
                                        FocusAndSelect(txtNewAptIATAorICAO);
                                    }

                                    break;
                                }
                        }
                    }
                    else
                    {
                        // Any other row count is treated as a failed lookup.
                        Main.MsgWSValidationOfCodeForAptToAddFailed();
                        FocusAndSelect(txtNewAptIATAorICAO);
                    }
                }
                else
                {
                    Main.MsgWSValidationOfCodeForAptToAddFailed();
                    FocusAndSelect(txtNewAptIATAorICAO);
                }
            }
            else
            {
                Main.MsgWSValidationOfCodeForAptToAddFailed();
                FocusAndSelect(txtNewAptIATAorICAO);
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Enter is routed by focus: in the new-area box it adds the area, in the airport-code
            // box it adds the airport, and elsewhere it does nothing.
            if (txtNewAreaName.Focused)
            {
                btnAddNewArea_ActionOf();
            }

            if (txtNewAptIATAorICAO.Focused)
            {
                btnAddApt_ActionOf();
            }
        }

        private void btnAddNewArea_Click(object sender, EventArgs e)
        {
            btnAddNewArea_ActionOf();
        }

        public void btnAddNewArea_ActionOf()
        {
            // An area is added only when the text is non-empty, uses allowed characters and is not
            // already listed, ignoring case. Each failure colours the label or text red and
            // refocuses the box.
            if (!string.IsNullOrEmpty(txtNewAreaName.Text))
            {
                if (ValidateTextBoxEntry(txtNewAreaName))
                {
                    // Compared only with the names loaded at the last refresh, so "pacific" is
                    // refused when "PACIFIC" is listed.
                    if (!AreaNameContainedInAreasDropDownList_Chk(txtNewAreaName.Text))
                        asyncInsertAreaNameInDB(txtNewAreaName.Text);
                    else
                    {
                        DisplayErrorLabel("The name entered as new name already exists");
                        lblNewAreaName.ForeColor = Color.Red;
                        FocusAndSelect(txtNewAreaName);
                    }
                }
                else
                    txtNewAreaName_DisplayInvalidationInfo();
            }
            else
            {
                DisplayErrorLabel("Please enter new airport name before using 'Add Apt' button");
                lblNewAreaName.ForeColor = Color.Red;
                FocusAndSelect(txtNewAreaName);
            }
        }

        private void btnChangeName_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtNewAreaName.Text))
            {
                // UCase makes the comparison ignore case, so "atlantic" typed for a selected
                // "ATLANTIC" is refused.
                if (Strings.UCase(txtNewAreaName.Text) == Strings.UCase(ddlEROPSArea.Text) )
                {
                    // User has tried to rename current name to current name (actually to just another variant of the same area name)            
                    DisplayErrorLabel("Please enter a new name different from current name");
                    lblNewAreaName.ForeColor = Color.Red;
                    FocusAndSelect(txtNewAreaName);

                    return;
                }

                // Character validation and then user confirmation both come before the call. The
                // old name sent is the dropdown text.
                if (ValidateTextBoxEntry(txtNewAreaName))
                {
                    // Confirm with user before updating area name
                    if (MessageBox.Show("Confirm name change for selected area?", "Confirm Area Name Change", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }

                    asyncUpdateAreaNameInDB(ddlEROPSArea.Text, txtNewAreaName.Text);
                }
                else
                    txtNewAreaName_DisplayInvalidationInfo();
            }
            else
            {
                DisplayErrorLabel("Please enter new area name before using 'Change Name' button");
                lblNewAreaName.ForeColor = Color.Red;
                txtNewAreaName.Focus();
            }
        }

        private void btnDeleteArea_Click(object sender, EventArgs e)
        {
            // Confirm with user before deleting area name        
            if (MessageBox.Show("Confirm deletion of the selected ETOPS area '" + ddlEROPSArea.SelectedValue + "' ?", "Confirm ETOPS Area Deletion", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // The area is identified by the dropdown text, which equals its value since both
            // members are AreaName. On success the completion clears the grid and reloads the
            // names.
            asyncDeleteAreaNameInDB(ddlEROPSArea.Text);
        }

        private void btnAddApt_Click(object sender, EventArgs e)
        {
            btnAddApt_ActionOf();
        }

        public void btnAddApt_ActionOf()
        {
            // Checks run cheapest first: the row limit, an area being selected, the code length, a
            // local duplicate, the allowed characters, and only then the service lookup.
            if (dgrApts.Rows.Count >= c_iMaxAptsPrArea)
            {
                MessageBox.Show("Max " + c_iMaxAptsPrArea.ToString() + " airports can be added per ETOPS area.", "Max Number of Airports Per ETOPS Area Exceeded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Blocks adding when the dropdown's selected value compares equal to an empty string,
            // and points the user to the new-area box.
            if (Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(ddlEROPSArea.SelectedValue, "", false)))
            {
                MessageBox.Show("Please first add an ETOPS area to add the airport to.", "No ETOPS Area", MessageBoxButtons.OK, MessageBoxIcon.Information);
                FocusAndSelect(txtNewAreaName);

                return;
            }

            // Upper-cased once here, so both the duplicate check and the service receive "EGLL"
            // when "egll" is typed.
            string sAptIATAorICAO = Strings.UCase(txtNewAptIATAorICAO.Text);

            if (!string.IsNullOrEmpty(sAptIATAorICAO) && (Strings.Len(sAptIATAorICAO) == 3 | Strings.Len(sAptIATAorICAO) == 4))
            {
                // Searches the IATA column for 3 characters and the ICAO column for 4, ignoring
                // case.
                if (AptAlreadyPartOfArea_Chk(sAptIATAorICAO))
                {
                    // User has tried to add an airport already included in the area
                    MessageBox.Show("The area already contains the airport.", "Area Already Contains Airport", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A true result lets the code go to the service. False shows a message chosen
                    // by length: 3 for IATA, 4 for ICAO.
                    if (Main.CheckForInvalidAptCodeChars(sAptIATAorICAO))
                    {
                        asyncAptCodeValidationAndLookup_btnAddApt_ActionOf(sAptIATAorICAO);
                    }
                    else
                    {
                        switch (Strings.Len(sAptIATAorICAO))
                        {
                            case 3:
                                {
                                    MessageBox.Show(UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_IATA_CODE_CHARS, UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_IATA_CODE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    break;
                                }

                            case 4:
                                {
                                    MessageBox.Show(UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_ICAO_CODE_CHARS, UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_ICAO_CODE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    break;
                                }

                            default:
                                {
                                    MessageBox.Show(UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_IATA_OR_ICAO_CODE_CHARS, UsableEROPSAlternatesSpecifier.My.Resources.Resources.ADD_AIRPORT_INVALID_IATA_OR_ICAO_CODE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;

                                }
                        }

                        FocusAndSelect(txtNewAptIATAorICAO);
                    }
                }
            }
            else
            {
                // Strings.Replace removes the access-key ampersand, so "A&dd Apt" appears as "Add
                // Apt" in the message.
                MessageBox.Show("Please enter valid IATA or ICAO code for the new airport before pressing Enter or using the '" + Strings.Replace(btnAddApt.Text, "&", "", 1, -1, CompareMethod.Binary) + "' button.", "No IATA or ICAO Code Specified for Airport To Add", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtNewAptIATAorICAO.Select();
            }
        }

        private void btnDeleteApt_Click(object sender, EventArgs e)
        {
            // Removal changes only the local table. The database is updated on the next Apply or
            // OK, and Cancel discards the change.
            if (dgrApts.CurrentRow is null)
            {
                return;
            }

            // Confirm with user before removing airport
            if (MessageBox.Show("Confirm removal of the selected airport '" + dgrApts.CurrentRow.Cells["Name"].Value + "' ?", "Confirm Airport Removal From ETOPS Area", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // Find rows to delete in airport list DataTable
            DataRow[] rowsToDelete = null;

            try
            {
                // Finds the table row behind the grid's current row by its ICAO value, since the
                // grid may be sorted differently from the table. Any failure leaves rowsToDelete
                // null and nothing is removed.
                rowsToDelete = c_dsEROPSAreaApts.Tables[0].Select("ICAO='" + dgrApts.CurrentRow.Cells["ICAO"].Value + "'");
            }
            catch (Exception)
            {
                // Just fail silently if code in Try block fails
            }

            // Delete row in the Apt table that holds the current selected row

            if (rowsToDelete != null && rowsToDelete.Length == 1)

            {
                // Rows.Remove detaches the row instead of marking it Deleted, so
                // DelimitedStringOfAptICAOsForArea no longer sees it at all.
                DataRow RowToDelete = (DataRow)rowsToDelete.GetValue(0);

                // Delete row from the airport list DataTable
                c_dsEROPSAreaApts.Tables[0].Rows.Remove(RowToDelete);

                // Clear form list DataGridView if last row has been deleted

                if (c_dsEROPSAreaApts.Tables[0].Rows.Count == 0)
                {
                    NoApts_DisableCtrls(false);
                }
            }
        }

        /// <summary>
        /// Closes without sending anything, so airport additions and removals made since the last
        /// Apply are not written.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // An empty grid is never sent, so an area cannot be saved with zero airports from this
            // form.
            if (dgrApts.Rows.Count == 0)
            {
                MessageBox.Show(c_sNoAptsToSaveMsg, "No Airports To Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                asyncUpdateAreaAptsInDB(DelimitedStringOfAptICAOsForArea());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dgrApts.Rows.Count == 0)
            {
                MessageBox.Show(c_sNoAptsToSaveMsg, "No Airports To Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Set before the async save so the completion handler knows to close the form once
                // the write succeeds.
                c_boCloseForm = true;
                asyncUpdateAreaAptsInDB(DelimitedStringOfAptICAOsForArea());
            }
        }

        private void dgrApts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Each row entered becomes the current airport, and the former one is kept as previous
            // for dgrApts_Sorted.
            UpdateCurrentAptICAO(Conversions.ToString(dgrApts["ICAO", e.RowIndex].Value));
        }

        /// <summary>
        /// Example: with EGLL current, suppose entering rows during a sort leaves KJFK current and
        /// EGLL previous. The call below then swaps them back to EGLL current and clears previous,
        /// and SetCurrentCell selects EGLL's new row in the same column.
        /// </summary>
        private void dgrApts_Sorted(object sender, EventArgs e)
        {
            // Current airport was only known through the pre-sorting selected row - so the (previous) value is used to update on sorting

            UpdateCurrentAptICAO(c_sPreviousAptICAO, true);

            // Set to current cell to the new locarion for the current airport after the sorting

            if (dgrApts.CurrentCell != null)
            {
                SetCurrentCell(c_sCurrentAptICAO, dgrApts.CurrentCell.ColumnIndex);
            }
        }

        private void dgrApts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewColumn OldColumn = dgrApts.SortedColumn;

            ListSortDirection Direction;

            // An ascending order stays ascending, and Descending or None gives descending. The
            // clicked column is then sorted in that direction.
            if (dgrApts.SortOrder == SortOrder.Ascending)
            {
                Direction = ListSortDirection.Ascending;
            }
            else
            {
                Direction = ListSortDirection.Descending;
            }

            dgrApts.Sort(dgrApts.Columns[e.ColumnIndex], Direction);

        }

        // Other subs and functions

        private void ModifyLayoutOfDataGridView()
        {
            // The three columns must exist under these names in the bound table. Widths 65 + 65 +
            // 262 = 392, plus the 25-pixel row headers, make 417 of the grid's 436 pixels. All
            // three are read-only, so airports change only through Add Apt and Remove Apt.
            var iataColumn = dgrApts.Columns["IATA"];
            iataColumn.Width = 65;
            iataColumn.Resizable = DataGridViewTriState.False;
            iataColumn.ReadOnly = true;
            var icaoColumn = dgrApts.Columns["ICAO"];
            icaoColumn.Width = 65;
            icaoColumn.Resizable = DataGridViewTriState.False;
            icaoColumn.ReadOnly = true;
            var nameColumn = dgrApts.Columns["Name"];
            nameColumn.Width = 262;
            nameColumn.Resizable = DataGridViewTriState.False;
            nameColumn.ReadOnly = true;
        }

        public void ClrAllFeedbackMsgsAndFormatting()
        {
            // Color.Empty returns both colours to their defaults after an error turned them red.
            // The message label is hidden, not cleared.
            txtNewAreaName.ForeColor = Color.Empty;
            lblNewAreaName.ForeColor = Color.Empty;
            lblMsgsToUser.Visible = false;
        }

        /// <summary>
        /// Both message methods share lblMsgsToUser, so each message replaces the last. Red marks
        /// errors, and green marks progress or results.
        /// </summary>
        public void DisplayErrorLabel(string sErrTxt)
        {
            var msgLabel = lblMsgsToUser;
            msgLabel.Text = sErrTxt;
            msgLabel.ForeColor = Color.Red;
            msgLabel.Visible = true;
        }

        public void DisplayInfoLabel(string sInfoTxt)
        {
            var msgLabel = lblMsgsToUser;
            msgLabel.Text = sInfoTxt;
            msgLabel.ForeColor = Color.Green;
            msgLabel.Visible = true;
        }

        public bool AreaNameContainedInAreasDropDownList_Chk(string sAreaNameToChk)
        {
            // Returns false when no names are loaded. The comparison ignores case through UCase,
            // matching the rename check.
            if (c_dsEROPSAreaNames != null && c_dsEROPSAreaNames.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in c_dsEROPSAreaNames.Tables[0].Rows)
                {
                    if (Strings.UCase(dr["AreaName"].ToString() ?? "") == Strings.UCase(sAreaNameToChk) )
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void AddDataRow(string sCell0Value, string sCell1Value, string sCell2Value)
        {
            // Values go in by column position, so callers pass IATA, ICAO and Name in the table's
            // column order. AcceptChanges marks the new row Unchanged. Nothing happens while the
            // DataSet is null.
            if (c_dsEROPSAreaApts != null)
            {
                DataRow dr;
                DataTable dt = c_dsEROPSAreaApts.Tables[0];
                dr = dt.NewRow();
                dr[0] = sCell0Value;
                dr[1] = sCell1Value;
                dr[2] = sCell2Value;

                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }
        }

        public void txtNewAreaName_DisplayInvalidationInfo()
        {
            // Turns the text red, selects it and shows the allowed character set in the shared
            // message label.
            var areaNameBox = txtNewAreaName;
            areaNameBox.ForeColor = Color.Red;
            areaNameBox.Focus();
            areaNameBox.SelectAll();

            var msgLabel = lblMsgsToUser;
            msgLabel.Text = "Please use valid area name characters: A-Z, a-z, 0-9, -, _ and space";
            msgLabel.ForeColor = Color.Red;
            msgLabel.Visible = true;
        }

        public bool ValidateTextBoxEntry(TextBox oTheTextBox)
        {
            // Upper-cases first, so a-z are accepted as A-Z, then requires every character to be
            // A-Z, 0-9, space, dash or underscore. "North-Atlantic_2" passes, while "Área" fails
            // because the upper-cased Á lies outside A-Z. An empty text passes, since All is true
            // for no characters, so callers check for empty first.
            char asciiA = "A".ToCharArray().First();
            char asciiZ = "Z".ToCharArray().First();
            char ascii0 = "0".ToCharArray().First();
            char ascii9 = "9".ToCharArray().First();
            char asciiSpace = " ".ToCharArray().First();
            char asciiDash = "-".ToCharArray().First();
            char asciiUnderscore = "_".ToCharArray().First();
            return oTheTextBox.Text.ToUpperInvariant().All(character => character >= asciiA && character <= asciiZ || character >= ascii0 && character <= ascii9 || character == asciiSpace || character == asciiDash || character == asciiUnderscore);
        }

        public bool AptAlreadyPartOfArea_Chk(string sICAOorIATAValue)
        {
            string sMatchingFieldName;
            // Code length picks the column: 3 searches IATA and 4 searches ICAO. Any other length
            // returns true, so the code counts as already present and is never added. Matching
            // ignores case, and with no DataSet or no rows the answer is false.
            int ICAOorIATAcodeLen = Strings.Len(sICAOorIATAValue);

            switch (ICAOorIATAcodeLen)
            {
                case 3:
                    {
                        sMatchingFieldName = "IATA";

                        break;
                    }

                case 4:
                    {
                        sMatchingFieldName = "ICAO";

                        break;
                    }

                default:
                    {
                        return true;
                    }
            }

            if (c_dsEROPSAreaApts != null && c_dsEROPSAreaApts.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in c_dsEROPSAreaApts.Tables[0].Rows)
                {
                    if (Strings.UCase(dr[sMatchingFieldName].ToString() ?? "") == Strings.UCase(sICAOorIATAValue) )

                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public string DelimitedStringOfAptICAOsForArea()
        {
            string AptICAO = "";
            var AptICAOs = new System.Text.StringBuilder();
            bool IsFirstApt = true;

            // Joins the ICAO of every row not marked Deleted with ">" and no trailing separator,
            // so rows EGLL and KJFK give "EGLL>KJFK". Expects c_dsEROPSAreaApts to be set; Apply
            // and OK call this only when the grid has rows.
            foreach (DataRow dr in c_dsEROPSAreaApts.Tables[0].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (!IsFirstApt)
                    {
                        AptICAOs.Append(">");
                    }
                    else
                    {
                        IsFirstApt = false;
                    }

                    AptICAOs.Append(dr["ICAO"]);
                }
            }

            return AptICAOs.ToString();
        }

        public void FocusAndSelect(TextBox oTheTextBox)
        {
            // Focus then SelectAll, so the next keystrokes replace the old value.
            oTheTextBox.Focus();
            oTheTextBox.SelectAll();
        }

        /// <summary>
        /// With no argument, sorts by ICAO, ascending when no column is sorted yet (Mono's grid keeps
        /// its sorted column when the next area's table is bound).
        /// </summary>
        public void UpdateSortClmn(string sAptCodeTypeEntered = "")
        {
            // With a column already sorted, None gives ascending and either real order gives
            // descending. With no argument the sort moves to ICAO, so a grid left ascending by
            // Name becomes descending by ICAO.
            if (dgrApts.SortedColumn != null)

            {
                ListSortDirection Direction;

                if (dgrApts.SortOrder == SortOrder.None)
                {
                    Direction = ListSortDirection.Ascending;
                }
                else
                {
                    Direction = ListSortDirection.Descending;
                }

                dgrApts.Sort(dgrApts.Columns[string.IsNullOrEmpty(sAptCodeTypeEntered) ? "ICAO" : sAptCodeTypeEntered], Direction);
            }
            else

            {
                if (string.IsNullOrEmpty(sAptCodeTypeEntered))
                {
                    dgrApts.Sort(dgrApts.Columns["ICAO"], ListSortDirection.Ascending);
                }
                else
                {
                    dgrApts.Sort(dgrApts.Columns[sAptCodeTypeEntered], ListSortDirection.Ascending);
                }
            }
        }

        public void SetCurrentCell(string sTheICAO, int iTheClmnIdx)
        {
            // Scans the grid rows in display order and counts up to the first row whose ICAO
            // equals the argument. With no match, the current cell is left as it is.
            bool boMatchingICAOFoundInGrid = false;
            int iRowIdx = 0;

            foreach (DataGridViewRow Row in dgrApts.Rows)
            {
                if ((Row.Cells["ICAO"].Value.ToString() ?? "") == (sTheICAO ?? "") )
                {
                    boMatchingICAOFoundInGrid = true;
                    break;
                }

                iRowIdx = iRowIdx + 1;
            }

            if (boMatchingICAOFoundInGrid)
            {
                dgrApts.CurrentCell = dgrApts[iTheClmnIdx, iRowIdx];
            }
        }

        public void UpdateCurrentAptICAO(string sNewCurrentAptICAO, bool boClearValueForPreviousApt = false)
        {
            // sNewCurrentAptICAO needs to be provided and airport value registered earlier to be able to save previous airport here

            if (!string.IsNullOrEmpty(sNewCurrentAptICAO) && !string.IsNullOrEmpty(c_sCurrentAptICAO) && (sNewCurrentAptICAO ?? "") != (c_sCurrentAptICAO ?? "") )

            {
                // Only a real change of a known airport is recorded. With EGLL current and KJFK
                // new, previous becomes EGLL and current becomes KJFK; a repeated EGLL or an empty
                // value changes nothing.
                c_sPreviousAptICAO = c_sCurrentAptICAO;
                c_sCurrentAptICAO = sNewCurrentAptICAO;
            }

            // Sorted passes true so the swapped-back value is not reused on the next sort.
            if (boClearValueForPreviousApt)
            {
                c_sPreviousAptICAO = "";
            }
        }
    }
}
