/*
 * Starts the routing application and prepares its shared start-up data before any window opens.
 * Main reads configuration, sets up logging and shows the splash screen. SetStartupmode then fills
 * PPSData.FastroutingData.StartData from the command-line arguments, trying each one first as an
 * ini file (normal, show-route or show-airway) and then as a slash-tagged runstring. Once the mode
 * is known, Main fills in defaults, picks border and navigation data for the departure date, and
 * calls StartFastRouting, ShowAirway or ShowRoute. Each of these builds and starts the main form
 * in a fixed order. Main then runs a message loop with no owning form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ErrorHandler;
using ASConfiguration;
using ConfigurationUtilities;
using SelnoTix.Legacy;

namespace FastRouting
{
    /// <summary>clsMain</summary>
    public class clsMain
    {

        #region Main
        /// <summary>
        /// Splash screen shown during start-up; it is closed in Main after the chosen start routine
        /// returns.
        /// </summary>
        public static frmSplash Splash { get; set; }
        /// <summary>
        /// Main window, created as a frmMain in InitMainForm; the start routines and InitSplashForm
        /// cast it back to frmMain.
        /// </summary>
        public static Form MainForm { get; set; }
        public static System.Drawing.Icon PPSIcon { get; set; }
        public static Hashtable ColorSchemes { get; set; } = new Hashtable();
        public static Font PrintFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8.0F);
        public static SolidBrush PrintBrush { get; set; } = new SolidBrush(Color.Black);
        public static System.Drawing.Printing.PrinterSettings PrtSettings { get; set; } = new System.Drawing.Printing.PrinterSettings();

        /// <summary>
        /// Entry point. Each step needs state from the steps before it. Configuration and logging
        /// come first. StartData must be filled by SetStartupmode before the output directory, the
        /// departure date and the data sets are defaulted. Any exception that reaches this method
        /// goes to the shared error handler, and the message loop is then never entered.
        /// </summary>
        public static void Main()
        {
            // No UI synchronization context: Mono's web requests started on the UI thread post
            // their connection work to it, which the blocked UI thread never runs.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                EApplication.StartApplication(FastRoutingManagerFactory.Instance);

                // First step -> read configuration
                ConfigurationHelper.ConfigInitialize();

                // Intialize PPS SQL types
                SqlServerTypesIntegration.SqlServerTypes.Loader.LoadNativeAssemblies(AppDomain.CurrentDomain.BaseDirectory);

                // create File Logger
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.UseFileLog(System.IO.Path.Combine(PPSFileSystem.GetHomepath(), "Fastrouting.log"), "All", "%date{dd-MM-yy HH:mm:ss} %-5level %logger [%thread] - %message%newline");

                // The splash screen is shown and pumped with DoEvents so it paints before the slow
                // loading below blocks the UI thread.
                Splash = new frmSplash();
                Splash.Show();
                Splash.Activate();
                Application.DoEvents();

                // A fresh view object is set on the map's view handler before any form is built,
                // so the forms find a current view.
                Map.ViewHandler.CurrentView = new PPSData.clsView();

                // Must run before the defaults below, because the ini file or runstring may supply
                // the output directory, the STD and the user.
                SetStartupmode();

                // The output directory is taken from an /OUTPUTDIR/ argument only when no ini file
                // supplied one; otherwise it may stay an empty string.
                if (string.IsNullOrEmpty(PPSData.FastroutingData.StartData.OutputDir))
                {
                    PPSData.FastroutingData.StartData.OutputDir = GetOutputDir();
                }

                // DateTime.MinValue means SetSTD never parsed a departure time, so the current UTC
                // time is used as the reference date.
                if (PPSData.FastroutingData.StartData.STDDate == DateTime.MinValue)
                {
                    PPSData.FastroutingData.StartData.STDDate = DateTime.UtcNow;
                }

                // Border and navigation data sets are chosen as the most recent ones valid at
                // STDDate, so STDDate must be final at this point.
                PPSData.FastroutingData.StartData.BorderDataSet = EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledBorderData().GetMostRecentValidBorderDataSet(PPSData.FastroutingData.StartData.STDDate, true);
                PPSData.FastroutingData.StartData.NAVDataSet = EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(PPSData.FastroutingData.StartData.STDDate, false);

                SelnoTix.Domain.ASRoute.NavigationDataManagerAccessor.Instance(PPSData.FastroutingData.StartData.STDDate, false);

                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(new clsMain().GetType()).Debug("Starting Fastrouting");
                // The mode was stored by SetStartupmode or by an ini loader. If it matches none of
                // the three branches, no form is created, but the message loop still runs.
                if (PPSData.FastroutingData.StartData.StartUpMode == PPSData.FastroutingMode.Normal)
                {
                    StartFastRouting();
                }
                else if (PPSData.FastroutingData.StartData.StartUpMode == PPSData.FastroutingMode.ShowAirway)
                {
                    ShowAirway();
                }
                else if (PPSData.FastroutingData.StartData.StartUpMode == PPSData.FastroutingMode.ShowRoute)
                {
                    ShowRoute();
                }
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(new clsMain().GetType()).Debug("Fastrouting started");
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(new clsMain().GetType()).Debug("Closing splash");
                Splash.Close();
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(new clsMain().GetType()).Debug("Splash closed");
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(new clsMain().GetType()).Debug("Running Application");
                // Runs the message loop without a main form. It returns only when Application.Exit
                // is called elsewhere, so the log line after it is written at shutdown.
                Application.Run();
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(new clsMain().GetType()).Debug("Application Running");
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Normal start: create the hidden main form, link it to the splash screen, then load and
        /// start it. Only this mode calls InitSplashForm.
        /// </summary>
        private static void StartFastRouting()
        {
            try
            {
                InitMainForm();
                InitSplashForm((frmMain)MainForm);
                StartMainForm();
                MainForm.Focus();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Airway display: start-up departure creation is switched off and airways are shown in all
        /// directions before the form loads, so the form sees these settings. OtherLevels is set
        /// only after the form has started.
        /// </summary>
        private static void ShowAirway()
        {
            try
            {
                PPSData.FastroutingData.StartData.CreateInitDep = false;
                PPSData.FastroutingData.AWYData.AirwayAllDirections = true;

                InitMainForm();
                StartMainForm();
                MainForm.Focus();
                PPSData.FastroutingData.AWYData.OtherLevels = true;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Route display: same sequence as ShowAirway, but without the all-directions airway
        /// setting.
        /// </summary>
        private static void ShowRoute()
        {
            try
            {
                PPSData.FastroutingData.StartData.CreateInitDep = false;

                InitMainForm();
                StartMainForm();
                MainForm.Focus();
                PPSData.FastroutingData.AWYData.OtherLevels = true;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Creates the main form with a loading title. Showing it and then hiding it creates its
        /// window without leaving it visible while it loads. The saved size and location are
        /// applied afterwards, while the form is still hidden.
        /// </summary>
        private static void InitMainForm()
        {
            try
            {
                MainForm = new frmMain();
                MainForm.Text = "LOADING " + My.MySettingsProperty.Settings.FastroutingApplicationTitle + " please wait...";
                MainForm.Show();
                MainForm.Visible = false;
                ((frmMain)MainForm).ReadSizeAndLocation();
                ((frmMain)MainForm).SetLocation();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Loads and then starts the main form. The DoEvents calls between the steps let pending
        /// window messages, such as splash repaints, run between the slow phases.
        /// </summary>
        private static void StartMainForm()
        {
            try
            {
                Application.DoEvents();
                frmMain MForm = (frmMain)MainForm;
                MForm.LoadForm();
                if (MForm == null)
                {
                    Application.Exit();
                    return;
                }
                Application.DoEvents();
                MForm.Start();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private static void InitSplashForm(frmMain frm)
        {
            try
            {
                Splash.Initialize(frm);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Runstring tags. Each value runs from the end of its tag up to the next '/'. ATCROUTE is
        /// the exception and takes the rest of the argument.
        /// </summary>
        private const string FLIGHTLEVEL_ARG = "/FLIGHTLEVEL/";
        private const string ATC_ADEP_ARG = "/ATCADEP/";
        private const string ATC_DEST_ARG = "/ATCDEST/";
        private const string SCH_TIME_DEP_ARG = "/SCHTIMEDEP/";
        private const string ACFT_ARG = "/ACFT/";
        private const string USER_ARG = "/USER/";
        private const string ACCOUNT_ARG = "/ACCOUNT/";
        private const string PPSNAME_ARG = "/PPSNAME/";
        private const string ATCROUTE_ARG = "/ATCROUTE/";

        /// <summary>
        /// Decides the start-up mode from the process arguments. The first element is the program's
        /// own path, so it is also tried as an ini file. For each argument, an ini file wins at
        /// once. A SHOWAIRWAY or SHOWROUTE argument stops the scan. A runstring with ADEP, DEST and
        /// ATCROUTE tags is parsed but does not stop the scan, so a later argument can still change
        /// the mode. Exceptions are reported, and StartUpMode is then left unassigned.
        /// </summary>
        private static void SetStartupmode()
        {
            string S = null;
            PPSData.FastroutingMode StartupMode = PPSData.FastroutingMode.Normal;
            try
            {
                string[] Args = Environment.GetCommandLineArgs();
                for (int i = 0; i < Args.Length; i++)
                {
                    S = Args[i];
                    // INI: Runstring for init files
                    if (LoadStartupDataFromIniFile(S))
                    {
                        // Returning here skips the mode assignment and the CurrentUser fallback
                        // below. The show-route and show-airway ini loaders therefore store the
                        // mode themselves.
                        return; // Start-Up data loaded from IniFile
                    }
                    // CMDLINE: Runstring from commandline "ShowAirway" or "ShowRoute" or Commandline
                    // ShowAirway
                    else if (S.ToUpper().IndexOf("SHOWAIRWAY", StringComparison.Ordinal) >= 0)
                    {
                        StartupMode = PPSData.FastroutingMode.ShowAirway;
                        break;
                    }
                    // SHOWROUTE
                    else if (S.ToUpper().IndexOf(ATC_ADEP_ARG, StringComparison.Ordinal) >= 0 & S.IndexOf(ATC_DEST_ARG, StringComparison.Ordinal) >= 0 & S.IndexOf(ATCROUTE_ARG, StringComparison.Ordinal) >= 0)
                    {
                        StartupMode = LoadStartupDataFromCommandLineArgs(S);
                    }
                    else if (S.ToUpper().IndexOf("SHOWROUTE", StringComparison.Ordinal) >= 0)
                    {
                        StartupMode = PPSData.FastroutingMode.ShowRoute;
                        break;
                    }
                }

                // wenn Mode = Airway laden
                if (StartupMode == PPSData.FastroutingMode.ShowAirway)
                {
                    // S still holds the argument that matched SHOWAIRWAY. The exact-case text
                    // "ShowAirway" is removed, and a remainder of at most six characters becomes
                    // the airway id. For example, "ShowAirwayUL610" leaves "UL610", five
                    // characters, which is stored.
                    S = S.Replace("ShowAirway", "");
                    if (S.Length <= 6)
                        PPSData.FastroutingData.StartData.AirwayId = S;
                }

                PPSData.FastroutingData.StartData.StartUpMode = StartupMode;

                // An ini file, a /USER/ tag or an account tag may already have set the user. Only
                // when none did is the current user taken from the settings.
                if (PPSData.FastroutingData.StartData.CurrentUser == null)
                {
                    PPSData.FastroutingData.StartData.CurrentUser = PPS2CBSettings.GetCurrentUser();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Parses a slash-tagged runstring into StartData. Indices are found in an upper-cased copy
        /// and applied to the original string, so values keep their case. For example,
        /// "/ATCADEP/EDDF/ATCDEST/KJFK/FLIGHTLEVEL/350/ATCROUTE/DCT_ABC_DCT/" gives StrAdep "EDDF",
        /// StrDest "KJFK", all three flight levels 350, and ATCRoute "DCT ABC DCT". The method
        /// always returns Normal.
        /// </summary>
        private static PPSData.FastroutingMode LoadStartupDataFromCommandLineArgs(string args)
        {
            string argsUpperCase = args.ToUpperInvariant();

            if (argsUpperCase.IndexOf("/SHOWROUTE/", StringComparison.Ordinal) >= 0)
            {
                // /SHOWROUTE/ inside a runstring does not change the mode; it only turns on
                // waypoint display.
                Map.ViewHandler.ShowRouteWaypoints = true;
            }

            int Pos = argsUpperCase.IndexOf(ATC_ADEP_ARG, StringComparison.Ordinal) + ATC_ADEP_ARG.Length;
            // The value ends at the next '/'. If no '/' follows, IndexOf returns -1, the length
            // becomes negative, and Substring throws.
            int Len = args.IndexOf("/", Pos, StringComparison.Ordinal) - Pos;
            PPSData.FastroutingData.StartData.StrAdep = args.Substring(Pos, Len).Trim();

            Pos = argsUpperCase.IndexOf(ATC_DEST_ARG, StringComparison.Ordinal) + ATC_DEST_ARG.Length;
            Len = args.IndexOf("/", Pos, StringComparison.Ordinal) - Pos;
            PPSData.FastroutingData.StartData.StrDest = args.Substring(Pos, Len).Trim();
            if (argsUpperCase.IndexOf(FLIGHTLEVEL_ARG, StringComparison.Ordinal) >= 0)
            {
                Pos = argsUpperCase.IndexOf(FLIGHTLEVEL_ARG, StringComparison.Ordinal) + FLIGHTLEVEL_ARG.Length;
                Len = args.IndexOf("/", Pos, StringComparison.Ordinal) - Pos;
                PPSData.FastroutingData.StartData.FlightLevel = Conversions.ToInteger(args.Substring(Pos, Len).Trim());
                // The ATC and original flight levels start equal to the requested level.
                PPSData.FastroutingData.StartData.ATCFlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
                PPSData.FastroutingData.StartData.OrigFlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
            }
            if (argsUpperCase.IndexOf(SCH_TIME_DEP_ARG) >= 0)
            {
                Pos = argsUpperCase.IndexOf(SCH_TIME_DEP_ARG) + SCH_TIME_DEP_ARG.Length;
                Len = args.IndexOf("/", Pos) - Pos;
                SetSTD(args.Substring(Pos, Len).Trim());
            }
            if (argsUpperCase.IndexOf(ACFT_ARG) >= 0)
            {
                Pos = argsUpperCase.IndexOf(ACFT_ARG) + ACFT_ARG.Length;
                Len = args.IndexOf("/", Pos) - Pos;
                PPSData.FastroutingData.StartData.ACFT = args.Substring(Pos, Len).Trim();
            }

            // USER, ACCOUNT and PPSNAME each overwrite CurrentUser, so when several are present,
            // the last one processed, PPSNAME, wins.
            if (argsUpperCase.IndexOf(USER_ARG) >= 0)
            {
                Pos = argsUpperCase.IndexOf(USER_ARG) + USER_ARG.Length;
                Len = args.IndexOf("/", Pos) - Pos;
                PPSData.FastroutingData.StartData.CurrentUser = PPS2CBSettings.GetUserByUserName(args.Substring(Pos, Len).Trim());
            }

            if (argsUpperCase.IndexOf(ACCOUNT_ARG) >= 0)
            {
                Pos = argsUpperCase.IndexOf(ACCOUNT_ARG) + ACCOUNT_ARG.Length;
                Len = args.IndexOf("/", Pos) - Pos;

                var acct = PPS2CBSettings.GetAccountByPPSName(args.Substring(Pos, Len).Trim());
                PPSData.FastroutingData.StartData.CurrentUser = MSettingsManager.Instance().GetUser(acct, false);
            }

            if (argsUpperCase.IndexOf(PPSNAME_ARG) >= 0)
            {
                Pos = argsUpperCase.IndexOf(PPSNAME_ARG) + PPSNAME_ARG.Length;
                Len = args.IndexOf("/", Pos) - Pos;

                var acct = PPS2CBSettings.GetAccountByPPSName(args.Substring(Pos, Len).Trim());
                PPSData.FastroutingData.StartData.CurrentUser = MSettingsManager.Instance().GetUser(acct, false);
            }
            // The route is everything after the ATCROUTE tag. Underscores stand for spaces, and
            // one trailing '/' is removed after trimming.
            Pos = argsUpperCase.IndexOf(ATCROUTE_ARG) + ATCROUTE_ARG.Length;
            PPSData.FastroutingData.StartData.ATCRoute = args.Substring(Pos).Replace("_", " ").Trim();
            if (PPSData.FastroutingData.StartData.ATCRoute.EndsWith("/"))
            {
                PPSData.FastroutingData.StartData.ATCRoute = PPSData.FastroutingData.StartData.ATCRoute.Substring(0, PPSData.FastroutingData.StartData.ATCRoute.Length - 1);
            }

            return PPSData.FastroutingMode.Normal;
        }

        private static bool LoadStartupDataFromIniFile(string iniFile)
        {
            return ParseIniFile(iniFile);
        }

        /// <summary>
        /// Returns true only when the parser accepts the file and yields one of the three known ini
        /// kinds. In every other case it returns false, so SetStartupmode tries the same argument
        /// as a runstring.
        /// </summary>
        private static bool ParseIniFile(string iniFilePath)
        {
            IniFileParser iniFileParser = new IniFileParser();
            iniFileParser.InitializeParser();
            IniFileBase IniFile = null;
            if (iniFileParser.ParseIniFile(iniFilePath, ref IniFile))
            {
                if (IniFile is NormalIniFile)
                {
                    LoadIniFileData((NormalIniFile)IniFile);
                    return true;
                }
                else if (IniFile is ShowRouteIniFile)
                {
                    LoadIniFileData((ShowRouteIniFile)IniFile);
                    return true;
                }
                else if (IniFile is ShowAirwayIniFile)
                {
                    LoadIniFileData((ShowAirwayIniFile)IniFile);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Loads a normal-mode ini file into StartData. This loader does not set StartUpMode
        /// itself.
        /// </summary>
        private static void LoadIniFileData(NormalIniFile IniFile)
        {
            Guid ID = PPSData.FastroutingData.StartData.UniqueFlightId;
            Guid.TryParse(IniFile.GetValue(IniFileParser.IniFileKeys.UNIQUEID.ToString()), out ID);
            PPSData.FastroutingData.StartData.UniqueFlightId = ID;

            PPSData.FastroutingData.StartData.StrAdep = IniFile.GetValue(IniFileParser.IniFileKeys.ADEP.ToString());
            PPSData.FastroutingData.StartData.StrDest = IniFile.GetValue(IniFileParser.IniFileKeys.DEST.ToString());
            string flightLevel = IniFile.GetValue(IniFileParser.IniFileKeys.FLIGHTLEVEL.ToString());

            // A non-numeric or missing flight level leaves all three flight levels unchanged.
            if (Information.IsNumeric(flightLevel))
            {
                PPSData.FastroutingData.StartData.FlightLevel = Conversions.ToInteger(flightLevel);
                PPSData.FastroutingData.StartData.ATCFlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
                PPSData.FastroutingData.StartData.OrigFlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
            }
            string STDValue = IniFile.GetValue(IniFileParser.IniFileKeys.STD.ToString());
            if (!string.IsNullOrEmpty(STDValue))
            {
                SetSTD(STDValue);
            }
            PPSData.FastroutingData.StartData.ACFT = IniFile.GetValue(IniFileParser.IniFileKeys.ACFT.ToString());
            PPSData.FastroutingData.StartData.ATCRoute = IniFile.GetValue(IniFileParser.IniFileKeys.ATCROUTE.ToString());

            // One trailing '/' is removed. A route that ends up empty becomes "NEWROUTE".
            if (PPSData.FastroutingData.StartData.ATCRoute.EndsWith("/"))
            {
                PPSData.FastroutingData.StartData.ATCRoute = PPSData.FastroutingData.StartData.ATCRoute.Substring(0, PPSData.FastroutingData.StartData.ATCRoute.Length - 1);
            }
            if (string.IsNullOrEmpty(PPSData.FastroutingData.StartData.ATCRoute))
            {
                PPSData.FastroutingData.StartData.ATCRoute = "NEWROUTE";
            }

            string outputDir = IniFile.GetValue(IniFileParser.IniFileKeys.OUTPUTDIR.ToString());
            // The output directory is taken only if it exists. Otherwise Main later falls back to
            // the /OUTPUTDIR/ argument.
            if (System.IO.Directory.Exists(outputDir))
            {
                PPSData.FastroutingData.StartData.OutputDir = outputDir;
            }
            string isEropsStr = IniFile.GetValue(IniFileParser.IniFileKeys.ISEROPSFLIGHT.ToString());
            bool isEropsTmp;
            int isEropsInt;
            // bool.TryParse accepts "true" or "false" in any case, and the integer 1 also means
            // true. Any other value leaves DrawEropsCircles as it was.
            if (bool.TryParse(isEropsStr, out isEropsTmp))
            {
                Map.ViewHandler.DrawEropsCircles = isEropsTmp;
            }
            else if (int.TryParse(isEropsStr, out isEropsInt) && isEropsInt == 1)
            {
                Map.ViewHandler.DrawEropsCircles = true;
            }
            PPSData.FastroutingData.StartData.ETOPSAirportList = IniFile.GetValue(IniFileParser.IniFileKeys.EROPSAIRPORTLIST.ToString());

            string isPdpStr = IniFile.GetValue(IniFileParser.IniFileKeys.ISPDPFLIGHT.ToString());
            bool isPdpTmp;
            int isPdpInt;
            // Same rule as the EROPS flag: "true", "false" or 1, with other values leaving
            // IsPDPFlight unchanged.
            if (bool.TryParse(isPdpStr, out isPdpTmp))
            {
                PPSData.FastroutingData.StartData.IsPDPFlight = isPdpTmp;
            }
            else if (int.TryParse(isPdpStr, out isPdpInt) && isPdpInt == 1)
            {
                PPSData.FastroutingData.StartData.IsPDPFlight = true;
            }
            PPSData.FastroutingData.StartData.PDPPointName = IniFile.GetValue(IniFileParser.IniFileKeys.PDPPOINT.ToString());
            PPSData.FastroutingData.StartData.PDPPointLat = SelnoTix.Utility.TalnoRex.PPSNumbers.ParsePPSDouble(IniFile.GetValue(IniFileParser.IniFileKeys.PDPPOINTLAT.ToString()), 0d);
            PPSData.FastroutingData.StartData.PDPPointLon = SelnoTix.Utility.TalnoRex.PPSNumbers.ParsePPSDouble(IniFile.GetValue(IniFileParser.IniFileKeys.PDPPOINTLON.ToString()), 0d);

            string user = IniFile.GetValue(IniFileParser.IniFileKeys.USER.ToString());
            if (!string.IsNullOrEmpty(user))
            {
                PPSData.FastroutingData.StartData.CurrentUser = PPS2CBSettings.GetUserByUserName(user);
                // The aircraft type can be resolved only with both a known user and an aircraft
                // id, because the aircraft data is loaded in that user's context.
                if (PPSData.FastroutingData.StartData.CurrentUser != null && !string.IsNullOrEmpty(PPSData.FastroutingData.StartData.ACFT))
                {
                    PPSData.clsAcftData TempAcftdataForNav = new PPSData.clsAcftData(PPSData.FastroutingData.StartData.CurrentUser);
                    TempAcftdataForNav.Load(PPSData.FastroutingData.StartData.ACFT);
                    PPSData.FastroutingData.StartData.ACFTType = TempAcftdataForNav.GetACType();
                }
            }
            // ACCOUNT and then PPSNAME replace the user from USER when they are present, so the
            // last non-empty key wins.
            string account = IniFile.GetValue(IniFileParser.IniFileKeys.ACCOUNT.ToString());
            if (!string.IsNullOrEmpty(account))
            {
                var acct = PPS2CBSettings.GetAccountByPPSName(account);
                PPSData.FastroutingData.StartData.CurrentUser = MSettingsManager.Instance().GetUser(acct, false);
            }
            string ppsname = IniFile.GetValue(IniFileParser.IniFileKeys.PPSNAME.ToString());
            if (!string.IsNullOrEmpty(ppsname))
            {
                var acct = PPS2CBSettings.GetAccountByPPSName(ppsname);
                PPSData.FastroutingData.StartData.CurrentUser = MSettingsManager.Instance().GetUser(acct, false);
            }
            // Flight rules are stored upper-cased.
            PPSData.FastroutingData.StartData.FlightRules = IniFile.GetValue(IniFileParser.IniFileKeys.FLIGHTRULES.ToString()).ToUpperInvariant();
        }

        /// <summary>
        /// Show-route ini: sets the mode, route, airports, flight level, STD and user, and turns on
        /// waypoint display. Unlike the normal loader, an empty route is not replaced with
        /// "NEWROUTE".
        /// </summary>
        private static void LoadIniFileData(ShowRouteIniFile IniFile)
        {
            PPSData.FastroutingData.StartData.StartUpMode = PPSData.FastroutingMode.ShowRoute;
            PPSData.FastroutingData.StartData.ATCRoute = IniFile.GetValue(IniFileParser.IniFileKeys.ATCROUTE.ToString());
            if (PPSData.FastroutingData.StartData.ATCRoute.EndsWith("/"))
            {
                PPSData.FastroutingData.StartData.ATCRoute = PPSData.FastroutingData.StartData.ATCRoute.Substring(0, PPSData.FastroutingData.StartData.ATCRoute.Length - 1);
            }
            PPSData.FastroutingData.StartData.StrAdep = IniFile.GetValue(IniFileParser.IniFileKeys.ADEP.ToString());
            PPSData.FastroutingData.StartData.StrDest = IniFile.GetValue(IniFileParser.IniFileKeys.DEST.ToString());
            string flightLevel = IniFile.GetValue(IniFileParser.IniFileKeys.FLIGHTLEVEL.ToString());
            if (Information.IsNumeric(flightLevel))
            {
                PPSData.FastroutingData.StartData.FlightLevel = Conversions.ToInteger(flightLevel);
                PPSData.FastroutingData.StartData.ATCFlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
                PPSData.FastroutingData.StartData.OrigFlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
            }

            string STDValue = IniFile.GetValue(IniFileParser.IniFileKeys.STD.ToString());
            if (!string.IsNullOrEmpty(STDValue))
            {
                SetSTD(STDValue);
            }

            string user = IniFile.GetValue(IniFileParser.IniFileKeys.USER.ToString());
            if (!string.IsNullOrEmpty(user))
            {
                PPSData.FastroutingData.StartData.CurrentUser = PPS2CBSettings.GetUserByUserName(user);
            }
            Map.ViewHandler.ShowRouteWaypoints = true;
        }

        /// <summary>
        /// Show-airway ini: the SHOWAIRWAY value is either a numeric main id after "MAINID" or a
        /// short airway id.
        /// </summary>
        private static void LoadIniFileData(ShowAirwayIniFile IniFile)
        {
            PPSData.FastroutingData.StartData.StartUpMode = PPSData.FastroutingMode.ShowAirway;

            string showAirwayParam = IniFile.GetValue(IniFileParser.IniFileKeys.SHOWAIRWAY.ToString());
            if (showAirwayParam.ToUpper().IndexOf("MAINID") >= 0)
            {
                // Drops the first six characters, which is the length of "MAINID", and then an
                // optional '='. For example, "MAINID = 1234" becomes "= 1234", then "1234", and
                // AirwayMainId is set to 1234.
                showAirwayParam = showAirwayParam.Substring(6).Trim();
                if (showAirwayParam.StartsWith("="))
                {
                    showAirwayParam = showAirwayParam.Substring(1).Trim();
                }
                if (Information.IsNumeric(showAirwayParam))
                {
                    PPSData.FastroutingData.StartData.AirwayMainId = Conversions.ToInteger(showAirwayParam);
                }
            }
            else if (showAirwayParam.Length <= 6)
            {
                PPSData.FastroutingData.StartData.AirwayId = showAirwayParam;
            }

            string STDValue = IniFile.GetValue(IniFileParser.IniFileKeys.STD.ToString());
            if (!string.IsNullOrEmpty(STDValue))
            {
                SetSTD(STDValue);
            }

            string user = IniFile.GetValue(IniFileParser.IniFileKeys.USER.ToString());
            if (!string.IsNullOrEmpty(user))
            {
                PPSData.FastroutingData.StartData.CurrentUser = PPS2CBSettings.GetUserByUserName(user);
            }
        }

        /// <summary>
        /// Returns the value of the first argument carrying /OUTPUTDIR/, up to the next '/'. For
        /// example, "/OUTPUTDIR/C:\out/" gives "C:\out". With no such argument, or on an error, it
        /// returns an empty string.
        /// </summary>
        private static string GetOutputDir()
        {
            string OutputDir = "";
            try
            {
                string[] Args = Environment.GetCommandLineArgs();
                for (int i = 0; i < Args.Length; i++)
                {
                    if (Args[i].ToUpper().IndexOf("/OUTPUTDIR/") >= 0)
                    {
                        // 11 is the length of "/OUTPUTDIR/".
                        int Pos = Args[i].ToUpper().IndexOf("/OUTPUTDIR/") + 11;
                        int Len = Args[i].IndexOf("/", Pos) - Pos;
                        OutputDir = Args[i].Substring(Pos, Len).Trim();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
            return OutputDir;
        }

        /// <summary>
        /// Stores the raw STD text and parses it into STDDate. Eight digits are read as MMddHHmm,
        /// with the year inferred. Twelve digits are read as yyyyMMddHHmm. Any other length leaves
        /// STDDate untouched. Errors are wrapped and rethrown rather than reported here, so they
        /// surface in SetStartupmode's handler.
        /// </summary>
        private static void SetSTD(string strSTD)
        {
            try
            {
                PPSData.FastroutingData.StartData.STD = strSTD;
                if (string.IsNullOrEmpty(PPSData.FastroutingData.StartData.STD))
                {
                    // An empty STD becomes today at 12:00 in the twelve-digit form.
                    PPSData.FastroutingData.StartData.STD = DateTime.Today.ToString("yyyyMMdd") + "1200";
                }
                if (PPSData.FastroutingData.StartData.STD.Length == 8)
                {
                    // An eight-digit value has no year. A January or February month given from
                    // October onward is taken as next year. For example, on a November day
                    // "01151230" becomes 15 January of the following year at 12:30.
                    if (DateTime.Today.Month >= 10 & Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(0, 2)) <= 2)
                    {
                        PPSData.FastroutingData.StartData.STDDate = new DateTime(DateTime.Today.Year + 1, Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(0, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(2, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(4, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(6, 2)), 0);
                    }
                    else
                    {
                        PPSData.FastroutingData.StartData.STDDate = new DateTime(DateTime.Today.Year, Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(0, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(2, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(4, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(6, 2)), 0);
                    }
                }
                else if (PPSData.FastroutingData.StartData.STD.Length == 12)
                {
                    PPSData.FastroutingData.StartData.STDDate = new DateTime(Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(0, 4)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(4, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(6, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(8, 2)), Conversions.ToInteger(PPSData.FastroutingData.StartData.STD.Substring(10, 2)), 0);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsStartData", ex);
            }
        }

    }
}
