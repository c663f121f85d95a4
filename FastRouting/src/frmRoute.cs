/*
 * Lists a route's segments in a list box, one line per entry showing the segment id, the segment
 * distance and a running total, and closes when Ok is pressed. The caller assigns Route before the
 * form loads. The Load handler reads Route and sends any error to ErrorHandler.CatchError.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FastRouting
{
    public class frmRoute : frmBase
    {
        private IContainer components;
        private ListBox _ListBox1;


        /// <summary>
        /// Get and set are synchronized, so each access locks on the form instance.
        /// </summary>
        internal virtual ListBox ListBox1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _ListBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ListBox1 = value;
            }
        }

        private Button _btnOk;

        internal virtual Button btnOk
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnOk;
            }

            // Moves the Click handler from the old button to the new one, so replacing the button
            // does not leave the handler on a control the form no longer holds.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_btnOk != null)
                {
                    _btnOk.Click -= btnOk_Click;
                }

                _btnOk = value;
                if (_btnOk != null)
                {
                    _btnOk.Click += btnOk_Click;
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public frmRoute()
        {
            InitializeComponent();

            Load += frmRoute_Load;
            btnOk.Click += btnOk_Click;
        }

        /// <summary>
        /// Must be assigned before the form is shown, because Load reads it and a null value ends
        /// in CatchError with an empty list.
        /// </summary>
        public AutorouteClasses.clsRoute Route;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRoute));
            _ListBox1 = new ListBox();
            _btnOk = new Button();
            _btnOk.Click += btnOk_Click;
            SuspendLayout();
            // 
            // ListBox1
            // 
            _ListBox1.Location = new System.Drawing.Point(13, 14);
            _ListBox1.Name = "_ListBox1";
            _ListBox1.Size = new System.Drawing.Size(440, 264);
            _ListBox1.TabIndex = 0;
            // 
            // btnOk
            // 
            _btnOk.Location = new System.Drawing.Point(391, 305);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new System.Drawing.Size(62, 20);
            _btnOk.TabIndex = 1;
            _btnOk.Text = "Ok";
            // 
            // frmRoute
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            ClientSize = new System.Drawing.Size(560, 384);
            Controls.Add(_btnOk);
            Controls.Add(_ListBox1);
            Icon = FastRouting.My.Resources.Resources.FastRouting;
            Name = "frmRoute";
            Text = "Route";
            ResumeLayout(false);
        }

        #region Events
        private void frmRoute_Load(object sender, EventArgs e)
        {
            AutorouteClasses.clsAutoRouteSegment aSeg;
            double SummaryDist = 0d;
            try
            {
                // The leading entry shows the first segment with the great-circle distance from
                // the departure position to its start as the total. For example, a distance of 5
                // to the start and a first Dist of 10 gives "Accum: 5" here and "Accum: 15" for
                // the same segment in the loop.
                if (Route.RouteSegments.Count > 0)
                {
                    aSeg = Route.RouteSegments.First();
                    SummaryDist = Route.Adep.Position.GCDistanceTo(aSeg.StartPos);
                    ListBox1.Items.Add(aSeg.Id + " (" + aSeg.Dist + " - Accum: " + SummaryDist + ")");
                }

                // Every segment, the first one included, adds its Dist to the running total; with
                // no segments nothing is listed.
                foreach (var currentAseg in Route.RouteSegments)
                {
                    aSeg = currentAseg;
                    SummaryDist += aSeg.Dist;
                    ListBox1.Items.Add(aSeg.Id + " (" + aSeg.Dist + " - Accum: " + SummaryDist + ")");
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Any exception raised while closing goes to CatchError.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
        #endregion
    }
}
