/*
 * Lets the user choose which restricted-area type letters are drawn, using nine checkboxes that
 * mirror the shared Map.ViewHandler.DrawRestrAreaTypes string. On load, each box is ticked when
 * its letter appears in that string. On OK, the ticked letters are joined into a new string and
 * written back. The two links tick or clear every box, and each handler passes exceptions to
 * ErrorHandler.CatchError.
 */
using ErrorHandler;
using System;
using System.Windows.Forms;

namespace FastRouting
{
    public partial class frmShowRestrAreaTypes : frmBase
    {
        public frmShowRestrAreaTypes()
        {
            InitializeComponent();
        }

        private void frmShowItems_Load(object sender, EventArgs e)
        {
            try
            {
                // A box is checked when its one-letter code appears anywhere in the string, so the
                // order of letters there does not matter.
                chkAlert.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("A") >= 0;
                chkCaution.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("C") >= 0;
                chkDanger.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("D") >= 0;
                chkMil.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("M") >= 0;
                chkProhibited.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("P") >= 0;
                chkRestricted.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("R") >= 0;
                chkTraining.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("T") >= 0;
                chkWarning.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("W") >= 0;
                chkUnknown.Checked = Map.ViewHandler.DrawRestrAreaTypes.IndexOf("U") >= 0;                
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Letters are appended in the fixed order A, C, D, M, P, R, T, W, U. For example,
            // Alert, Danger and Unknown checked gives "ADU", and nothing checked gives an empty
            // string.
            string txt = "";
            try
            {
                if ((bool)chkAlert.Checked) { txt = "A"; }
                if ((bool)chkCaution.Checked) { txt += "C"; }
                if ((bool)chkDanger.Checked) { txt += "D"; }
                if ((bool)chkMil.Checked) { txt += "M"; }
                if ((bool)chkProhibited.Checked) { txt += "P"; }
                if ((bool)chkRestricted.Checked) { txt += "R"; }
                if ((bool)chkTraining.Checked) { txt += "T"; }
                if ((bool)chkWarning.Checked) { txt += "W"; }
                if ((bool)chkUnknown.Checked) { txt += "U"; } 
                // btnOK has DialogResult OK, so the form closes after this handler and the string
                // is already stored by then.
                Map.ViewHandler.DrawRestrAreaTypes = txt;
                
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // All nine checkboxes sit in TableLayoutPanel1, so this loop reaches each one; the
                // type test skips any other control.
                foreach (Control c in TableLayoutPanel1.Controls)
                {
                    if (c is CheckBox) { ((CheckBox)c).Checked = true; }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void lnkUnselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Control c in TableLayoutPanel1.Controls)
                {
                    if (c is CheckBox) { ((CheckBox)c).Checked = false; }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
    }
}
