/*
 * Lets the user pick which LiveUpdate download categories to fetch, save that choice, and delete
 * downloaded packages so they are fetched again. On load, the checkboxes are filled in from the
 * UpdateItems.txt and WIN.TXT files in the PPS temp directory. OK turns the checkboxes into a
 * comma-separated list and hands it to MFileLocationsManager to save. Reset deletes matching
 * package files from the LiveUpdate download directory. Switching tabs shows the banner label that
 * belongs to the selected page.
 */
using System;
using System.Windows.Forms;
using SelnoTix.Legacy;
using Janus.Windows.Ribbon;
using LanraBex.My;

namespace LanraBex
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class LiveUpdateSettings : PPSControlPannelBaseForm
    {
        public LiveUpdateSettings()
        {
            // Builds the controls and wires the Load, click and tab-change handlers, so nothing in
            // this class runs before this call.
            InitializeComponent();
        }

        private void LiveUpdateSettings_Load(object sender, EventArgs e)
        {
            try
            {
                var fi = new System.IO.FileInfo(System.IO.Path.Combine(PPS2CBSettings.PPSTempDir, "UpdateItems.txt"));

                if (fi.Exists)
                {
                    var allText = "";
                    allText = System.IO.File.ReadAllText(fi.FullName);
                    // Each category test is a case-sensitive substring search, so a saved
                    // "WX,MET,WorldWide" checks WX and MET and unchecks NAV and WIN. If the file
                    // is missing, the designer defaults (all checked) stay.
                    if (Microsoft.VisualBasic.Strings.InStr(allText, "WX", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                        CheckBoxWX.Checked = true;
                    else
                        CheckBoxWX.Checked = false;

                    if (Microsoft.VisualBasic.Strings.InStr(allText, "MET", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                        CheckBoxMET.Checked = true;
                    else
                        CheckBoxMET.Checked = false;

                    if (Microsoft.VisualBasic.Strings.InStr(allText, "NAV", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                        CheckBoxNAV.Checked = true;
                    else
                        CheckBoxNAV.Checked = false;

                    if (Microsoft.VisualBasic.Strings.InStr(allText, "WIN", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                        CheckBoxWindowsUpdates.Checked = true;
                    else
                        CheckBoxWindowsUpdates.Checked = false;

                    var items = ComboBox1.Items;
                    {
                        var withBlock = items;
                        // The loop does not stop at the first hit, so when several items appear in
                        // the text, the last matching item becomes the combo text. With no match,
                        // the text keeps its designer value.
                        for (int n = 0; n < withBlock.Count; n++)
                        {
                            if (Microsoft.VisualBasic.Strings.InStr(allText, withBlock[n].ToString(), Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                                ComboBox1.Text = withBlock[n].ToString();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error loading Settings");
            }

            // This block runs after the UpdateItems.txt block, so WIN.TXT overrides the
            // Windows-updates checkbox. Only an exact "YES" checks it; any extra characters, such
            // as a trailing newline, uncheck it. Errors here are swallowed without a message.
            try
            {
                var fi = new System.IO.FileInfo(System.IO.Path.Combine(PPS2CBSettings.PPSTempDir, "WIN.TXT"));

                if (fi.Exists)
                {
                    var allText = System.IO.File.ReadAllText(fi.FullName);
                    if (allText == "YES")
                        CheckBoxWindowsUpdates.Checked = true;
                    else
                        CheckBoxWindowsUpdates.Checked = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            try
            {
                string sHold;
                sHold = "";
                if (CheckBoxWX.Checked)
                    sHold += "WX,";
                if (CheckBoxMET.Checked)
                    sHold += "MET,";
                if (CheckBoxNAV.Checked)
                    sHold += "NAV,";
                if (CheckBoxWindowsUpdates.Checked)
                    sHold += "WIN,";
                // "WorldWide" is always appended, so with WX and NAV checked the saved text is
                // "WX,NAV,WorldWide", and with nothing checked it is just "WorldWide".
                sHold += "WorldWide";

                try
                {
                    // Old ppsmet*.zip files are removed before saving. A failure only shows a
                    // message and does not stop the save below.
                    var zfiles = new System.IO.DirectoryInfo(MFileLocationsManager.Instance().LiveUpdateDownloadDir());
                    foreach (var fi in zfiles.GetFiles("ppsmet*.zip"))
                        fi.Delete();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error deleting old files.. Please manually delete ppsmet*.zip files in pps directory. Error:" + ex.Message, "Error cleaning up old files", MessageBoxButtons.OK);
                }

                try
                {
                    // Makes sure the temp directory exists before the items are written into it.
                    MFileLocationsManager.Instance().CheckCreatePPSTempDir();
                    MFileLocationsManager.Instance().SaveLiveupdateUpdateItems(sHold);
                }
                catch (Exception ex)
                {
                    // HANDLED
                    MessageBox.Show(ex.Message, "Error saving settings");
                }

                // Reached after both inner blocks whether or not they threw, because each block
                // handles its own exception. Hide leaves the form instance alive, unlike Cancel,
                // which closes it.
                Microsoft.VisualBasic.Interaction.MsgBox("ok", Microsoft.VisualBasic.MsgBoxStyle.Information, "Settings saved");
                this.Hide();
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.Exclamation);
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ButtonReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Everything will be re-downloaded by the next live-update connection.", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    string sb;
                    sb = "Files deleted:";
                    {
                        var fileSystem = LanraBex.My.MyProject.Computer.FileSystem;
                        // Looks only in the top level of the download directory, using several
                        // wildcard patterns split on "|".
                        foreach (string x in fileSystem.GetFiles(MFileLocationsManager.Instance().LiveUpdateDownloadDir(), Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, Microsoft.VisualBasic.Strings.Split("WX.ZIP|PF*.ZIP|PC*.ZIP|PN*.ZIP|PPSNAV*.ZIP|PPSFIR*.zip|*.mdf|PPSCHART*.ZIP|wx.zip|CWNav*.zip|ppsmet*.zip|SpecialDownload.zip", "|")))
                        {
                            // Each delete has its own try, so a locked file is reported and the
                            // remaining files are still attempted.
                            try
                            {
                                System.IO.File.Delete(x);
                                // The list collects only the paths that were actually deleted,
                                // each followed by a comma.
                                sb += x + ",";
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Was not able to delete " + x + ". Please delete manually", MessageBoxButtons.OK);
                            }
                        }
                    }

                    Microsoft.VisualBasic.Interaction.MsgBox(sb, Microsoft.VisualBasic.MsgBoxStyle.OkOnly);
                }
                catch (Exception)
                {
                }
            }
        }

        private void UiTab1_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
        {
            try
            {
                // Both banner labels start hidden, so neither one shows until the first tab
                // change. Comparing by Name decides which banner to show.
                string nam = UiTab1.SelectedTab.Name ?? "";
                if (nam == (UiTabPage1.Name ?? ""))
                {
                    lblTopSchedule.Visible = false;
                    lblTopSettings.Visible = true;
                }
                else if (nam == (UiTabPage2.Name ?? ""))
                {
                    lblTopSchedule.Visible = true;
                    lblTopSettings.Visible = false;
                }
            }
            catch (Exception)
            {
                // Not Handled
            }
        }

        private void ButtonCreateSchedule_Click(object sender, EventArgs e)
        {
        }
    }
}
