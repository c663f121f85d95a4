/*
 * A fixed-size dialog built in code, with one label and an OK button, that shows the product name,
 * the assembly version and a short purpose text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UsableEROPSAlternatesSpecifier
{
    /// <summary>The About box of the Help menu: product name, version and what it is for.</summary>
    public class About : Form
    {
        public About()
        {
            Text = "About PPS ETOPS Alternates Specifier";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            // The version is read from this assembly at run time, so it always matches the running
            // build.
            var lblText = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(336, 90),
                Text = "PPS ETOPS Alternates Specifier" + "\r\n" + "Version " + typeof(About).Assembly.GetName().Version + "\r\n\r\n" + "Specifies the usable ETOPS alternates of the current flight, with weather and NOTAMs, and manages the ETOPS areas."
            };
            // Its DialogResult closes the form with OK when the form is shown with ShowDialog.
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 115) };
            Controls.Add(lblText);
            Controls.Add(btnOK);
            // The same button answers both Enter and Esc, so either key closes the box with OK.
            AcceptButton = btnOK;
            CancelButton = btnOK;
        }
    }
}
