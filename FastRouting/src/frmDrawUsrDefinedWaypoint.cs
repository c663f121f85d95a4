/*
 * A dialog that reads a radial and a distance from the user and hands them, with a reference map
 * item's position, to the main form, either to draw a user-defined waypoint or to create one. The
 * caller sets RefItem and ItemId before showing it, and Load uses them to fill the read-only
 * reference line. Draw and Create run the same validation: the first bad field gets an
 * ErrorProvider mark and the click returns. If both fields pass, the handler calls frmMain through
 * clsMain.MainForm. Each handler sends its exceptions to ErrorHandler.CatchError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelnoTix.Legacy.MapItems;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ErrorHandler;

namespace FastRouting
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmDrawUsrDefinedWaypoint : frmBase
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Button btnDraw;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TextBox txtDistance;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txtRadial;
        internal System.Windows.Forms.Button btnCreate;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox txtRef;
        /// <summary>
        /// Bound to this form through ContainerControl; it shows the validation messages beside
        /// txtRadial and txtDistance.
        /// </summary>
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Disposing the container also disposes ErrorProvider1, which was created with it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The caller assigns this before the form loads. Load uses it for the reference text, and
        /// Draw and Create use its position.
        /// </summary>
        public clsMapItem RefItem;

        /// <summary>
        /// Only used to build the reference label text.
        /// </summary>
        public string ItemId;

        public frmDrawUsrDefinedWaypoint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires the three button handlers and Load, and starts the fields at radial 0 and distance
        /// 20. Enter triggers Draw through AcceptButton. Draw has no DialogResult, so the dialog
        /// stays open after drawing.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnDraw = new System.Windows.Forms.Button();
            btnDraw.Click += new System.EventHandler(btnDraw_Click);
            btnCancel = new System.Windows.Forms.Button();
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            txtDistance = new System.Windows.Forms.TextBox();
            Label2 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            txtRadial = new System.Windows.Forms.TextBox();
            btnCreate = new System.Windows.Forms.Button();
            btnCreate.Click += new System.EventHandler(btnCreate_Click);
            Label3 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            txtRef = new System.Windows.Forms.TextBox();
            ErrorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)ErrorProvider1).BeginInit();
            SuspendLayout();
            // 
            // btnDraw
            // 
            btnDraw.Location = new System.Drawing.Point(90, 124);
            btnDraw.Name = "btnDraw";
            btnDraw.Size = new System.Drawing.Size(62, 20);
            btnDraw.TabIndex = 2;
            btnDraw.Text = "Draw";
            btnDraw.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(246, 124);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(62, 20);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtDistance
            // 
            txtDistance.Location = new System.Drawing.Point(202, 88);
            txtDistance.Name = "txtDistance";
            txtDistance.Size = new System.Drawing.Size(52, 20);
            txtDistance.TabIndex = 1;
            txtDistance.Text = "20";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(138, 91);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(49, 13);
            Label2.TabIndex = 5;
            Label2.Text = "Distance";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 91);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(37, 13);
            Label1.TabIndex = 7;
            Label1.Text = "Radial";
            // 
            // txtRadial
            // 
            txtRadial.Location = new System.Drawing.Point(80, 88);
            txtRadial.Name = "txtRadial";
            txtRadial.Size = new System.Drawing.Size(39, 20);
            txtRadial.TabIndex = 0;
            txtRadial.Text = "0";
            // 
            // btnCreate
            // 
            btnCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnCreate.Location = new System.Drawing.Point(168, 124);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new System.Drawing.Size(62, 20);
            btnCreate.TabIndex = 3;
            btnCreate.Text = "Create";
            btnCreate.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            Label3.Location = new System.Drawing.Point(12, 9);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(368, 51);
            Label3.TabIndex = 9;
            Label3.Text = "Draw or create a userdefined waypoint in a position defined by a radial and distance from the reference position. Create will save the waypoint in the PPS system for later use.";
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(12, 63);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(57, 13);
            Label4.TabIndex = 12;
            Label4.Text = "Reference";
            // 
            // txtRef
            // 
            txtRef.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtRef.Location = new System.Drawing.Point(77, 63);
            txtRef.Name = "txtRef";
            txtRef.ReadOnly = true;
            txtRef.Size = new System.Drawing.Size(213, 13);
            txtRef.TabIndex = 11;
            // 
            // ErrorProvider1
            // 
            ErrorProvider1.ContainerControl = this;
            // 
            // frmDrawUsrDefinedWaypoint
            // 
            AcceptButton = btnDraw;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(397, 152);
            Controls.Add(Label4);
            Controls.Add(txtRef);
            Controls.Add(Label3);
            Controls.Add(btnCreate);
            Controls.Add(Label1);
            Controls.Add(txtRadial);
            Controls.Add(Label2);
            Controls.Add(txtDistance);
            Controls.Add(btnCancel);
            Controls.Add(btnDraw);
            Icon = FastRouting.My.Resources.Resources.FastRouting;
            Name = "frmDrawUsrDefinedWaypoint";
            Text = "Draw Userdefined waypoint";
            ((System.ComponentModel.ISupportInitialize)ErrorProvider1).EndInit();
            Load += new System.EventHandler(frmDrawRadial_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Validates both fields, then asks the main form to draw the waypoint without saving it.
        /// </summary>
        private void btnDraw_Click(object sender, EventArgs e)
        {
            try
            {

                // Radial is fully checked before distance, and the first failing check returns, so
                // only one field gets an error mark per click.
                if (string.IsNullOrEmpty(txtRadial.Text))
                {
                    ErrorProvider1.SetError(txtRadial, "Missing input. Field must have a value");
                    return;
                }

                else if (!Information.IsNumeric(txtRadial.Text))
                {
                    // IsNumeric and ToSingle read the text in the current culture, which is why
                    // the example uses a decimal comma.
                    ErrorProvider1.SetError(txtRadial, "Value must be numeric, eg. 321,45");
                    return;
                }

                else if (Conversions.ToSingle(txtRadial.Text) < 0.0f | Conversions.ToSingle(txtRadial.Text) > 360.0f)
                {
                    // Both comparisons run because | does not short-circuit. The bounds are
                    // inclusive: "360" passes, while "360,5" lands here.
                    ErrorProvider1.SetError(txtRadial, "Input error. Value must be between 0 and 360");
                    return;
                }

                // Distance follows the same three checks, with an inclusive range of 0 to 3000.
                // For example "3000" passes and "3000,1" is rejected.
                if (string.IsNullOrEmpty(txtDistance.Text))
                {
                    ErrorProvider1.SetError(txtDistance, "Missing input. Field must have a value");
                    return;
                }

                else if (!Information.IsNumeric(txtDistance.Text))
                {
                    ErrorProvider1.SetError(txtDistance, "Value must be numeric, eg. 321,45");
                    return;
                }

                else if (Conversions.ToSingle(txtDistance.Text) < 0.0f | Conversions.ToSingle(txtDistance.Text) > 3000.0f)
                {
                    ErrorProvider1.SetError(txtDistance, "Input error. Value must be between 0 and 3000");
                    return;
                }

                // The text is parsed again here; the checks above have already put it in range.
                var rad = Conversions.ToSingle(txtRadial.Text);
                // RefItem.Position is read on the next line. If the caller never set RefItem, that
                // access throws and the catch below reports it.
                var d = Conversions.ToSingle(txtDistance.Text);
                ((frmMain)clsMain.MainForm).DrawUserDefinedWaypoint(RefItem.Position, rad, d);
            }
            catch (Exception ex)
            {
                 // Parse failures and errors from the main form end up here, and the dialog stays
                 // open.
                 ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Runs once when the form first loads, so RefItem and ItemId must already be assigned by
        /// then.
        /// </summary>
        private void frmDrawRadial_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a reference item the label stays empty instead of throwing during Load.
                if (RefItem is object)
                    txtRef.Text = ItemId + " - position: " + RefItem.Position.ToString();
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
                // Escape also reaches this button through CancelButton.
                Close();
            }
            catch (Exception ex)
            {

                 ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Same validation and arguments as btnDraw_Click. The only difference is the call to
        /// CreateUserDefinedWaypoint instead of DrawUserDefinedWaypoint.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {

                // This block duplicates the checks in btnDraw_Click, so a change to the ranges or
                // messages has to be made in both handlers.
                if (string.IsNullOrEmpty(txtRadial.Text))
                {
                    ErrorProvider1.SetError(txtRadial, "Missing input. Field must have a value");
                    return;
                }

                else if (!Information.IsNumeric(txtRadial.Text))
                {
                    ErrorProvider1.SetError(txtRadial, "Value must be numeric, eg. 321,45");
                    return;
                }

                else if (Conversions.ToSingle(txtRadial.Text) < 0.0f | Conversions.ToSingle(txtRadial.Text) > 360.0f)
                {
                    ErrorProvider1.SetError(txtRadial, "Input error. Value must be between 0 and 360");
                    return;
                }

                if (string.IsNullOrEmpty(txtDistance.Text))
                {
                    ErrorProvider1.SetError(txtDistance, "Missing input. Field must have a value");
                    return;
                }

                else if (!Information.IsNumeric(txtDistance.Text))
                {
                    ErrorProvider1.SetError(txtDistance, "Value must be numeric, eg. 321,45");
                    return;
                }

                else if (Conversions.ToSingle(txtDistance.Text) < 0.0f | Conversions.ToSingle(txtDistance.Text) > 3000.0f)
                {
                    ErrorProvider1.SetError(txtDistance, "Input error. Value must be between 0 and 3000");
                    return;
                }

                // Both values are within range here, because every failing check above has already
                // returned.
                var rad = Conversions.ToSingle(txtRadial.Text);
                var d = Conversions.ToSingle(txtDistance.Text);
                ((frmMain)clsMain.MainForm).CreateUserDefinedWaypoint(RefItem.Position, rad, d);
            }
            catch (Exception ex)
            {
                 // Reports any exception from parsing, the main form cast or the create call
                 // through the shared handler.
                 ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

    }
}
