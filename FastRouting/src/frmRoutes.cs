/*
 * Lists computed routes in ascending RouteDistance, shows the selected route's text and rounded
 * distance, and hands a chosen route to the main form for drawing or to a separate details window.
 * Two pieces of state work together: Routes holds the full set, and the list box holds whatever
 * view was last built from it. Load, Filter and Show All all rebuild that view through
 * SortRouteData, so the view is always sorted. Selection changes only update the text box and
 * distance label. OK and double-click draw the selected route, and Details opens it on its own.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AutorouteClasses;

namespace FastRouting
{
    /// <summary>
    /// Shows computed routes ordered by RouteDistance, filters them by name fragments and draws the
    /// chosen one on the main map. Routes must be filled before the form loads.
    /// </summary>
    public class frmRoutes : frmBase
    {
        /// <summary>
        /// Disposed in Dispose only when managed resources are being released.
        /// </summary>
        private IContainer components;
        private ListBox _lstRoutes;

        /// <summary>
        /// Every accessor in this class carries MethodImplOptions.Synchronized, which locks on this
        /// form instance for the duration of the get or set.
        /// </summary>
        internal virtual ListBox lstRoutes
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _lstRoutes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Handlers are detached from the old control before the swap, so a replaced list
                // box stops driving this form and the new one is not wired twice.
                if (_lstRoutes != null)
                {
                    _lstRoutes.SelectedIndexChanged -= lstRoutes_SelectedIndexChanged;
                    _lstRoutes.DoubleClick -= lstRoutes_DoubleClick;
                }

                // A null value leaves the field empty with no handlers attached.
                _lstRoutes = value;
                if (_lstRoutes != null)
                {
                    _lstRoutes.SelectedIndexChanged += lstRoutes_SelectedIndexChanged;
                    _lstRoutes.DoubleClick += lstRoutes_DoubleClick;
                }
            }
        }

        private TextBox _txtRoute;

        internal virtual TextBox txtRoute
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _txtRoute;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The text box has no event handlers, so its setter only stores the control.
                _txtRoute = value;
            }
        }

        private Button _btnOK;

        internal virtual Button btnOK
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap rule as lstRoutes: unhook the old button, store, then hook the new
                // one.
                if (_btnOK != null)
                {
                    _btnOK.Click -= btnOK_Click;
                }

                _btnOK = value;
                if (_btnOK != null)
                {
                    _btnOK.Click += btnOK_Click;
                }
            }
        }

        private Button _btnCancel;

        internal virtual Button btnCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnCancel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap rule: Click moves from the old Cancel button to the new one.
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= btnCancel_Click;
                }

                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += btnCancel_Click;
                }
            }
        }

        private Label _Label1;

        internal virtual Label Label1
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

        private Label _lblDistance;

        internal virtual Label lblDistance
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _lblDistance;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDistance = value;
            }
        }

        private Button _btnFilter;

        internal virtual Button btnFilter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnFilter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap rule for the Filter button's Click handler.
                if (_btnFilter != null)
                {
                    _btnFilter.Click -= btnFilter_Click;
                }

                _btnFilter = value;
                if (_btnFilter != null)
                {
                    _btnFilter.Click += btnFilter_Click;
                }
            }
        }

        private Button _btnShowAll;

        internal virtual Button btnShowAll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnShowAll;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap rule for the Show All button's Click handler.
                if (_btnShowAll != null)
                {
                    _btnShowAll.Click -= btnShowAll_Click;
                }

                _btnShowAll = value;
                if (_btnShowAll != null)
                {
                    _btnShowAll.Click += btnShowAll_Click;
                }
            }
        }

        private Button _btnShowDetails;

        internal virtual Button btnShowDetails
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnShowDetails;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap rule for the Details button's Click handler.
                if (_btnShowDetails != null)
                {
                    _btnShowDetails.Click -= btnShowDetails_Click;
                }

                _btnShowDetails = value;
                if (_btnShowDetails != null)
                {
                    _btnShowDetails.Click += btnShowDetails_Click;
                }
            }
        }


        /// <summary>
        /// The complete set. Filtering builds a separate list and never changes this one, so Show
        /// All can always restore it.
        /// </summary>
        public List<AutorouteClasses.clsRoute> Routes = new List<AutorouteClasses.clsRoute>();


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class runs, and managed objects are left
            // alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public frmRoutes()
        {
            // InitializeComponent writes the backing fields directly and subscribes the handlers
            // itself, so the property setters are not involved and each handler is attached
            // exactly once.
            InitializeComponent();

            // InitializeComponent has subscribed the controls' events.
            Load += frmRoutes_Load;
        }

        /// <summary>
        /// Builds every control, wires their events and places them inside a
        /// SuspendLayout/ResumeLayout pair so layout runs once at the end. OK and Cancel also carry
        /// DialogResult values, so a caller using ShowDialog receives OK or Cancel.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRoutes));
            _lstRoutes = new ListBox();
            _lstRoutes.SelectedIndexChanged += lstRoutes_SelectedIndexChanged;
            _lstRoutes.DoubleClick += lstRoutes_DoubleClick;
            _txtRoute = new TextBox();
            _btnOK = new Button();
            _btnOK.Click += btnOK_Click;
            _btnCancel = new Button();
            _btnCancel.Click += btnCancel_Click;
            _Label1 = new Label();
            _lblDistance = new Label();
            _btnFilter = new Button();
            _btnFilter.Click += btnFilter_Click;
            _btnShowAll = new Button();
            _btnShowAll.Click += btnShowAll_Click;
            _btnShowDetails = new Button();
            _btnShowDetails.Click += btnShowDetails_Click;
            SuspendLayout();
            // 
            // lstRoutes
            // 
            _lstRoutes.Location = new System.Drawing.Point(13, 14);
            _lstRoutes.Name = "_lstRoutes";
            _lstRoutes.Size = new System.Drawing.Size(840, 264);
            _lstRoutes.TabIndex = 0;
            // 
            // txtRoute
            // 
            _txtRoute.Location = new System.Drawing.Point(13, 326);
            _txtRoute.Multiline = true;
            _txtRoute.Name = "_txtRoute";
            _txtRoute.Size = new System.Drawing.Size(840, 76);
            _txtRoute.TabIndex = 1;
            // 
            // btnOK
            // 
            _btnOK.DialogResult = DialogResult.OK;
            _btnOK.Location = new System.Drawing.Point(727, 409);
            _btnOK.Name = "_btnOK";
            _btnOK.Size = new System.Drawing.Size(62, 20);
            _btnOK.TabIndex = 2;
            _btnOK.Text = "Ok";
            // 
            // btnCancel
            // 
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(793, 409);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(63, 20);
            _btnCancel.TabIndex = 3;
            _btnCancel.Text = "Cancel";
            // 
            // Label1
            // 
            _Label1.Location = new System.Drawing.Point(13, 305);
            _Label1.Name = "_Label1";
            _Label1.Size = new System.Drawing.Size(84, 20);
            _Label1.TabIndex = 4;
            _Label1.Text = "Route:";
            // 
            // lblDistance
            // 
            _lblDistance.Location = new System.Drawing.Point(13, 409);
            _lblDistance.Name = "_lblDistance";
            _lblDistance.Size = new System.Drawing.Size(247, 20);
            _lblDistance.TabIndex = 5;
            _lblDistance.Text = "Distance:";
            // 
            // btnFilter
            // 
            _btnFilter.Location = new System.Drawing.Point(791, 298);
            _btnFilter.Name = "_btnFilter";
            _btnFilter.Size = new System.Drawing.Size(62, 20);
            _btnFilter.TabIndex = 6;
            _btnFilter.Text = "Filter";
            // 
            // btnShowAll
            // 
            _btnShowAll.Location = new System.Drawing.Point(720, 298);
            _btnShowAll.Name = "_btnShowAll";
            _btnShowAll.Size = new System.Drawing.Size(62, 20);
            _btnShowAll.TabIndex = 7;
            _btnShowAll.Text = "Show All";
            // 
            // btnShowDetails
            // 
            _btnShowDetails.Location = new System.Drawing.Point(653, 298);
            _btnShowDetails.Name = "_btnShowDetails";
            _btnShowDetails.Size = new System.Drawing.Size(63, 20);
            _btnShowDetails.TabIndex = 8;
            _btnShowDetails.Text = "Details";
            // 
            // frmRoutes
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            ClientSize = new System.Drawing.Size(1040, 504);
            Controls.Add(_btnShowDetails);
            Controls.Add(_btnShowAll);
            Controls.Add(_btnFilter);
            Controls.Add(_lblDistance);
            Controls.Add(_Label1);
            Controls.Add(_btnCancel);
            Controls.Add(_btnOK);
            Controls.Add(_txtRoute);
            Controls.Add(_lstRoutes);
            Icon = FastRouting.My.Resources.Resources.FastRouting;
            Name = "frmRoutes";
            Text = "Routes";
            ResumeLayout(false);
            PerformLayout();
        }

        #region Events
        private void lstRoutes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any failure, such as an item that is not a clsRoute, is passed to CatchError instead
            // of escaping the event handler.
            try
            {
                // When the selection is empty, the route text and distance keep their previous
                // values.
                if (lstRoutes.SelectedItems.Count == 1)
                {
                    // The route's ToString text is shown here, and the Filter button matches
                    // keywords against this same text.
                    txtRoute.Text = lstRoutes.SelectedItem.ToString();
                    // Shown with two decimals, so 1234.5678 becomes 1234.57. Math.Round sends
                    // exact midpoints to the even digit.
                    lblDistance.Text = "Distance: " + Math.Round(((clsRoute)lstRoutes.SelectedItem).RouteDistance, 2);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel draws nothing; it only closes, and DialogResult.Cancel is already set on
                // the button.
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Drawing happens before Close. DrawSelectedRoute catches its own errors, so the
                // dialog closes even when drawing fails.
                DrawSelectedRoute();
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Requires clsMain.MainForm to be a frmMain. Otherwise the cast fails and the error is
        /// only reported.
        /// </summary>
        private void DrawSelectedRoute()
        {
            try
            {
                ((frmMain)clsMain.MainForm).DrawRoute((clsRoute)lstRoutes.SelectedItem);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Draws without closing, so several routes can be previewed in turn.
        /// </summary>
        private void lstRoutes_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // DrawSelectedRoute reports its own errors, so this outer catch only sees failures
                // outside that call.
                DrawSelectedRoute();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void frmRoutes_Load(object sender, EventArgs e)
        {
            try
            {
                // Routes is read once here, and later changes to it appear only after Show All.
                SortRouteData(Routes);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // This local hides the form's Text property inside this method. It first holds the
            // whole input and is then overwritten with each keyword in turn.
            string Text;
            string[] KeyWords;
            // Built fresh on every click, so no earlier filter result carries over.
            List<AutorouteClasses.clsRoute> FilteredRoutes = new List<AutorouteClasses.clsRoute>();
            try
            {
                // InputBox returns an empty string when cancelled, so Cancel and an empty entry
                // both leave the list as it is.
                Text = Microsoft.VisualBasic.Interaction.InputBox("Input name of item(s) to add to filter separated by kommas. E.g. VES, GOLUM", "Input Filter", "", -1, -1);

                if (!string.IsNullOrEmpty(Text))
                {
                    // Without a comma, the whole entry becomes one keyword, spaces included, so
                    // "VES GOLUM" matches only routes containing that exact phrase.
                    if (Text.IndexOf(",") >= 0)
                    {
                        // Pieces are not trimmed, so "VES, GOLUM" yields "VES" and " GOLUM", and
                        // that leading space must appear in the route text too. An empty piece, as
                        // in "VES,", matches every route.
                        KeyWords = Text.Split(',');
                    }
                    else
                    {
                        KeyWords = new string[1];
                        KeyWords[0] = Text;
                    }

                    // Routes is scanned in its own order, and a filter that matches nothing leaves
                    // the list empty. Example: with route A "X VES Y" at distance 10 and route B
                    // "GOLUM" at 5, the input "VES,GOLUM" matches both, and after sorting B is
                    // listed before A.
                    foreach (AutorouteClasses.clsRoute route in Routes)
                    {
                        foreach (string keyword in KeyWords)
                        {
                            // Reusing Text here discards the original input, which is not needed
                            // after the split.
                            Text = keyword;
                            // Case-insensitive substring match against the same text shown in
                            // txtRoute. The break keeps a route from being added once for each
                            // matching keyword.
                            if (route.ToString().ToUpper().IndexOf(Text.ToUpper()) >= 0)
                            {
                                FilteredRoutes.Add(route);
                                break;
                            }
                        }
                    }
                    // Filtering always starts from the full Routes, so a second filter replaces
                    // the first rather than narrowing it.
                    SortRouteData(FilteredRoutes);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the list in ascending RouteDistance. A null list simply leaves it empty.
        /// </summary>
        private void SortRouteData(List<AutorouteClasses.clsRoute> RouteList)
        {
            // Copying into a separate list means ordering never reorders the caller's list,
            // including Routes itself.
            List<AutorouteClasses.clsRoute> SortedList = new List<AutorouteClasses.clsRoute>();
            try
            {
                // Cleared first so the view holds only this call's routes. If an error occurs
                // while adding, the list keeps the routes added before it.
                lstRoutes.Items.Clear();

                if (RouteList != null)
                {
                    foreach (AutorouteClasses.clsRoute item in RouteList)
                    {
                        SortedList.Add(item);
                    }
                }

                // OrderBy is stable, so routes of equal RouteDistance keep their order in RouteList.
                foreach (object item in SortedList.OrderBy(r => r.RouteDistance))
                {
                    // Items are stored as clsRoute objects, so the list box displays their
                    // ToString text and the selection handler can cast them back.
                    lstRoutes.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnShowAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds from the untouched full set, which discards any filter and picks up
                // changes made to Routes since Load.
                SortRouteData(Routes);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnShowDetails_Click(object sender, EventArgs e)
        {
            // Each click opens a new non-modal details window. With nothing selected, Route is
            // null and the details form's own Load reports the failure.
            frmRoute RouteForm = new frmRoute();
            try
            {
                // Whatever is selected is passed as is. The window opens even when the cast yields
                // null, and the cast throws only if the item is not a clsRoute.
                RouteForm.Route = (AutorouteClasses.clsRoute)lstRoutes.SelectedItem;
                RouteForm.Show();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
        #endregion
    }
}
