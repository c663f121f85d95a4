/*
 * Lets a user send an ATC flight plan text to a validation web service and shows the result. It
 * can then pass points named in certain errors on as VIA or NOT VIA points. Before the form loads,
 * the caller must set the navigation data with SetNAVCycle and must set CurrentUser. StartTest
 * disables input and runs TestRoute on a background worker, which passes data back through the
 * static fields FPLText, Response and FPLValidationSucceeded and fills the error grid on the UI
 * thread through Invoke. When the worker finishes, AfterTestCompleted shows the response, colours
 * it, re-enables input and may close the form in auto-test mode. Selecting certain error rows
 * enables context menu items that parse points from the error text, filter them against the
 * navigation data and raise the static ShowViaNotViaForm event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SelnoTix.Legacy.Connectivity;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Domain.ASInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using static RouteTester.CFMUTestShared;

namespace RouteTester
{
    public partial class WebTestRoute
    {
        public WebTestRoute()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with "VIA" or "NOTVIA" and the filtered point list after the user confirms. The
        /// event is static, so its subscribers receive it from every instance of the form.
        /// </summary>
        public static event ShowViaNotViaFormEventHandler ShowViaNotViaForm;
        public delegate void ShowViaNotViaFormEventHandler(string Type, List<string> Points);

        /// <summary>
        /// These fields are static, so every instance shares them. FPLText carries the text to the
        /// worker thread, Response carries the message back, and FPLValidationSucceeded decides the
        /// colour and whether auto-test closes the form.
        /// </summary>
        public static string FPLText = "";
        public static string Response = "";
        public static bool FPLValidationSucceeded = false;

        /// <summary>
        /// Navigation data used by ExistsNAV and IsAWY. Load refuses to go on while it is null, so
        /// SetNAVCycle must be called before the form is shown.
        /// </summary>
        private INAVDataSet m_NAVCycle;
        private string NetworkstatusOnline = "Network status: Online";
        private string NetworkstatusNotOnline = "Network status: Not online";
        
        /// <summary>
        /// Rows bound to the grid through CFMUTestErrorBindingSource. The list is cleared before
        /// each test and refilled by HandleNMFailedResponse.
        /// </summary>
        private List<CFMUTestError> CFMUErrors = new List<CFMUTestError>();
        /// <summary>
        /// Static text that Initialize copies into the FPL box when the form loads.
        /// </summary>
        public static string TestFPL;

        /// <summary>
        /// IsFormDataValid rejects a null CurrentUser, and TestRoute reads the account name from
        /// it. AutoTest starts a test during Load and lets AfterTestCompleted close the form.
        /// KeepOpenIfValidationFails limits that closing to successful validations.
        /// </summary>
        public IUser CurrentUser = null;
        public bool TestInprogress = false;
        public bool AutoTest = false;
        public bool KeepOpenIfValidationFails = false;

        private void WebTestRoute_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Character code 27 is Escape, so pressing it closes the form. KeyPreview is on,
                // so the form sees the key even while a child control has focus.
                if (Strings.Asc(e.KeyChar) == 27)
                {
                    Close();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        public void SetNAVCycle(INAVDataSet NAVCycle)
        {
            m_NAVCycle = NAVCycle;
        }

        private void NewTestRoute_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Both checks throw into the catch below, which hands the message to ErrorHandler.
                // For a missing user, the Shown handler then closes the form.
                if (m_NAVCycle is null)
                {
                    throw new Exception("The Test Route form must have a NavCycle set before opening it");
                }

                string MessageToUser = string.Empty;
                if (!IsFormDataValid(ref MessageToUser))
                {
                    throw new Exception(MessageToUser);
                }

                SetNetworkAvailable();

                // Later changes in connectivity refresh the status strip through
                // NetworkConnectedChanged.
                My.MyProject.Computer.Network.NetworkAvailabilityChanged += new Microsoft.VisualBasic.Devices.NetworkAvailableEventHandler(NetworkConnectedChanged);

                Initialize();

                // With AutoTest set, the test starts straight from Load and uses the text that
                // Initialize has just copied into the box.
                if (AutoTest)
                {
                    StartTest();
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        private void AMEXSYCHGMsg_Shown(object sender, System.EventArgs e)
        {
            // A validation issue may have been encountered in the Load event which closes the form and causes an exception.
            // In this case, the error is caught by the ErrorHandler object.
            // Setting dialogresult prior to closing prevents the exception from occurring.
            string MessageToUser = "";
            // Repeats the check made in Load. Setting DialogResult before Close makes a modal
            // display return Cancel.
            if (!IsFormDataValid(ref MessageToUser))
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// The only rule at present is that CurrentUser is set. The message goes back through the
        /// ref parameter so the caller can show it or throw it.
        /// </summary>
        private bool IsFormDataValid(ref string MessageToUser)
        {

            if (CurrentUser is null)
            {
                MessageToUser = "Error opening form - CurrentUser is missing.";
                return false;
            }

            return true;
        }

        public void Initialize()
        {
            try
            {
                // Loads TestFPL into the box. Without a connection the user is told, and the form
                // closes, because the test calls a web service.
                txtFPLText.Text = TestFPL;

                if (!Network.IsConnected)
                {
                    Interaction.MsgBox("You cannot test a FPL if your computer is not connected to the internet.", MsgBoxStyle.Critical, "No internet connection available");
                    Close();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void NetworkConnectedChanged(object sender, Microsoft.VisualBasic.Devices.NetworkAvailableEventArgs e)
        {
            try
            {
                SetNetworkAvailable();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Shows the online or offline text and icon in the status strip. Called once during Load
        /// and again on each change in network availability.
        /// </summary>
        private void SetNetworkAvailable()
        {
            try
            {
                if (Network.IsConnected)
                {
                    StatusStripOnline.Text = NetworkstatusOnline;
                    StatusStripOnline.Image = My.Resources.Resources.connect.ToBitmap();
                }
                else
                {
                    StatusStripOnline.Text = NetworkstatusNotOnline;
                    StatusStripOnline.Image = My.Resources.Resources.NoConnect.ToBitmap();
                    StatusStripOnline.Font = new Font(StatusStripOnline.Font, FontStyle.Bold);
                }
            }
            catch
            {
                //Do nothing, since the IsNetworkAvailable method may return an exception on some computers
            }
        }


        /// <summary>
        /// Undoes what StartTest set: input and the button are enabled again, the wait cursor is
        /// removed and TestInprogress is cleared.
        /// </summary>
        private void SetStatusReady()
        {
            try
            {
                txtFPLText.Enabled = true;
                btnTest.Enabled = true;
                ToolStripStatusLabel1.Text = "Ready";
                Cursor = Cursors.Default;
                TestInprogress = false;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        /// <summary>
        /// Empties the shared Response and the response box and resets the box colour, so a new
        /// test never shows the previous outcome.
        /// </summary>
        private void ClearStatus()
        {
            try
            {
                Response = "";
                txtResponse.Text = "";
                txtResponse.BackColor = SystemColors.Control;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        /// <summary>
        /// Runs on the worker thread started by StartTest. Exceptions are reported here through
        /// ErrorHandler.
        /// </summary>
        private void TestRouteBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                TestRoute();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Reads only the static FPLText captured by StartTest, because this runs off the UI
        /// thread. ClearErrors touches the grid, so it goes through Invoke.
        /// </summary>
        private void TestRoute()
        {

            try
            {
                if (!string.IsNullOrEmpty(FPLText))
                {

                    Invoke(new Action(ClearErrors));
                    FPLValidationSucceeded = false;
                    // Sends the account name of CurrentUser and the FPL text to the validation
                    // service. A null result leaves Response empty and the flag false, so the
                    // response box stays uncoloured.
                    var result = WebServiceFactoryFacade.GetFlightPlanValidationService().ValidateViaFPLString(CurrentUser.CurrentAccount.Name, FPLText);
                    if (result is not null)
                    {
                        if (result.IsValid)
                        {
                            // This static flag is reset before each test. AfterTestCompleted
                            // uses it to decide whether to close the form.
                            FPLValidationSucceeded = true;
                            Response = "FPL validation succeeded";
                        }
                        else
                        {
                            // The data source, the grid and the status colour are updated on the
                            // UI thread through Invoke.
                            Invoke(new Action(() => HandleNMFailedResponse(result.IfpsErrors.ToList(), result.InputValidationErrors.ToList())));
                        }
                    }
                }
                else
                {
                    // An empty FPLText is not sent to the service. The catch below reports it as
                    // an error instead.
                    throw new Exception("An error occurred while trying to test the FPL");
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Turns a failed validation result into the Response text and the grid rows, so it must
        /// run on the UI thread. IFPS errors come first: input validation errors are used only when
        /// the IFPS list is null or empty. Each listed error adds a line "Code: Description" under
        /// an "ERRORS:" header.
        /// </summary>
        public void HandleNMFailedResponse(List<IFPSError> IFPSErrors, List<InputValidationError> InputValidationErrors)
        {
            ClearErrors();
            if (IFPSErrors is not null && IFPSErrors.Any())
            {
                FPLValidationSucceeded = false;
                Response = "FPL validation failed" + Constants.vbCrLf;
                Response += "ERRORS:";

                foreach (IFPSError IFPSError in IFPSErrors)
                {
                    // A (R)ROUTE152 code turns the whole result into a success. Response becomes
                    // just that error's description, rows already added are discarded, and the
                    // remaining errors are ignored.
                    if (IFPSError.Code.ToUpper() == "(R)ROUTE152")
                    {
                        FPLValidationSucceeded = true;
                        Response = IFPSError.Description;
                        ClearErrors();
                        break;
                    }
                    else if (!(IFPSError.Code.ToUpper() == "ASNMSERVICEERRORSTACK" | IFPSError.Code.ToUpper() == "ASNMSERVICEERROREXCEPTION"))
                    {
                        // Codes ASNMSERVICEERRORSTACK and ASNMSERVICEERROREXCEPTION are left out
                        // of both the response and the grid, and every other code is listed. For
                        // example, errors A and B give the lines "FPL validation failed",
                        // "ERRORS:", "A: ..." and "B: ...".
                        Response += Constants.vbCrLf + IFPSError.Code + ": " + IFPSError.Description;
                        CFMUErrors.Add(new (IFPSError));
                    }
                }
            }
            else if (InputValidationErrors is not null && InputValidationErrors.Any() == true)
            {
                FPLValidationSucceeded = false;
                Response = "FPL validation failed" + Constants.vbCrLf;
                Response += "ERRORS:";

                foreach (InputValidationError InputValidationError in InputValidationErrors)
                {
                    Response += Constants.vbCrLf + InputValidationError.Code + ": " + InputValidationError.Description;
                    CFMUErrors.Add(new (InputValidationError));
                }
            }

            // Rebinding the list makes the grid show the rows added above. The response box is
            // still empty at this point from ClearStatus, so UpdateStatusText leaves its colour
            // alone; AfterTestCompleted colours it once the text is written.
            CFMUTestErrorBindingSource.DataSource = CFMUErrors;

            UpdateStatusText();
        }


        /// <summary>
        /// Empties the error list, unbinds the grid and calls Refetch so the grid shows no rows.
        /// Called from the worker through Invoke and again inside HandleNMFailedResponse.
        /// </summary>
        private void ClearErrors()
        {
            try
            {
                CFMUErrors.Clear();
                CFMUTestErrorBindingSource.DataSource = null;
                GridEX1.Refetch();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }


        /// <summary>
        /// Raised after DoWork returns, on the UI thread that called RunWorkerAsync, so
        /// AfterTestCompleted can update controls directly.
        /// </summary>
        private void TestRouteBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                AfterTestCompleted();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Shows the outcome: copies the static Response into the box, colours it and restores the
        /// idle state. In auto-test mode the form closes afterwards, unless
        /// KeepOpenIfValidationFails is set and validation failed. For example, with AutoTest and
        /// KeepOpenIfValidationFails both true and a failed test, CloseForm ends false and the form
        /// stays open showing the red response.
        /// </summary>
        public void AfterTestCompleted()
        {
            try
            {

                txtResponse.Text = Response;

                UpdateStatusText();

                SetStatusReady();

                txtFPLText.Focus();

                if (AutoTest)
                {
                    bool CloseForm = true;
                    if (KeepOpenIfValidationFails)
                    {
                        // If the FPL validation succeeded, only then in the "autotest" mode, close the form.
                        CloseForm = FPLValidationSucceeded;
                    }

                    if (CloseForm)
                    {
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        /// <summary>
        /// Colours the response green on success and red on failure, but only when both the FPL box
        /// and the response box hold text. An empty response keeps the neutral Control colour that
        /// ClearStatus set.
        /// </summary>
        private void UpdateStatusText()
        {
            try
            {
                if (!string.IsNullOrEmpty(txtFPLText.Text) && !string.IsNullOrEmpty(txtResponse.Text))
                {
                    if (FPLValidationSucceeded)
                        txtResponse.BackColor = Color.Green;
                    else
                        txtResponse.BackColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        private void btnTest_Click(object sender, System.EventArgs e)
        {
            try
            {
                StartTest();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        /// <summary>
        /// Only text containing "(FPL-" is sent; anything else gets a format message and no test.
        /// Input and the button are disabled before RunWorkerAsync, so a second test cannot start
        /// while the worker is busy. SetStatusReady enables them again.
        /// </summary>
        private void StartTest()
        {
            try
            {
                if (txtFPLText.Text.IndexOf("(FPL-") >= 0)
                {
                    TestInprogress = true;
                    txtFPLText.Enabled = false;
                    btnTest.Enabled = false;

                    // Captured here on the UI thread so that TestRoute can read it on the worker
                    // thread.
                    FPLText = txtFPLText.Text;

                    ClearStatus();

                    Cursor = Cursors.WaitCursor;
                    ToolStripStatusLabel1.Text = "Testing ATC FPL. Please wait...";
                    TestRouteBackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    Interaction.MsgBox("Invalid FPL format", MsgBoxStyle.OkOnly);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }


        /// <summary>
        /// Every error row gets a red background. When the description contains "valid" in any
        /// case, which also matches "invalid", the grid's first drop-down is attached to the column
        /// of cell 1. Because that setting is on the column, it applies to the column for all rows.
        /// </summary>
        private void GridEX1_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            Janus.Windows.GridEX.GridEXFormatStyle style = new Janus.Windows.GridEX.GridEXFormatStyle();
            try
            {
                CFMUTestError oRow = (CFMUTestError)e.Row.DataRow;

                style.BackColor = System.Drawing.Color.Red;
                e.Row.RowStyle = style;

                if (((CFMUTestError)e.Row.DataRow).Description.ToLower().IndexOf("valid") >= 0)
                {
                    e.Row.Cells[1].Column.DropDown = GridEX1.DropDowns[0];
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        /// <summary>
        /// Both menu items are disabled on every selection change. They are enabled again only for
        /// a single row whose Type is "IFPSError": code PROF205 enables the VIA item, PROF204
        /// enables the NOT VIA item, and any other code leaves both off.
        /// </summary>
        private void GridEX1_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {

                DisableAllContentMenus();

                CFMUTestError oCFMUError = GetSelectedCFMUError();
                if (oCFMUError is not null)
                {
                    if (oCFMUError.Type == "IFPSError")
                    {
                        switch ((oCFMUError.Code.ToUpper() ?? ""))
                        {
                            case "PROF205":
                                {
                                    AddPointsToVIAPointsToolStripMenuItem.Enabled = true;
                                    break;
                                }

                            case "PROF204":
                                {
                                    AddPointToNOTVIAPointsToolStripMenuItem.Enabled = true;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Returns the selected error only when exactly one record row is selected and its data
        /// item is a CFMUTestError. Otherwise, or on an exception, it returns null.
        /// </summary>
        private CFMUTestError GetSelectedCFMUError()
        {
            CFMUTestError oCFMUTestError = null;
            try
            {
                // Row must be selected and it must be of type CFMUTestError
                if (GridEX1.SelectedItems.Count == 1 && GridEX1.SelectedItems[0].GetRow().RowType == Janus.Windows.GridEX.RowType.Record && GridEX1.SelectedItems[0] is not null && GridEX1.SelectedItems[0].GetRow() is not null && GridEX1.SelectedItems[0].GetRow().DataRow is CFMUTestError)
                {
                    oCFMUTestError = (CFMUTestError)GridEX1.SelectedItems[0].GetRow().DataRow;
                }

                return oCFMUTestError;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return null;
        }

        private void DisableAllContentMenus()
        {
            try
            {
                AddPointsToVIAPointsToolStripMenuItem.Enabled = false;
                AddPointToNOTVIAPointsToolStripMenuItem.Enabled = false;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void AddPointsToVIAPointsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                AddPointsToVIAPoints();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void AddPointToNOTVIAPointsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                AddPointsToNOTVIAPoints();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Collects points from the selected error and lists them comma-separated in a confirmation
        /// prompt; for example, SADES and KODAP give "SADES, KODAP". On Yes it raises
        /// ShowViaNotViaForm with "VIA". Nothing happens when the description lacks square brackets
        /// or when no points survive the filtering.
        /// </summary>
        private void AddPointsToVIAPoints()
        {
            try
            {
                CFMUTestError oCFMUTestError = GetSelectedCFMUError();

                string sPointList = "";
                if (oCFMUTestError.Description.ToLower().IndexOf("[") >= 0 && oCFMUTestError.Description.ToLower().IndexOf("]") >= 0)
                {
                    List<string> PointList = GetViaNOTViaPointsFromCFMUErrorDescription(oCFMUTestError.Description);

                    if (PointList.Count > 0)
                    {
                        foreach (string Point in PointList)
                        {
                            if (string.IsNullOrEmpty(sPointList))
                            {
                                sPointList = Point;
                            }
                            else
                            {
                                sPointList = sPointList + ", " + Point;
                            }
                        }

                        if (Interaction.MsgBox("Do you want to add the points " + sPointList + " to the VIA points list?", MsgBoxStyle.Question | MsgBoxStyle.YesNo) == MsgBoxResult.No)
                        {
                            return;
                        }

                        ShowViaNotViaForm?.Invoke("VIA", PointList);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Follows the same steps as AddPointsToVIAPoints but raises ShowViaNotViaForm with
        /// "NOTVIA".
        /// </summary>
        private void AddPointsToNOTVIAPoints()
        {
            try
            {
                CFMUTestError oCFMUTestError = GetSelectedCFMUError();

                string sPointList = "";
                if (oCFMUTestError.Description.ToLower().IndexOf("[") >= 0 && oCFMUTestError.Description.ToLower().IndexOf("]") >= 0)
                {
                    List<string> PointList = GetViaNOTViaPointsFromCFMUErrorDescription(oCFMUTestError.Description);

                    if (PointList.Count > 0)
                    {
                        foreach (string Point in PointList)
                        {
                            if (string.IsNullOrEmpty(sPointList))
                            {
                                sPointList = Point;
                            }
                            else
                            {
                                sPointList = sPointList + ", " + Point;
                            }
                        }

                        if (Interaction.MsgBox("Do you want to add the points " + sPointList + " to the NOT VIA points list?", MsgBoxStyle.Question | MsgBoxStyle.YesNo) == MsgBoxResult.No)
                        {
                            return;
                        }

                        ShowViaNotViaForm?.Invoke("NOTVIA", PointList);
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Takes candidate points from the text after the last "] " in the description, not from
        /// inside the brackets. At most three space-separated tokens are used, and tokens longer
        /// than five characters are dropped. DCT, known airways and tokens missing from the
        /// navigation data are then removed.
        /// </summary>
        private List<string> GetViaNOTViaPointsFromCFMUErrorDescription(string CFMUErrorDescription)
        {
            List<string> sPoints = new List<string>();
            List<string> sAWYPoints = new List<string>();
            List<string> sNOTVIAPoints = new List<string>();

            try
            {
                // Message description form is for example:
                // The following SIDs/STARs/Exit Points/Entry Points/VIA already exists in the database [GIS5R FUL PQ GOSIG] and cannot be added

                if (CFMUErrorDescription.ToLower().IndexOf("[") >= 0 & CFMUErrorDescription.ToLower().IndexOf("]") >= 0)
                {
                    // The "] " must come after the first character. The text after the bracket and
                    // its space becomes sPostFix.
                    int iPos = CFMUErrorDescription.LastIndexOf("] ");
                    int iPos2 = 0;
                    if (iPos > 0 && iPos < CFMUErrorDescription.Length)
                    {
                        string sPostFix = CFMUErrorDescription.Substring(iPos + 2);
                        // Looks for the third space so that sPostFix keeps only its first three
                        // tokens. For example, "M684 SADES KODAP XYZ" has spaces at 4, 10 and 16,
                        // so iPos2 ends at 16 and sPostFix becomes "M684 SADES KODAP".
                        for (int x = 1; x <= 3; x++)
                        {
                            // Airway points can be in form: M684 SADES
                            // We need SADES, but not M684
                            iPos2 = sPostFix.IndexOf(" ", iPos2 + 1);
                        }

                        if (iPos2 > 0 && sPostFix.Length > iPos2)
                        {
                            sPostFix = sPostFix.Substring(0, iPos2);
                        }

                        // Takes the first token, the second token and then the remainder, keeping
                        // each only if it has at most five characters. "M684 SADES KODAP" yields
                        // M684, SADES and KODAP.
                        if (sPostFix.IndexOf(" ") > 0)
                        {
                            if (sPostFix.Substring(0, sPostFix.IndexOf(" ")).Length <= 5)
                                sPoints.Add(sPostFix.Substring(0, sPostFix.IndexOf(" ")));
                            sPostFix = sPostFix.Substring(sPostFix.IndexOf(" ") + 1);

                            if (sPostFix.IndexOf(" ") > 0)
                            {
                                if (sPostFix.Substring(0, sPostFix.IndexOf(" ")).Length <= 5)
                                    sPoints.Add(sPostFix.Substring(0, sPostFix.IndexOf(" ")));
                                sPostFix = sPostFix.Substring(sPostFix.IndexOf(" ") + 1);
                            }

                            if (sPostFix.Length <= 5)
                                sPoints.Add(sPostFix);

                            // Must remove tokens that are not NAV points
                            foreach (string p in sPoints)
                            {
                                if (p.ToUpper() == "DCT")
                                {
                                    sAWYPoints.Add(p);
                                }
                                else if (IsAWY(p))
                                {
                                    sAWYPoints.Add(p);
                                }
                            }

                            // Removal happens in separate passes because changing sPoints inside
                            // its own foreach would throw. If M684 is a known airway, the list
                            // becomes SADES and KODAP.
                            foreach (string a in sAWYPoints)
                            {
                                sPoints.Remove(a);
                            }

                            foreach (string p in sPoints)
                            {
                                // Tokens unknown to the navigation data of m_NAVCycle are dropped
                                // too, so only points that exist in that data are offered.
                                if (!ExistsNAV(p))
                                {
                                    sNOTVIAPoints.Add(p);
                                }
                            }

                            foreach (string a in sNOTVIAPoints)
                            {
                                sPoints.Remove(a);
                            }

                        }
                    }
                }

                return sPoints;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            // Reached only when parsing throws and the exception has been reported.
            return null;
        }

        /// <summary>
        /// Both lookups go through NAVDataHelper for the navigation data set by SetNAVCycle.
        /// </summary>
        private bool ExistsNAV(string pointId)
        {
            return NAVDataHelper.Instance(m_NAVCycle).IsNAV(pointId);
        }

        private bool IsAWY(string airwayId)
        {
            return NAVDataHelper.Instance(m_NAVCycle).IsAirway(airwayId);
        }

    }
}
