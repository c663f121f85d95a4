/*
 * Lets the user pick an airway from a combo box and exposes the choice through Result. Each
 * selection change stores the selected item in Result, and typed text is forced to upper case. Ok
 * hides the form and Cancel closes it, so the caller reads Result once the dialog is done.
 */
using System;
using System.Windows.Forms;
using SelnoTix.Legacy.NavItems;
using ErrorHandler;

namespace FastRouting
{
    public partial class frmSelectAirway
    {
        public frmSelectAirway()
        {
            InitializeComponent();
            cmbAwyId.TextChanged += cmbAwyId_TextChanged;
            cmbAwyId.SelectedValueChanged += cmbAwyId_SelectedValueChanged;
            btnCancel.Click += btnCancel_Click;
            btnOk.Click += btnOk_Click;
        }

        /// <summary>
        /// Stays null until a selection is made; clearing the selection stores null again.
        /// </summary>
        public clsAirWay Result;

        private void cmbAwyId_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbAwyId.Text = cmbAwyId.Text.ToUpper();
                // Assigning Text can move the caret, so it is put back at the end to keep typing
                // in place.
                cmbAwyId.SelectionStart = cmbAwyId.Text.Length;
            }
            catch
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {

            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Visible = false;
            }
            catch
            {

            }
        }

        private void cmbAwyId_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast throws if an item is not a clsAirWay; that error goes to CatchError and
                // Result keeps its previous value.
                Result = (clsAirWay)cmbAwyId.SelectedItem;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
    }
}
