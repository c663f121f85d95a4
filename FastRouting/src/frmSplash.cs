using System.Drawing;
using System.Windows.Forms;

namespace FastRouting
{
    /// <summary>
    /// The splash shown while FastRouting loads; once the main form is given it shows the map's
    /// loading steps.
    /// </summary>
    public class frmSplash : Form
    {
        private readonly Label lblTitle = new Label();
        private readonly Label lblStatus = new Label();

        public frmSplash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(360, 120);
            BackColor = Color.White;
            ShowInTaskbar = false;
            Icon = My.Resources.Resources.FastRouting;
            lblTitle.Text = My.MySettingsProperty.Settings.FastroutingApplicationTitle;
            lblTitle.Font = new Font(FontFamily.GenericSansSerif, 16.0F, FontStyle.Bold);
            lblTitle.SetBounds(12, 12, 336, 40);
            lblStatus.Text = "Loading...";
            lblStatus.SetBounds(12, 80, 336, 24);
            Controls.Add(lblTitle);
            Controls.Add(lblStatus);
        }

        /// <summary>Shows the main form's map actions in the splash until it closes.</summary>
        public void Initialize(frmMain frm)
        {
            frm.MapAction += ShowAction;
            FormClosed += (s, e) => frm.MapAction -= ShowAction;
        }

        private void ShowAction(string Action)
        {
            lblStatus.Text = Action;
            lblStatus.Refresh();
        }
    }
}
