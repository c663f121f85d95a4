/*
 * Edits per-user settings in a property grid. On load, the form uses the user set by a caller or
 * fetches one, builds the settings object for that user, loads it and binds it to the grid. Save
 * persists that same object and Cancel closes the form. Each handler shows any exception in a
 * message box instead of throwing it.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;

namespace LanraBex
{
	public partial class PPSProgramSettings : global::System.Windows.Forms.Form
	{
		private string PPSFileName
		{
			get
			{
				return this.pPPSFileName;
			}
			set
			{
				this.pPPSFileName = value;
			}
		}

		private void PPSProgramSettings_Load(object sender, EventArgs e)
		{
			try
			{
				if (this.CurrentUser == null)
				{
					this.CurrentUser = PPS2CBSettings.GetCurrentUser();
				}
				this.PPSSettings = new clsPPSSettings(this.CurrentUser);
				this.LoadPPSSettings();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void LoadPPSSettings()
		{
			try
			{
				this.PPSSettings.Load();
				// Binding after Load makes the grid show the loaded values, and grid edits change
				// PPSSettings itself, which is what Save later writes.
				this.PropertyGrid1.SelectedObject = this.PPSSettings;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Tabs are matched by name, with a null name treated as empty.
				if ((this.TabControl1.SelectedTab.Name ?? "") == (this.tabPPS8Settings.Name ?? ""))
				{
					this.Label25.Text = "Settings for the PPS main program.";
				}
				else
				{
					this.Label25.Text = "Press \"Search for PPS\" to search for PPS programs on your local and network drives.  Once the PPS program you use is found, click on it to let PPSTray know what PPS program you use.";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void btnCancelPPSSettings_Click(object sender, EventArgs e)
		{
			try
			{
				base.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void btnSavePPSSettings_Click(object sender, EventArgs e)
		{
			try
			{
				// The confirmation appears only when Save returns true; a false return shows
				// nothing.
				if (this.PPSSettings.Save())
				{
					Interaction.MsgBox("Settings saved", MsgBoxStyle.OkOnly, null);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private string pPPSFileName;

		public IUser CurrentUser;
	}
}
