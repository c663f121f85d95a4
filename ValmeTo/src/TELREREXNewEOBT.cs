/*
 * A modal dialog that asks for a new four-digit departure time (EOBT) or a delay time range for
 * the flight plan in FPL, depending on Action. If the caller puts flight-plan text into
 * txtFPLPreview, each complete entry rewrites that preview: it swaps the departure-and-time token
 * and may offer to shift the DOF/ date by one day. DayAdd records the accepted day shift for the
 * caller. OK runs the same checks as txtNewEOBT_Validating and closes with DialogResult.OK only
 * when the time passes them. The mask excludes prompts and literals, so the text is read as
 * "HHmm", for example "0930".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ValmeTo
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class TELREREXNewEOBT : Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TELREREXNewEOBT));
            this.btnOk = new Button();
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel = new Button();
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.GotFocus += new System.EventHandler(this.btnCancel_GotFocus);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
            this.txtNewEOBT = new MaskedTextBox();
            this.txtNewEOBT.TextChanged += new System.EventHandler(this.txtNewEOBT_TextChanged);
            this.Label1 = new Label();
            this.TableLayoutPanel1 = new TableLayoutPanel();
            this.txtFPLPreview = new TextBox();
            this.TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(251, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(251, 41);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtNewEOBT
            // 
            this.txtNewEOBT.AsciiOnly = true;
            this.txtNewEOBT.Location = new System.Drawing.Point(75, 3);
            this.txtNewEOBT.Mask = "00:00";
            this.txtNewEOBT.Name = "txtNewEOBT";
            this.txtNewEOBT.RejectInputOnFirstFailure = true;
            this.txtNewEOBT.ResetOnPrompt = false;
            this.txtNewEOBT.Size = new System.Drawing.Size(48, 20);
            this.txtNewEOBT.TabIndex = 0;
            this.txtNewEOBT.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txtNewEOBT.ValidatingType = typeof(System.DateTime);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(3, 0);
            this.Label1.Name = "Label1";
            this.Label1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.Label1.Size = new System.Drawing.Size(66, 18);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "New EOBT";
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.AutoSize = true;
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel1.Controls.Add(this.Label1, 0, 0);
            this.TableLayoutPanel1.Controls.Add(this.txtNewEOBT, 1, 0);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 1;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.TableLayoutPanel1.Size = new System.Drawing.Size(200, 31);
            this.TableLayoutPanel1.TabIndex = 0;
            // 
            // txtFPLPreview
            // 
            this.txtFPLPreview.Location = new System.Drawing.Point(12, 49);
            this.txtFPLPreview.Multiline = true;
            this.txtFPLPreview.Name = "txtFPLPreview";
            this.txtFPLPreview.ReadOnly = true;
            this.txtFPLPreview.Size = new System.Drawing.Size(200, 20);
            this.txtFPLPreview.TabIndex = 3;
            this.txtFPLPreview.Visible = false;
            // 
            // TELREREXNewEOBT
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(338, 77);
            this.Controls.Add(this.txtFPLPreview);
            this.Controls.Add(this.TableLayoutPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Icon = global::ValmeTo.My.Resources.Resources.ValmeTo;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TELREREXNewEOBT";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Input New EOBT";
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.Load += new System.EventHandler(this.frmNewEOBT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal Button btnOk;
        internal Button btnCancel;
        internal MaskedTextBox txtNewEOBT;
        internal Label Label1;
        internal TableLayoutPanel TableLayoutPanel1;
        internal TextBox txtFPLPreview;

        /// <summary>
        /// Must be assigned before the form loads. Load reads it for the NewEOBT title, and
        /// UpdateFPLPreview reads its DOF, time and departure fields.
        /// </summary>
        public SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.FPLListItem FPL;
        /// <summary>
        /// Chosen before showing the form. It sets only the title and label text in
        /// frmNewEOBT_Load.
        /// </summary>
        public DelayAction Action = DelayAction.NewEOBT;
        /// <summary>
        /// Stays 0 unless the user accepts a DOF change in the preview. It is then set to -1 or +1,
        /// or back to 0 when the original DOF is restored.
        /// </summary>
        public int DayAdd = 0;
        /// <summary>
        /// Makes the 150-pixel growth in UpdateFPLPreview happen once, however many times the
        /// preview updates.
        /// </summary>
        private bool Resized = false;
        /// <summary>
        /// Holds the time that the preview text currently contains after the departure code, so
        /// that the next Replace can find and swap it.
        /// </summary>
        private string OldEOBT = "";
      
        public TELREREXNewEOBT()
        {
            InitializeComponent();
        }

        private void frmNewEOBT_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = global::ValmeTo.My.Resources.Resources.ValmeTo;

                // Any Action value other than these two leaves the designer title and label
                // unchanged.
                switch (Action)
                {
                    case DelayAction.NewEOBT:
                        // Reading FPL here throws if it was not assigned; the catch below shows
                        // the exception text.
                        this.Text = string.Format("Input New EOBT for {0}-{1}{2}-{3}", FPL.ATCId, FPL.ATCDep, FPL.ATCTime, FPL.ATCDest);
                        this.Label1.Text = "New EOBT";
                        break;
                    case DelayAction.TimeRange:
                        this.Text = "Input Delay Time Range";
                        this.Label1.Text = "Delay Time Range";
                        break;
                }

                 
                txtNewEOBT.Focus();
                txtNewEOBT.SelectionStart = 0;
                // When a preview exists, the whole time is selected so that typing replaces it.
                if (!string.IsNullOrEmpty(txtFPLPreview.Text))
                {
                    txtNewEOBT.SelectAll(); 
                }

            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }

        }

        /// <summary>
        /// Called from btnOk_Click, which reads e.Cancel. For example, "2400" shows a range message
        /// and cancels, "2530" and "1260" cancel silently, and "0930" passes with Cancel left
        /// false.
        /// </summary>
        private void txtNewEOBT_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                string sEOBT = ((MaskedTextBox)sender).Text;

                // With the mask, a partly filled box gives fewer than 4 characters and fails here.
                if (sEOBT.Length != 4)
                {
                    e.Cancel = true;
                    return;
                }
                else if (!Information.IsNumeric(sEOBT))
                {
                    e.Cancel = true;
                    return;
                }
                else if (Conversions.ToInteger(sEOBT.Substring(0, 2)) > 23)
                {

                    if ((Conversions.ToInteger(sEOBT.Substring(0, 2)) == 24) & (Conversions.ToInteger(sEOBT.Substring(2, 2)) == 0))
                    {
                        Interaction.MsgBox("Invalid value. Valid values range from 00:00 to 23:59", MsgBoxStyle.OkOnly);
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (Conversions.ToInteger(sEOBT.Substring(2, 2)) > 59)
                {
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
  
            // A fresh args object starts with Cancel false, so only a failed check can block OK.
            System.ComponentModel.CancelEventArgs objCancel = new System.ComponentModel.CancelEventArgs();
            try
            {
                txtNewEOBT_Validating(this.txtNewEOBT, objCancel);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
            // OK closes only on a valid EOBT; the button itself sets no result (on Mono a button's
            // result closes the dialog before this handler runs).
            if (!objCancel.Cancel) this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Turning off validation on the time box lets focus move to Cancel without the
                // entry being checked first. MouseDown below does the same for a click that
                // happens before focus arrives.
                txtNewEOBT.CausesValidation = false;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }

        }

        private void btnCancel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                txtNewEOBT.CausesValidation = false;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
        }


        /// <summary>
        /// Does nothing until the caller has filled txtFPLPreview. It runs after each complete
        /// numeric entry from txtNewEOBT_TextChanged.
        /// </summary>
        public void UpdateFPLPreview()
        {
            int EXTRA_HEIGHT = 150;
            DateTime dOldEOBT = default(DateTime);
            DateTime dNewEOBT = default(DateTime);
            string sOldDOF = "";
            string sNewDOF = null;
            int iDayAdd = 0;

            try
            {
                if (!string.IsNullOrEmpty(txtFPLPreview.Text))
                {
                    txtFPLPreview.Visible = true;
                    if (!Resized)
                    {
                        this.Height += EXTRA_HEIGHT;
                        txtFPLPreview.Height += EXTRA_HEIGHT;
                        Resized = true;
                    }
                    // The first call records the current entry. The Replace at the end then swaps
                    // the token for itself, and later calls swap from this value.
                    if (string.IsNullOrEmpty(OldEOBT)) OldEOBT = txtNewEOBT.Text;

                    //Get Old EOBT, New EOBT and DOF
                    try
                    {
                        // Both times are built on the same DOF. If a time cannot be parsed, the
                        // exception is swallowed and both stay at their default value for the
                        // comparisons below.
                        dOldEOBT = FPL.ATCDOF.AddHours(Conversions.ToInteger(FPL.ATCTime.Substring(0, 2))).AddMinutes(Conversions.ToInteger(FPL.ATCTime.Substring(2, 2)));
                        // A new time more than two hours before the current UTC time is taken to
                        // mean the next day.
                        dNewEOBT = FPL.ATCDOF.AddHours(Conversions.ToInteger(txtNewEOBT.Text.Substring(0, 2))).AddMinutes(Conversions.ToInteger(txtNewEOBT.Text.Substring(2, 2))); if (dNewEOBT < DateTime.UtcNow.AddHours(-2)) dNewEOBT = dNewEOBT.AddDays(1);
                    }
                    catch { }


                    //Try to get DOF
                    if (txtFPLPreview.Text.IndexOf("DOF/") >= 0)
                        if (txtFPLPreview.Text.Length >= txtFPLPreview.Text.IndexOf("DOF/") + 10)
                        {
                            // Takes "DOF/" plus six characters. It is rejected if it holds a
                            // space, is short after trimming, or has non-numeric date digits, and
                            // no DOF change is offered in those cases.
                            sOldDOF = txtFPLPreview.Text.Substring(txtFPLPreview.Text.IndexOf("DOF/"), 10).Trim();
                            if (sOldDOF.IndexOf(" ") >= 0)
                                sOldDOF = "";
                            else if (sOldDOF.Length != 10)
                                sOldDOF = "";
                            else if (!Information.IsNumeric(sOldDOF.Substring(4, 6)))
                                sOldDOF = "";
                        }


                    //If captured DOF
                    if (!string.IsNullOrEmpty(sOldDOF))
                    {
                        // Example: the old time is 01:00 and the new one is 23:00, not moved
                        // forward a day. The new time is 22 hours later, more than 18, so the
                        // flight is read as the previous evening and DOF moves back one day.
                        if (dNewEOBT > dOldEOBT.AddHours(18) && dNewEOBT.AddDays(-1) > DateTime.UtcNow)
                        {
                            sNewDOF = "DOF/" + FPL.ATCDOF.AddDays(-1).ToString("yyMMdd");
                            iDayAdd = -1;
                        }
                        else if (dNewEOBT > dOldEOBT && dNewEOBT <= dOldEOBT.AddHours(18))
                        {
                            if (dNewEOBT.Date.ToString("yyMMdd") != dOldEOBT.Date.ToString("yyMMdd"))
                            {
                                sNewDOF = "DOF/" + FPL.ATCDOF.AddDays(1).ToString("yyMMdd");
                                iDayAdd = 1;
                            }
                        }
                        else if (dNewEOBT.Date.ToString("yyMMdd") != dOldEOBT.Date.ToString("yyMMdd"))
                        {
                            sNewDOF = "DOF/" + FPL.ATCDOF.AddDays(-1).ToString("yyMMdd");
                            iDayAdd = -1;
                        }


                        // A time back on the original day restores the original DOF after an
                        // earlier accepted change.
                        if (string.IsNullOrEmpty(sNewDOF) && DayAdd != 0)
                            sNewDOF = "DOF/" + FPL.ATCDOF.ToString("yyMMdd");

                        //Check if DOF needs to be changed
                        if (!string.IsNullOrEmpty(sNewDOF))
                        {
                            // No prompt appears if the preview already holds the wanted DOF.
                            // Answering No leaves both the text and DayAdd unchanged.
                            if (txtFPLPreview.Text.IndexOf(sNewDOF) < 0)
                            {
                                if (!string.IsNullOrEmpty(sOldDOF))
                                    if (Interaction.MsgBox("Do you want to replace " + sOldDOF + " with " + sNewDOF + "?", MsgBoxStyle.YesNo | MsgBoxStyle.Question, "Change DOF") == MsgBoxResult.Yes)
                                    {
                                        txtFPLPreview.Text = txtFPLPreview.Text.Replace(sOldDOF, sNewDOF);
                                        // When the original date is being restored, iDayAdd is 0,
                                        // which resets DayAdd.
                                        DayAdd = iDayAdd;
                                    }
                            }
                        }
                    }

                    //Update FPL contents with new EOBT
                    txtFPLPreview.Text = txtFPLPreview.Text.Replace(FPL.ATCDep + OldEOBT, FPL.ATCDep + txtNewEOBT.Text);
                    OldEOBT = txtNewEOBT.Text;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        private void txtNewEOBT_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Partial entries and entries that are not numbers do not touch the preview.
                if (txtNewEOBT.Text.Length == 4)
                    if (Information.IsNumeric(txtNewEOBT.Text))
                        this.UpdateFPLPreview();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
        }
    }
}
