/*
 * Shows a small modal dialog that asks for the settings password. OK compares the typed text with
 * the stored local password. On a match it sets the main form's PasswordValidationOk flag and
 * closes with DialogResult.OK. On a mismatch it shows a message and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using SelnoTix.Legacy;

namespace LanraBex
{
	/// <summary>
	/// Asks for the local settings password. OK with the right password lets the control panel
	/// open (Form1.PasswordValidationOk); Cancel is handled by the caller.
	/// </summary>
	public class frmPassword : Form
	{
		/// <summary>
		/// DialogResult is None so that pressing OK or Enter does not close the dialog before the
		/// click handler has checked the password.
		/// </summary>
		public readonly Button OK_Button = new Button { Text = "OK", Location = new System.Drawing.Point(120, 50), DialogResult = DialogResult.None };
		public readonly Button Cancel_Button = new Button { Text = "Cancel", Location = new System.Drawing.Point(200, 50), DialogResult = DialogResult.Cancel };
		private readonly TextBox TextPassword = new TextBox { UseSystemPasswordChar = true, Location = new System.Drawing.Point(12, 15), Width = 260 };

		public frmPassword()
		{
			Text = "Settings password";
			ClientSize = new System.Drawing.Size(284, 85);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.AddRange(new Control[] { TextPassword, OK_Button, Cancel_Button });
			AcceptButton = OK_Button;
			CancelButton = Cancel_Button;
			OK_Button.Click += OK_Button_Click;
		}

		private void OK_Button_Click(object sender, EventArgs e)
		{
			if (AdvancedSettings.LocalPasswordMatches(TextPassword.Text, PPS2CBSettings.LocalSettingsPassword))
			{
				((Form1)ControlPanelShared.MainForm).PasswordValidationOk = true;
				// Setting DialogResult on a modal form closes it and returns OK to the caller of
				// ShowDialog.
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show("The password is not correct.", Text);
				// Selecting the wrong entry lets the next typing replace it.
				TextPassword.SelectAll();
			}
		}
	}
}
