/*
 * Runs the process-level lifecycle of the WPF flight planning client. The static constructor
 * starts the application framework, configuration, logging and telemetry, and creates a named
 * mutex. OnStartup uses that mutex to decide whether this is the first instance. A second instance
 * forwards any draft flight file to the running one over IPC, shuts down, and in OnExit brings the
 * running instance's window forward. The first instance installs crash handlers that log, report
 * to telemetry, show one crash box and shut down, while Application_Startup shows a splash screen
 * as the bootstrapper builds the main window.
 */
using ASConfiguration;
using ASInterfaces.UserInterfaces;
using SelnoTix.Business.Configuration;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.FlightPlanningSystem.IPC;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;
using SelnoTix.Foundation.ConfigurationsFoundation;
using SelnoTix.Legacy;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.Utility.ASAssemblyInfoHelper;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using FlightPlanningSystem.Properties;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;
using Unity;
using MessageBox = System.Windows.MessageBox;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;
using Settings = FlightPlanningSystem.Properties.Settings;

namespace FlightPlanningSystem
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Win32 calls used in OnExit to bring an already running instance's main window back into
        /// view.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Passed to ShowWindow so a minimized window of the other instance is restored rather than
        /// left minimized.
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        /// One value per process, so the Startup time sequence opened in the static constructor and
        /// stopped in Application_Startup are matched as the same sequence.
        /// </summary>
        private static readonly Guid TelemetryIdentifier = Guid.NewGuid();

        /// <summary>
        /// Set when OnStartup finds another running instance; OnExit restores and foregrounds that
        /// process's main window when this instance does not hold the mutex.
        /// </summary>
        private Process otherProcess;
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof (App));

        /// <summary>
        /// Runs once before any instance member, so everything OnStartup relies on is prepared
        /// here. Any exception is caught and shown in a message box, and the steps after it are
        /// skipped. For example, a missing TelemetryServiceKey throws from InitLogging, so no mutex
        /// is created, and isOtherApplicationInstanceRunning then reports no other instance.
        /// </summary>
        static App()
        {
            try
            {
                FSettingsController.Disable54Redirect = true;
                EApplication.StartApplication(FlightPlanningSystemManagerFactory.Instance);
                ConfigurationUtilities.ConfigurationHelper.ConfigInitialize();
                FeatureRegistry.Initialize();
                ASAssemblyInfoHelperLocator.Helper = new ASAssemblyInfoHelper();
                // Must come before the telemetry resolve below, because InitLogging registers the
                // ITelemetryServiceFactory that is resolved there.
                InitLogging();
                CheckUserConfig();

                var telemetry = WebServiceFactoryContainer.WebServiceFactories.Resolve<ITelemetryServiceFactory>().GetTelemetryService();
                if (telemetry != null)
                {
                    telemetry.StartTimeSequence(TelemetryIdentifier, "Startup", EApplication.GenericInstance.ApplicationSettings.CurrentUser);
                    telemetry.TrackTimeSequence(TelemetryIdentifier, "Begin", EApplication.GenericInstance.ApplicationSettings.CurrentUser, DateTime.Now);
                }

                DispatcherHelper.Initialize();
                // A failure to create the mutex is only logged, leaving applicationMutex null;
                // single-instance detection then treats every launch as the first.
                try
                {
                    applicationMutex = new Mutex(false, "FlightPlanningApplicationMutex");
                }
                catch (Exception ex)
                {
                    s_Log.Warning("Failed to initialize app mutex", ex);
                }
            }
            catch (Exception ex)
            {
                WpfMessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Guards showCrashBox so only one crash message is shown when several exception handlers
        /// fire; it is never reset.
        /// </summary>
        private bool m_isShowing = false;
        /// <summary>
        /// True only for the instance that acquired the mutex in OnStartup; OnExit releases the
        /// mutex only when this is set.
        /// </summary>
        private bool m_gotMutex;
        private static Mutex applicationMutex;

        /// <summary>
        /// Tries to acquire the named mutex for 50 ms. Success means no other instance owns it, and
        /// this process keeps ownership until OnExit. A timeout means another instance owns it. A
        /// null mutex, or any exception such as an AbandonedMutexException from a previous owner
        /// that exited without releasing, is reported as no other instance.
        /// </summary>
        private static bool isOtherApplicationInstanceRunning()
        {
            try
            {
                if (applicationMutex == null)
                {
                    return false;
                }

                return !applicationMutex.WaitOne(50);
            }
            catch (Exception ex)
            {
                s_Log.Warning("Error while checking for another application instance", ex);
                return false;
            }
        }

        /// <summary>
        /// Directs logging to a file named after the executing assembly in the log folder, at the
        /// level from the LoggingLevel app setting. For an assembly named FlightPlanningSystem the
        /// file is FlightPlanningSystem.log. It then registers the telemetry factory used by the
        /// static constructor, the crash handlers, OnExit and Application_Startup.
        /// </summary>
        private static void InitLogging()
        {
            var logPath = LogFileHelper.GetLogFilePath();
            var appName = Assembly.GetExecutingAssembly().GetName();
            var appVersion = ASAssemblyInfoHelperLocator.Helper.Version;

            var logFile = Path.Combine(logPath, String.Format("{0}.log", appName.Name));
            var levelAppSetting = ConfigurationManager.AppSettings["LoggingLevel"];

            ASLogManager.Instance.UseFileLog(logFile, levelAppSetting, "%date{dd-MM-yy HH:mm:ss} %-5level %logger [%thread] - %message%newline");
            ASLogManager.Instance.GetLogger(typeof (App)).Info(String.Format("{0} v. {1} starting up!", appName.Name, appVersion));

            WebServiceFactoryContainer.WebServiceFactories.RegisterInstance<ITelemetryServiceFactory>(
                new TelemetryServiceFactory(CreateTelemetryServiceSpecification()));
        }

        /// <summary>
        /// Reads the telemetry endpoint from the TelemetryServiceKey app setting and throws if it
        /// is null or empty, which aborts the remaining start-up steps in the static constructor.
        /// </summary>
        private static string CreateTelemetryServiceSpecification()
        {
            var serviceUrl = ConfigurationManager.AppSettings["TelemetryServiceKey"];

            if (String.IsNullOrEmpty(serviceUrl))
            {
                throw new Exception("The URL for the Telemtry Service is missing");
            }

            return serviceUrl;
        }

        /// <summary>
        /// Reloads the user settings. If the user config file cannot be parsed, the user is told,
        /// the file named by the inner configuration exception is deleted once OK is clicked, and
        /// settings are reloaded from defaults.
        /// </summary>
        private static void CheckUserConfig()
        {
            try
            {
                Settings.Default.Reload();
            }
            catch (ConfigurationErrorsException ex)
            {
                string filename = ((ConfigurationErrorsException)ex.InnerException).Filename;

                if (WpfMessageBox.Show("PPS8 has detected that your user settings file has become corrupted. This may be due to a crash or improper exiting of the program. PPS8 must reset your user settings in order to continue.", "Corrupt user settings", MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK)
                {
                    File.Delete(filename);
                    Settings.Default.Reload();
                }
                else
                {
                    // Hard exit application
                    Process.GetCurrentProcess().Kill();
                }
            }
            
        }

        /// <summary>
        /// Display resources are merged and the draft flight path is read before the
        /// single-instance check, because a second instance needs that path to forward it.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            var settings = new DisplaySettings();
            Resources.MergedDictionaries.Add(settings.GetResourceDictionary());
            settings.LoadSettings();

            SetDraftFlightOpenPath();

            // Another instance holds the mutex, so this process only hands over its file and
            // exits.
            if (isOtherApplicationInstanceRunning())
            {
                Process curProcess = Process.GetCurrentProcess();
                // Picks another process running the same executable file that has a main window,
                // skipping this process itself.
                var proc = Process.GetProcessesByName(curProcess.ProcessName)
                                        .Where(p => p.MainModule.FileName == curProcess.MainModule.FileName
                                                    && p.MainWindowHandle != IntPtr.Zero
                                                    && p.Id != curProcess.Id)
                                        .FirstOrDefault();
                if (proc != null)
                {
                    otherProcess = proc;
                }

                // The path comes from Properties, filled by SetDraftFlightOpenPath, so arguments
                // that do not include an .fplx file forward nothing.
                if (e.Args.Count() > 0)
                {
                    OpenDraftFlightInMainInstance();
                }

                // Shutdown leads to OnExit; since this instance never set m_gotMutex, OnExit
                // restores the other instance's window instead of releasing the mutex.
                Current.Shutdown();
            }
            else
            {
                m_gotMutex = true;
                // The crash handlers are left out under a debugger, so unhandled exceptions reach
                // the debugger instead of the crash box.
                if (!Debugger.IsAttached)
                {
                    DispatcherUnhandledException += Current_DispatcherUnhandledException;
                    AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                    System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnhandledException;
                }
                // Only the first instance calls the base method, which raises the Startup event;
                // the second instance skips it, so Startup handlers do not run there.
                base.OnStartup(e);
            }
        }

        /// <summary>
        /// This event can be raised off the UI thread, so the crash box and shutdown are marshalled
        /// onto the dispatcher with BeginInvoke.
        /// </summary>
        private void TaskScheduler_UnhandledException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            LogException("TaskScheduler", e.Exception);
            Dispatcher.BeginInvoke(new Action(() =>
            {
                showCrashBox();
                Shutdown();
            }));
        }

        /// <summary>
        /// Logs and reports the exception, then shows the crash box and shuts down.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;
            LogException("CurrentDomain", ex);
            showCrashBox();
            Shutdown();
        }

        /// <summary>
        /// Sends the exception to telemetry and flushes right away so the report is sent before the
        /// application closes. Failures, including a failed resolve, are logged rather than
        /// rethrown, so reporting a crash never raises a second exception inside a handler.
        /// </summary>
        private static void TrackException(Exception ex)
        {
            try
            {
                var telemetry = WebServiceFactoryContainer.WebServiceFactories.Resolve<ITelemetryServiceFactory>().GetTelemetryService();
                if (telemetry != null)
                {
                    telemetry.TrackException(EApplication.GenericInstance.ApplicationSettings.CurrentUser, ex);
                    telemetry.Flush();
                }
            }
            catch (Exception ex2)
            {
                ASLogManager.Instance.GetLogger(typeof(App)).FatalError("Failed to report Telemetry.", ex2);
            }
        }

        /// <summary>
        /// Marking the exception handled keeps the dispatcher running. Known exceptions are logged
        /// and then ignored; any other exception shows the crash box and ends the application.
        /// </summary>
        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            LogException("Dispatcher", e.Exception);

            if (!IsKnownException(e.Exception))
            {
                showCrashBox();
                Shutdown();
            }
        }

        /// <summary>
        /// Log buffers are flushed before the telemetry call, so the fatal entry reaches the log
        /// file even if reporting is slow or fails.
        /// </summary>
        private static void LogException(string source, Exception ex)
        {
            ASLogManager.Instance.GetLogger(typeof(App)).FatalError("Fatal unrecoverable error occurred. Caught by " + source, ex);

            ASLogManager.Instance.FlushBuffers();
            TrackException(ex);
        }

        /// <summary>
        /// Decides which dispatcher exceptions can be ignored: an OverflowException raised inside
        /// Microsoft.Windows.Shell.WindowChromeWorker, or a COMException with the specific error
        /// code tested below. A TargetInvocationException counts when its inner exception counts,
        /// checked recursively through nested wrappers. A null exception returns false, which also
        /// ends the recursion.
        /// </summary>
        private bool IsKnownException(Exception ex)
        {
            if (ex == null)
            {
                return false;
            }

            if ((ex is OverflowException) && (ex.StackTrace.Contains("Microsoft.Windows.Shell.WindowChromeWorker")))
            {
                return true;
            }

            var comEx = ex as COMException;
            if ((comEx != null) && (comEx.ErrorCode == -2147221040))
            {
                return true;
            }

            var invocationEx = ex as TargetInvocationException;
            if ((invocationEx != null) && IsKnownException(invocationEx.InnerException))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any failure while showing the message is swallowed, since this runs inside crash
        /// handlers and the shutdown that follows must still happen.
        /// </summary>
        private void showCrashBox()
        {
            try
            {
                if (m_isShowing == false)
                {
                    m_isShowing = true;
                    WpfMessageBox.Show("An unrecoverable exception occurred in SelnoTix Flight Planning System." + Environment.NewLine + "The application will now exit. For troubleshooting details, please refer to the log file.",
                        "Unhandled exception occurred", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Setting otherProcess to the current process means OnExit, when this instance does not
        /// hold the mutex, restores this process's own window.
        /// </summary>
        private void ExitApplication()
        {
            otherProcess = Process.GetCurrentProcess();
            Shutdown();
        }

        /// <summary>
        /// Sends the path stored under DraftFlightOpenPath to the running instance through
        /// PPS8IPCClient. A missing or blank path does nothing; an IPC failure is logged as
        /// critical and shown to the user.
        /// </summary>
        private void OpenDraftFlightInMainInstance()
        {
            if (Properties.Contains("DraftFlightOpenPath"))
            {
                var fpFilePath = Properties["DraftFlightOpenPath"].ToString();
                if (!String.IsNullOrWhiteSpace(fpFilePath))
                {
                    try
                    {
                        var ipcClient = new PPS8IPCClient();
                        ipcClient.OpenDraftFlightFromFile(fpFilePath);
                    }
                    catch (Exception ex)
                    {
                        var errMessage = string.Format("Unable to open: {0}.", fpFilePath);
                        s_Log.CriticalError(errMessage, ex);
                        WpfMessageBox.Show(errMessage, "Unable to Open Draft Flight", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the .fplx file to open under DraftFlightOpenPath, and sets DraftFlightShutdown
        /// when an argument contains "shutdown". SingleOrDefault throws when two arguments match,
        /// and that error, like any other, is only logged as a warning. Matching is case-sensitive,
        /// so a file ending in ".FPLX" is not picked up.
        /// </summary>
        private void SetDraftFlightOpenPath()
        {
            try
            {
                var argsup = AppDomain.CurrentDomain.SetupInformation.ActivationArguments;
                if (argsup != null && argsup.ActivationData != null && argsup.ActivationData.Length > 0)
                {
                    var fpFilePath = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData.SingleOrDefault(e => e.EndsWith(".fplx"));
                    if (!String.IsNullOrWhiteSpace(fpFilePath))
                    {
                        var u = new Uri(fpFilePath);
                        Properties["DraftFlightOpenPath"] = u.LocalPath;
                    }
                }
                else
                {
                    // Without activation data the plain command line is used; its first entry is
                    // the executable path, which does not end in .fplx.
                    var args = Environment.GetCommandLineArgs();
                    var fpFilePath = args.SingleOrDefault(e => e.EndsWith(".fplx"));
                    var fpFilePath2 = args.SingleOrDefault(e => e.Contains("shutdown"));

                    if (!String.IsNullOrWhiteSpace(fpFilePath))
                    {
                        Properties["DraftFlightOpenPath"] = fpFilePath;
                    }

                    if (!String.IsNullOrWhiteSpace(fpFilePath2))
                    {
                        Properties["DraftFlightShutdown"] = "True";
                    }
                }

            }
            catch (Exception ex)
            {
                s_Log.Warning("Unable to read Draft Flight.", ex);
            }
        }

        private void ShowMessageBoxDouble(string text, string caption)
        {
            WpfMessageBox.Show(text, caption);
            WpfMessageBox.Show(text, caption);
        }

        /// <summary>
        /// Returns true when at least one installed user exists; any error is logged at Debug level
        /// and read as false.
        /// </summary>
        private bool checkIfUsersExistInRegistry()
        {
            bool usersExistInRegistry = false;
            try
            {
                usersExistInRegistry = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Count() > 0;
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof (App)).Debug(String.Format("Error checking users in registry \r\n {0}", ex.ToString()));
            }

            return usersExistInRegistry;
        }

        /// <summary>
        /// Returns true when at least one installed account exists; errors are logged at Debug
        /// level and read as false.
        /// </summary>
        private bool checkIfAccountsExistInRegistry()
        {
            bool accountsExistInRegistry = false;
            try
            {
                accountsExistInRegistry = EApplication.GenericInstance.ApplicationSettings.GetInstalledAccounts().Count() > 0;
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof (App)).Debug(String.Format("Error checking accounts in registry \r\n {0}", ex.ToString()));
            }

            return accountsExistInRegistry;
        }

        /// <summary>
        /// Returns whether the shared data directory exists; errors count as not existing.
        /// </summary>
        private bool checkIfSharedDirExists()
        {
            bool sharedDirExists = false;
            try
            {
                sharedDirExists = EApplication.GenericInstance.ApplicationSettings.SharedDataPath.Exists;
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof (App)).Debug(String.Format("Error checking if Shared Dir exists \r\n {0}", ex.ToString()));
            }

            return sharedDirExists;
        }

        /// <summary>
        /// When no current user is set, falls back to the first user of the first installed
        /// account. Returns false only when there is no account, or that account has no users.
        /// </summary>
        private bool CheckCurrentUserIsSet()
        {
            if (EApplication.GenericInstance.ApplicationSettings.CurrentUser == null)
            {
                var accounts = EApplication.GenericInstance.ApplicationSettings.GetInstalledAccounts();
                if (accounts.Count == 0)
                {
                    return false;
                }

                var users = EApplication.GenericInstance.ApplicationSettings.GetInstalledUsers(accounts.First());
                if (users.Count == 0)
                {
                    return false;
                }

                EApplication.GenericInstance.ApplicationSettings.CurrentUser = users.First();
            }
            return true;
        }

        /// <summary>
        /// Returns false when the current user or its account is null, or when checking the
        /// account's shared data directory throws.
        /// </summary>
        private bool checkIfCurrentUserAccountSharedDirExists()
        {
            bool currentUserSharedDirExists = false;
            try
            {
                var currentUser = EApplication.GenericInstance.ApplicationSettings.CurrentUser;
                if (currentUser == null)
                {
                    ASLogManager.Instance.GetLogger(typeof (App)).Debug("CurrentUser is null");
                    return currentUserSharedDirExists;
                }
                var currentAccount = currentUser.CurrentAccount;
                if (currentAccount == null)
                {
                    ASLogManager.Instance.GetLogger(typeof (App)).Debug("CurrentUser.CurrentAccount is null");
                    return currentUserSharedDirExists;
                }

                currentUserSharedDirExists = EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(currentAccount).Exists;
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof (App)).Debug(String.Format("Error checking if CurrentUser.CurrentAccount Shared Dir exists \r\n {0}", ex.ToString()));
            }

            return currentUserSharedDirExists;
        }

        /// <summary>
        /// Saves user settings and flushes telemetry. The finally block still releases the mutex,
        /// or brings the other instance forward, if either of those steps throws. The mutex is
        /// released on the thread that acquired it in OnStartup, as a Mutex requires.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            try
            {
                base.OnExit(e);

                Settings.Default.Save();

                var telemetry = WebServiceFactoryContainer.WebServiceFactories.Resolve<ITelemetryServiceFactory>().GetTelemetryService();
                telemetry.Flush();
            }
            finally
            {
                if (m_gotMutex && applicationMutex != null)
                {
                    applicationMutex.ReleaseMutex();
                }
                else if (otherProcess != null)
                {
                    var hWnd = otherProcess.MainWindowHandle;
                    ShowWindow(hWnd, SW_RESTORE);
                    SetForegroundWindow(hWnd);
                }
                else
                {
                    ASLogManager.Instance.GetLogger(typeof(App)).CriticalError("Couldn't retrieve application mutex or find current instance of FPS");
                }
            }
            
        }

        /// <summary>
        /// The splash stays up while the SQL Server native assemblies load from the application
        /// folder and the bootstrapper builds the main window. The main window is shown maximized.
        /// The Startup telemetry sequence begun in the static constructor is then stopped, and the
        /// splash is closed in finally even if the telemetry call fails.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            SplashScreen splashscreenVersion = new SplashScreen();

            splashscreenVersion.Show();

            EApplicationAccessor.SetApplicationInstance(EApplication.Instance);

            SqlServerTypesIntegration.SqlServerTypes.Loader.LoadNativeAssemblies(AppDomain.CurrentDomain.BaseDirectory);

            if (Application.Current != null)
            {
                var bootstrapper = new Bootstrapper();
                var mainWindow = bootstrapper.MainWindow;
                GC.KeepAlive(mainWindow); // avoid MainWindow getting garbage-collected
                if (mainWindow != null)
                {
                    mainWindow.WindowState = WindowState.Maximized;
                    mainWindow.Show();
                }

                try
                {
                    var telemetry = WebServiceFactoryContainer.WebServiceFactories.Resolve<ITelemetryServiceFactory>().GetTelemetryService();
                    if (telemetry != null)
                    {
                        telemetry.TrackTimeSequence(TelemetryIdentifier, "Application_Startup",
                            EApplication.GenericInstance.ApplicationSettings.CurrentUser, DateTime.Now);
                        telemetry.StopTimeSequence(TelemetryIdentifier);
                    }
                }
                catch (Exception ex)
                {
                    ASLogManager.Instance.GetLogger(typeof(App)).Warning("Application_Startup Telemetry Failed", ex);
                }
                finally
                {
                    splashscreenVersion.Close();
                }
            }
        }
    }
}
