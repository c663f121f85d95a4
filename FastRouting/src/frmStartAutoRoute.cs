/*
 * Shows a progress dialog while an automatic route search runs. It copies the shared PPSData
 * flight settings into start data, converts that data into the generator's input types, runs an
 * AutoFastroutingGenerator on a BackgroundWorker, and closes itself when the worker finishes.
 * Loading the form resets the shared cancel flag, sets up the progress bar and starts the worker.
 * DoWork builds the start data, adds the planned route items, chooses between routing to the
 * destination or to ToItem, and finally raises CloseForm_Event. Generator events arrive on the
 * worker thread and are passed to the UI thread with Invoke before they touch any control. After
 * the run, GetShortestRoute reads the result from AutoGen and from the static
 * frmMain.AutoRouteStartData written during the run.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SelnoTix.Domain.ASRoute;
using MapItems = SelnoTix.Legacy.MapItems;
using NavItems = SelnoTix.Legacy.NavItems;
using Navigation = SelnoTix.Legacy.Navigation;

namespace FastRouting
{
    
    /// <summary>
    /// Each control lives in an underscore field behind a wrapper property. Setters that carry
    /// events detach the handler from the old control before attaching it to the new one, so
    /// replacing a control never leaves a handler on both. InitializeComponent writes the fields
    /// directly, so each handler is attached once there.
    /// </summary>
    public class frmStartAutoRoute : frmBase
    {

        /// <summary>
        /// Used by Action to run itself again on the UI thread when the main form's MapAction event
        /// is raised from another thread.
        /// </summary>
        public delegate void ActionDelegate(string strAction);

        /// <summary>
        /// Signature of the public Autoroute_Action event. Each status string from the generator is
        /// relayed through it once it has reached the UI thread.
        /// </summary>
        public delegate void Autoroute_ActionEventHandler(string strAction);

        /// <summary>
        /// Generator for the most recent run on this instance. It stays null until DoWork creates
        /// one, and GetShortestRoute returns null while it is null.
        /// </summary>
        private SelnoTix.Legacy.AutoFastroutingWrapper.AutoFastroutingGenerator _AutoGen;

        /// <summary>
        /// Swapping generators moves both handlers, so a replaced generator no longer calls into
        /// this form. Setting null only detaches. The Synchronized attribute on both accessors
        /// makes them lock on this form instance.
        /// </summary>
        public virtual SelnoTix.Legacy.AutoFastroutingWrapper.AutoFastroutingGenerator AutoGen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _AutoGen;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_AutoGen != null)
                {
                    _AutoGen.Autoroute_Action -= Autoroute_Autoroute_Action;
                    _AutoGen.Autoroute_RouteFound -= Autoroute_Autoroute_RouteFound;
                }

                _AutoGen = value;
                if (_AutoGen != null)
                {
                    _AutoGen.Autoroute_Action += Autoroute_Autoroute_Action;
                    _AutoGen.Autoroute_RouteFound += Autoroute_Autoroute_RouteFound;
                }
            }
        }

        /// <summary>
        /// Main form, captured at load before the worker starts. DoWork writes the reset route
        /// distance through it from the worker thread, so it must be set before RunWorkerAsync.
        /// </summary>
        private frmMain Frm;
        /// <summary>
        /// Line under the heading. Autoroute_Autoroute_RouteFound rewrites it each time the
        /// generator reports a route.
        /// </summary>
        private System.Windows.Forms.Label _lblRoute;

        internal virtual System.Windows.Forms.Label lblRoute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lblRoute;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblRoute = value;
            }
        }

        private System.Windows.Forms.ToolTip _ToolTip1;

        internal virtual System.Windows.Forms.ToolTip ToolTip1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _ToolTip1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ToolTip1 = value;
            }
        }

        private System.Windows.Forms.Label _lblDist;

        internal virtual System.Windows.Forms.Label lblDist
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lblDist;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblDist = value;
            }
        }

        /// <summary>
        /// Visible only when the start data has Debug on. Clicking it toggles between the compact
        /// layout and the enlarged layout that shows lstStatus.
        /// </summary>
        private System.Windows.Forms.Button _btnExpand;

        internal virtual System.Windows.Forms.Button btnExpand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnExpand;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnExpand != null)
                {
                    _btnExpand.Click -= btnExpand_Click;
                }

                _btnExpand = value;
                if (_btnExpand != null)
                {
                    _btnExpand.Click += btnExpand_Click;
                }
            }
        }

        /// <summary>
        /// Debug log of generator status messages, with the newest at index 0. It starts hidden and
        /// 4 pixels high and only becomes usable in the expanded layout.
        /// </summary>
        private System.Windows.Forms.ListBox _lstStatus;

        internal virtual System.Windows.Forms.ListBox lstStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lstStatus;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_lstStatus != null)
                {
                    _lstStatus.DoubleClick -= lstStatus_DoubleClick;
                }

                _lstStatus = value;
                if (_lstStatus != null)
                {
                    _lstStatus.DoubleClick += lstStatus_DoubleClick;
                }
            }
        }

        /// <summary>
        /// Optional target map item. When it is non-null as DoWork runs, the search stops at this
        /// waypoint through AutoRouteToWaypoint; when it is null, the search runs to the
        /// destination.
        /// </summary>
        public MapItems.clsMapItem ToItem;
        private System.Windows.Forms.Timer _PauseTimer;

        internal virtual System.Windows.Forms.Timer PauseTimer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _PauseTimer;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PauseTimer = value;
            }
        }

        /// <summary>
        /// Runs BackgroundWorker1_DoWork. It is configured to report progress and to accept
        /// cancellation requests through CancelAsync.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _AutorouteBackgroundWorker;

        internal virtual System.ComponentModel.BackgroundWorker AutorouteBackgroundWorker
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _AutorouteBackgroundWorker;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_AutorouteBackgroundWorker != null)
                {
                    _AutorouteBackgroundWorker.DoWork -= BackgroundWorker1_DoWork;
                }

                _AutorouteBackgroundWorker = value;
                if (_AutorouteBackgroundWorker != null)
                {
                    _AutorouteBackgroundWorker.DoWork += BackgroundWorker1_DoWork;
                }
            }
        }

        /// <summary>
        /// Shown only in the expanded layout, where it is moved down together with btnCancel.
        /// </summary>
        private System.Windows.Forms.Button _btnNext;

        internal virtual System.Windows.Forms.Button btnNext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnNext;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnNext = value;
            }
        }

        /// <summary>
        /// Raised on the UI thread with each generator status message, before that message is
        /// inserted into lstStatus.
        /// </summary>
        public event Autoroute_ActionEventHandler Autoroute_Action;
        /// <summary>
        /// Form height recorded at load. The collapse branch of btnExpand_Click restores it after
        /// the expanded layout added 500 pixels.
        /// </summary>
        private int OrigHeight;
        /// <summary>
        /// Status bar with a single panel. Action writes the text of the main form's MapAction
        /// event into that panel.
        /// </summary>
        private System.Windows.Forms.StatusBar _StatusBar1;

        internal virtual System.Windows.Forms.StatusBar StatusBar1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _StatusBar1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _StatusBar1 = value;
            }
        }

        private System.Windows.Forms.StatusBarPanel _StatusBarPanel1;

        internal virtual System.Windows.Forms.StatusBarPanel StatusBarPanel1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _StatusBarPanel1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _StatusBarPanel1 = value;
            }
        }

        /// <summary>
        /// Hidden in the designer. InitProgress shows it with the route distance as its maximum,
        /// and FinalizeProgress hides it again on close.
        /// </summary>
        private System.Windows.Forms.ProgressBar _ProgressBar1;

        internal virtual System.Windows.Forms.ProgressBar ProgressBar1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _ProgressBar1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ProgressBar1 = value;
            }
        }

        /// <summary>
        /// Enabled from construction with a one-second interval. Each tick calls
        /// ProgressTimer_Tick, which advances the bar only while the bar is visible.
        /// </summary>
        private System.Windows.Forms.Timer _ProgressTimer;

        internal virtual System.Windows.Forms.Timer ProgressTimer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _ProgressTimer;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_ProgressTimer != null)
                {
                    _ProgressTimer.Tick -= ProgressTimer_Tick;
                }

                _ProgressTimer = value;
                if (_ProgressTimer != null)
                {
                    _ProgressTimer.Tick += ProgressTimer_Tick;
                }
            }
        }

        /// <summary>
        /// Cancel button top captured at load. Collapsing the debug layout puts both btnCancel and
        /// btnNext back at this position.
        /// </summary>
        private int BtnCancelTop;
        private System.ComponentModel.BackgroundWorker _TestCancelBackgroundWorker;

        internal virtual System.ComponentModel.BackgroundWorker TestCancelBackgroundWorker
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _TestCancelBackgroundWorker;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TestCancelBackgroundWorker = value;
            }
        }

        /// <summary>
        /// Passed unchanged to whichever route call DoWork makes, AutoRoute or AutoRouteToWaypoint.
        /// </summary>
        public AutorouteClasses.AutorouteLimitSetting LimitSetting;
        /// <summary>
        /// Passed unchanged to both route calls alongside LimitSetting.
        /// </summary>
        public bool ReloadSegments;
        /// <summary>
        /// Backing field for CurrentUser. It is filled from settings on the first read.
        /// </summary>
        private ASInterfaces.UserInterfaces.IUser m_CurrentUser;
        /// <summary>
        /// Static, so it is shared by every instance of this form. DoWork clears it at the start of
        /// each run.
        /// </summary>
        private static readonly List<AutorouteClasses.clsRoute> Routes = new List<AutorouteClasses.clsRoute>();
        /// <summary>
        /// The default of 100 applies only until Load replaces it with the rounded great-circle
        /// route distance.
        /// </summary>
        private int ProgressMaxValue = 100;

        /// <summary>
        /// The first read loads the user from settings and caches it. Assigning null makes the next
        /// read fetch it again. ConvertStartData, GetUDWPList, GetNoUseSids and GetNoUseStars all
        /// read it during a run.
        /// </summary>
        public ASInterfaces.UserInterfaces.IUser CurrentUser
        {
            get
            {
                if (m_CurrentUser is null)
                {
                    m_CurrentUser = SelnoTix.Legacy.PPS2CBSettings.GetCurrentUser();
                }

                return m_CurrentUser;
            }

            set
            {
                m_CurrentUser = value;
            }
        }

        /// <summary>
        /// Only builds the controls and wires the handlers. The search starts later, when Load
        /// fires.
        /// </summary>
        public frmStartAutoRoute()
        {
            InitializeComponent();
            // CloseForm is the only handler of this private event. DoWork raises it from its
            // finally block, so every run ends by closing the form, whether it succeeds or fails.
            CloseForm_Event += CloseForm;
            FormClosing += frmStartAutoRoute_FormClosing;
            Load += frmStartAutoRoute_Load;
        }

        /// <summary>
        /// Container that owns the tooltip and both timers, so Dispose releases them together with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Static heading text. Nothing in this class changes it after InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Label _Label1;

        internal virtual System.Windows.Forms.Label Label1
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

        private System.Windows.Forms.Button _btnCancel;

        /// <summary>
        /// The setter moves both the Click and the KeyDown handlers, so mouse and keyboard cancel
        /// stay with whichever button is current.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnCancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnCancel;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= btnCancel_Click;
                    _btnCancel.KeyDown -= btnCancel_KeyDown;
                }

                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += btnCancel_Click;
                    _btnCancel.KeyDown += btnCancel_KeyDown;
                }
            }
        }

        /// <summary>
        /// Creates every control and sets its layout, subscribing handlers on the backing fields.
        /// ProgressTimer is enabled here, so ticks can start as soon as the message loop runs.
        /// btnCancel has DialogResult set to Cancel, so clicking it assigns Cancel to the form's
        /// DialogResult.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _Label1 = new System.Windows.Forms.Label();
            _btnCancel = new System.Windows.Forms.Button();
            _btnCancel.Click += btnCancel_Click;
            _btnCancel.KeyDown += btnCancel_KeyDown;
            _ToolTip1 = new System.Windows.Forms.ToolTip(components);
            _lblRoute = new System.Windows.Forms.Label();
            _lblDist = new System.Windows.Forms.Label();
            _btnExpand = new System.Windows.Forms.Button();
            _btnExpand.Click += btnExpand_Click;
            _lstStatus = new System.Windows.Forms.ListBox();
            _lstStatus.DoubleClick += lstStatus_DoubleClick;
            _PauseTimer = new System.Windows.Forms.Timer(components);
            _AutorouteBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            _AutorouteBackgroundWorker.DoWork += BackgroundWorker1_DoWork;
            _btnNext = new System.Windows.Forms.Button();
            _StatusBar1 = new System.Windows.Forms.StatusBar();
            _StatusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            _ProgressBar1 = new System.Windows.Forms.ProgressBar();
            _ProgressTimer = new System.Windows.Forms.Timer(components);
            _ProgressTimer.Tick += ProgressTimer_Tick;
            _TestCancelBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)_StatusBarPanel1).BeginInit();
            SuspendLayout();
            // 
            // Label1
            // 
            _Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _Label1.Location = new System.Drawing.Point(14, 8);
            _Label1.Name = "_Label1";
            _Label1.Size = new System.Drawing.Size(373, 57);
            _Label1.TabIndex = 0;
            _Label1.Text = "Creating Autoroute. Please wait...";
            _Label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnCancel
            // 
            _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(164, 111);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(67, 20);
            _btnCancel.TabIndex = 3;
            _btnCancel.Text = "Cancel";
            // 
            // lblRoute
            // 
            _lblRoute.Location = new System.Drawing.Point(15, 65);
            _lblRoute.Name = "_lblRoute";
            _lblRoute.Size = new System.Drawing.Size(372, 18);
            _lblRoute.TabIndex = 4;
            _lblRoute.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDist
            // 
            _lblDist.Location = new System.Drawing.Point(321, 91);
            _lblDist.Name = "_lblDist";
            _lblDist.Size = new System.Drawing.Size(66, 18);
            _lblDist.TabIndex = 6;
            // 
            // btnExpand
            // 
            _btnExpand.FlatAppearance.BorderSize = 0;
            _btnExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnExpand.Location = new System.Drawing.Point(14, 91);
            _btnExpand.Name = "_btnExpand";
            _btnExpand.Size = new System.Drawing.Size(18, 20);
            _btnExpand.TabIndex = 7;
            _btnExpand.Text = "+";
            _btnExpand.UseVisualStyleBackColor = true;
            // 
            // lstStatus
            // 
            _lstStatus.FormattingEnabled = true;
            _lstStatus.Location = new System.Drawing.Point(37, 91);
            _lstStatus.Name = "_lstStatus";
            _lstStatus.Size = new System.Drawing.Size(280, 4);
            _lstStatus.TabIndex = 8;
            _lstStatus.Visible = false;
            // 
            // AutorouteBackgroundWorker
            // 
            _AutorouteBackgroundWorker.WorkerReportsProgress = true;
            _AutorouteBackgroundWorker.WorkerSupportsCancellation = true;
            // 
            // btnNext
            // 
            _btnNext.Location = new System.Drawing.Point(12, 111);
            _btnNext.Name = "_btnNext";
            _btnNext.Size = new System.Drawing.Size(37, 20);
            _btnNext.TabIndex = 9;
            _btnNext.Text = "Next";
            _btnNext.UseVisualStyleBackColor = true;
            _btnNext.Visible = false;
            // 
            // StatusBar1
            // 
            _StatusBar1.Location = new System.Drawing.Point(0, 137);
            _StatusBar1.Name = "_StatusBar1";
            _StatusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] { _StatusBarPanel1 });
            _StatusBar1.ShowPanels = true;
            _StatusBar1.Size = new System.Drawing.Size(399, 14);
            _StatusBar1.SizingGrip = false;
            _StatusBar1.TabIndex = 10;
            _StatusBar1.Text = "StatusBar1";
            // 
            // StatusBarPanel1
            // 
            _StatusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            _StatusBarPanel1.Name = "_StatusBarPanel1";
            _StatusBarPanel1.Width = 500;
            // 
            // ProgressBar1
            // 
            _ProgressBar1.Location = new System.Drawing.Point(12, 86);
            _ProgressBar1.Name = "_ProgressBar1";
            _ProgressBar1.Size = new System.Drawing.Size(375, 19);
            _ProgressBar1.TabIndex = 11;
            _ProgressBar1.Visible = false;
            // 
            // ProgressTimer
            // 
            _ProgressTimer.Enabled = true;
            _ProgressTimer.Interval = 1000;
            // 
            // frmStartAutoRoute
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(399, 151);
            ControlBox = false;
            Controls.Add(_ProgressBar1);
            Controls.Add(_StatusBar1);
            Controls.Add(_btnNext);
            Controls.Add(_lstStatus);
            Controls.Add(_btnExpand);
            Controls.Add(_lblDist);
            Controls.Add(_lblRoute);
            Controls.Add(_btnCancel);
            Controls.Add(_Label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmStartAutoRoute";
            Text = "Fast Routing";
            ((System.ComponentModel.ISupportInitialize)_StatusBarPanel1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Lets CloseForm queue a call to itself on the UI thread.
        /// </summary>
        private delegate void CloseFormDelegate();

        /// <summary>
        /// Private event raised only from DoWork on the worker thread. The constructor attaches
        /// CloseForm to it.
        /// </summary>
        private event CloseForm_EventEventHandler CloseForm_Event;

        private delegate void CloseForm_EventEventHandler();

        /// <summary>
        /// The worker thread calls this through Invoke. Exceptions are swallowed so that the
        /// worker's finally block can finish even after the form has been disposed.
        /// </summary>
        private void CloseForm()
        {
            try
            {
                // On the worker thread the call is passed to the UI thread. Invoke blocks until it
                // has run there, so DoWork's finally block waits for the close to complete.
                if (InvokeRequired)
                {
                    this.Invoke(new CloseFormDelegate(CloseForm));
                }
                else if (Visible == true)
                {
                    // Close runs only while the form is still visible, so a form the user has
                    // already dismissed with Cancel is not closed a second time.
                    Close();
                }
            }
            catch (Exception ex)
            {
                // ignore but allow thread to continue
            }
        }

        /// <summary>
        /// Runs on every close, whether the user pressed Cancel or the worker finished and raised
        /// CloseForm.
        /// </summary>
        private void frmStartAutoRoute_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Hiding the progress bar stops the timer from advancing it any further.
                FinalizeProgress();
            }
            catch (Exception ex)
            {
                // ignore but allow thread to continue
            }
        }

        private void frmStartAutoRoute_Load(object sender, EventArgs e)
        {
            try
            {
                // The shared cancel and event flags are reset before each search, so a cancelled
                // earlier run does not stop this one.
                AutorouteClasses.AutorouteShared.Cancelled = false;
                AutorouteClasses.AutorouteShared.RaiseActionEvents = true;
                Visible = true;
                // These two values are taken after the form is shown. They are what the collapse
                // branch of btnExpand_Click restores.
                OrigHeight = Height;
                BtnCancelTop = btnCancel.Top;
                // The expand button, and with it access to the status list, is offered only when
                // the start data has Debug set.
                if (PPSData.FastroutingData.StartData.Debug == true)
                {
                    btnExpand.Visible = true;
                }
                else
                {
                    btnExpand.Visible = false;
                }

                CenterToScreen();
                // Frm is assigned here, before the worker starts, because DoWork writes to it on
                // the worker thread.
                Frm = (frmMain)clsMain.MainForm;
                // The progress maximum is the great-circle route distance, rounded. A distance
                // that rounds to 0 gives a zero-length bar, and the increments then stay at 0.
                ProgressMaxValue = (int)Math.Round(PPSData.FastroutingData.StartData.GCRouteDistance);
                // InitProgress reads ProgressMaxValue, so it has to come after the assignment. It
                // also takes the first 10% step at once, so with a distance of 1000 the bar opens
                // at 100.
                InitProgress();
                ((frmMain)clsMain.MainForm).MapAction += Action;
                // The worker starts only after MapAction is hooked to Action, so status text from
                // the main form during the search already reaches the status bar.
                AutorouteBackgroundWorker.RunWorkerAsync();
                // Nothing is attached to this second worker's DoWork, so running it does no work.
                TestCancelBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                // Setup errors are reported and not rethrown. If one occurs before RunWorkerAsync,
                // no search runs and the form can only be closed with Cancel, because
                // CloseForm_Event is raised only by DoWork.
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private delegate void Autoroute_Autoroute_ActionDelegate(string strAction);

        /// <summary>
        /// Handler for the main form's MapAction. It shows the latest action text in the status bar
        /// panel, passing the call to the UI thread first when needed.
        /// </summary>
        private void Action(string strAction)
        {
            if (InvokeRequired)
            {
                // The return after Invoke stops the calling thread from touching the panel itself.
                // The queued call does that on the UI thread.
                Invoke(new ActionDelegate(Action), new object[] { strAction });
                return;
            }

            StatusBarPanel1.Text = strAction;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Pending UI messages are processed before and after the cancel request.
                // Cancellation is only a request, and the search itself does not check it.
                Application.DoEvents();
                AutorouteBackgroundWorker.CancelAsync();
                Application.DoEvents();
                // The form may already have been closed by CloseForm after the worker finished, so
                // Close runs only while it is still visible.
                if (Visible == true)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnCancel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var keyCode = e.KeyCode;
                // Both Pause and Escape act as a Cancel click.
                if (keyCode == Keys.Pause | keyCode == Keys.Escape)
                {
                    // PerformClick goes through btnCancel_Click, so a key press follows exactly
                    // the same cancel and close path as a mouse click.
                    btnCancel.PerformClick();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Turns via or not-via map items into database points, matched by point number. Items that
        /// are not navaids, whose number is 0 or less, or that have no matching waypoint are
        /// dropped. The result can therefore be shorter than the input, and an empty input gives an
        /// empty list.
        /// </summary>
        private List<SelnoTix.NavigationDatabase.Interfaces.IPoint> ConvertToPointList(AutorouteClasses.clsAutorouteStartData autorouteStartData, List<MapItems.clsMapItem> mapItemList)
        {
            var pointList = new List<SelnoTix.NavigationDatabase.Interfaces.IPoint>();
            foreach (MapItems.clsMapItem mapItem in mapItemList)
            {
                if ((mapItem.Item is not null) & mapItem.Item is NavItems.clsNAVItem)
                {
                    var navItem = (NavItems.clsNAVItem)mapItem.Item;
                    if (navItem.Number > 0)
                    {
                        // The full waypoint list is fetched again for every map item; the filter
                        // then keeps only navaids with a positive point number that exists in the
                        // database.
                        SelnoTix.NavigationDatabase.Interfaces.IPoint point = GetNAVRepository(autorouteStartData).GetAllWaypoints(true).FirstOrDefault(w => w.PointId == navItem.Number);
                        if (point is not null)
                        {
                            pointList.Add(point);
                        }
                    }
                }
            }

            return pointList;
        }

        /// <summary>
        /// Relay for the generator's status messages. It runs once on the worker thread and then
        /// again on the UI thread through Invoke.
        /// </summary>
        private void Autoroute_Autoroute_Action(string strAction)
        {
            try
            {
                // The generator raises actions on the worker thread, so they are re-posted to the
                // UI thread before any control is touched. Newest messages go to the top of the
                // status list.
                if (InvokeRequired)
                {
                    // Invoke waits for the UI thread, so the generator stays paused until the
                    // message has been relayed and listed.
                    Invoke(new Autoroute_Autoroute_ActionDelegate(Autoroute_Autoroute_Action), new object[] { strAction });
                }
                else
                {
                    // Subscribers receive the message before the list insert, so they still get it
                    // if the insert throws.
                    Autoroute_Action?.Invoke(strAction);
                    try
                    {
                        // An exception from the insert is swallowed here, so it never reaches the
                        // outer handler or the error report.
                        lstStatus.Items.Insert(0, strAction);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Shows the bar from 0 with the current maximum and makes one step straight away. With a
        /// maximum of 500 the bar opens at 50.
        /// </summary>
        private void InitProgress()
        {
            try
            {
                ProgressBar1.Visible = true;
                ProgressBar1.Maximum = ProgressMaxValue;
                ProgressBar1.Value = 0;
                IncreaseProgress();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Called from FormClosing. It returns the value to 0 and hides the bar, which is the state
        /// in which ProgressTimer_Tick leaves it alone.
        /// </summary>
        private void FinalizeProgress()
        {
            try
            {
                ProgressBar1.Value = 0;
                ProgressBar1.Visible = false;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private delegate void Autoroute_Autoroute_RouteFoundDelegate(SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperRoute Route);

        /// <summary>
        /// Runs for each route the generator reports. The route object itself is not read here;
        /// only the label text changes.
        /// </summary>
        private void Autoroute_Autoroute_RouteFound(SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperRoute Route)
        {
            try
            {
                // Invoke blocks the worker until the label has been updated on the UI thread.
                if (InvokeRequired)
                {
                    Invoke(new Autoroute_Autoroute_RouteFoundDelegate(Autoroute_Autoroute_RouteFound), new object[] { Route });
                }
                else
                {
                    lblRoute.Text = "Route found. Optimizing....";
                    // Refresh repaints the form at once instead of waiting for the next paint
                    // message, so the new label shows while the worker is blocked in Invoke.
                    Refresh();
                }
            }
            catch (Exception ex)
            {
                // ignore otherwise UI thread can crash
            }
        }

        /// <summary>
        /// Called once from InitProgress and then on every timer tick while the bar is visible. The
        /// rounded step never exceeds the remaining gap, so Value never passes Maximum.
        /// </summary>
        private void IncreaseProgress()
        {
            try
            {
                // Each step adds 10% of the remaining distance to the maximum, rounded, so the bar
                // approaches the end but slows as it nears it. With a maximum of 1000, the steps
                // give 100, 190, 271 and so on. Once the remainder is below 5, the rounded step is
                // 0 and the bar stops moving.
                ProgressBar1.Value = ProgressBar1.Value + (int)Math.Round((double)(ProgressMaxValue - ProgressBar1.Value) * 0.1d);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            // Extra height in pixels for the expanded layout. Both the form and the two buttons
            // shift down by this amount.
            var h = 500;
            try
            {
                if (btnExpand.Text == "+")
                {
                    // Expanding adds 500 pixels and sizes the debug list to fill the space above
                    // the moved buttons. Collapsing restores the original height and button
                    // position recorded at load.
                    Height = Height + h;
                    lstStatus.Visible = true;
                    // btnCancel.Top is read before the button moves down, so the list fills the
                    // space between its own top at 91 and a point 50 pixels above the old cancel
                    // position plus the added height. A form 180 pixels high becomes 680, and the
                    // list gets 680 − 111 − 91 − 50 = 428 pixels.
                    lstStatus.Height = Height - btnCancel.Top - lstStatus.Top - 50;
                    btnCancel.Top = btnCancel.Top + h;
                    btnNext.Visible = true;
                    btnNext.Top = btnNext.Top + h;
                    btnExpand.Text = "-";
                }
                else
                {
                    btnCancel.Top = BtnCancelTop;
                    // btnNext is placed at the restored cancel top rather than at its own stored
                    // value. In the designer layout both buttons sit at 111, so it returns to
                    // where it began.
                    btnNext.Top = btnCancel.Top;
                    btnNext.Visible = false;
                    lstStatus.Height = btnExpand.Height;
                    lstStatus.Visible = false;
                    Height = OrigHeight;
                    btnExpand.Text = "+";
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It always ends by raising CloseForm_Event, even when routing
        /// is disabled or an exception was reported.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Application.DoEvents();
                Routes.Clear();
                // Static route state and the distance on the main form are cleared before each
                // run, so results from an earlier search do not carry over.
                Frm.AutorouteDistance = 0.0d;
                // When auto routing is disabled, nothing is built, AutoGen keeps whatever it held
                // before, and the finally block still closes the form.
                if (PPSData.FastroutingData.Common.EnableAutoRoute == true)
                {
                    // Start data is built first because the generator input, the planned route
                    // items and the starting item all come from it.
                    AutorouteClasses.clsAutorouteStartData autorouteStartData = CreateStartData();
                    // Stored statically on frmMain, where GetShortestRoute later reads the
                    // departure and destination for its conversion.
                    frmMain.AutoRouteStartData = autorouteStartData;
                    AutoGen = new SelnoTix.Legacy.AutoFastroutingWrapper.AutoFastroutingGenerator(ConvertUser(CurrentUser), ConvertStartData(autorouteStartData));
                    // AutoGen's setter has already subscribed both handlers, so each is removed
                    // before it is attached here and every action and found route is handled once.
                    AutoGen.Autoroute_Action -= Autoroute_Autoroute_Action;
                    AutoGen.Autoroute_Action += Autoroute_Autoroute_Action;
                    AutoGen.Autoroute_RouteFound -= Autoroute_Autoroute_RouteFound;
                    AutoGen.Autoroute_RouteFound += Autoroute_Autoroute_RouteFound;
                    // Route items have to be computed before either route call.
                    // GetAutorouteStartRouteItems also rewrites the shared ATCFlightLevel that
                    // AutoRouteToWaypoint reads below.
                    System.Collections.Generic.List<SelnoTix.Legacy.AutoFastroutingWrapper.AutorouteStartRouteItem> autorouteStartRouteItems = GetAutorouteStartRouteItems(autorouteStartData);
                    AutoGen.AddStartRouteItems(autorouteStartRouteItems);
                    AutoGen.AutoFastroutingInput.AllowReturningPseudoWaypoints = true;
                    // FromItem is null when the search starts at the departure airport. In that
                    // case the debug match identifier is left unset.
                    if (autorouteStartData.FromItem is not null)
                    {
                        AutoGen.DebugSegmentIdentifierMatch = autorouteStartData.FromItem.Point.Identifier;
                    }

                    // Without a target item the search runs to the destination; with one it stops
                    // at that waypoint.
                    if (ToItem is null)
                    {
                        AutoGen.AutoRoute(SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingConverter.ConvertAutorouteStartItem(autorouteStartData.FromItem), PPSData.FastroutingData.StartData.FlightLevel, LimitSetting, ReloadSegments);
                    }
                    else
                    {
                        // Unlike AutoRoute, this call also takes the ATC flight level, which holds
                        // the value of the last route object from GetAutorouteStartRouteItems.
                        AutoGen.AutoRouteToWaypoint(SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingConverter.ConvertAutorouteStartItem(autorouteStartData.FromItem), SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingConverter.ConvertAutorouteEndItem(ConvertToAutorouteEndItem(autorouteStartData, ToItem)), PPSData.FastroutingData.StartData.FlightLevel, PPSData.FastroutingData.StartData.ATCFlightLevel, LimitSetting, ReloadSegments);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown here, including the ones from ConvertToAutorouteStartItem and
                // ConvertToAutorouteEndItem, are reported through the shared handler, and the
                // search ends without a route.
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
            finally
            {
                // Raised on the worker thread. CloseForm passes itself to the UI thread before
                // closing.
                CloseForm_Event?.Invoke();
            }
        }

        /// <summary>
        /// Builds one generator route item per planned route object, in order. Each item carries
        /// the flight level, airway, connection type and FIR for that position. A null or empty
        /// route object list gives an empty result.
        /// </summary>
        private List<SelnoTix.Legacy.AutoFastroutingWrapper.AutorouteStartRouteItem> GetAutorouteStartRouteItems(AutorouteClasses.clsAutorouteStartData autorouteStartData)
        {
            var autorouteStartRouteItemList = new List<SelnoTix.Legacy.AutoFastroutingWrapper.AutorouteStartRouteItem>();
            if (PPSData.FastroutingData.StartData.RouteObjects is null || PPSData.FastroutingData.StartData.RouteObjects.Count() == 0)
            {
                return autorouteStartRouteItemList;
            }

            // The same index i selects both the route object and its row in RouteDataSet, so the
            // two sequences are read in step.
            for (int i = 0, loopTo = PPSData.FastroutingData.StartData.RouteObjects.Count() - 1; i <= loopTo; i++)
            {
                MapItems.clsMapItem mapItem = PPSData.FastroutingData.StartData.RouteObjects.Items[i];
                int pointId = mapItem.Number;
                // A route object with no point number whose Id parses as a position is matched to
                // a database waypoint at the same position. That lets the generator treat it as a
                // known point instead of a user-defined one.
                if (pointId == 0 && Navigation.clsPosition.IsPosition(mapItem.Id))
                {
                    var points = GetNAVRepository(autorouteStartData).GetAllWaypoints(false).Where(wp => ArePositionsEqual(wp.Position, mapItem.Position)).ToList();
                    if (points.Any())
                    {
                        SelnoTix.NavigationDatabase.Interfaces.IPoint waypoint = null;
                        // If several waypoints share the position, the first one whose name
                        // contains both whole-degree numbers wins. For 52.5 N, −13.9 E those
                        // numbers are "52" and "13", because Floor is taken of the absolute
                        // values.
                        if (points.Count == 1)
                        {
                            waypoint = points.First();
                        }
                        else
                        {
                            string latitudeDegreesString = ((int)Math.Round(Math.Floor(Math.Abs(mapItem.Position.Latitude)))).ToString();
                            string longitudeDegreesString = ((int)Math.Round(Math.Floor(Math.Abs(mapItem.Position.Longitude)))).ToString();
                            waypoint = points.FirstOrDefault(n => n.Name.Contains(latitudeDegreesString) && n.Name.Contains(longitudeDegreesString));
                        }

                        // If no candidate name matches, pointId stays 0, and the item is flagged
                        // as user-defined further down.
                        if (waypoint is not null)
                        {
                            pointId = waypoint.PointId;
                        }
                    }
                }

                // A departure procedure in the route is replaced by its last point, so the route
                // item carries an en-route fix instead of the procedure itself.
                if (mapItem.Type == MapItems.MapItemType.SIDWP)
                {
                    // A SIDWP map item is treated as wrapping clsSidData. The map item built from
                    // its last point replaces mapItem for the identifier, position, colour and FIR
                    // read below.
                    SelnoTix.Legacy.NavItems.clsSidPoint lastSidPoint = ((NavItems.clsSidData)mapItem.Item).LastPoint();
                    mapItem = new MapItems.clsMapItem(lastSidPoint);
                    pointId = lastSidPoint.NAVNumber;
                }

                int flightLevel = PPSData.FastroutingData.RouteData.GetRouteFlightLevel(PPSData.FastroutingData.StartData.RouteDataSet, i);
                // This is written into the shared start data on every pass of the loop, so after
                // the loop it holds the ATC level of the last route object. AutoRouteToWaypoint
                // later reads that value.
                PPSData.FastroutingData.StartData.ATCFlightLevel = PPSData.FastroutingData.RouteData.GetRouteATCFlightLevel(PPSData.FastroutingData.StartData.RouteDataSet, i);
                string airwayId = PPSData.FastroutingData.RouteData.GetRouteAirway(PPSData.FastroutingData.StartData.RouteDataSet, i);
                string awyType = "DCT";
                // The connection type is "AWY" for any named airway. A "DCT" leg counts as "SRS"
                // only when the map item is drawn in the airway route-line colour; every other leg
                // stays "DCT".
                if (airwayId == "DCT")
                {
                    // ToArgb compares the packed colour components, so a named colour and an
                    // unnamed colour with the same values count as equal here.
                    if (mapItem.Color.ToArgb() == MapItems.Colors.RouteLineAWYColor.ToArgb())
                    {
                        awyType = "SRS";
                    }
                }
                else
                {
                    awyType = "AWY";
                }

                // FIR is read only from navaid items. Every other kind of item gets an empty FIR
                // identifier.
                string firId = string.Empty;
                if (mapItem.Item is not null && (mapItem.Item is NavItems.clsNAVItem))
                {
                    firId = ((NavItems.clsNAVItem)mapItem.Item).FIR;
                }

                var item = new SelnoTix.Legacy.AutoFastroutingWrapper.AutorouteStartRouteItem();
                item.Identifier = mapItem.Id;
                item.Latitude = mapItem.Position.Latitude;
                item.Longitude = mapItem.Position.Longitude;
                item.PointId = pointId;
                item.Flightlevel = flightLevel;
                item.AirwayId = airwayId;
                item.ConnectionType = awyType;
                // An item counts as user-defined when it is a user waypoint or when no database
                // point id could be resolved for it.
                item.IsPointUserDefined = mapItem.Type == MapItems.MapItemType.UDWP || pointId == 0;
                item.FirIdentifier = firId;
                autorouteStartRouteItemList.Add(item);
            }

            return autorouteStartRouteItemList;
        }

        /// <summary>
        /// Returns false when either position is null. Otherwise equality is whatever
        /// clsPosition.Equals decides.
        /// </summary>
        private bool ArePositionsEqual(SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate position1, Navigation.clsPosition position2)
        {
            if (position1 is null || position2 is null)
            {
                return false;
            }

            // This compares position2 with a position built from position1's latitude and
            // longitude.
            if (position2.Equals(new Navigation.clsPosition(position1.Latitude, position1.Longitude)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the shared start, map and list settings into a new start data object. It then
        /// resolves the starting item, the via and not-via points, the avoided FIRs, the data
        /// paths, the unusable procedures and the user waypoints. The helpers that query the
        /// navigation database take the object's connection string, so they run only after the
        /// constructor call.
        /// </summary>
        private AutorouteClasses.clsAutorouteStartData CreateStartData()
        {
            // DistCalcMethod is cast straight to AutorouteCalcMethod, so its numeric value must
            // match one of that enum's members.
            var autorouteStartData = new AutorouteClasses.clsAutorouteStartData(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetNAV2ConnectionString(PPSData.FastroutingData.StartData.NAVDataSet), PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST, (AutorouteClasses.AutorouteCalcMethod)PPSData.FastroutingData.StartData.DistCalcMethod, PPSData.FastroutingData.StartData.Speed, PPSData.FastroutingData.StartData.DrawWeekendRoutes, PPSData.FastroutingData.StartData.LoadNAT);
            autorouteStartData.MaxRouteDistFactor = PPSData.FastroutingData.StartData.AutorouteMaxRouteDistFactor;
            autorouteStartData.MaxCourseDiff = PPSData.FastroutingData.StartData.AutorouteMaxCourseDiff;
            autorouteStartData.StarArrDist = PPSData.FastroutingData.StartData.AutorouteStarArrDist;
            autorouteStartData.ArrDist = PPSData.FastroutingData.StartData.AutorouteArrDist;
            autorouteStartData.Debug = PPSData.FastroutingData.StartData.Debug;
            autorouteStartData.UseLowerAwysNearDest = PPSData.FastroutingData.StartData.AutorouteUseLowerAwysNearDest;
            autorouteStartData.STD = PPSData.FastroutingData.StartData.STDDate;
            // The working corners and the "Orig" corners all start as the same current map extent.
            autorouteStartData.BottomLeftPosition = PPSData.FastroutingData.MapData.BottomLeftPosition;
            autorouteStartData.OrigBLPos = PPSData.FastroutingData.MapData.BottomLeftPosition;
            autorouteStartData.TopRightPosition = PPSData.FastroutingData.MapData.TopRightPosition;
            autorouteStartData.OrigTRPos = PPSData.FastroutingData.MapData.TopRightPosition;
            autorouteStartData.Flightlevel = PPSData.FastroutingData.StartData.FlightLevel;
            autorouteStartData.CDR2Closed = PPSData.FastroutingData.StartData.CDR2Closed;
            autorouteStartData.ACFTType = PPSData.FastroutingData.StartData.ACFTType;
            autorouteStartData.PACOTSSRSList = PPSData.FastroutingData.DataLists.PACOTSSRSList;
            // Starting from the departure airport itself is expressed as a null FromItem, the same
            // as when no current item exists.
            if (PPSData.FastroutingData.Common.CurrentItem is null)
            {
                autorouteStartData.FromItem = null;
            }
            else if ((PPSData.FastroutingData.Common.CurrentItem.Id ?? "") == (PPSData.FastroutingData.StartData.ADEP.Id ?? ""))
            {
                autorouteStartData.FromItem = null;
            }
            else
            {
                autorouteStartData.FromItem = ConvertToAutorouteStartItem(autorouteStartData, PPSData.FastroutingData.Common.CurrentItem);
            }

            // The via and not-via inputs come from static lists on frmMain and are resolved
            // against the database at this point.
            autorouteStartData.ViaList = new List<SelnoTix.NavigationDatabase.Interfaces.IPoint>(ConvertToPointList(autorouteStartData, frmMain.AutorouteViaList));
            autorouteStartData.NotViaList = new List<SelnoTix.NavigationDatabase.Interfaces.IPoint>(ConvertToPointList(autorouteStartData, frmMain.AutorouteNotViaList));
            // Spaces, then commas, are turned into "/" separators. Only a single pass collapses
            // doubled separators, so three or more in a row still leave "//". For example, "eddf,
            // lfpg" becomes "EDDF//LFPG" after the comma step and then "EDDF/LFPG".
            string avoidFIRs = PPSData.FastroutingData.StartData.AvoidFIR.ToUpperInvariant().Replace(" ", "/");
            avoidFIRs = avoidFIRs.Replace(",", "/");
            avoidFIRs = avoidFIRs.Replace("//", "/");
            autorouteStartData.AvoidFIR = avoidFIRs;
            // The configured data paths are cast to ASPath to read their plain path strings.
            autorouteStartData.WXDirectoryPath = ((SelnoTix.Utility.ASIoUtility.ASPath)ASConfiguration.EApplication.GenericInstance.ApplicationSettings.WXDataPath).Path;
            autorouteStartData.MetDirectoryPath = ((SelnoTix.Utility.ASIoUtility.ASPath)ASConfiguration.EApplication.GenericInstance.ApplicationSettings.METDataPath).Path;
            // Departure procedures are gathered before arrival procedures. Both helpers call
            // LoadSIDSTARAvlb with the same airports before reading the closure list.
            autorouteStartData.NoUseSidList = GetNoUseSids();
            autorouteStartData.NoUseStarList = GetNoUseStars();
            autorouteStartData.UDWPList = GetUDWPList();
            return autorouteStartData;
        }

        /// <summary>
        /// Reloads the user's waypoints on the main form, then keeps only non-null map items that
        /// wrap clsUDWP. A missing or empty list gives an empty result.
        /// </summary>
        private List<SelnoTix.Legacy.NavItems.clsUDWP> GetUDWPList()
        {
            ((frmMain)clsMain.MainForm).LoadUDWP(CurrentUser);
            var udwpList = new List<SelnoTix.Legacy.NavItems.clsUDWP>();
            if (PPSData.FastroutingData.DataLists.UDWPList is null || PPSData.FastroutingData.DataLists.UDWPList.Any() == false)
            {
                return udwpList;
            }

            foreach (MapItems.clsMapItem item in PPSData.FastroutingData.DataLists.UDWPList.Where(i => i is not null && (i.Item is NavItems.clsUDWP)))
            {
                var udwp = (NavItems.clsUDWP)item.Item;
                udwpList.Add(udwp);
            }

            return udwpList;
        }

        /// <summary>
        /// Lists the arrival procedures at the destination that the search must not use: matching
        /// closed entries first, then the user's own unusable arrivals.
        /// </summary>
        private List<AutorouteClasses.AutorouteProcedureIdentifier> GetNoUseStars()
        {
            ((frmMain)clsMain.MainForm).LoadSIDSTARAvlb(PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST);
            var noUseStarList = new List<AutorouteClasses.AutorouteProcedureIdentifier>();
            if (PPSData.FastroutingData.DataLists.SIDSTARCSVList is null || PPSData.FastroutingData.DataLists.SIDSTARCSVList.Any() == false)
            {
                return noUseStarList;
            }

            DateTime estimatedArrivalTime = GetEstimatedArrivalTime();
            // Only closed arrival procedures at the destination are kept. Their validity is
            // checked against the estimated arrival time, not the departure time. A closure that
            // names a FromToAPT applies only when that value equals the departure airport.
            foreach (NavItems.clsSIDSTARClosure sidStarClosure in PPSData.FastroutingData.DataLists.SIDSTARCSVList.Where(c => DoesSidStarClosureMatchCriteria(c, PPSData.FastroutingData.StartData.DEST.Id, estimatedArrivalTime, PPSData.FastroutingData.StartData.ACFTType) && c.Open == false).ToList())
            {
                // A closure naming EDDF in FromToAPT is kept only when the departure is EDDF. An
                // empty FromToAPT keeps the closure for every departure.
                if (!string.IsNullOrEmpty(sidStarClosure.FromToAPT))
                {
                    if ((sidStarClosure.FromToAPT ?? "") != (PPSData.FastroutingData.StartData.ADEP.Id ?? ""))
                    {
                        continue;
                    }
                }

                var noUseStar = new AutorouteClasses.AutorouteProcedureIdentifier() { AirportIdentifier = sidStarClosure.AptId, ProcedureIdentifier = sidStarClosure.SIDSTARId, EnroutePointIdentifier = sidStarClosure.PtId };
                noUseStarList.Add(noUseStar);
            }

            // Per-user unusable arrival procedures for the destination are added after the closure
            // list. These entries carry no en-route point, and duplicates of closure entries are
            // not removed.
            Dictionary<string, Dictionary<string, List<string>>> noUseStarForAllAptsDict = SelnoTix.Domain.ASFlight.Mediator.MSIDSTARAvailabilityManager.GetAllNoUseStarsForUser(CurrentUser);
            // If the user has nothing stored for the destination, the result holds the closure
            // entries only.
            if (noUseStarForAllAptsDict is null || noUseStarForAllAptsDict.ContainsKey(PPSData.FastroutingData.StartData.DEST.Id) == false)
            {
                return noUseStarList;
            }

            Dictionary<string, List<string>> noUseStarForAptDict = noUseStarForAllAptsDict[PPSData.FastroutingData.StartData.DEST.Id];
            if (noUseStarForAptDict is null || noUseStarForAptDict.Any() == false)
            {
                return noUseStarList;
            }

            // The inner dictionary's keys are not used. Every non-empty string in any of its lists
            // becomes a procedure identifier for the destination.
            foreach (var stars in noUseStarForAptDict.Values)
            {
                foreach (string starDetails in stars)
                {
                    if (!string.IsNullOrEmpty(starDetails))
                    {
                        var noUseStar = new AutorouteClasses.AutorouteProcedureIdentifier() { AirportIdentifier = PPSData.FastroutingData.StartData.DEST.Id, ProcedureIdentifier = starDetails };
                        noUseStarList.Add(noUseStar);
                    }
                }
            }

            return noUseStarList;
        }

        /// <summary>
        /// Mirrors GetNoUseStars for the departure airport: matching closed entries first, then the
        /// user's own unusable departures.
        /// </summary>
        private List<AutorouteClasses.AutorouteProcedureIdentifier> GetNoUseSids()
        {
            ((frmMain)clsMain.MainForm).LoadSIDSTARAvlb(PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST);
            var noUseSidList = new List<AutorouteClasses.AutorouteProcedureIdentifier>();
            if (PPSData.FastroutingData.DataLists.SIDSTARCSVList is null || PPSData.FastroutingData.DataLists.SIDSTARCSVList.Any() == false)
            {
                return noUseSidList;
            }

            // The same rule applies to departures: closed procedures at the departure airport are
            // checked against the scheduled departure time. A closure that names a FromToAPT
            // applies only when that value equals the destination.
            foreach (NavItems.clsSIDSTARClosure sidStarClosure in PPSData.FastroutingData.DataLists.SIDSTARCSVList.Where(c => DoesSidStarClosureMatchCriteria(c, PPSData.FastroutingData.StartData.ADEP.Id, PPSData.FastroutingData.StartData.STDDate, PPSData.FastroutingData.StartData.ACFTType) && c.Open == false).ToList())
            {
                // A closure naming LFPG in FromToAPT is kept only when the destination is LFPG. An
                // empty FromToAPT keeps the closure for every destination.
                if (!string.IsNullOrEmpty(sidStarClosure.FromToAPT))
                {
                    if ((sidStarClosure.FromToAPT ?? "") != (PPSData.FastroutingData.StartData.DEST.Id ?? ""))
                    {
                        continue;
                    }
                }

                var noUseSid = new AutorouteClasses.AutorouteProcedureIdentifier() { AirportIdentifier = sidStarClosure.AptId, ProcedureIdentifier = sidStarClosure.SIDSTARId, EnroutePointIdentifier = sidStarClosure.PtId };
                noUseSidList.Add(noUseSid);
            }

            // If the user has nothing stored for the departure airport, the result holds the
            // closure entries only.
            Dictionary<string, Dictionary<string, List<string>>> noUseSidForAllAptsDict = SelnoTix.Domain.ASFlight.Mediator.MSIDSTARAvailabilityManager.GetAllNoUseSidsForUser(CurrentUser);
            if (noUseSidForAllAptsDict is null || noUseSidForAllAptsDict.ContainsKey(PPSData.FastroutingData.StartData.ADEP.Id) == false)
            {
                return noUseSidList;
            }

            Dictionary<string, List<string>> noUseSidForAptDict = noUseSidForAllAptsDict[PPSData.FastroutingData.StartData.ADEP.Id];
            if (noUseSidForAptDict is null || noUseSidForAptDict.Any() == false)
            {
                return noUseSidList;
            }

            // As for arrivals, the keys are not used and empty strings are skipped.
            foreach (var sids in noUseSidForAptDict.Values)
            {
                foreach (string sidDetails in sids)
                {
                    if (!string.IsNullOrEmpty(sidDetails))
                    {
                        var noUseSid = new AutorouteClasses.AutorouteProcedureIdentifier() { AirportIdentifier = PPSData.FastroutingData.StartData.ADEP.Id, ProcedureIdentifier = sidDetails };
                        noUseSidList.Add(noUseSid);
                    }
                }
            }

            return noUseSidList;
        }

        /// <summary>
        /// Scheduled departure plus estimated flying time. A 10:00 departure with 120 minutes of
        /// flying gives 12:00.
        /// </summary>
        private DateTime GetEstimatedArrivalTime()
        {
            return PPSData.FastroutingData.StartData.STDDate.AddMinutes(GetEstimatedFlyingTimeInMinutes());
        }

        /// <summary>
        /// This is a great-circle distance divided by speed. A speed of 0 falls back to 300 so the
        /// division never produces infinity. For example, 900 NM at 450 kt gives 60/450 × 900 = 120
        /// minutes.
        /// </summary>
        private double GetEstimatedFlyingTimeInMinutes()
        {
            // This is the straight great-circle distance between the two airports, not the length
            // along the planned route.
            double gcDistanceNauticalMiles = PPSData.FastroutingData.StartData.ADEP.Position.GCDistanceTo(PPSData.FastroutingData.StartData.DEST.Position);
            double speed = PPSData.FastroutingData.StartData.Speed;
            if (speed == 0.0d)
            {
                speed = 300.0d;
            }

            double minutesPerNauticalMile = 60.0d / speed;
            return gcDistanceNauticalMiles * minutesPerNauticalMile;
        }

        /// <summary>
        /// A closure matches when its airport equals the given one, its aircraft type is empty or
        /// equal, its day code covers the date, and the date lies inside its validity window. A
        /// null closure never matches. String comparisons are ordinal and case-sensitive, with null
        /// treated as an empty string.
        /// </summary>
        private bool DoesSidStarClosureMatchCriteria(NavItems.clsSIDSTARClosure sidStarClosure, string airportIdentifier, DateTime dateTimeValue, string aircraftType)
        {
            if (sidStarClosure is null)
            {
                return false;
            }

            if ((sidStarClosure.AptId ?? "") != (airportIdentifier ?? ""))
            {
                return false;
            }

            // An empty aircraft type on a closure means it applies to all types; otherwise the
            // type must match exactly.
            if (!string.IsNullOrEmpty(sidStarClosure.Toa))
            {
                if ((sidStarClosure.Toa ?? "") != (aircraftType ?? ""))
                {
                    return false;
                }
            }

            // Day codes are checked before the validity dates, so a closure whose code holds an
            // invalid character is rejected no matter what its dates are.
            if (!DoesDayOfWeekMatchCriteria(sidStarClosure.DOW, dateTimeValue))
            {
                return false;
            }

            // ValidFrom and ValidTo bounds are inclusive. A bound that is empty or cannot be
            // parsed is ignored, which leaves that side open.
            DateTime dtStart = DateTime.MinValue;
            if (!string.IsNullOrEmpty(sidStarClosure.ValidFrom))
            {
                if (DateTime.TryParse(sidStarClosure.ValidFrom, out dtStart))
                {
                    if (dateTimeValue < dtStart)
                    {
                        return false;
                    }
                }
            }

            DateTime dtEnd = DateTime.MinValue;
            if (!string.IsNullOrEmpty(sidStarClosure.ValidTo))
            {
                if (DateTime.TryParse(sidStarClosure.ValidTo, out dtEnd))
                {
                    if (dateTimeValue > dtEnd)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool DoesDayOfWeekMatchCriteria(string dayOfWeek, DateTime dateTimeValue)
        {
            if (string.IsNullOrEmpty(dayOfWeek))
            {
                return true;
            }

            // Day codes must contain only the digits 1 to 7, where 1 is Monday and 7 is Sunday. A
            // single character outside that range makes the whole closure fail to match on any
            // day. An empty code matches every day.
            if (dayOfWeek.ToCharArray().Any(c => Strings.Asc(c) < 49 || Strings.Asc(c) > 55))
            {
                return false;
            }

            // A code of "135" matches Monday, Wednesday and Friday. The order of the digits and
            // any repeats make no difference.
            switch (dateTimeValue.DayOfWeek)
            {
                case var @case when @case == DayOfWeek.Monday:
                    {
                        return dayOfWeek.Contains("1");
                    }

                case var case1 when case1 == DayOfWeek.Tuesday:
                    {
                        return dayOfWeek.Contains("2");
                    }

                case var case2 when case2 == DayOfWeek.Wednesday:
                    {
                        return dayOfWeek.Contains("3");
                    }

                case var case3 when case3 == DayOfWeek.Thursday:
                    {
                        return dayOfWeek.Contains("4");
                    }

                case var case4 when case4 == DayOfWeek.Friday:
                    {
                        return dayOfWeek.Contains("5");
                    }

                case var case5 when case5 == DayOfWeek.Saturday:
                    {
                        return dayOfWeek.Contains("6");
                    }

                case var case6 when case6 == DayOfWeek.Sunday:
                    {
                        return dayOfWeek.Contains("7");
                    }

                // DayOfWeek has exactly the seven values handled above, so this branch is not
                // taken for a valid date.
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// This returns null when no generator was created (for example, when auto routing is
        /// disabled) or when no route was found. The conversion relies on the static start data set
        /// during the last run.
        /// </summary>
        public AutorouteClasses.clsRoute GetShortestRoute()
        {
            if (AutoGen is null)
            {
                return null;
            }

            SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperRoute route = AutoGen.GetShortestRoute();
            if (route is null)
            {
                return null;
            }

            // The conversion uses the departure and destination from frmMain's static start data.
            // That value holds the most recent assignment from any instance of this form.
            return SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingConverter.ConvertToFastroutingRoute(frmMain.AutoRouteStartData.ADEP, route, frmMain.AutoRouteStartData.DEST);
        }

        /// <summary>
        /// Starts from the converter's base translation, then overwrites the list fields, the data
        /// paths, the account and the track data with versions built in this class.
        /// </summary>
        private SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperInput ConvertStartData(AutorouteClasses.clsAutorouteStartData autorouteStartData)
        {
            SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperInput fastroutingInput = SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingConverter.ConvertAutorouteStartData(autorouteStartData);
            fastroutingInput.ViaList = GetPointList(autorouteStartData.ViaList);
            fastroutingInput.NotViaList = GetPointList(autorouteStartData.NotViaList);
            fastroutingInput.UserWaypoints = GetUserWaypoints(autorouteStartData.UDWPList);
            fastroutingInput.NoUseSids = GetProcedureIdentifiers(autorouteStartData.NoUseSidList);
            fastroutingInput.NoUseStars = GetProcedureIdentifiers(autorouteStartData.NoUseStarList);
            fastroutingInput.MetDirectoryPath = autorouteStartData.MetDirectoryPath;
            fastroutingInput.WXDirectoryPath = autorouteStartData.WXDirectoryPath;
            fastroutingInput.AccountIdentifier = CurrentUser.CurrentAccount.ICAO_ID;
            // Track data comes from the PACOTS SRS list copied into the start data by
            // CreateStartData.
            fastroutingInput.PacotsList = ConvertPacotsData(autorouteStartData.PACOTSSRSList);
            return fastroutingInput;
        }

        /// <summary>
        /// Null entries and null conversions are skipped, so the result holds only tracks that have
        /// at least one point.
        /// </summary>
        private System.Collections.Generic.List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSData> ConvertPacotsData(System.Collections.Generic.List<SelnoTix.Legacy.NavItems.clsSRSData> pacotsSRSList)
        {
            var pacotsData = new System.Collections.Generic.List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSData>();
            if (pacotsSRSList is null || pacotsSRSList.Any() == false)
            {
                return pacotsData;
            }

            foreach (SelnoTix.Legacy.NavItems.clsSRSData pacotsSRS in pacotsSRSList)
            {
                if (pacotsSRS is not null)
                {
                    SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSData autoFastroutingSrsData = ConvertPacotsData(pacotsSRS);
                    if (autoFastroutingSrsData is not null)
                    {
                        // Tracks without any convertible points are logged and left out of the
                        // generator input.
                        if (autoFastroutingSrsData.Points is null || autoFastroutingSrsData.Points.Any() == false)
                        {
                            SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(typeof(frmStartAutoRoute)).DebugFormat("Pacots Data: {0} skipped due to missing points", autoFastroutingSrsData.Identifier);
                        }
                        else
                        {
                            pacotsData.Add(autoFastroutingSrsData);
                        }
                    }
                }
            }

            return pacotsData;
        }

        /// <summary>
        /// Copies the identifiers and maps IsMNPSTrack onto IsOTSTrack. The points go through
        /// ConvertSRSPoints.
        /// </summary>
        private SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSData ConvertPacotsData(SelnoTix.Legacy.NavItems.clsSRSData pacotsSRS)
        {
            if (pacotsSRS is null)
            {
                return null;
            }

            var srsData = new SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingSRSData();
            srsData.Identifier = pacotsSRS.Identifier;
            srsData.SRSId = pacotsSRS.SRSId;
            srsData.IsOTSTrack = pacotsSRS.IsMNPSTrack;
            srsData.Points = ConvertSRSPoints(pacotsSRS.SRSPoints);
            return srsData;
        }

        /// <summary>
        /// Converts each SRS point in order, skipping the ones ConvertSRSPoint rejects. A null or
        /// empty input gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSPoint> ConvertSRSPoints(System.Collections.Generic.List<SelnoTix.Legacy.NavItems.clsSRSData.clsSRSPoint> srsPoints)
        {
            var fastroutingSrsPoints = new System.Collections.Generic.List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSPoint>();
            if (srsPoints is null || srsPoints.Any() == false)
            {
                return fastroutingSrsPoints;
            }

            foreach (SelnoTix.Legacy.NavItems.clsSRSData.clsSRSPoint srsPoint in srsPoints)
            {
                SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSPoint fastroutingSrsPoint = ConvertSRSPoint(srsPoint);
                if (fastroutingSrsPoint is not null)
                {
                    fastroutingSrsPoints.Add(fastroutingSrsPoint);
                }
            }

            return fastroutingSrsPoints;
        }

        private SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperSRSPoint ConvertSRSPoint(SelnoTix.Legacy.NavItems.clsSRSData.clsSRSPoint srsPoint)
        {
            // Points with no database point are skipped, so a track whose points are all missing
            // ends up with an empty list and is dropped by the caller.
            if (srsPoint is null || srsPoint.Point is null)
            {
                return null;
            }

            var fastroutingSrsPoint = new SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingSRSPoint();
            fastroutingSrsPoint.PointId = srsPoint.Point.PointId;
            // The position comes from the SRS point itself, while the point id comes from its
            // database point.
            fastroutingSrsPoint.Position = new SelnoTix.Geography.Calculations.Position() { Latitude = srsPoint.Position.Latitude, Longitude = srsPoint.Position.Longitude };
            fastroutingSrsPoint.Identifier = srsPoint.ID;
            fastroutingSrsPoint.FIR = srsPoint.FIR;
            return fastroutingSrsPoint;
        }

        /// <summary>
        /// Copies the three identifier fields one to one, skipping null entries. Order is kept, so
        /// closure entries stay ahead of per-user entries.
        /// </summary>
        private List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperProcedureIdentifier> GetProcedureIdentifiers(List<AutorouteClasses.AutorouteProcedureIdentifier> procedureIdentifierList)
        {
            var fastroutingProcedureIdentifierList = new List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperProcedureIdentifier>();
            if (procedureIdentifierList is null || procedureIdentifierList.Any() == false)
            {
                return fastroutingProcedureIdentifierList;
            }

            foreach (AutorouteClasses.AutorouteProcedureIdentifier procedureIdentifier in procedureIdentifierList.Where(i => i is not null))
            {
                var fastroutingProcedureIdentifier = new SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingProcedureIdentifier();
                fastroutingProcedureIdentifier.AirportIdentifier = procedureIdentifier.AirportIdentifier;
                fastroutingProcedureIdentifier.ProcedureIdentifier = procedureIdentifier.ProcedureIdentifier;
                fastroutingProcedureIdentifier.EnroutePointIdentifier = procedureIdentifier.EnroutePointIdentifier;
                fastroutingProcedureIdentifierList.Add(fastroutingProcedureIdentifier);
            }

            return fastroutingProcedureIdentifierList;
        }

        private List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperUserWaypoint> GetUserWaypoints(List<SelnoTix.Legacy.NavItems.clsUDWP> udwpList)
        {
            var fastroutingUserWaypointList = new List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperUserWaypoint>();
            if (udwpList is null || udwpList.Any() == false)
            {
                return fastroutingUserWaypointList;
            }

            // This loop creates a point for each user waypoint but never adds it, so the returned
            // list is always empty.
            foreach (SelnoTix.Legacy.NavItems.clsUDWP udwp in udwpList.Where(u => u is not null))
            {
                var fastroutingUserWaypoint = new SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingPoint();
            }

            return fastroutingUserWaypointList;
        }

        /// <summary>
        /// Only PointId is carried over. ConvertToPointList adds only non-null points, so the via
        /// and not-via inputs never hold a null for the PointId read below.
        /// </summary>
        private System.Collections.Generic.List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperPoint> GetPointList(List<SelnoTix.NavigationDatabase.Interfaces.IPoint> pointList)
        {
            var autoPointList = new System.Collections.Generic.List<SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperPoint>();
            if (pointList is null || pointList.Any() == false)
            {
                return autoPointList;
            }

            foreach (SelnoTix.NavigationDatabase.Interfaces.IPoint point in pointList)
            {
                SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperPoint autoPoint = new SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingPoint();
                autoPoint.PointId = point.PointId;
                autoPointList.Add(autoPoint);
            }

            return autoPointList;
        }

        /// <summary>
        /// Passes the user straight to the converter. DoWork calls it with CurrentUser, which is
        /// loaded on first use.
        /// </summary>
        private SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperUser ConvertUser(ASInterfaces.UserInterfaces.IUser user)
        {
            return SelnoTix.Legacy.AutoFastroutingWrapper.Converter.AutoFastroutingConverter.ConvertUser(user);
        }

        /// <summary>
        /// Returns null for a missing map item or a missing inner item, which AutoRoute then
        /// receives as the starting point through the converter.
        /// </summary>
        private AutorouteClasses.AutorouteStartItem ConvertToAutorouteStartItem(AutorouteClasses.clsAutorouteStartData autorouteStartData, MapItems.clsMapItem mapItem)
        {
            var repo = GetNAVRepository(autorouteStartData);
            if (mapItem is null || mapItem.Item is null)
            {
                return null;
            }

            SelnoTix.NavigationDatabase.Interfaces.IPoint navPoint = null;
            // User waypoints skip the database, are built from the item's own fields, and are
            // typed as UDWP.
            if (mapItem.Item is NavItems.clsUDWP)
            {
                navPoint = ConvertToUserDefinedWaypoint(mapItem);
                return new AutorouteClasses.AutorouteStartItem(navPoint) { Type = AutorouteClasses.AutorouteItemType.UDWP };
            }
            else if (mapItem.Item is NavItems.clsNAVItem)
            {
                var navItem = (NavItems.clsNAVItem)mapItem.Item;
                // Navaids are looked up by number in GetAllWaypoints(true). A number with no match
                // leaves navPoint null.
                navPoint = repo.GetAllWaypoints(true).FirstOrDefault(w => w.PointId == navItem.Number);
            }

            if (navPoint is null)
            {
                // The start item accepts only user waypoints and navaids that exist in the
                // database. Anything else throws, and the worker's catch block then ends the
                // search.
                throw new NotImplementedException("Item could not be converted to navPoint");
            }

            return new AutorouteClasses.AutorouteStartItem(navPoint);
        }

        private SelnoTix.NavigationDatabase.Interfaces.IPoint ConvertToUserDefinedWaypoint(MapItems.clsMapItem mapItem)
        {
            if (mapItem is null || mapItem.Item is null)
            {
                return null;
            }

            // Callers reach this only for clsUDWP items, so this cast assumes clsUDWP derives from
            // clsNAVItem.
            var navItem = (NavItems.clsNAVItem)mapItem.Item;
            // FIR fills two constructor arguments and Var is passed as text. "U" and 6 are passed
            // as they stand.
            return new SelnoTix.NavigationDatabase.Entity.EUserWaypoint(new SelnoTix.NavigationDatabase.Entity.EPoint(navItem.Number, navItem.Position.Latitude, navItem.Position.Longitude, navItem.FIR, navItem.FIR, navItem.ID, navItem.Icao, navItem.Var.ToString(), string.Empty, navItem.Name), "U", 6);
        }

        /// <summary>
        /// Returns null when the map item or its inner item is missing. User waypoints return right
        /// away without a database lookup.
        /// </summary>
        private AutorouteClasses.AutorouteEndItem ConvertToAutorouteEndItem(AutorouteClasses.clsAutorouteStartData autorouteStartData, MapItems.clsMapItem mapItem)
        {
            var repo = GetNAVRepository(autorouteStartData);
            if (mapItem is null || mapItem.Item is null)
            {
                return null;
            }

            SelnoTix.NavigationDatabase.Interfaces.IPoint navPoint = null;
            if (mapItem.Item is NavItems.clsUDWP)
            {
                navPoint = ConvertToUserDefinedWaypoint(mapItem);
                return new AutorouteClasses.AutorouteEndItem(navPoint);
            }
            else if (mapItem.Item is NavItems.clsNAVItem)
            {
                var navItem = (NavItems.clsNAVItem)mapItem.Item;
                // The end item uses GetAllWaypoints(false) while the start item uses
                // GetAllWaypoints(true), so the two may search different sets of waypoints.
                navPoint = repo.GetAllWaypoints(false).FirstOrDefault(w => w.PointId == navItem.Number);
            }

            // These checks run after the clsNAVItem branch and overwrite its result. An arrival
            // procedure resolves to its first point and a departure procedure to its last.
            if (mapItem.Item is NavItems.clsStarData)
            {
                var starItem = (NavItems.clsStarData)mapItem.Item;
                navPoint = repo.GetAllWaypoints(false).FirstOrDefault(w => w.PointId == starItem.FirstPoint().NAVNumber);
            }

            if (mapItem.Item is NavItems.clsSidData)
            {
                var sidItem = (NavItems.clsSidData)mapItem.Item;
                navPoint = repo.GetAllWaypoints(false).FirstOrDefault(w => w.PointId == sidItem.LastPoint().NAVNumber);
            }

            // As with the start item, an unresolved item throws, and DoWork's catch then ends the
            // search without a route.
            if (navPoint is null)
            {
                throw new NotImplementedException("Item could not be converted to navPoint");
            }

            return new AutorouteClasses.AutorouteEndItem(navPoint);
        }

        /// <summary>
        /// Each call asks the accessor for the manager of this connection string and returns its
        /// repository. Callers make this call again for every item they convert.
        /// </summary>
        private NavigationDatabase.Route.NavigationRepository GetNAVRepository(AutorouteClasses.clsAutorouteStartData autorouteStartData)
        {
            return NavigationDataManagerAccessor.Instance(autorouteStartData.NavDatabaseConnectionString).Repository;
        }

        /// <summary>
        /// Opens the selected status line in a text dialog owned by this form.
        /// </summary>
        private void lstStatus_DoubleClick(object sender, EventArgs e)
        {
            var frmText = new frmShowText();
            try
            {
                // This throws when no item is selected, and the catch block reports the error.
                frmText.TextBox1.Text = lstStatus.SelectedItem.ToString();
                frmText.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The bar moves only between InitProgress and FinalizeProgress, which are the
                // times it is visible.
                if (ProgressBar1.Visible == true)
                {
                    IncreaseProgress();
                }

                // The worker thread is never aborted here. This handler runs on the UI thread, so
                // InvokeRequired is false there and the Abort call is not reached.
                if (AutorouteBackgroundWorker.CancellationPending && InvokeRequired)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
    }
}
