/*
 * Lists SQL Server databases and their data and log files whose names begin with pn, pc or pf, for
 * one local instance and one directory, and lets the user drop the databases or delete the files.
 * The directory and the instance name live in two read-only text boxes, and every other method
 * reads them from there. RefreshLists rebuilds both lists and is called again after each drop or
 * delete. Deleting files stops the instance's Windows service first and starts it again
 * afterwards. Each handler catches its own exceptions and shows them in a message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.VisualBasic;


using System.IO;
using System.ServiceProcess;

namespace LanraBex
{
	public partial class frmDbMngr
	{
		/// <summary>
		/// Default instance name, copied into the text box on load; later edits change only the
		/// text box, not this field.
		/// </summary>
		private string PPSServerInstanceName = "PPSClient";

		public frmDbMngr()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The text boxes are filled before RefreshLists because ShowFiles reads the directory and
		/// TjekDatabaseServer reads the instance name from them.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			try
			{
				txtPPSTempDir.Text = SelnoTix.Legacy.PPS2CBSettings.PPSTempDir;
				txtPPSServerInstanceName.Text = PPSServerInstanceName;
				RefreshLists();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void ShowFiles()
		{
			try
			{
				lstFiles.Items.Clear();
				DirectoryInfo dir = new DirectoryInfo(txtPPSTempDir.Text);
				// Patterns are searched one after another, so the list is grouped by pattern: all
				// pn*.mdf files first, then pn*.ldf, and so on.
				string[] searchPatterns = new string[] { "pn*.mdf", "pn*.ldf", "pf*.mdf", "pf*.ldf", "pc*.mdf", "pc*.ldf" };

				foreach (string searchPattern in searchPatterns)
				{
					foreach (FileInfo fileinfo in dir.GetFiles(searchPattern))
					{
						lstFiles.Items.Add(fileinfo.FullName);
					}
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}


		private void ShowDatabases()
		{
			try
			{
				lstDatabases.Items.Clear();
				string strSQL = null;
				using (SelnoTix.Legacy.clsSQLConnection objConnection = new SelnoTix.Legacy.clsSQLConnection(GetConnectionString()))
				{
					strSQL = "SELECT Name FROM Sys.databases";
					SqlDataReader objSQLReader = objConnection.ExecuteReader(strSQL, CommandBehavior.Default);
					while (objSQLReader.Read())
					{
						// A name is listed if it starts with pn, pc or pf and its next four
						// characters are numeric: "pn1234" gives "1234" and is listed, "pnab12"
						// gives "ab12" and is skipped.
						if (objSQLReader.GetString(0).ToLower().StartsWith("pn") | objSQLReader.GetString(0).ToLower().StartsWith("pc") | objSQLReader.GetString(0).ToLower().StartsWith("pf"))
						{
							if (Information.IsNumeric(objSQLReader.GetString(0).Substring(2, 4)))
							{
								lstDatabases.Items.Add(objSQLReader.GetString(0));
							}
						}
						else if (objSQLReader.GetString(0).ToLower().StartsWith(SelnoTix.Legacy.PPS2CBSettings.PPSTempDir.ToLower()) & (objSQLReader.GetString(0).ToLower().IndexOf("pn") >= 0 | objSQLReader.GetString(0).ToLower().IndexOf("pc") >= 0 | objSQLReader.GetString(0).ToLower().IndexOf("pf") >= 1))
						{
							// Names that begin with the temp directory path and contain one of the
							// prefixes are also listed.
							lstDatabases.Items.Add(objSQLReader.GetString(0));

						}
					}
					objSQLReader.Close();
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		public string GetConnectionString()
		{
			try
			{
				// A connection string in the settings (LocalSQLConnectString: master with a SQL
				// login, e.g. on 127.0.0.1,port) takes the place of the local instance.
				string setting = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(SelnoTix.Legacy.MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "LocalSQLConnectString", ""));
				if (!string.IsNullOrEmpty(setting))
					return setting;
				// Without a setting, instance "PPSClient" gives
				// server=.\PPSClient;database=master;Integrated Security=True.
				return @"server=.\" + txtPPSServerInstanceName.Text + ";database=master;" + "Integrated Security=True";
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
			// Reached only when reading the setting throws, after its message box, so callers then
			// get null.
			return null;
		}

		private void txtPPSTempDir_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// InputBox returns an empty string on Cancel, so Cancel and empty input both leave
				// the value as it was; the lists are not refreshed until Refresh is pressed.
				string strInput = Interaction.InputBox("Input PPS Temp Dir", "Change PPS Temp Dir");
				if (!string.IsNullOrEmpty(strInput))
				{
					txtPPSTempDir.Text = strInput;
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void txtPPSServerInstanceName_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				string strInput = Interaction.InputBox("Input PPS Server Instance Name", "Change PPS Server Instance Name");
				if (!string.IsNullOrEmpty(strInput))
				{
					txtPPSServerInstanceName.Text = strInput;
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void btnDeleteFiles_Click(object sender, EventArgs e)
		{
			try
			{
				DeleteDBFiles();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		/// <summary>
		/// Returns true only if a service named MSSQL$&lt;instance&gt; exists and is Running; with
		/// "PPSClient" the compared name is "mssql$ppsclient". The check uses the text box even
		/// when GetConnectionString takes its value from the settings.
		/// </summary>
		private bool TjekDatabaseServer()
		{
			try
			{
				ServiceController[] sc = ServiceController.GetServices();
				int i = 0;
				for (i = 0; i <= sc.Length - 1; i++)
				{
					if ((sc[i].ServiceName.ToLower() ?? "") == ("mssql$" + txtPPSServerInstanceName.Text).ToLower() && sc[i].Status == ServiceControllerStatus.Running)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
			return false;
		}

		/// <summary>
		/// Only a matching service that is Running is stopped; this then waits, checking once a
		/// second, until it reports Stopped. Refresh is needed because Status keeps the value read
		/// earlier.
		/// </summary>
		private void StopDatabaseServer(string InstanceName)
		{
			try
			{
				ServiceController[] sc = ServiceController.GetServices();
				int i = 0;
				for (i = 0; i <= sc.Length - 1; i++)
				{
					if ((sc[i].ServiceName.ToLower() ?? "") == ("mssql$" + InstanceName).ToLower() && sc[i].Status == ServiceControllerStatus.Running)
					{
						sc[i].Stop();
						while (!(sc[i].Status == ServiceControllerStatus.Stopped))
						{
							System.Threading.Thread.Sleep(1000);
							sc[i].Refresh();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		/// <summary>
		/// The mirror of StopDatabaseServer: only a Stopped matching service is started, then
		/// polled once a second until Running.
		/// </summary>
		private void StartDatabaseServer(string InstanceName)
		{
			try
			{
				ServiceController[] sc = ServiceController.GetServices();
				int i = 0;
				for (i = 0; i <= sc.Length - 1; i++)
				{
					if ((sc[i].ServiceName.ToLower() ?? "") == ("mssql$" + InstanceName).ToLower() && sc[i].Status == ServiceControllerStatus.Stopped)
					{
						sc[i].Start();
						while (!(sc[i].Status == ServiceControllerStatus.Running))
						{
							System.Threading.Thread.Sleep(1000);
							sc[i].Refresh();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void DeleteDBFiles()
		{
			try
			{
				// The instance is stopped so its database files can be deleted; a file that cannot
				// be deleted is skipped silently and the rest are still tried.
				StopDatabaseServer(txtPPSServerInstanceName.Text);
				foreach (Object objItem in lstFiles.Items)
				{
					try
					{
						File.Delete(objItem.ToString());
					}
					catch
					{

					}
				}
				StartDatabaseServer(txtPPSServerInstanceName.Text);
				RefreshLists();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void DeleteDBFile(string Filename)
		{
			try
			{
				// For a data file the name is first passed to DropDatabase as a database name; any
				// failure there is ignored.
				if (Filename.ToLower().EndsWith(".mdf"))
				{
					try
					{
						DropDatabase(Filename);
					}
					catch
					{
					}
				}
				StopDatabaseServer(txtPPSServerInstanceName.Text);
				try
				{
					File.Delete(Filename);
				}
				catch
				{

				}
				if (Filename.ToLower().EndsWith(".mdf"))
				{
					// Builds the log file name from the data file name, e.g. "C:\Temp\PN0001.MDF"
					// becomes "c:\temp\pn0001_log.ldf".
					Filename = Filename.ToLower().Replace(".mdf", "");
					Filename += "_log.ldf";
					try
					{
						File.Delete(Filename);
					}
					catch
					{

					}
				}
				StartDatabaseServer(txtPPSServerInstanceName.Text);
				RefreshLists();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				RefreshLists();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void RefreshLists()
		{
			try
			{
				ShowFiles();
				if (TjekDatabaseServer())
				{
					ShowDatabases();
				}
				else
				{
					Interaction.MsgBox("The SQL server instance: " + txtPPSServerInstanceName.Text + " doesn't exist or is not running", MsgBoxStyle.Critical);
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void btnDropDatabases_Click(object sender, EventArgs e)
		{
			try
			{
				DropDatabases();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		/// <summary>
		/// Each database is dropped without its own refresh, and the lists are rebuilt once at the
		/// end.
		/// </summary>
		private void DropDatabases()
		{
			try
			{
				foreach (Object objItem in lstDatabases.Items)
				{
					DropDatabase(objItem.ToString());
				}
				RefreshLists();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void DropDatabase(string DBName, bool Refresh)
		{
			try
			{
				string strSQL = null;
				// The name goes inside double quotes as a quoted identifier, so each embedded
				// quote is doubled: a"b becomes "a""b".
				string strQuotedName = (DBName ?? "").Replace("\"", "\"\"");
				using (SelnoTix.Legacy.clsSQLConnection objConnection = new SelnoTix.Legacy.clsSQLConnection(GetConnectionString()))
				{
					// Single-user mode with immediate rollback ends other sessions so the DROP can
					// run; a failure of either statement is ignored and nothing is reported.
					strSQL = "ALTER DATABASE \"" + strQuotedName + "\" SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
					try
					{
						objConnection.ExecuteNonQuery(strSQL);
					}
					catch
					{

					}
					try
					{
						objConnection.ExecuteNonQuery("DROP DATABASE \"" + strQuotedName + "\"");
					}
					catch
					{

					}
				}
				if (Refresh)
				{
					RefreshLists();
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		/// <summary>
		/// Drops without refreshing, for callers that refresh themselves or do not refresh at all.
		/// </summary>
		private void DropDatabase(string DBName)
		{
			try
			{
				DropDatabase(DBName, false);
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void DropAllDatabasesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DropDatabases();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void DeleteAllFilesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DeleteDBFiles();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void DeleteFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// With no item selected, SelectedItems[0] throws, and the catch below shows it in
				// a message box.
				string strSelectedFilename = lstFiles.SelectedItems[0].ToString();
				DeleteDBFile(strSelectedFilename);
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}

		private void DropDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string strSelectedDatabase = lstDatabases.SelectedItems[0].ToString();
				// Passing true refreshes both lists right after this single drop.
				DropDatabase(strSelectedDatabase, true);
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}
	}
}
