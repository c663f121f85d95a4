/*
 * Runs a settings shell as an MDI parent window: a left button bar, or the first command-line
 * argument, picks a settings page, and LoadForm opens it as the single maximized child after
 * checking online status, admin rights and whether a PPS name is set. On load it starts the
 * application services, reads the current user, restores the saved window size and state, and
 * InitiatePPSEnvironment fills the account drop-down, validates credentials and sets the
 * status-bar texts. The static IsOnline and CBUserObject are shared state: a half-second timer
 * keeps IsOnline in step with network availability, and IsCurrentUserAdmin reads CBUserObject.
 * Picking another account closes the open page, reloads the user and reruns the environment setup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using Janus.Windows.Ribbon;
using Microsoft.VisualBasic;
using LanraBex.My;
using LanraBex.My.Resources;
using SelnoTix.Legacy;
using SelnoTix.Foundation.BeldeZa;
namespace LanraBex
{
	public class Form1 : Form
    {

		/// <summary>
		/// Shared by every instance and read by IsCurrentUserAdmin. It is refreshed before each
		/// page opens and when the environment is set up; a failed lookup clears it.
		/// </summary>
		private static SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.CBUser CBUserObject;
		/// <summary>
		/// Read by Form1_Activated: while this is false and a local settings password exists, each
		/// activation of the window shows the password dialog.
		/// </summary>
		public bool PasswordValidationOk;
		/// <summary>
		/// Set in Form1_Load and replaced in ChangeCredentials; handed to the pages that work on a
		/// user and used for every GetCBUser call.
		/// </summary>
		private ASInterfaces.UserInterfaces.IUser CurrentUser;
		/// <summary>
		/// Static; written by SetOnlineStatus and InitiatePPSEnvironment. While false, LoadForm
		/// refuses every page opened with MustBeOnline true.
		/// </summary>
		private static bool IsOnline;
		/// <summary>
		/// Name of the current account, set by InitiatePPSEnvironment; while null or empty, pages
		/// opened with MustHavePPSName true are refused.
		/// </summary>
		private string PPSName;
		/// <summary>
		/// The one page shown in the MDI area; LoadForm and ChangeCredentials close it before it is
		/// replaced.
		/// </summary>
		private Form ClientForm;
		/// <summary>
		/// Persisted window state, size and location: read in InitLanraBex and saved in
		/// Form1_FormClosing.
		/// </summary>
		private PPSUserSettings UserSettings = new PPSUserSettings();
		private frmPassword PasswordBox;
        // Start logging in PPSTrayLog - Used for debug
		private static bool LogStartAndTimerActions;

		/// <summary>
		/// Application.Run blocks until this form closes; the constructor has already attached
		/// Load, Activated and FormClosing, so Form1_Load runs as the loop starts.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			// No UI synchronization context: Mono's web requests started on the UI thread post
			// their connection work to it, which the blocked UI thread never runs.
			WindowsFormsSynchronizationContext.AutoInstall = false;
			Application.Run(new Form1());
		}

		/// <summary>
		/// Controls are created first, then the service factories are registered, so both exist
		/// before Form1_Load calls InitiatePPSEnvironment or LoadForm.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
			InitializeWebServiceFactories();
			Activated += Form1_Activated;
			FormClosing += Form1_FormClosing;
			Load += Form1_Load;
		}

		private void InitializeWebServiceFactories()
		{
			WebServiceFactoryFacade.RegisterBraraFenUserService();
			WebServiceFactoryFacade.RegisterControlPanelService(null);
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// These accessors are Synchronized, so each get or set locks on the form instance.
		/// </summary>
		internal virtual Janus.Windows.UI.Dock.UIPanelManager UiPanelManager1 {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get { return _UiPanelManager1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _UiPanelManager1 = value; }
		}
		private Janus.Windows.UI.Dock.UIPanelManager _UiPanelManager1;
		internal virtual Janus.Windows.UI.Dock.UIPanel UiMenu {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get { return _UiMenu; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _UiMenu = value; }
		}
		private Janus.Windows.UI.Dock.UIPanel _UiMenu;
		internal virtual Janus.Windows.UI.Dock.UIPanelInnerContainer UiMenuContainer {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get { return _UiMenuContainer; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _UiMenuContainer = value; }
		}
		private Janus.Windows.UI.Dock.UIPanelInnerContainer _UiMenuContainer;
		/// <summary>
		/// The setter moves the ItemClick handler from the old bar to the new one, so only the bar
		/// currently held is wired; InitializeComponent assigns the field directly and attaches the
		/// handler itself.
		/// </summary>
		internal virtual Janus.Windows.ButtonBar.ButtonBar ButtonBar1 {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get { return _ButtonBar1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_ButtonBar1 != null)
					_ButtonBar1.ItemClick -= ButtonBar1_ItemClick;
				_ButtonBar1 = value;
				if (_ButtonBar1 != null)
					_ButtonBar1.ItemClick += ButtonBar1_ItemClick;
			}
		}
		private Janus.Windows.ButtonBar.ButtonBar _ButtonBar1;
		/// <summary>
		/// Dispatches on the clicked item's key; a null key becomes "" and falls to the default
		/// message. Each page case logs when enabled, then calls LoadForm with that page's
		/// requirements, e.g. ItemCredentials passes MustBeOnline true, MustHavePPSName false and
		/// MustBeAdmin false. Any exception is shown under "Error launching menu item".
		/// </summary>
		private void ButtonBar1_ItemClick(object sender, Janus.Windows.ButtonBar.ItemEventArgs e)
		{
			try
			{
				switch (e.Item.Key ?? "")
				{
					case "ItemDownloadSchedule":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemDownloadSchedule");
						}

						LoadForm(new LiveUpdateSchedule(), false, false, false);
						break;
					case "ItemLiveSettings":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemLiveSettings");
						}

						LoadForm(new LiveUpdateSettings(), false, false, false);
						break;
					case "ItemGroupSettings":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemGroupSettings");
						}

						LoadForm(new GroupSettings(), false, false, false);
						break;
					case "ItemCredentials":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemCredentials");
						}

						LoadForm(new Credentials(), true, false);
						break;
					case "ItemPPSProgram":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemPPSProgram");
						}

						// The page receives CurrentUser before LoadForm shows it.
						PPSProgramSettings PPSProgSettings = new PPSProgramSettings();
						PPSProgSettings.CurrentUser = CurrentUser;
						LoadForm(PPSProgSettings, false, false, false);
						break;
					case "ItemProxy":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemProxy");
						}

						LoadForm(new ProxyServer(), false, false, false);
						break;
					case "ItemAdvancedSettings":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemAdvancedSettings");
						}

						// From the button bar this page may open offline but needs a PPS name; the
						// command-line path asks for online status instead.
						LoadForm(new AdvancedSettings(), false, true);
						break;
					case "ItemTELREREXSettings":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemTELREREXSettings");
						}

						TELREREXSettings TELREREXSettings = new TELREREXSettings();
						TELREREXSettings.CurrentUser = CurrentUser;
						// This page needs all three: online status, a PPS name and admin rights.
						LoadForm(TELREREXSettings, true, true, true);
						break;
					case "ItemPPSMisc":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemPPSMisc");
						}
                        // Started outside LoadForm, so none of its checks run and the open
                        // ClientForm stays in place.
                        SelnoTix.Legacy.Programs.StartPPSMisc(this.CurrentUser);
						break;
					case "ItemSetupPriceCalc":
						if (LogStartAndTimerActions)
						{
							AddToStartAndTimerLog("ButtonBar.ItemClick - ItemSetupPriceCalc");
						}
						break;
					default:
						Interaction.MsgBox("Feature not implementet");
						break;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Error launching menu item");
			}
		}
		/// <summary>
		/// Only the first argument counts, matched without regard to case: "proxy" becomes "PROXY"
		/// and opens ProxyServer. An unknown value opens nothing. Form1_Load calls this last, so
		/// the checks in LoadForm see the online status and PPS name set by InitiatePPSEnvironment.
		/// </summary>
		private void LoadFormFromCommandLineArg()
		{
			if (MyProject.Application.CommandLineArgs.Count > 0)
			{
				switch (MyProject.Application.CommandLineArgs[0].ToUpper() ?? "")
				{
					case "PROXY":
						LoadForm(new ProxyServer(), false, false, false);
						break;
					case "CREDENTIALS":
						LoadForm(new Credentials(), true, false);
						break;
					case "PPSPROGRAMSETTINGS":
						PPSProgramSettings PPSProgSettings = new PPSProgramSettings();
						PPSProgSettings.CurrentUser = CurrentUser;
						LoadForm(PPSProgSettings, false, false, false);
						break;
					case "GROUPSETTINGS":
						LoadForm(new GroupSettings(), false, false, false);
						break;
					case "LIVEUPDATESCHEDULE":
						LoadForm(new LiveUpdateSchedule(), false, false, false);
						break;
					case "ADVANCEDSETTINGS":
						LoadForm(new AdvancedSettings(), true, true);
						break;
					// This argument opens TELREREXSettings with the same three requirements as its
					// button.
					case "AMEXSYSETTINGS":
						TELREREXSettings TELREREXSettings = new TELREREXSettings();
						TELREREXSettings.CurrentUser = CurrentUser;
						LoadForm(TELREREXSettings, true, true, true);
						break;
				}
			}
		}
		// LoadForm is used to load a form into the MDI parent form. The override offers the option to have
        // various requirement of the form to load meaning if it is allowed to be opened while being offline
        // or require users to have entered their skyyapsID etc
		public void LoadForm(Form FormToLoad, bool MustBeOnline = true, bool MustHavePPSName = true, bool MustBeAdmin = false)
		{
			// Every call adds a line to the start-up log, whatever page is requested.
			WriteStartUpLOG("Controlpannel started:" + DateTime.Now.ToString());
			if (LogStartAndTimerActions)
			{
				AddToStartAndTimerLog("Getting CBUserObject");
			}

			// The user object is fetched again before the checks. A null CurrentUser or a service
			// error clears it, so no earlier rights are reused.
			try
			{
				// Get CBUserObject
				CBUserObject = WebServiceFactoryFacade.GetBraraFenUserService().GetCBUser(CurrentUser.UserName.UserName, CurrentUser.Password);
			}
			catch
			{
				// A null CurrentUser throws inside the try and also lands here, so the admin check
				// below treats it like a failed lookup.
				CBUserObject = null;
			}

			// Pending window messages, clicks included, are processed here between the blocking
			// service call and the checks, so the window stays responsive.
			Application.DoEvents();
			//Check if program needs to be online
			if (LogStartAndTimerActions)
			{
				AddToStartAndTimerLog("Checking MustBeOnline And IsOnline");
			}

			// The checks run online, then admin, then name; the first that fails shows a message
			// and returns before ClientForm is touched, so the current page stays open.
			if (MustBeOnline && !IsOnline)
			{
				if (LogStartAndTimerActions)
				{
					AddToStartAndTimerLog("MustBeOnline = True IsOnline = False");
				}

				MessageBox.Show("You must be online to use this function", MyProject.Application.Info.ProductName);
				return;
			}
			//Check if program needs Admin right and if user has them
			if (LogStartAndTimerActions)
			{
				AddToStartAndTimerLog("Checking MustBeAdmin");
			}

			if (MustBeAdmin)
			{
				if (LogStartAndTimerActions)
				{
					AddToStartAndTimerLog("MustBeAdmin = True, checking CBUserObject rights");
				}

				if (CBUserObject == null)
				{
					if (LogStartAndTimerActions)
					{
						AddToStartAndTimerLog("CBUserObject Is Nothing");
					}

					MessageBox.Show("You must be Admin to use this function and the Credentials could not be validated due to network problems", MyProject.Application.Info.ProductName);
					return;
				}
				else if (!CBUserObject.CompanySettingsAdminRights && !CBUserObject.UserAdminRights)
				{
					if (LogStartAndTimerActions)
					{
						AddToStartAndTimerLog("MustBeAdmin = True, CBUserObject.CompanySettingsAdminRights = False AndAlso CBUserObject.UserAdminRights = False");
					}

					MessageBox.Show("You must be Admin to use this function", MyProject.Application.Info.ProductName);
					return;
				}
			}

			Application.DoEvents();
			//Check if something require you to have a PPS Name and if you have it
			if (LogStartAndTimerActions)
			{
				AddToStartAndTimerLog("Cheking MustHavePPSName");
			}

			if (MustHavePPSName)
			{
				if (LogStartAndTimerActions)
				{
					AddToStartAndTimerLog("MustHavePPSName = True");
				}

				if (string.IsNullOrEmpty(PPSName))
				{
					if (LogStartAndTimerActions)
					{
						AddToStartAndTimerLog("MustHavePPSName = True and PPSName = \"\"");
					}

					MessageBox.Show("Username and Password has not been entered or is not valid", MyProject.Application.Info.ProductName);
					return;
				}
			}

			Application.DoEvents();

			// Closing the form that is open
			if (ClientForm != null)
			{
				try
				{
					if (LogStartAndTimerActions)
					{
						AddToStartAndTimerLog("Closing ClientForm");
					}

					ClientForm.Close();
				}
				catch
				{
				}
			}
			//Setting and launching the form
			if (LogStartAndTimerActions)
			{
				AddToStartAndTimerLog("Setting ClientForm");
			}

			// MdiParent is set before Show so the page opens inside this window; Maximized makes
			// it fill the MDI area.
			ClientForm = FormToLoad;
			ClientForm.MdiParent = this;
			ClientForm.WindowState = FormWindowState.Maximized;

			try
			{
				if (LogStartAndTimerActions)
				{
					AddToStartAndTimerLog("Opening ClientForm");
				}

				// ClientForm already points at the new page, so a failed Show leaves it as the
				// page the next LoadForm closes.
				ClientForm.Show();
			}
			catch
			{
			}
		}
		// HideButtonBarItems is used to hide certain items from settings if the settings are not PPS settings
		private void HideButtonBarItems()
		{
			try
			{
				// Only the first group's items are scanned; for any settings type other than PPS
				// three keys are hidden. If the settings lookup throws, every item keeps its
				// designer visibility.
				if (MSettingsManager.Instance().GetSettingsLegacyType() != SettingsLegacyTypes.PPS)
				{
					foreach (ButtonBarItem PPSItem in ButtonBar1.Groups[0].Items)
					{
						if (PPSItem.Key == "ItemLiveSettings")
						{
							PPSItem.Visible = false;
						}

						if (PPSItem.Key == "ItemSetupPriceCalc")
						{
							PPSItem.Visible = false;
						}

						if (PPSItem.Key == "ItemGroupSettings")
						{
							PPSItem.Visible = false;
						}
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Fires every 500 ms and mirrors network availability into the status panel and IsOnline.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			if (MyProject.Computer.Network.IsAvailable)
			{
				SetOnlineStatus(true);
			}
			else
			{
				SetOnlineStatus(false);
			}
		}
		//StartDOSProgram starts dos program in a special way to avoid DirtyFix in PPS
		private void StartDOSProgram(string Path, string ExeName, string WorkingDir, string Arguments)
		{
			try
			{
				// DosProgram true lets StartProgram pin the new process to one processor.
				StartProgram(Path, ExeName, WorkingDir, Arguments, true);
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Unable to start " + ExeName);
			}

		}
		//StartProgram starts programs in normal way
		private void StartProgram(string Path, string ExeName, string WorkingDir, string Arguments, bool DosProgram = false)
		{
			bool FileExist = false;

			try
			{
				if (File.Exists(Path + "\\" + ExeName))
				{
					FileExist = true;
				}
				else if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\PPS32\\" + ExeName))
				{
					Path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\PPS32";
					FileExist = true;
				}
				else
				{
					FileExist = false;
				}

				if (FileExist)
				{
					Process newProcess = new Process();
                    ProcessStartInfo processInfo = new ProcessStartInfo(Path + "\\" + ExeName);
                    processInfo.WorkingDirectory = WorkingDir;
                    if (!string.IsNullOrEmpty(Arguments))
                    {
                        processInfo.Arguments = Arguments;
                    }
					newProcess = Process.Start(processInfo);
					if (PPSSettings.PPSVersion32Bit == "NO")
					{
						if (DosProgram)
						{
							IntPtr newProcessorAffinity = new IntPtr(1);
							newProcess.ProcessorAffinity = newProcessorAffinity;
						}
					}
				}
				else
				{
					Interaction.MsgBox("The " + ExeName + " executable was not found.", MsgBoxStyle.Critical, "Error");
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Unable to start " + ExeName);
			}
		}
		//The following events displays the password form in case a local settingspassword has been entered.
		private void Form1_Activated(object sender, EventArgs e)
		{
			try
			{
				// Activated fires whenever the window gains focus, and closing the modal dialog
				// reactivates it, so a new dialog keeps appearing until PasswordValidationOk
				// becomes true or Cancel ends the program.
				if (!PasswordValidationOk && !string.IsNullOrEmpty(PPS2CBSettings.LocalSettingsPassword))
				{
					PasswordBox = new frmPassword();
					PasswordBox.Cancel_Button.Click += (_, __) =>
					{
						PasswordBox_CancelClick();
					};
					PasswordBox.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}
		/// <summary>
		/// Application.Exit raises FormClosing on open forms, so window settings are saved;
		/// Environment.Exit(0) then ends the process with code 0.
		/// </summary>
		private void PasswordBox_CancelClick()
		{
			try
			{
				Application.Exit();

				Environment.Exit(0);
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}
		/// <summary>
		/// Minimized is never stored, so the next start does not open minimized; size is stored
		/// only in Normal state, e.g. closing maximized stores Maximized but keeps the last normal
		/// size. Location is saved through the binding from InitLanraBex. Errors are ignored so
		/// closing is never blocked.
		/// </summary>
		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				WriteStartUpLOG("Controlpannel closed:" + DateTime.Now.ToString());
				// Save location and window state for next controlpannel Settings
				if (WindowState != FormWindowState.Minimized)
				{
					UserSettings.PPSControlPanelWindowState = WindowState;
				}

				if (WindowState == FormWindowState.Normal)
				{
					UserSettings.PPSControlPanelSize = Size;
				}

				UserSettings.Save();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Order matters: the application and log service start before anything else, the logging
		/// flag is read after the button bar is trimmed, the user is loaded before InitLanraBex and
		/// InitiatePPSEnvironment use it, and the command-line page opens last. An exception stops
		/// the remaining steps and is shown.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			try
			{
				// Initializing the application and Log service
				ASConfiguration.EApplication.StartApplication(SelnoTix.Domain.ManagerFactory.MManagerFactory.Instance);

				// Hide unused settings in PPS Settings
				HideButtonBarItems();

                try
                {
                    // If the tray setting cannot be read, logging stays off.
                    LogStartAndTimerActions = TraySettings.LogStartAndTimerActions;
                }
                catch
                {
                }

                if (LogStartAndTimerActions)
                {
                    AddToStartAndTimerLog("Starting PPS Controlpanel Settings");
                }

                try
                {
                    // Online is assumed here; InitiatePPSEnvironment and the timer set the real
                    // status.
                    SetOnlineStatus(true);
                }
                catch
                {
                }
                // Getting the current user
                CurrentUser = PPS2CBSettings.GetCurrentUser();

				ControlPanelShared.MainForm = this;
				InitLanraBex();

				InitiatePPSEnvironment();
				LoadFormFromCommandLineArg();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical);
			}
		}
		/// <summary>
		/// Restores state and size, then binds Location both ways: binding reads the stored
		/// location, and OnPropertyChanged writes every move back. StartPosition is Manual, so that
		/// location is kept.
		/// </summary>
		public void InitLanraBex()
		{
			try
			{
				if (LogStartAndTimerActions)
				{
					AddToStartAndTimerLog("InitLanraBex");
				}

				WindowState = UserSettings.PPSControlPanelWindowState;
				Size = UserSettings.PPSControlPanelSize;
				Binding LocationBinding = new Binding("Location", UserSettings, "PPSControlpanelLocation", true, DataSourceUpdateMode.OnPropertyChanged);
				DataBindings.Add(LocationBinding);
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.ToString());
			}
		}
		//Setting the accounts, online status and credentials for the PPS ENVIRONMENT
		public void InitiatePPSEnvironment()
		{
			// Online, usernames become sorted drop-down commands and the credentials are
			// validated; offline, the name comes from the stored account without validation. The
			// two status panels are refreshed in both cases.
			if (MyProject.Computer.Network.IsAvailable)
			{
				try
				{
					SetOnlineStatus(true);
					IsOnline = true;

					try
					{
						//Get the accounts installed and loads the autoselections on the toolbar
						ICollection<ASInterfaces.UserInterfaces.IAccount> allAccounts = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledAccounts();
						// One icon is loaded and shared by every account command.
						ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
						Icon AccountIcon = (Icon)(resources.GetObject("dcmdDefault.Icon"));

						var installedAccountsDictionary = new Dictionary<string, ASInterfaces.UserInterfaces.IAccount>();
						foreach (ASInterfaces.UserInterfaces.IAccount localAccount in allAccounts)
						{
							var username = PPS2CBSettings.get_Username(localAccount);
							// Empty names are skipped and the first account wins for a duplicate
							// name; e.g. "b", "a", "a", "" yields commands "a" and "b".
							if (String.IsNullOrEmpty(username) || installedAccountsDictionary.ContainsKey(username))
								continue;
							installedAccountsDictionary.Add(username, localAccount);
						}

						// Clearing first keeps reruns after an account change from adding
						// duplicates.
						dcmdPPSName.Commands.Clear();
						// add command for each account
						foreach (var username in installedAccountsDictionary.Keys.OrderBy(x => x))
						{
							var account = installedAccountsDictionary[username];
							var command = new DropDownCommand();
							command.Visible = true;
							command.Name = username;
							command.ActAsOptionButton = true;
							command.Icon = AccountIcon;
							command.Key = username;
							command.SuperTipSettings.ImageListProvider = command;
							command.Text = username;
							// Tag carries the account that Command_Click passes to
							// ChangeCredentials.
							command.Tag = account;
							command.Click += Command_Click;
							dcmdPPSName.Commands.Add(command);
						}

                        //Now we check that the username (skyyapsid)/password is valid.
                        if (WebServiceFactoryFacade.GetControlPanelService().ValidateUserCredentials(this.CurrentUser))
                        {
							// Set only after the service accepts the credentials; otherwise the
							// drop-down shows the no-name text.
							PPSName = CurrentUser.CurrentAccount.Name;
                            dcmdPPSName.Text = "PPS Name: " + PPSName;


                            // Checking if in need of admin rights
                            try
                            {
                                // Get CBUserObject
                                CBUserObject = WebServiceFactoryFacade.GetBraraFenUserService().GetCBUser(CurrentUser.UserName.UserName, CurrentUser.Password);
                            }
                            catch (Exception ex)
                            {
                                // ForceSilent suppresses the message; CBUserObject is cleared, so
                                // no earlier rights are reused.
                                CBUserObject = null;
                                if (!PPS2CBSettings.ForceSilent)
                                {
                                    MessageBox.Show(ex.Message, "Error getting CBUser object from server.");
                                }
                            }
                        }
                        else
						{
							dcmdPPSName.Text = SelnoTix.Legacy.ControlPanelShared.NoPPSNameText;
						}
					}
					catch (Exception ex)
					{
						Interaction.MsgBox("Error validating username/password:" + ex.Message);
					}
				}
				catch (Exception)
				{
					SetOnlineStatus(false);
				}
			}
			else
			{
				SetOnlineStatus(false);
				// settings stored locally
				PPSName = CurrentUser.CurrentAccount.Name;
				if (string.IsNullOrEmpty(PPSName))
				{
					dcmdPPSName.Text = SelnoTix.Legacy.ControlPanelShared.NoPPSNameText;
				}
				else
				{
					dcmdPPSName.Text = "PPS Name: " + PPSName;
				}
			}

			try
			{
				// Panel updates that fail are ignored and keep their previous text.
				spnlCB.Text = SelnoTix.Legacy.ControlPanelShared.GetCBCredentialsStatusText(CurrentUser);
			}
			catch
			{
			}

			try
			{
				spnlPPSPath.Text = PPS2CBSettings.get_CompanyDataDir(CurrentUser.CurrentAccount);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Failures are written to the tray log instead of being shown.
		/// </summary>
		private void Command_Click(object sender, CommandEventArgs e)
		{
			try
			{
				ASInterfaces.UserInterfaces.IAccount account = (ASInterfaces.UserInterfaces.IAccount)(((DropDownCommand)sender).Tag);
				ChangeCredentials(account);
			}
			catch (Exception ex)
			{
				WriteLOG("Failed to change Credentials." + ex.Message);
			}
		}

		/// <summary>
		/// Text, icon and IsOnline change together. Any error is rethrown as a new Exception
		/// carrying the original's full text.
		/// </summary>
		private void SetOnlineStatus(bool OnlineStatus)
		{
			try
			{
				if (OnlineStatus)
				{
					spnlOnline.Text = SelnoTix.Legacy.ControlPanelShared.NetworkstatusOnlineText;
					spnlOnline.Icon = Resources.connect;
					IsOnline = true;
				}
				else
				{
					spnlOnline.Text = SelnoTix.Legacy.ControlPanelShared.NetworkstatusNotOnlineText;
					spnlOnline.Icon = Resources.NoConnect;
					IsOnline = false;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}
		/// <summary>
		/// Static, so other code can ask without a form reference. True only when the user object
		/// exists and at least one admin flag is set, e.g. company false with user true gives true.
		/// </summary>
		public static bool IsCurrentUserAdmin()
		{
			bool CurrentUserIsAdmin = false;
			try
			{
				if (CBUserObject != null && (CBUserObject.CompanySettingsAdminRights | CBUserObject.UserAdminRights))
				{
					CurrentUserIsAdmin = true;
				}
			}
			catch (Exception)
			{
				throw new Exception();
			}
			return CurrentUserIsAdmin;
		}

		private void ChangeCredentials(ASInterfaces.UserInterfaces.IAccount account)
		{
			// if not closed - e.g. settings has been changed - it will close without saving the set changes
			if (this.ClientForm != null) {
				this.ClientForm.Close();
			}
			// The stored user for the picked account replaces CurrentUser, and the rerun rebuilds
			// the drop-down, PPS name, user object and status panels.
			CurrentUser = MSettingsManager.Instance().GetUser(account, false);
			InitiatePPSEnvironment();
		}
		// For debug logging
		private void AddToStartAndTimerLog(string ActionString)
		{
			try
			{
				WriteLOG("ControlPanelSettings - StartAndTimerLogging - " + ActionString);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Opens PPSTrayLog.txt in PPSTempDir for append on each call and writes "time-&gt;text"
		/// ending in CRLF; any failure is ignored.
		/// </summary>
		public void WriteLOG(string LogText)
		{
			try
			{
				StreamWriter AppLog = File.AppendText(System.IO.Path.Combine(PPS2CBSettings.PPSTempDir, "PPSTrayLog.txt"));
				AppLog.Write(DateTime.Now.ToString() + "->" + LogText + "\r\n");
				AppLog.Close();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same line format as WriteLOG, in PPSTrayStartUpLog.txt; written by LoadForm and
		/// Form1_FormClosing.
		/// </summary>
		public void WriteStartUpLOG(string LogText)
		{
			try
			{
				StreamWriter AppLog = File.AppendText(System.IO.Path.Combine(PPS2CBSettings.PPSTempDir, "PPSTrayStartUpLog.txt"));
				AppLog.Write(DateTime.Now.ToString() + "->" + LogText + "\r\n");
				AppLog.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Status bar panels: credentials text, the account drop-down, the company data folder and
		/// the online indicator.
		/// </summary>
		internal virtual Janus.Windows.Ribbon.RibbonStatusBar RibbonStatusBar1 {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get { return _RibbonStatusBar1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _RibbonStatusBar1 = value; }
        }
		private Janus.Windows.Ribbon.RibbonStatusBar _RibbonStatusBar1;
        internal virtual Janus.Windows.Ribbon.StatusBarPanel spnlCB {
		    [MethodImpl(MethodImplOptions.Synchronized)]
			get { return _spnlCB; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnlCB = value; }
		}
		private Janus.Windows.Ribbon.StatusBarPanel _spnlCB;
        internal virtual Janus.Windows.Ribbon.DropDownCommand dcmdPPSName {
		    [MethodImpl(MethodImplOptions.Synchronized)]
			get { return _dcmdPPSName; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _dcmdPPSName = value; }
		}
		private Janus.Windows.Ribbon.DropDownCommand _dcmdPPSName;
        internal virtual Janus.Windows.Ribbon.StatusBarPanel spnlPPSPath {
		    [MethodImpl(MethodImplOptions.Synchronized)]
			get { return _spnlPPSPath; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnlPPSPath = value; }
		}
		private Janus.Windows.Ribbon.StatusBarPanel _spnlPPSPath;
        internal virtual Janus.Windows.Ribbon.StatusBarPanel spnlOnline {
		    [MethodImpl(MethodImplOptions.Synchronized)]
			get { return _spnlOnline; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnlOnline = value; }
		}
		private Janus.Windows.Ribbon.StatusBarPanel _spnlOnline;
        /// <summary>
        /// Like ButtonBar1, the setter moves the Tick handler to the new timer.
        /// </summary>
        internal virtual System.Windows.Forms.Timer Timer1 {
		    [MethodImpl(MethodImplOptions.Synchronized)]
			get { return _Timer1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
		    {
				if (_Timer1 != null)
					_Timer1.Tick -= Timer1_Tick;
				_Timer1 = value;
				if (_Timer1 != null)
					_Timer1.Tick += Timer1_Tick;
			}
		}
		/// <summary>
		/// Created enabled with a 500 ms interval, so ticks start as soon as the message loop runs.
		/// </summary>
		private System.Windows.Forms.Timer _Timer1;


		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.ButtonBar.ButtonBarGroup ButtonBar1_Group_0 = new Janus.Windows.ButtonBar.ButtonBarGroup();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_0 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_1 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_2 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_3 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_4 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_5 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_6 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_7 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_8 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_9 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem ButtonBar1_Item_0_10 = new Janus.Windows.ButtonBar.ButtonBarItem();
			this._UiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this._UiMenu = new Janus.Windows.UI.Dock.UIPanel();
			this._UiMenuContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this._ButtonBar1 = new Janus.Windows.ButtonBar.ButtonBar();
			this._Timer1 = new System.Windows.Forms.Timer(this.components);
			this._RibbonStatusBar1 = new Janus.Windows.Ribbon.RibbonStatusBar();
			this._spnlCB = new Janus.Windows.Ribbon.StatusBarPanel();
			this._dcmdPPSName = new Janus.Windows.Ribbon.DropDownCommand();
			this._spnlPPSPath = new Janus.Windows.Ribbon.StatusBarPanel();
			this._spnlOnline = new Janus.Windows.Ribbon.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.UiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UiMenu)).BeginInit();
			this.UiMenu.SuspendLayout();
			this.UiMenuContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ButtonBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// UiPanelManager1
			// 
			this.UiPanelManager1.ContainerControl = this;
			this.UiMenu.Id = new System.Guid("3ddd8e06-f5ec-4d3b-aa34-b2bf6a23432e");
			this.UiPanelManager1.Panels.Add(this.UiMenu);
			this.UiPanelManager1.BeginPanelInfo();
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("3ddd8e06-f5ec-4d3b-aa34-b2bf6a23432e"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(205, 635), true);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("3ddd8e06-f5ec-4d3b-aa34-b2bf6a23432e"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.EndPanelInfo();
			// 
			// UiMenu
			// 
			this.UiMenu.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			this.UiMenu.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			this.UiMenu.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			this.UiMenu.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.UiMenu.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.UiMenu.InnerContainer = this.UiMenuContainer;
			this.UiMenu.Location = new System.Drawing.Point(3, 3);
			this.UiMenu.Name = "_UiMenu";
			this.UiMenu.Size = new System.Drawing.Size(205, 635);
			this.UiMenu.TabIndex = 4;
			this.UiMenu.Text = "Menu";
			// 
			// UiMenuContainer
			// 
			this.UiMenuContainer.Controls.Add(this.ButtonBar1);
			this.UiMenuContainer.Location = new System.Drawing.Point(1, 23);
			this.UiMenuContainer.Name = "_UiMenuContainer";
			this.UiMenuContainer.Size = new System.Drawing.Size(199, 611);
			this.UiMenuContainer.TabIndex = 0;
			// 
			// ButtonBar1
			// 
			this.ButtonBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonBar1.BackColor = System.Drawing.Color.White;
			this.ButtonBar1.BackgroundImageDrawMode = Janus.Windows.ButtonBar.ImageDrawMode.Stretch;
			this.ButtonBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ButtonBar1_Group_0.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Group_0.Icon")));
			ButtonBar1_Item_0_0.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_0.Icon")));
			ButtonBar1_Item_0_0.Key = "ItemCredentials";
			ButtonBar1_Item_0_0.Text = "BraraFen Credentials";
			ButtonBar1_Item_0_0.Visible = false;
			ButtonBar1_Item_0_1.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_1.Icon")));
			ButtonBar1_Item_0_1.Key = "ItemPPSProgram";
			ButtonBar1_Item_0_1.Text = "PPS Program";
			ButtonBar1_Item_0_2.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_2.Icon")));
			ButtonBar1_Item_0_2.Key = "ItemProxy";
			ButtonBar1_Item_0_2.Text = "Proxy Server";
			ButtonBar1_Item_0_2.Visible = false;
			ButtonBar1_Item_0_3.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_3.Icon")));
			ButtonBar1_Item_0_3.Key = "ItemWinprint";
			ButtonBar1_Item_0_3.Text = "Winprint";
			ButtonBar1_Item_0_3.Visible = false;
			ButtonBar1_Item_0_4.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_4.Icon")));
			ButtonBar1_Item_0_4.Key = "ItemAdvancedSettings";
			ButtonBar1_Item_0_4.Text = "Advanced Settings";
			ButtonBar1_Item_0_5.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_5.Icon")));
			ButtonBar1_Item_0_5.Key = "ItemLiveSettings";
			ButtonBar1_Item_0_5.Text = "PPS LiveUpdate Settings";
			ButtonBar1_Item_0_6.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_6.Icon")));
			ButtonBar1_Item_0_6.Key = "ItemTELREREXSettings";
			ButtonBar1_Item_0_6.Text = "TELREREX Settings";
			ButtonBar1_Item_0_7.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_7.Icon")));
			ButtonBar1_Item_0_7.Key = "ItemPPSMisc";
			ButtonBar1_Item_0_7.Text = "PPS Miscellaneous";
			ButtonBar1_Item_0_8.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_8.Icon")));
			ButtonBar1_Item_0_8.Key = "ItemSetupPriceCalc";
			ButtonBar1_Item_0_8.Text = "Setup Pricecalc";
			ButtonBar1_Item_0_9.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_9.Icon")));
			ButtonBar1_Item_0_9.Key = "ItemGroupSettings";
			ButtonBar1_Item_0_9.Text = "Group Settings";
			ButtonBar1_Item_0_10.Icon = ((System.Drawing.Icon)(resources.GetObject("_ButtonBar1_Item_0_10.Icon")));
			ButtonBar1_Item_0_10.Key = "ItemDownloadSchedule";
			ButtonBar1_Item_0_10.Text = "Download Schedule";
			ButtonBar1_Item_0_10.Visible = false;
			ButtonBar1_Group_0.Items.AddRange(new Janus.Windows.ButtonBar.ButtonBarItem[] {
            ButtonBar1_Item_0_0,
            ButtonBar1_Item_0_1,
            ButtonBar1_Item_0_2,
            ButtonBar1_Item_0_3,
            ButtonBar1_Item_0_4,
            ButtonBar1_Item_0_5,
            ButtonBar1_Item_0_6,
            ButtonBar1_Item_0_7,
            ButtonBar1_Item_0_8,
            ButtonBar1_Item_0_9,
            ButtonBar1_Item_0_10});
			ButtonBar1_Group_0.Key = "GroupSettings";
			ButtonBar1_Group_0.Text = "Settings";
			ButtonBar1_Group_0.View = Janus.Windows.ButtonBar.ButtonBarView.SmallIcons;
			this.ButtonBar1.Groups.AddRange(new Janus.Windows.ButtonBar.ButtonBarGroup[] {
            ButtonBar1_Group_0});
			this.ButtonBar1.Location = new System.Drawing.Point(0, 0);
			this.ButtonBar1.Name = "_ButtonBar1";
			this.ButtonBar1.Size = new System.Drawing.Size(197, 615);
			this.ButtonBar1.TabIndex = 0;
			this.ButtonBar1.Text = "ButtonBar1";
			this.ButtonBar1.VisualStyle = Janus.Windows.ButtonBar.VisualStyle.Office2010;
			this.ButtonBar1.ItemClick += new Janus.Windows.ButtonBar.ItemEventHandler(this.ButtonBar1_ItemClick);
			// 
			// Timer1
			// 
			this.Timer1.Enabled = true;
			this.Timer1.Interval = 500;
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// RibbonStatusBar1
			// 
			this.RibbonStatusBar1.ImageSize = new System.Drawing.Size(16, 16);
			this.RibbonStatusBar1.LeftPanelCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
            this.dcmdPPSName,
            this.spnlCB,
            this.spnlPPSPath,
            this.spnlOnline});
			this.RibbonStatusBar1.Location = new System.Drawing.Point(0, 641);
			this.RibbonStatusBar1.Name = "_RibbonStatusBar1";
			this.RibbonStatusBar1.Office2007CustomColor = System.Drawing.Color.Empty;
			this.RibbonStatusBar1.ShowToolTips = false;
			this.RibbonStatusBar1.Size = new System.Drawing.Size(984, 23);
			this.RibbonStatusBar1.SuperTipComponent.AutoPopDelay = 2000;
			this.RibbonStatusBar1.SuperTipComponent.ImageList = null;
			this.RibbonStatusBar1.TabIndex = 6;
			this.RibbonStatusBar1.Text = "RibbonStatusBar1";
			this.RibbonStatusBar1.UseCompatibleTextRendering = false;
			// 
			// spnlCB
			// 
			this.spnlCB.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.spnlCB.Key = "spnlCB";
			this.spnlCB.Name = "_StatusBarPanel1";
			this.spnlCB.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Small;
			this.spnlCB.SuperTipSettings.ImageListProvider = this.spnlCB;
			this.spnlCB.SuperTipSettings.Text = "This is the name you are currently logged into BraraFen with";
			this.spnlCB.Text = "BraraFen logon name: Unknown";
			// 
			// dcmdPPSName
			// 
			this.dcmdPPSName.Key = "dcmdPPSName";
			this.dcmdPPSName.Name = "_DropDownCommand1";
			this.dcmdPPSName.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Small;
			this.dcmdPPSName.SuperTipSettings.ImageListProvider = this.dcmdPPSName;
			this.dcmdPPSName.SuperTipSettings.Text = "The PPS username identifies you as an SELNOTIX customer based on your BraraFen logon";
			this.dcmdPPSName.Text = "PPS: Unknown";
			// 
			// spnlPPSPath
			// 
			this.spnlPPSPath.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.spnlPPSPath.Icon = ((System.Drawing.Icon)(resources.GetObject("_spnlPPSPath.Icon")));
			this.spnlPPSPath.Key = "spnlPPSPath";
			this.spnlPPSPath.Name = "_StatusBarPanel2";
			this.spnlPPSPath.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Small;
			this.spnlPPSPath.SuperTipSettings.ImageListProvider = this.spnlPPSPath;
			this.spnlPPSPath.SuperTipSettings.Text = "Where your PPS Dos program is located. This may be on your computer or on a server.";
			this.spnlPPSPath.Text = "Current PPS Path: Unknown";
			// 
			// spnlOnline
			// 
			this.spnlOnline.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.spnlOnline.Key = "spnlOnline";
			this.spnlOnline.Name = "_StatusBarPanel3";
			this.spnlOnline.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.Small;
			this.spnlOnline.SuperTipSettings.ImageListProvider = this.spnlOnline;
			this.spnlOnline.SuperTipSettings.Text = "Your online status. If you are disconnected from the Internet, this should be red.";
			this.spnlOnline.Text = "Not online";
			// 
			// LanraBex.Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(984, 664);
			this.Controls.Add(this.UiMenu);
			this.Controls.Add(this.RibbonStatusBar1);
			this.Icon = LanraBex.My.Resources.Resources.LanraBex;
			this.IsMdiContainer = true;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "SELNOTIX Control Panel Settings";
			((System.ComponentModel.ISupportInitialize)(this.UiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UiMenu)).EndInit();
			this.UiMenu.ResumeLayout(false);
			this.UiMenuContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ButtonBar1)).EndInit();
			this.ResumeLayout(false);
		}

	}
}
