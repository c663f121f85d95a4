/*
 * Runs a hidden, zero-size form whose only visible presence is a notification-area icon with a
 * context menu for launching PPS programs, BraraFen links and the control panel settings, or for
 * exiting. On load it starts the application manager factory and file logging, writes a fresh GUID
 * to TraySettings and enables a timer. Each tick exits the process when the stored GUID no longer
 * matches its own, so the most recently started instance is the one that keeps running, and it
 * swaps the icon according to network availability. Two menus exist. The ContextMenuStrip is
 * rebuilt on every Opening from installed executables, users and the settings type. The
 * owner-drawn legacy ContextMenu stores an image key as each item's Text and looks up the display
 * text in MenuTextHash. Errors are mostly reported through notify, as a balloon tip or a message
 * box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ASConfiguration;
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using SelnoTix.Domain;
using SelnoTix.Domain.ManagerFactory;

namespace PPS32
{
	public class TrayForm : Form
	{
		#region " Constructor "

		/// <summary>
		/// The legacy menu and the handler delegates are created before InitializeComponent,
		/// because GetMenu later attaches the stored MeasureHandler and DrawHandler to every item
		/// it builds. The control panel service is registered here, ahead of Load and of any menu
		/// click that asks the facade for it.
		/// </summary>
		public TrayForm()
		{
			TrayMenu = new System.Windows.Forms.ContextMenu();
			CBHandler = new System.EventHandler(LaunchBrarafen);
			ExitHandler = new System.EventHandler(EventExit);
			PPSHandler = new System.EventHandler(EventPPS);
			DrawHandler = new System.Windows.Forms.DrawItemEventHandler(EventDrawMenu);
			MeasureHandler = new System.Windows.Forms.MeasureItemEventHandler(EventMeasureMenu);
			ControlPannelHandler = new System.EventHandler(EventControlPannel);
			InitializeComponent();
			InitializeWebServiceFactories();
			Load += TrayForm_Load;
			TrayMenu.Popup += TrayMenu_Popup;
		}

		/// <summary>
		/// Registration passes a null argument; LaunchBrarafen later fetches the registered service
		/// from the same facade to build its link.
		/// </summary>
		private void InitializeWebServiceFactories()
		{
			// Register the Control Panel web service
			SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.RegisterControlPanelService((string)null);
		}

		#endregion

		private System.Windows.Forms.ContextMenu TrayMenu;
		private System.EventHandler CBHandler;
		private System.EventHandler ExitHandler;
		private System.EventHandler PPSHandler;
		private System.Windows.Forms.DrawItemEventHandler DrawHandler;
		private System.Windows.Forms.MeasureItemEventHandler MeasureHandler;
		private System.EventHandler ControlPannelHandler;

		/// <summary>
		/// Chooses the menu that SetupTrayIcon attaches: true gives ContextMenuStrip1, false the
		/// owner-drawn TrayMenu that TrayMenu_Popup and EventDrawMenu serve.
		/// </summary>
		private bool USENEWTRAYICON = true;
		/// <summary>
		/// Passed as the Timeout argument of NotifyIcon.ShowBalloonTip, which is in milliseconds.
		/// </summary>
		private int BALOONTIMEOUT = 100;

		/// <summary>
		/// Maps an image key such as "CB.BMP" to its display text such as "BraraFen WEB". Only the
		/// first text added for a key is kept.
		/// </summary>
		private Hashtable MenuTextHash = new Hashtable();
		/// <summary>
		/// Both timestamps start one day in the past, so the 10-second check in the control panel
		/// handlers sees no recent start on the first click.
		/// </summary>
		private DateTime LastStartupOfPPSControlPanel = DateTime.Now.AddDays(-1);
		private DateTime LastStartupOfLanraBex = DateTime.Now.AddDays(-1);

		private readonly SelnoTix.Utility.ASErrorHandling.ASLog log = SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(typeof(TrayForm));

		/// <summary>
		/// Cache for GetCurrentTrayVersion; an empty or null value means the file version has not
		/// been read yet.
		/// </summary>
		private string CurrentVersion = "";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer _TimerCheckInstance;

		/// <summary>
		/// The components container owns the timer, the NotifyIcon and ContextMenuStrip1, which
		/// InitializeComponent creates with it, so disposing it releases them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The setter moves the Tick subscription from the old timer to the new one, so the
		/// assignment in InitializeComponent is what wires TimerCheckInstance_Tick. Synchronized
		/// makes get and set lock on the form instance.
		/// </summary>
		internal virtual System.Windows.Forms.Timer TimerCheckInstance
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _TimerCheckInstance;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_TimerCheckInstance != null)
				{
					_TimerCheckInstance.Tick -= TimerCheckInstance_Tick;
				}
				_TimerCheckInstance = value;
				if (_TimerCheckInstance != null)
				{
					_TimerCheckInstance.Tick += TimerCheckInstance_Tick;
				}
			}
		}

		/// <summary>
		/// Builds the tray icon, the timer and the ContextMenuStrip items, and makes the form
		/// itself invisible: zero client size, opacity 0, no taskbar entry, minimized. The timer
		/// starts at 1500 ms; the first tick raises it to 2000 ms. Items are later found in
		/// ContextMenuStrip1.Items by their Name strings set here.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TrayForm));
			TimerCheckInstance = new System.Windows.Forms.Timer(components);
			PPSTrayIcon = new NotifyIcon(components);
			ContextMenuStrip1 = new ContextMenuStrip(components);
			ToolStripMenuItemErops = new ToolStripMenuItem();
			ToolStripMenuItemUploadFL = new ToolStripMenuItem();
			ToolStripMenuItemLiveUpdate = new ToolStripMenuItem();
			ToolStripMenuItemPPS = new ToolStripMenuItem();
			ToolStripMenuItemCB = new ToolStripMenuItem();
			ToolStripMenuItemPPSPriceCalc = new ToolStripMenuItem();
			ToolStripMenuItemCP = new ToolStripMenuItem();
			ToolStripSeparator1 = new ToolStripSeparator();
			ToolStripMenuItemCPSettings = new ToolStripMenuItem();
			ToolStripSeparator2 = new ToolStripSeparator();
			ToolStripMenuItemExit = new ToolStripMenuItem();
			ContextMenuStrip1.SuspendLayout();
			SuspendLayout();
			//
			// TimerCheckInstance
			//
			TimerCheckInstance.Interval = 1500;
			//
			// PPSTrayIcon
			//
			PPSTrayIcon.Icon = PPS32.My.Resources.Resources.PPS32Tray;
			//
			// ContextMenuStrip1
			//
			ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { ToolStripMenuItemErops, ToolStripMenuItemUploadFL, ToolStripMenuItemLiveUpdate, ToolStripMenuItemPPS, ToolStripMenuItemCB, ToolStripMenuItemPPSPriceCalc, ToolStripMenuItemCP, ToolStripSeparator1, ToolStripMenuItemCPSettings, ToolStripSeparator2, ToolStripMenuItemExit });
			ContextMenuStrip1.Name = "_ContextMenuStrip1";
			ContextMenuStrip1.Size = new Size(221, 214);
			//
			// ToolStripMenuItemErops
			//
			ToolStripMenuItemErops.Image = PPS32.My.Resources.Resources.eropsalts1;
			ToolStripMenuItemErops.Name = "_ToolStripMenuItemErops";
			ToolStripMenuItemErops.Size = new Size(220, 22);
			ToolStripMenuItemErops.Text = "EROPS/ETOPS Alts";
			//
			// ToolStripMenuItemUploadFL
			//
			ToolStripMenuItemUploadFL.Image = PPS32.My.Resources.Resources.upload;
			ToolStripMenuItemUploadFL.Name = "_ToolStripMenuItemUploadFL";
			ToolStripMenuItemUploadFL.Size = new Size(220, 22);
			ToolStripMenuItemUploadFL.Text = "Upload Flightlogs";
			ToolStripMenuItemUploadFL.Visible = false;
			//
			// ToolStripMenuItemLiveUpdate
			//
			ToolStripMenuItemLiveUpdate.Image = PPS32.My.Resources.Resources.TrueUpdate;
			ToolStripMenuItemLiveUpdate.Name = "_ToolStripMenuItemLiveUpdate";
			ToolStripMenuItemLiveUpdate.Size = new Size(220, 22);
			ToolStripMenuItemLiveUpdate.Text = "PPS LiveUpdate";
			//
			// ToolStripMenuItemPPS
			//
			ToolStripMenuItemPPS.Name = "_ToolStripMenuItemPPS";
			ToolStripMenuItemPPS.Image = PPS32.My.Resources.Resources.SELNOTIX_LOGO.ToBitmap();
			ToolStripMenuItemPPS.Size = new Size(220, 22);
			ToolStripMenuItemPPS.Text = "PPS Main Program";
			//
			// ToolStripMenuItemCB
			//
			ToolStripMenuItemCB.DropDownDirection = ToolStripDropDownDirection.BelowRight;
			ToolStripMenuItemCB.Name = "_ToolStripMenuItemCB";
			ToolStripMenuItemCB.Size = new Size(220, 22);
			ToolStripMenuItemCB.Image = PPS32.My.Resources.Resources.SELNOTIX_LOGO.ToBitmap();
			ToolStripMenuItemCB.Text = "BraraFen";
			//
			// ToolStripMenuItemPPSPriceCalc
			//
			ToolStripMenuItemPPSPriceCalc.DropDownDirection = ToolStripDropDownDirection.BelowRight;
			ToolStripMenuItemPPSPriceCalc.Name = "_ToolStripMenuItemPPSPriceCalc";
			ToolStripMenuItemPPSPriceCalc.Size = new Size(220, 22);
			ToolStripMenuItemPPSPriceCalc.Text = "PPS Price Calc";
			ToolStripMenuItemPPSPriceCalc.Image = PPS32.My.Resources.Resources.PPSPriceCalc.ToBitmap();
			//
			// ToolStripMenuItemCP
			//
			ToolStripMenuItemCP.Image = (Image)resources.GetObject("ToolStripMenuItemCP.Image");
			ToolStripMenuItemCP.Name = "_ToolStripMenuItemCP";
			ToolStripMenuItemCP.Size = new Size(220, 22);
			ToolStripMenuItemCP.Text = "SKYDESK Control Panel";
			//
			// ToolStripSeparator1
			//
			ToolStripSeparator1.Name = "_ToolStripSeparator1";
			ToolStripSeparator1.Size = new Size(217, 6);
			//
			// ToolStripMenuItemCPSettings
			//
			ToolStripMenuItemCPSettings.Image = PPS32.My.Resources.Resources.LanraBex.ToBitmap();
			ToolStripMenuItemCPSettings.Name = "_ToolStripMenuItemCPSettings";
			ToolStripMenuItemCPSettings.Size = new Size(220, 22);
			ToolStripMenuItemCPSettings.Text = "Settings";
			//
			// ToolStripSeparator2
			//
			ToolStripSeparator2.Name = "_ToolStripSeparator2";
			ToolStripSeparator2.Size = new Size(217, 6);
			//
			// ToolStripMenuItemExit
			//
			ToolStripMenuItemExit.Image = PPS32.My.Resources.Resources.Exit.ToBitmap();
			ToolStripMenuItemExit.Name = "_ToolStripMenuItemExit";
			ToolStripMenuItemExit.Size = new Size(220, 22);
			ToolStripMenuItemExit.Text = "Exit";
			//
			// TrayForm
			//
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(0, 0);
			FormBorderStyle = FormBorderStyle.None;
			Icon = PPS32.My.Resources.Resources.PPS32Tray;
			Name = "TrayForm";
			Opacity = 0;
			ShowIcon = false;
			ShowInTaskbar = false;
			Text = "PPS Tray";
			WindowState = FormWindowState.Minimized;
			ContextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Identity of this running instance. It is written to TraySettings.TrayGuid on load and
		/// compared against it on every timer tick.
		/// </summary>
		private string MyGuid;

		/// <summary>
		/// Order matters: the application is started with the manager factory before any settings
		/// or file locations are read. File logging goes to PPSTray.log in the current user's
		/// application data folder. The GUID is stored before the timer is enabled, so the first
		/// tick finds its own GUID.
		/// </summary>
		private void TrayForm_Load(object sender, EventArgs e)
		{
			// Startup of Aircraft ManagerFactory
			ASConfiguration.EApplication.StartApplication(MManagerFactory.Instance);

			SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.UseFileLog(System.IO.Path.Combine(Microsoft.VisualBasic.FileIO.SpecialDirectories.CurrentUserApplicationData, "PPSTray.log"), "All", "%date{dd-MM-yy HH:mm:ss} %-5level %logger [%thread] - %message%newline");

			// Read once at load; later changes to the setting take effect only after a restart.
			LogStartAndTimerActions = TraySettings.LogStartAndTimerActions;
			if (LogStartAndTimerActions)
			{
				log.Info("Starting Tray");
			}

			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			LoadPPSTrayIcon();
			// Pumps pending messages so the icon appears before the rest of the setup runs.
			Application.DoEvents();

			// A failure to read or store the version is ignored, and loading continues.
			try
			{
				TraySettings.TrayVersion = GetCurrentTrayVersion();
			}
			catch
			{
				// ignored
			}

			// A new GUID overwrites any value a previous instance stored. That instance then sees
			// a mismatch on its next tick and exits.
			MyGuid = System.Guid.NewGuid().ToString();
			TraySettings.TrayGuid = MyGuid;
			SetupTrayIcon();
			TimerCheckInstance.Enabled = true;

			// Fills PPS2CBSettings.PPSExecutable, which TrayMenuVisible checks before it offers
			// the PPS item in the legacy menu.
			PPS2CBSettings.SetPPSExecutable();
		}

		private void LoadPPSTrayIcon()
		{
			PPSTrayIcon.Icon = PPS32.My.Resources.Resources.SELNOTIX_LOGO;
			PPSTrayIcon.Visible = true;
		}

		/// <summary>
		/// Any exception here shows a critical message box, hides the icon and ends the process
		/// with exit code 0.
		/// </summary>
		private void SetupTrayIcon()
		{
			try
			{
				if (LogStartAndTimerActions)
				{
					log.Info("SetupTrayIcon");
				}
				PPSTrayIcon.Icon = PPS32.My.Resources.Resources.SELNOTIX_LOGO;
				PPSTrayIcon.Text = "PPS Tray Version " + GetCurrentTrayVersion();
				if (USENEWTRAYICON)
					PPSTrayIcon.ContextMenuStrip = ContextMenuStrip1;
				else
					PPSTrayIcon.ContextMenu = TrayMenu;
				// Writes the version to TraySettings only when it differs from the stored one,
				// with null treated as empty on both sides.
				if ((TraySettings.CurrentVersion ?? "") != (GetCurrentTrayVersion() ?? ""))
				{
					TraySettings.CurrentVersion = GetCurrentTrayVersion();
				}
				Application.DoEvents();
				PPSTrayIcon.Visible = true;
			}
			catch (Exception Ex)
			{
				Interaction.MsgBox(Ex.Message + " *** PLEASE CHECK SECURITY SETTINGS *** ", MsgBoxStyle.Critical, "Error setting up TrayIcon.");
				PPSTrayIcon.Visible = false;
				System.Environment.Exit(0);
			}
		}

		private bool LogStartAndTimerActions;
		/// <summary>
		/// Re-entrancy guard: a tick that arrives while a previous tick is still in progress
		/// returns immediately.
		/// </summary>
		private bool TimerCheckInstanceRunning = false;

		/// <summary>
		/// An empty stored GUID skips the instance check. A different GUID means another instance
		/// has started: for example, A stores g1, then B stores g2, and A's next tick sees g2 ≠ g1,
		/// hides its icon and exits while B keeps running.
		/// </summary>
		private void TimerCheckInstance_Tick(object sender, EventArgs e)
		{
			if (TimerCheckInstanceRunning)
			{
				return;
			}
			try
			{
				TimerCheckInstanceRunning = true;
				// After the first tick every later tick comes 2000 ms apart.
				TimerCheckInstance.Interval = 2000;
				if (LogStartAndTimerActions)
				{
					log.Info("Checking Guid");
				}

				if (!string.IsNullOrEmpty(TraySettings.TrayGuid))
				{
					if ((TraySettings.TrayGuid ?? "") != (MyGuid ?? ""))
					{
						try
						{
							PPSTrayIcon.Visible = false;
						}
						catch
						{
							// ignored
						}
						System.Environment.Exit(0);
					}
				}

				// Check connantion
				try
				{
					// GetIsNetworkAvailable reports whether any network interface is up. The icon
					// switches to the offline image when none is.
					if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
					{
						PPSTrayIcon.Icon = PPS32.My.Resources.Resources.SELNOTIX_LOGO;
					}
					else
					{
						PPSTrayIcon.Icon = PPS32.My.Resources.Resources.pps_offline;
					}
				}
				catch
				{
					// Only an exception from the network query leads here; it is reported as a
					// warning balloon tip.
					notify(100, "Trying to re-connect", "Connection interrupted", ToolTipIcon.Warning);
				}

				TimerCheckInstanceRunning = false;
			}
			catch
			{

				// ignored
			}
		}

		/// <summary>
		/// Clearing before adding rebuilds the legacy menu from scratch on each popup, so items
		/// never accumulate. The PPS entry appears only when an executable path is known and
		/// ShowPPSStartIcon is set.
		/// </summary>
		private void TrayMenuVisible(bool Visible)
		{
			if (Visible)
			{
				TrayMenu.MenuItems.Clear();
				TrayMenu.MenuItems.Add(GetMenu("CB.BMP", "BraraFen WEB", CBHandler));
				if (!string.IsNullOrEmpty(PPS2CBSettings.PPSExecutable) && TraySettings.ShowPPSStartIcon)
					TrayMenu.MenuItems.Add(GetMenu("PP.BMP", "PPS Main Program", PPSHandler));
				TrayMenu.MenuItems.Add(GetMenu("AX.BMP", "PPS Control Panel", ControlPannelHandler));
				TrayMenu.MenuItems.Add(GetMenu("EX.BMP", "Exit program", ExitHandler));
			}
			else
			{
				TrayMenu.MenuItems.Clear();
			}
		}

		/// <summary>
		/// The item's Text holds the image key, not the caption. EventDrawMenu draws the caption it
		/// finds in MenuTextHash, so calling again with the same key but new text keeps the old
		/// caption.
		/// </summary>
		public MenuItem GetMenu(string ImageName, string MenuText, EventHandler OnClick)
		{
			MenuItem Menu = new MenuItem();
			Menu.Text = ImageName;
			Menu.Click += OnClick;
			Menu.OwnerDraw = true;
			Menu.MeasureItem += MeasureHandler;
			Menu.DrawItem += DrawHandler;
			if (!MenuTextHash.Contains(ImageName))
			{
				MenuTextHash.Add(ImageName, MenuText);;
			}
			return Menu;
		}

		/// <summary>
		/// Every owner-drawn item gets the same fixed size of 177 × 23 pixels.
		/// </summary>
		public void EventMeasureMenu(object sender, MeasureItemEventArgs e)
		{
			e.ItemHeight = 23;
			e.ItemWidth = 177;
		}

		/// <summary>
		/// Reads the item at e.Index from PPSTrayIcon.ContextMenu, so drawing works only while the
		/// legacy menu is attached to the icon. The image goes at the left edge, 4 px down, and the
		/// caption 20 px to the right and 2 px down. A key with no matching case draws the caption
		/// without an image.
		/// </summary>
		public void EventDrawMenu(object sender, DrawItemEventArgs e)
		{
			Brush Foreground;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				Foreground = new SolidBrush(System.Drawing.SystemColors.HighlightText);
			}
			else
			{
				Foreground = new SolidBrush(System.Drawing.SystemColors.MenuText);
			}
			// Draws the background Of the menu item menu item
			e.DrawBackground();

			// An exception while drawing the image is swallowed, so the caption below is still
			// drawn.
			try
			{
				string TempVar = (PPSTrayIcon.ContextMenu.MenuItems[e.Index].Text) ?? "";
				switch (TempVar)
				{
					case "UP.BMP":
						e.Graphics.DrawImage(new Bitmap(PPS32.My.Resources.Resources.UP), e.Bounds.X, e.Bounds.Y + 4);
						break;
					case "CB.BMP":
						e.Graphics.DrawImage(new Bitmap(PPS32.My.Resources.Resources.CB), e.Bounds.X, e.Bounds.Y + 4);
						break;
					case "PP.BMP":
						e.Graphics.DrawImage(new Bitmap(PPS32.My.Resources.Resources.PP), e.Bounds.X, e.Bounds.Y + 4);
						break;
					case "AX.BMP":
						e.Graphics.DrawImage(new Bitmap(PPS32.My.Resources.Resources.AX), e.Bounds.X, e.Bounds.Y + 4);
						break;
					case "EX.BMP":
						e.Graphics.DrawImage(new Bitmap(PPS32.My.Resources.Resources.EX), e.Bounds.X, e.Bounds.Y + 4);
						break;
					case "FL.BMP":
						e.Graphics.DrawImage(new Bitmap(PPS32.My.Resources.Resources.FL), e.Bounds.X, e.Bounds.Y + 4);
						break;
					case "ER.BMP":
						e.Graphics.DrawImage(new Bitmap(PPS32.My.Resources.Resources.ER), e.Bounds.X, e.Bounds.Y + 4);
						break;
				}
			}
			catch (Exception)
			{
			}

			e.Graphics.DrawString(Conversions.ToString(MenuTextHash[PPSTrayIcon.ContextMenu.MenuItems[e.Index].Text]), e.Font, Foreground, e.Bounds.X + 20, e.Bounds.Y + 2);
		}

		#region " Events "

		/// <summary>
		/// Double-clicking opens nothing; it only shows a balloon tip pointing to the right-click
		/// menu.
		/// </summary>
		private void PPSTrayIcon_DoubleClick(object sender, EventArgs e)
		{
			notify(100, "Right click for menu.", "Please right-click to open the PPS Tray menu.", ToolTipIcon.Info);
		}

		/// <summary>
		/// Runs every time the legacy menu pops up; a failure in the rebuild is shown as an error
		/// balloon tip.
		/// </summary>
		private void TrayMenu_Popup(System.Object sender, System.EventArgs e)
		{
			try
			{
				TrayMenuVisible(true);
			}
			catch (Exception Ex)
			{
				notify(BALOONTIMEOUT, "Error setting up Tray menu", Ex.Message, ToolTipIcon.Error);
			}
		}

		/// <summary>
		/// Clicks are matched by comparing item Names; an item with no matching branch does nothing
		/// in this handler.
		/// </summary>
		private void ContextMenuStrip1_ItemClicked(System.Object sender, ToolStripItemClickedEventArgs e)
		{
			// Dispatch matches on item Name. BraraFen and the price calculator are not
			// dispatched here; their click handlers are attached in
			// CreateUserSpecificToolStripItems.
			string TempVar = (e.ClickedItem.Name) ?? "";
			if (TempVar == ((ToolStripMenuItemPPS.Name) ?? ""))
			{
				EventPPS(this, e);
			}
			else if (TempVar == ((ToolStripMenuItemCP.Name) ?? ""))
			{
				EventControlPannel(this, e);
			}
			else if (TempVar == ((ToolStripMenuItemCPSettings.Name) ?? ""))
			{
				EventControlPanelSettings(this, e);
			}
			else if (TempVar == ((ToolStripMenuItemExit.Name) ?? ""))
			{
				EventExit(this, e);
			}
		}

		/// <summary>
		/// Exits only after a Yes answer; the icon is hidden before the process is ended with exit
		/// code 0.
		/// </summary>
		public void EventExit(object sender, EventArgs e)
		{
			if (Interaction.MsgBox("Are you sure you want to exit?", MsgBoxStyle.YesNo, "SKYDESK PPS Windows Components.") == MsgBoxResult.Yes)
			{
				PPSTrayIcon.Visible = false;
				System.Environment.Exit(0);
			}
		}

		/// <summary>
		/// Checks that the PPS8 executable exists at the path from MFileLocationsManager before
		/// starting the program; a missing file or a thrown exception becomes an error balloon tip.
		/// </summary>
		public void EventPPS(object sender, EventArgs e)
		{
			try
			{
				FileInfo Pps8MainProgramProgram = new FileInfo(MFileLocationsManager.Instance().GetPPS8ProgramExeFilePath());
				if (Pps8MainProgramProgram.Exists)
					Programs.StartFlightPlanningSystem();
				else
					notify(BALOONTIMEOUT, "Error", "PPS FlightPlanningSystem not found", ToolTipIcon.Error);
			}
			catch (Exception Ex)
			{
				notify(BALOONTIMEOUT, "Error running PPS Program", Ex.Message, ToolTipIcon.Error);
			}
		}

		public void StartPPSPriceCalc(IUser user)
		{
			try
			{
				Programs.StartPriceCalc(user);
			}
			catch (Exception Ex)
			{
				notify(BALOONTIMEOUT, "Error running PPS Program", Ex.Message, ToolTipIcon.Error);
			}
		}

		public void LaunchBrarafen(object sender, EventArgs e)
		{
			LaunchBrarafen(PPS2CBSettings.GetCurrentUser());
		}

		/// <summary>
		/// A null user falls back to the current user from PPS2CBSettings. The link from the
		/// control panel service is handed to Process.Start. Any exception is swallowed without a
		/// notification.
		/// </summary>
		public void LaunchBrarafen(IUser user = null)
		{
			try
			{
				if (user == null)
				{
					user = PPS2CBSettings.GetCurrentUser();
				}
				Process.Start(SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetControlPanelService().GetBraraFenFlightMenuLink(user));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A second click within 10 seconds of the previous one shows a "Please wait" balloon. For
		/// example, clicks at t and t+5 s: at t+5 s the stored time is later than now minus 10 s,
		/// so the hint appears. The wait cursor is always reset in finally.
		/// </summary>
		public void EventControlPannel(object sender, EventArgs e)
		{
			try
			{
				if (LastStartupOfPPSControlPanel > DateTime.Now.AddSeconds(-10))
				{
					notify(100, "Starting Control Panel", "Please wait", ToolTipIcon.Info);
				}
				UseWaitCursor = true;
				LastStartupOfPPSControlPanel = DateTime.Now;
			}
			catch (Exception Ex)
			{
				Interaction.MsgBox(Ex.Message, MsgBoxStyle.Critical, "Unable to run the SKYDESK Control Panel program.");
			}
			finally
			{
				UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Uses its own timestamp, separate from the Control Panel item, so the two 10-second hints
		/// do not affect each other. The settings program is started with an empty argument.
		/// </summary>
		public void EventControlPanelSettings(object sender, EventArgs e)
		{
			try
			{
				if (LastStartupOfLanraBex > DateTime.Now.AddSeconds(-10))
				{
					notify(100, "Starting Control Panel", "Please wait", ToolTipIcon.Info);
				}
				UseWaitCursor = true;
				LastStartupOfLanraBex = DateTime.Now;
				Programs.StartControlPanelSettingsProgram("");
			}
			catch (Exception Ex)
			{
				Interaction.MsgBox(Ex.Message, MsgBoxStyle.Critical, "Unable to run the SKYDESK Control Panel Settings program.");
			}
			finally
			{
				UseWaitCursor = false;
			}
		}

		#endregion

		#region " Shared Methods "

		/// <summary>
		/// A message box is used only when the caller asks for one and ForceSilent is off;
		/// otherwise a balloon tip is shown and Timeout applies. The log line comes after either
		/// display, and all exceptions are swallowed, so a failing display also skips the log
		/// entry.
		/// </summary>
		public void notify(int Timeout, string tipTitle, string tipText, ToolTipIcon tipIcon, bool ShowAsMessageBoxIfNotSilent = false)
		{
			try
			{
				// Want a MsgBox
				if (!PPS2CBSettings.ForceSilent && ShowAsMessageBoxIfNotSilent)
				{
					switch (tipIcon)
					{
						case ToolTipIcon.Error:
							MessageBox.Show(tipTitle, tipText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;
						case ToolTipIcon.Warning:
							MessageBox.Show(tipTitle, tipText, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							break;
						case ToolTipIcon.Info:
							MessageBox.Show(tipTitle, tipText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							break;
						default:
							MessageBox.Show(tipTitle, tipText, MessageBoxButtons.OK, MessageBoxIcon.None);
							break;
					}

				}
				else
				{
					PPSTrayIcon.ShowBalloonTip(Timeout, tipTitle, tipText, tipIcon);
				}

				log.InfoFormat("Notify {0} {1} {2}", tipTitle, tipText, tipIcon.ToString());

			}
			catch
			{
				// ignored
			}
		}

		private string GetCurrentTrayVersion()
		{
			if (string.IsNullOrEmpty(CurrentVersion))
			{
				CurrentVersion = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
				if (CurrentVersion != null && CurrentVersion.Contains("."))
				{
					CurrentVersion = CurrentVersion.Substring(0, CurrentVersion.LastIndexOf("."));
				}
			}
			return CurrentVersion;
		}

		#endregion

		#region New Context MenuStrip
		
		/// <summary>
		/// Backing fields; the PPSTrayIcon and ContextMenuStrip1 setters below also move event
		/// subscriptions when these change.
		/// </summary>
		private NotifyIcon _PPSTrayIcon;
		private ContextMenuStrip _ContextMenuStrip1;
		private ToolStripMenuItem _ToolStripMenuItemErops;
		private ToolStripMenuItem _ToolStripMenuItemUploadFL;
		private ToolStripMenuItem _ToolStripMenuItemCB;
		private ToolStripMenuItem _ToolStripMenuItemPPS;
		private ToolStripMenuItem _ToolStripMenuItemPPSPriceCalc;
		private ToolStripMenuItem _ToolStripMenuItemCP;
		private ToolStripMenuItem _ToolStripMenuItemExit;
		private ToolStripMenuItem _ToolStripMenuItemLiveUpdate;
		private ToolStripSeparator _ToolStripSeparator1;
		private ToolStripMenuItem _ToolStripMenuItemCPSettings;
		private ToolStripSeparator _ToolStripSeparator2;

		/// <summary>
		/// The setter moves the DoubleClick subscription to the new icon, so assigning the property
		/// in InitializeComponent wires PPSTrayIcon_DoubleClick.
		/// </summary>
		public virtual NotifyIcon PPSTrayIcon
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _PPSTrayIcon;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_PPSTrayIcon != null)
				{
					_PPSTrayIcon.DoubleClick -= PPSTrayIcon_DoubleClick;
				}
				_PPSTrayIcon = value;
				if (_PPSTrayIcon != null)
				{
					_PPSTrayIcon.DoubleClick += PPSTrayIcon_DoubleClick;
				}
			}
		}

		/// <summary>
		/// The setter moves the ItemClicked and Opening subscriptions; ContextMenuStrip1_Opening is
		/// the place where item visibility is decided.
		/// </summary>
		internal virtual ContextMenuStrip ContextMenuStrip1
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ContextMenuStrip1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_ContextMenuStrip1 != null)
				{
					_ContextMenuStrip1.ItemClicked -= ContextMenuStrip1_ItemClicked;
					_ContextMenuStrip1.Opening -= ContextMenuStrip1_Opening;
				}
				_ContextMenuStrip1 = value;
				if (_ContextMenuStrip1 != null)
				{
					_ContextMenuStrip1.ItemClicked += ContextMenuStrip1_ItemClicked;
					_ContextMenuStrip1.Opening += ContextMenuStrip1_Opening;
				}
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemErops
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemErops;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemErops = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemUploadFL
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemUploadFL;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemUploadFL = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemCB
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemCB;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemCB = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemPPS
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemPPS;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemPPS = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemPPSPriceCalc
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemPPSPriceCalc;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemPPSPriceCalc = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemCP
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemCP;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemCP = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemExit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemExit;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemExit = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemLiveUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemLiveUpdate;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemLiveUpdate = value;
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator1
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripSeparator1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator1 = value;
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItemCPSettings
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripMenuItemCPSettings;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripMenuItemCPSettings = value;
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator2
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return _ToolStripSeparator2;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator2 = value;
			}
		}

		/// <summary>
		/// Runs on every opening of the strip. LiveUpdate is always hidden. The PPS item shows only
		/// when the PPS8 executable exists and ShowPPSStartIcon is set. The price calculator shows
		/// only when its program file exists. The Control Panel and EROPS items show only for
		/// RegistryTypePPS8 settings. An exception stops the remaining steps silently, so later
		/// items keep whatever state the previous opening left.
		/// </summary>
		private void ContextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				ContextMenuStrip1.Items[ToolStripMenuItemLiveUpdate.Name].Visible = false;

				// check if PPS8/PPS QNH Exists to run
				FileInfo Pps8MainProgramProgram = new FileInfo(MFileLocationsManager.Instance().GetPPS8ProgramExeFilePath());
				if (Pps8MainProgramProgram.Exists)
				{
					if (TraySettings.ShowPPSStartIcon)
					{
						ContextMenuStrip1.Items[ToolStripMenuItemPPS.Name].Visible = true;
						ContextMenuStrip1.Items[ToolStripMenuItemPPS.Name].Text = "Flight Planning System";
					}
					else
					{
						ContextMenuStrip1.Items[ToolStripMenuItemPPS.Name].Visible = false;
					}
				}
				else
				{
					ContextMenuStrip1.Items[ToolStripMenuItemPPS.Name].Visible = false;
				}

				// Read once per opening and shared by the price calculator and BraraFen builds.
				ICollection<IUser> InstalledUsers = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers();

				if (new FileInfo(Path.Combine(MFileLocationsManager.Instance().PPSPriceCalcProgramPath(), PPS2CBSettings.GetPPSPriceCalcFileName)).Exists)
				{
					CreateUserSpecificToolStripItems(ToolStripMenuItemPPSPriceCalc, InstalledUsers, 1);
					ContextMenuStrip1.Items[ToolStripMenuItemPPSPriceCalc.Name].Visible = true;
				}
				else
				{
					ContextMenuStrip1.Items[ToolStripMenuItemPPSPriceCalc.Name].Visible = false;
				}

				CreateUserSpecificToolStripItems(ToolStripMenuItemCB, InstalledUsers, 0);

				if (MSettingsManager.Instance().GetSettingsLegacyType() == SettingsLegacyTypes.RegistryTypePPS8)
				{
					ContextMenuStrip1.Items[ToolStripMenuItemCP.Name].Visible = true;
				}
				else
				{
					ContextMenuStrip1.Items[ToolStripMenuItemCP.Name].Visible = false;
				}

				if (MSettingsManager.Instance().GetSettingsLegacyType() == SettingsLegacyTypes.RegistryTypePPS8)
				{
					ContextMenuStrip1.Items[ToolStripMenuItemErops.Name].Visible = true;
				}
				else
				{
					ContextMenuStrip1.Items[ToolStripMenuItemErops.Name].Visible = false;
				}
			}
			catch
			{
				// ignored
			}
		}


		/// <summary>
		/// With exactly one user, no submenu is built: the handler is attached to the parent item
		/// itself, removed first so repeated openings leave a single subscription, and only if that
		/// user has an ICAO_ID. With zero or several users, one sub-item per user with an ICAO_ID
		/// is added, with text "ICAO_ID full name". A user is not added again when an item with the
		/// same text already exists. Sub-items are never removed, and exceptions are swallowed.
		/// </summary>
		private void CreateUserSpecificToolStripItems(ToolStripMenuItem ToolStripMenuItem, ICollection<IUser> CBUsers, int type)
		{
			try
			{
				// A type of 1 wires the price calculator; any other value wires BraraFen.
				var localType = type;

				if (CBUsers.Count == 1)
				{
					foreach (var User in CBUsers.OrderBy(x => x))
					{
						if (!string.IsNullOrEmpty(User.CurrentAccount.ICAO_ID))
						{
							if (localType == 1)
							{
								ToolStripMenuItem.Click -= PPSPriceCalc_ToolStripItemClickHandler;
								ToolStripMenuItem.Click += PPSPriceCalc_ToolStripItemClickHandler;
							}
							else
							{
								ToolStripMenuItem.Click -= CB_ToolStripItemClickHandler;
								ToolStripMenuItem.Click += CB_ToolStripItemClickHandler;
							}
						}
					}
				}
				else
				{
					foreach (var User in CBUsers.OrderBy(x => x))
					{
						string UserName = User.CurrentAccount.ICAO_ID;
						string UserFullName = User.UserName.UserName;

						// Safeguard for poor programming but User not instantiated with ICAO_ID
						if (!string.IsNullOrEmpty(UserName))
						{

							var MenuItemtext = string.Format("{0} {1}", UserName, UserFullName);

							if (!DoesToolStripMenuItemContainItem(ToolStripMenuItem, MenuItemtext))
							{
								// Each new sub-item reuses the parent item's image.
								ToolStripItem NewUserMenu = ToolStripMenuItem.DropDownItems.Add(MenuItemtext, ToolStripMenuItem.Image);
								if (localType == 1)
								{
									NewUserMenu.Click += PPSPriceCalc_ToolStripItemClickHandler;
								}
								else
								{
									NewUserMenu.Click += CB_ToolStripItemClickHandler;
								}
							}
						}
					}
				}

			}
			catch
			{
				// ignored
			}
		}


		/// <summary>
		/// Sub-item text has the form "ICAO_ID full name", and Substring(4) skips the first four
		/// characters, which matches a three-character ICAO_ID plus a space: "ABC opsuser" gives
		/// "opsuser". Text shorter than four characters makes Substring throw, and this handler has
		/// no catch. Empty text falls back to the current user from MSettingsManager.
		/// </summary>
		private void CB_ToolStripItemClickHandler(System.Object sender, System.EventArgs e)
		{

			if (!(sender is ToolStripItem))
			{
				return;
			}
			ToolStripItem ClickedToolStripItem = (ToolStripItem)sender;
			if (!string.IsNullOrEmpty(ClickedToolStripItem.Text))
			{
				string Username = ClickedToolStripItem.Text.Substring(4);
				LaunchBrarafen(MSettingsManager.Instance().GetInstalledUserByUsername(Username));
			}
			else
			{
				LaunchBrarafen(MSettingsManager.Instance().GetCurrentUser());
			}
		}

		/// <summary>
		/// Same user resolution as the BraraFen handler, including the four-character skip and the
		/// fallback to the current user on empty text, but it starts the price calculator instead.
		/// </summary>
		private void PPSPriceCalc_ToolStripItemClickHandler(System.Object sender, System.EventArgs e)
		{

			if (!(sender is ToolStripItem))
			{
				return;
			}
			ToolStripItem ClickedToolStripItem = (ToolStripItem)sender;
			if (!string.IsNullOrEmpty(ClickedToolStripItem.Text))
			{
				string Username = ClickedToolStripItem.Text.Substring(4);
				StartPPSPriceCalc(MSettingsManager.Instance().GetInstalledUserByUsername(Username));
			}
			else
			{
				StartPPSPriceCalc(MSettingsManager.Instance().GetCurrentUser());
			}
		}

		/// <summary>
		/// Linear scan of the direct drop-down items comparing Text exactly, with null treated as
		/// empty; this is what keeps repeated openings from adding duplicate user entries.
		/// </summary>
		private bool DoesToolStripMenuItemContainItem(ToolStripMenuItem ToolStripMenuItem, string ItemText)
		{
			foreach (var Item in ToolStripMenuItem.DropDownItems)
			{
				if ((((ToolStripItem)Item).Text ?? "") == (ItemText ?? ""))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

	}

}
