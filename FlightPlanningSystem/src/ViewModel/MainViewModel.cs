namespace FlightPlanningSystem.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels;
    using SelnoTix.Communication.Ipc;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using SelnoTix.Domain.ASRoute;
    using SelnoTix.Domain.DraftFlight;
    using SelnoTix.FlightPlanning.ViewModel;
    using SelnoTix.FlightPlanningSystem.IPC;
    using SelnoTix.Legacy;
    using SelnoTix.NavigationDatabase.Entity;
    using SelnoTix.UIInfrastructure.Interfaces;
    using SelnoTix.UIInfrastructure.Ribbon;
    using SelnoTix.UIInfrastructure.ViewModels;
    using SelnoTix.UIUtilities.ASEquipmentsSelector;
    using SelnoTix.UIUtilities.ASMessageBox;
    using SelnoTix.UIUtilities.ASMultiProgressBar;
    using SelnoTix.UIUtilities.LogIn;
    using SelnoTix.UIUtilities.NavCycleSelector;
    using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
    using SelnoTix.Utility.ASErrorHandling;
    using ASConfiguration;
    using ASInterfaces.UserInterfaces;
    using BeldeZa;
    using CErrorController;
    using FlightPlanningSystem.IPC;
    using FlightPlanningSystem.Properties;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Threading;
    using Microsoft.Win32;
    using MvvmFoundation.ModuleIntegration;
    using Unity;
    using WPFModule.AirportInformation.ViewModels;
    using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;
    using DispatchViewModel = SelnoTix.FlightPlanning.ViewModel.DispatchViewModel;

    /// <summary>
    /// The main view model.
    /// </summary>
    public partial class MainViewModel : ASViewModelBase, IObserver
    {
        #region Constants and Fields

        /// <summary>
        /// The default unique name.
        /// </summary>
        private const string UNIQUE_DEFAULT_NAME = "__unique__";

        /// <summary>
        /// The _current dispatcher.
        /// </summary>
        private readonly Dispatcher _currentdispatcher;

        /// <summary>
        /// Member variable containing all the users.
        /// </summary>
        private ObservableCollection<IUser> m_CBUsers;

        /// <summary>
        /// Member variable containing the current account.
        /// </summary>
        private IAccount m_currentAccount;

        /// <summary>
        /// Member variable containing the ppsnames.
        /// </summary>
        private ObservableCollection<IAccount> m_PPSNames;

        private TempFileCleaner m_TempFileCleaner;

        /// <summary>
        /// Display mode is read once when the object is created; a later change to DisplaySettings
        /// does not update this flag.
        /// </summary>
        public bool isDarkMode = new DisplaySettings().DisplayMode == "Dark" ? true : false;

        private ASLog m_log = ASLogManager.Instance.GetLogger(typeof(MainViewModel));

        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ASLog m_Log = ASLogManager.Instance.GetLogger(typeof(MainViewModel));

        /// <summary>
        /// The _list of commands.
        /// </summary>
        private List<RelayCommand<IUser>> _m_ListOfCommands;

        private bool firstTime;

        private SelnoTix.Controller.MainDataController.MainDataController mainDataController;

        /// <summary>
        /// The m_should show welcome window.
        /// </summary>
        private bool m_ShouldShowWelcomeWindow = true;

        private bool hideNavBar;

        /// <summary>
        /// The m_ show welcome window command.
        /// </summary>
        private RelayCommand m_ShowWelcomeWindowCommand;

        /// <summary>
        /// The m_ close welcome window command.
        /// </summary>
        private RelayCommand m_CloseWelcomeWindowCommand;

        /// <summary>
        /// The m_ p ps messages.
        /// </summary>
        private ObservableCollection<PPSMessage> m_PPSMessages;

        /// <summary>
        /// The log in view model.
        /// </summary>
        private LogInViewModel m_LogInViewModel;

        /// <summary>
        /// The equipments.
        /// </summary>
        private EquipmentParameters equipments;

        /// <summary>
        /// The airport information control.
        /// </summary>
        private MvvmModuleWrapperView airportInformationControl;

        /// <summary>
        /// The airport information view model.
        /// </summary>
        private AirportInformationViewModel airportInformationViewModel;

        /// <summary>
        /// The event subscriptions.
        /// </summary>
        private Dictionary<string, List<Action<object, IApplicationEvent>>> m_EventSubscriptions = new Dictionary<string, List<Action<object, IApplicationEvent>>>();

        /// <summary>
        /// The dispatch view model.
        /// </summary>
        private DispatchViewModel dispatchViewModel;

        /// <summary>
        /// The custom auto route view model.
        /// </summary>
        private AutoRouteViewModel customAutoRouteViewModel;

        /// <summary>
        /// The m_ have any user dependent modules been loaded.
        /// </summary>
        private bool m_HaveAnyUserDependentModulesBeenLoaded;

        /// <summary>
        /// The m_ nav cycles.
        /// </summary>
        private ObservableCollection<NAVCycleViewItem> m_NavCycles;

        /// <summary>
        /// The tabbed content collection.
        /// </summary>
        private ObservableCollection<UserControl> _tabbedContentCollection;

        /// <summary>
        /// The selected tab content.
        /// </summary>
        private UserControl _selectedTabContent;

        /// <summary>
        /// The selected ribbon.
        /// </summary>
        private UserControl _selectedRibbon;

        /// <summary>
        /// The banner text.
        /// </summary>
        private string m_BannerText;

        /// <summary>
        /// The show about flag.
        /// </summary>
        private bool m_showAbout;

        /// <summary>
        /// The constant page source.
        /// </summary>
        private ASRibbonPageGroup _constantPageSource;

        /// <summary>
        /// The dynamic ribbon content.
        /// </summary>
        private ObservableCollection<ASRibbonContextPageGroup> _dynamicRibbonContent;

        /// <summary>
        /// The ribbon context title.
        /// </summary>
        private string _ribbonContextTitle;

        /// <summary>
        /// The can close flag.
        /// </summary>
        private bool m_CanClose;

        /// <summary>
        /// The equipment selector view model.
        /// </summary>
        private MainICAOLiteViewModel equipmentSelectorViewModel;

        /// <summary>
        /// The open modules.
        /// </summary>
        private Dictionary<Type, List<IModule>> m_openModules;

        /// <summary>
        /// The open command.
        /// </summary>
        private RelayCommand m_OpenCommand;

        /// <summary>
        /// The save command.
        /// </summary>
        private RelayCommand m_SaveCommand;

        /// <summary>
        /// The save as command.
        /// </summary>
        private RelayCommand m_SaveAsCommand;

        /// <summary>
        /// The export as command.
        /// </summary>
        private RelayCommand m_ExportAsCommand;

        /// <summary>
        /// The share command.
        /// </summary>
        private RelayCommand m_ShareCommand;

        /// <summary>
        /// The route validation window state.
        /// </summary>
        private Microsoft.Windows.Controls.WindowState routeValidationWindowState;

        /// <summary>
        /// The equipment selector window state.
        /// </summary>
        private Microsoft.Windows.Controls.WindowState equimentSelectorWindowState;

        /// <summary>
        /// The other info selector window state.
        /// </summary>
        private Microsoft.Windows.Controls.WindowState otherInfoSelectorWindowState;

        /// <summary>
        /// The airport information window state.
        /// </summary>
        private Microsoft.Windows.Controls.WindowState airportInformationWindowState;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainViewModel"/> class.
        /// </summary>
        public MainViewModel()
        {
            // Startup runs in separate try blocks. Missing settings or a failed subscription
            // registration ends construction with a generic message; the cause is only in the
            // critical log entry.
            try
            {
                this.firstTime = true;
                // Everything after this reads ApplicationSettings through
                // EApplication.GenericInstance, so both must be present before any other setup
                // runs.
                if (EApplication.GenericInstance == null || EApplication.GenericInstance.ApplicationSettings == null)
                {
                    throw new Exception("Unable to read settings. Please reinstal PPS system.");
                }

                // Module event handlers are collected first, before any view or IPC host exists,
                // so no module can be opened before its application event subscriptions are known.
                this.RegisterApplicationEventSubscriptions();
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("MainViewModel could not be initialized.", ex);
                // This rethrow has no inner exception, so the real cause is only in the critical
                // log entry above.
                throw new Exception("Unable to read settings. Please reinstal PPS system.");
            }

            try
            {
                this.SubmitErrorReportViewModel = new SubmitErrorReportViewModel(this.ApplicationTitleString, this.ApplicationVersionString);
                this.InitializeUsersAndAccounts();
                // The dispatcher is captured from the thread that runs the constructor, so this
                // view model has to be created on the UI thread.
                this._currentdispatcher = Dispatcher.CurrentDispatcher;
                this.m_openModules = new Dictionary<Type, List<IModule>>();
                this.TabbedContentCollection = new ObservableCollection<UserControl>();

                // Initialize RelayCommands
                this.CloseTabCommand = new RelayCommand<TabItem>(this.CloseTab);

                // Commands are built before the PropertyChanged handler below is attached, because
                // that handler calls RaiseCanExecuteChanged on them.
                this.InitializeCommands();
                // This list is created before the PropertyChanged handler is attached, so the
                // handler's Count check never sees null.
                this._m_ListOfCommands = new List<RelayCommand<IUser>>();

                this.InitConstantPageSource();

                // Subscribe to the RecentDraftFlightsChanged event.
                MRecentDraftFlightManager.Instance.RecentDraftFlightsChanged += this.RecentDraftFlightsChanged;

                // Subscribe to the CriticalError
                CInfoErrorController.Instance.Subscribe(
                    this, CInfoErrorController.CriticalExceptionoccurred, false);

                // The temp file cleaner is set up only when the previous shutdown is reported as
                // OK.
                if (this.LastPPS8ShutdownStateOK())
                {
                    this.InitializeTempFileCleaner();
                }
            }
            catch (Exception ex)
            {
                // Any failure in users, accounts, commands or subscriptions aborts construction;
                // the original exception is kept as the inner exception.
                throw new Exception("Unable to initialise application.", ex);
            }

            // A failure to open the IPC host is logged but not rethrown. The application then
            // starts without accepting edit or open-draft requests from other programs.
            try
            {
                FlightPlanningSystemIPCHoster.Instance.Open();
                // Handlers are attached after Open, so a request that arrives between the two
                // calls has no handler yet.
                FlightPlanningSystemIPCHoster.Instance.EditFlightRequestRecieved += this.Instance_EditFlightRequestRecieved;
                FlightPlanningSystemIPCHoster.Instance.OpenDraftFlightRequestRecieved += this.Instance_OpenDraftFlightRequestRecieved;
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Error opening IPC host", ex);
            }

            try
            {
                // A listener failure is only logged, so startup goes on without new DMI data
                // notifications.
                ExternalEventListener.Instance.NewDmiData += this.OnExternalEvent_NewDmiData;
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Error running event listener", ex);
            }

            // we use this event listener to call can execute of selected commands
            this.PropertyChanged += (o, e) =>
            {
                // Any property change, whatever its name, queues a re-evaluation of the listed
                // commands' CanExecute on the UI dispatcher.
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    // The launch editor commands are queued a second time. They are re-evaluated
                    // after the commands in the list below, which run inside the outer callback.
                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        // This block handles the Action method call(s) by wrapping and dispatching everything needed to the UI Dispatcher thread.
                        this.LaunchDOSFlightLogEditorCommand.RaiseCanExecuteChanged();
                        this.LaunchDOSFlightLogEditorChildCommand.RaiseCanExecuteChanged();
                        this.LaunchDOSAircraftEditorCommand.RaiseCanExecuteChanged();
                        this.LaunchDOSAircraftEditorChildCommand.RaiseCanExecuteChanged();
                        this.LaunchDOSRWY2RWYEditorCommand.RaiseCanExecuteChanged();
                        this.LaunchDOSRWY2RWYEditorChildCommand.RaiseCanExecuteChanged();
                    }));

                    // These commands are refreshed in the outer callback, so they update before
                    // the launch editor commands queued just above.
                    if (this._m_ListOfCommands.Count > 0)
                    {
                        foreach (var item in this._m_ListOfCommands)
                        {
                            item.RaiseCanExecuteChanged();
                        }
                    }
                }));
            };

            // The start view is opened last, once commands, subscriptions and the IPC host are in
            // place, because the start module may use any of them.
            try
            {
                this.ModuleLogInViewModel = new ModuleLogInViewModel();
                this.OpenStartView();
            }
            catch (Exception ex)
            {
                // A failure here, including a failed configuration check message path, aborts
                // construction with the cause as the inner exception.
                throw new Exception("Unable to open start view.", ex);
            }

            // CanClose becomes true only when every step above finished without throwing.
            this.CanClose = true;
        }

        private void InitializeTempFileCleaner()
        {
            try
            {
                // With no current user, no cleaner is created and m_TempFileCleaner stays null.
                IUser user = this.CurrentUser;
                if (user != null)
                {
                    this.m_TempFileCleaner = TempFileCleaner.CreateInstance(user);
                }
            }
            catch (Exception e)
            {
                // A cleaner failure is only a warning; it must not stop the application from
                // starting.
                m_log.Warning("Exception while initializing file cleaner", e);
            }
        }

        private void OpenStartView()
        {
            // GetStartModule returns null when no FlightList module is registered. The overload
            // below handles that case by running configuration checks only.
            IModuleSpecification startModule = this.GetStartModule();
            this.OpenStartView(startModule, this.CurrentUser);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets LogInViewModel.
        /// </summary>
        public LogInViewModel LogInViewModel
        {
            get
            {
                // The login view model is created on first access and reused afterwards.
                if (this.m_LogInViewModel == null)
                {
                    this.m_LogInViewModel = new LogInViewModel();
                }

                return this.m_LogInViewModel;
            }
        }

        /// <summary>
        /// Gets ModuleLogInViewModel.
        /// </summary>
        public ModuleLogInViewModel ModuleLogInViewModel { get; private set; }

        /// <summary>
        /// Gets SubmitErrorReportViewModel.
        /// </summary>
        private SubmitErrorReportViewModel SubmitErrorReportViewModel { get; }

        /// <summary>
        /// Gets or sets MainWindow.
        /// </summary>
        public Window MainWindow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether HideNavBar.
        /// </summary>
        public bool HideNavBar
        {
            get
            {
                return this.hideNavBar;
            }

            set
            {
                this.hideNavBar = value;
                this.RaisePropertyChanged(() => this.HideNavBar);
            }
        }

        /// <summary>
        /// Gets LoadingItems.
        /// </summary>
        public ObservableCollection<ASProgressItem> LoadingItems
        {
            // Items come from the shared ASLoadHelper instance, so every module's progress items
            // appear in the same collection.
            get { return ASLoadHelper.Instance.Items; }
        }

        /// <summary>
        /// Gets a value indicating whether ShouldShowWelcomeWindow.
        /// </summary>
        public bool ShouldShowWelcomeWindow
        {
            get
            {
                return this.m_ShouldShowWelcomeWindow;
            }

            private set
            {
                this.m_ShouldShowWelcomeWindow = value;
                this.RaisePropertyChanged("ShouldShowWelcomeWindow");
            }
        }

        /// <summary>
        /// Gets ShowWelcomeWindowCommand.
        /// </summary>
        public RelayCommand ShowWelcomeWindowCommand
        {
            get
            {
                if (this.m_ShowWelcomeWindowCommand == null)
                {
                    // The command is created on first access, so the same instance is returned to
                    // every binding.
                    this.m_ShowWelcomeWindowCommand = new RelayCommand(
                        this.ShowWelcomeWindow,
                        this.ShowWelcomeWindow_CanExecute);
                }

                return this.m_ShowWelcomeWindowCommand;
            }
        }

        /// <summary>
        /// The show welcome window.
        /// </summary>
        private void ShowWelcomeWindow()
        {
            this.ShouldShowWelcomeWindow = true;
        }

        /// <summary>
        /// The show welcome window_ can execute.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        private bool ShowWelcomeWindow_CanExecute()
        {
            return true;
        }

        /// <summary>
        /// Gets CloseWelcomeWindowCommand.
        /// </summary>
        public RelayCommand CloseWelcomeWindowCommand
        {
            get
            {
                if (this.m_CloseWelcomeWindowCommand == null)
                {
                    this.m_CloseWelcomeWindowCommand = new RelayCommand(
                        this.CloseWelcomeWindow,
                        this.CloseWelcomeWindow_CanExecute);
                }

                return this.m_CloseWelcomeWindowCommand;
            }
        }

        /// <summary>
        /// The close welcome window.
        /// </summary>
        private void CloseWelcomeWindow()
        {
            this.ShouldShowWelcomeWindow = false;
        }

        /// <summary>
        /// The close welcome window_ can execute.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        private bool CloseWelcomeWindow_CanExecute()
        {
            // Closing is allowed only while the welcome window is shown; ShouldShowWelcomeWindow
            // raises PropertyChanged, which triggers the CanExecute refresh above.
            return this.ShouldShowWelcomeWindow;
        }

        /// <summary>
        /// The get current nav 2 data set.
        /// </summary>
        /// <returns>
        /// The INAVDataSet.
        /// </returns>
        private INAVDataSet GetCurrentNAV2DataSet()
        {
            // A null result means no NAV2 data is installed; callers turn this into an error text.
            INAVDataSets currentNav2Data = EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data();
            if (currentNav2Data == null)
            {
                return null;
            }

            // The data set valid at the current UTC time is chosen, not the newest one installed.
            return currentNav2Data.GetMostRecentValidNAVDataSet(DateTime.UtcNow, true);
        }

        /// <summary>
        /// Gets PPSMessages.
        /// </summary>
        public ObservableCollection<PPSMessage> PPSMessages
        {
            get
            {
                if (this.m_PPSMessages == null)
                {
                    this.m_PPSMessages = new ObservableCollection<PPSMessage>();
                    this.m_PPSMessages.Add(new PPSMessage("No messages available"));
                }

                return this.m_PPSMessages;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsNavDataSetLatest.
        /// </summary>
        public bool IsNavDataSetLatest
        {
            get
            {
                INAVDataSets currentNav2Data = EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data();
                if (currentNav2Data == null)
                {
                    return false;
                }

                // This is the same data set GetCurrentNAV2DataSet picks, the one valid at the
                // current UTC time.
                INAVDataSet currentDataSet = currentNav2Data.GetMostRecentValidNAVDataSet(
                    DateTime.UtcNow,
                    true);
                if (currentDataSet == null)
                {
                    return false;
                }

                // This collects every installed data set that has exactly the same validity window
                // as the current one, so re-issues of the same cycle are compared.
                List<INAVDataSet> allDataSetsForCycle =
                    currentNav2Data.GetAllNAVDataSets().Where(
                        n => n.ValidFrom == currentDataSet.ValidFrom && n.ValidTo == currentDataSet.ValidTo).ToList();

                if (allDataSetsForCycle == null || !allDataSetsForCycle.Any())
                {
                    return false;
                }

                // The newest re-issue by CreateDate decides. For example, with two sets for the
                // same window created on the 3rd and the 10th, the current set counts as latest
                // only if it is the one created on the 10th.
                var dataSet = allDataSetsForCycle.OrderBy(d => d.CreateDate).Last();
                // Sets are compared by Name, not by reference.
                return dataSet.Name == currentDataSet.Name;
            }
        }

        /// <summary>
        /// Gets NAVDataProductionCycle.
        /// </summary>
        public string NAVDataProductionCycle
        {
            get
            {
                INAVDataSet currentNav2DataSet = this.GetCurrentNAV2DataSet();
                if (currentNav2DataSet == null)
                {
                    return "ERROR! NO NAV DATASET FOUND!";
                }

                // The data set name is shown in upper case as the production cycle.
                return currentNav2DataSet.Name.ToUpperInvariant();
            }
        }

        /// <summary>
        /// Gets NAVDataProductionVersion.
        /// </summary>
        public string NAVDataProductionVersion
        {
            get
            {
                string version = string.Empty;
                try
                {
                    // Any failure reading the tool version is logged at debug level only, and the
                    // property then returns an empty string.
                    version = NavigationDataManagerAccessor.Instance(DateTime.UtcNow, true).NavigationHandler.GetNavigationDatabaseProductionToolVersion();
                }
                catch (Exception ex)
                {
                    m_Log.DebugFormat("An error occurred getting the Navigation Database Production Tool version from the NAV database: {0}", ex.ToString());
                }
                return version;
            }
        }

        /// <summary>
        /// Gets NAVDataCreateDate.
        /// </summary>
        public string NAVDataCreateDate
        {
            get
            {
                INAVDataSet currentNav2DataSet = this.GetCurrentNAV2DataSet();
                if (currentNav2DataSet == null)
                {
                    return "ERROR! NO NAV DATASET FOUND!";
                }

                return currentNav2DataSet.CreateDate.ToLongDateString();
            }
        }

        /// <summary>
        /// Gets NAVDataValidFromDate.
        /// </summary>
        public string NAVDataValidFromDate
        {
            get
            {
                INAVDataSet currentNav2DataSet = this.GetCurrentNAV2DataSet();
                if (currentNav2DataSet == null)
                {
                    return "ERROR! NO NAV DATASET FOUND!";
                }

                return currentNav2DataSet.ValidFrom.ToLongDateString();
            }
        }

        /// <summary>
        /// Gets NAVDataValidToDate.
        /// </summary>
        public string NAVDataValidToDate
        {
            get
            {
                INAVDataSet currentNav2DataSet = this.GetCurrentNAV2DataSet();
                if (currentNav2DataSet == null)
                {
                    return "ERROR! NO NAV DATASET FOUND!";
                }

                return currentNav2DataSet.ValidTo.ToLongDateString();
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsUpperWindDataIssueDateAvailable.
        /// </summary>
        public bool IsUpperWindDataIssueDateAvailable
        {
            get
            {
                bool isAvailable = true;
                // DateTime.MinValue is the marker for "no upper wind data".
                if (EApplication.GenericInstance.ApplicationSettings.GetLatestUpperWindIssueDate() == DateTime.MinValue)
                {
                    isAvailable = false;
                }

                return isAvailable;
            }
        }

        /// <summary>
        /// Gets UpperWindDataIssueDate.
        /// </summary>
        public string UpperWindDataIssueDate
        {
            get
            {
                if (this.IsUpperWindDataIssueDateAvailable)
                {
                    // The issue date is read a second time, after the availability check, and
                    // shown with a literal " Z" suffix; no time zone conversion is done here.
                    DateTime issueDate = EApplication.GenericInstance.ApplicationSettings.GetLatestUpperWindIssueDate();
                    return issueDate.ToLongDateString() + " " + issueDate.ToShortTimeString() + " Z";
                }

                return "ERROR! NO UPPER WIND DATA FOUND!";
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsUpperWindDataExpireDateAvailable.
        /// </summary>
        public bool IsUpperWindDataExpireDateAvailable
        {
            get
            {
                bool isAvailable = true;
                // The expiry comes from the grid wind data, a different source from the issue date
                // above; DateTime.MinValue again means none.
                if (ControlPanelShared.GetLatestGridWindDate() == DateTime.MinValue)
                {
                    isAvailable = false;
                }

                return isAvailable;
            }
        }

        /// <summary>
        /// Gets UpperWindDataExpireDate.
        /// </summary>
        public string UpperWindDataExpireDate
        {
            get
            {
                if (this.IsUpperWindDataExpireDateAvailable)
                {
                    DateTime gridWindValidTo = ControlPanelShared.GetLatestGridWindDate();
                    return gridWindValidTo.ToLongDateString() + " " + gridWindValidTo.ToShortTimeString() + " Z";
                }

                return "ERROR! NO UPPER WIND DATA FOUND!";
            }
        }

        #endregion

        /// <summary>
        /// Handles a request to open a draft flight.
        /// </summary>
        /// <param name="filePath">The path of the draft flight</param>
        private void Instance_OpenDraftFlightRequestRecieved(string filePath)
        {
            this.OpenDraftFlight(filePath);
        }

        /// <summary>
        /// Registers the application event subscriptions of all modules.
        /// </summary>
        private void RegisterApplicationEventSubscriptions()
        {
            // Every registered module specification is resolved, so this runs once for each module
            // in the container.
            foreach (IModuleSpecification moduleSpec in Infrastructure.ModuleContainer.Modules.ResolveAll<IModuleSpecification>())
            {
                foreach (IApplicationEventRegistration registration in moduleSpec.ApplicationEventRegistrations)
                {
                    // Several modules may register the same identifier; their handlers are kept in
                    // one list, in the order the container returns the modules.
                    if (!this.m_EventSubscriptions.ContainsKey(registration.Identifier))
                    {
                        this.m_EventSubscriptions[registration.Identifier] = new List<Action<object, IApplicationEvent>>();
                    }

                    // The cast throws if a handler is not an Action<object, IApplicationEvent>,
                    // and that aborts construction through the first catch block.
                    this.m_EventSubscriptions[registration.Identifier].Add((Action<object, IApplicationEvent>)registration.Handler);
                }

                // Every module can ask the main window to open another module; see
                // moduleSPec_RequestApplicationAction.
                moduleSpec.RequestApplicationAction += this.moduleSPec_RequestApplicationAction;
            }
        }

        /// <summary>
        /// Event handler for selected equipment changed
        /// </summary>
        /// <param name="equipments">Details on equipment changes</param>
        private void OpenEquipmentSelectorAChildWindow(EquipmentParameters equipments)
        {
            // The equipment type stored here is what SelectEquipment later uses to decide whether
            // the A or the B code is set.
            this.Equipments = equipments;

            this.EquimentSelectorWindowState = Microsoft.Windows.Controls.WindowState.Open;
            // A change is raised explicitly for the window state as well as through the property
            // setter.
            this.RaisePropertyChanged("EquimentSelectorWindowState");
        }

        /// <summary>
        /// Event handler for selected equipment changed
        /// </summary>
        /// <param name="equipments">Details on equipment changes</param>
        private void OpenEquipmentSelectorBChildWindow(EquipmentParameters equipments)
        {
            // The B variant uses the same body; only Equipments.Type tells A and B apart later on.
            this.Equipments = equipments;

            this.EquimentSelectorWindowState = Microsoft.Windows.Controls.WindowState.Open;
            this.RaisePropertyChanged("EquimentSelectorWindowState");
        }

        /// <summary>
        /// Event handler for window open execution latch
        /// </summary>
        /// <param name="equipments">Equipment data for child window</param>
        /// <returns>True to enable window open</returns>
        private bool OpenEquipmentSelectorChildWindowCanExecute(EquipmentParameters equipments)
        {
            return true;
        }

        /// <summary>
        /// Event handler for equipment selected
        /// </summary>
        /// <param name="equipmentCode">Selected DVR code</param>
        private void SelectEquipment(string equipmentCode)
        {
            // For a type other than A or B, no code is assigned, but the window still closes.
            if (this.Equipments.Type == EquipmentType.A)
            {
                this.EquipmentSelectorViewModel.Equipments_A_Code = equipmentCode;
            }
            else if (this.Equipments.Type == EquipmentType.B)
            {
                this.EquipmentSelectorViewModel.Equipments_B_Code = equipmentCode;
            }

            this.EquimentSelectorWindowState = Microsoft.Windows.Controls.WindowState.Closed;
        }

        /// <summary>
        /// Event handler for selection cancelled
        /// </summary>
        private void CancelSelectEquipment()
        {
            this.EquimentSelectorWindowState = Microsoft.Windows.Controls.WindowState.Closed;
        }

        /// <summary>
        /// Event handler other info set
        /// </summary>
        /// <param name="otherInfo">Selected other info string</param>
        private void AcceptOtherInfo(string otherInfo)
        {
            // The other info text is stored before the window closes, so the selector view model
            // already holds it when the close is seen.
            this.EquipmentSelectorViewModel.OtherInfoCode = otherInfo;
            this.OtherInfoSelectorWindowState = Microsoft.Windows.Controls.WindowState.Closed;
        }

        /// <summary>
        /// Event handler cancel other info selection
        /// </summary>
        private void CancelOtherInfo()
        {
            this.OtherInfoSelectorWindowState = Microsoft.Windows.Controls.WindowState.Closed;
        }

        /// <summary>
        /// Gets or sets Equipments.
        /// </summary>
        public EquipmentParameters Equipments
        {
            get
            {
                return this.equipments;
            }

            set
            {
                this.equipments = value;
                this.RaisePropertyChanged(() => this.Equipments);
            }
        }

        /// <summary>
        /// Gets or sets AirportInformationControl.
        /// </summary>
        public MvvmModuleWrapperView AirportInformationControl
        {
            get
            {
                return this.airportInformationControl;
            }

            set
            {
                this.airportInformationControl = value;
                this.RaisePropertyChanged<MvvmModuleWrapperView>(() => this.AirportInformationControl);
            }
        }

        /// <summary>
        /// Open a child window for the airport information
        /// </summary>
        /// <param name="airport">The airport to show the information on
        /// </param>
        public void OpenAirportInformationChildWindow(EAirport airport)
        {
            // The cast throws if the airport information module is not a child window
            // specification; the module must be registered under its localized module name.
            var moduleSpec = (IModuleRunAsChildWindowSpecification)Infrastructure.ModuleContainer.Modules.Resolve<IModuleSpecification>(WPFModule.AirportInformation.Resources.LocalizedText.ModuleName);

            // The airport must not be null because its Identifier is read here; the information is
            // requested as of the current UTC time.
            var wrapper = moduleSpec.CreateChildWindowView(this.CurrentUser, airport.Identifier, DateTime.UtcNow);

            this.AirportInformationControl = wrapper;
            this.AirportInformationWindowState = Microsoft.Windows.Controls.WindowState.Open;
        }

        /// <summary>
        /// Gets or sets AirportInformationViewModel.
        /// </summary>
        public AirportInformationViewModel AirportInformationViewModel
        {
            get
            {
                return this.airportInformationViewModel;
            }

            set
            {
                this.airportInformationViewModel = value;
                this.RaisePropertyChanged<AirportInformationViewModel>(() => this.AirportInformationViewModel);
            }
        }

        /// <summary>
        /// Gets or sets DispatchViewModel.
        /// </summary>
        public DispatchViewModel DispatchViewModel
        {
            get
            {
                return this.dispatchViewModel;
            }

            set
            {
                this.dispatchViewModel = value;
                this.RaisePropertyChanged("DispatchViewModel");
            }
        }

        /// <summary>
        /// Gets or sets CustomAutoRouteViewModel.
        /// </summary>
        public AutoRouteViewModel CustomAutoRouteViewModel
        {
            get
            {
                return this.customAutoRouteViewModel;
            }

            set
            {
                this.customAutoRouteViewModel = value;
                this.RaisePropertyChanged("CustomAutoRouteViewModel");
            }
        }

        /// <summary>
        /// Gets the start module specification.
        /// </summary>
        /// <returns>
        /// Returns the start module specification
        /// </returns>
        private IModuleSpecification GetStartModule()
        {
            IModuleSpecification startModuleSpecification = null;

            // Registration is checked first so that a missing FlightList module gives a null start
            // module instead of a resolve failure.
            if (Infrastructure.ModuleContainer.Modules.IsRegistered<IModuleSpecification>(
                "FlightList"))
            {
                startModuleSpecification =
                    Infrastructure.ModuleContainer.Modules.Resolve<IModuleSpecification>(
                        "FlightList");
            }

            return startModuleSpecification;
        }

        /// <summary>
        /// The open start view.
        /// </summary>
        /// <param name="startModuleSpecification">
        /// The start module specification.
        /// </param>
        /// <param name="user">
        /// The user.
        /// </param>
        private void OpenStartView(IModuleSpecification startModuleSpecification, IUser user)
        {
            // With no start module, no view is opened. Only the configuration checks for the
            // current user run, and then only when a user exists.
            if (startModuleSpecification == null)
            {
                if (user != null)
                {
                    SelnoTix.Domain.ASInterfaces.UserInterfaces.ISharedDataDirCheckResult result =
                        ASConfiguration.EApplication.GenericInstance.ApplicationSettings.PerformSharedDataDirCheck(user);
                    // A failed shared data directory check shows an error and stops here, so the
                    // integrity check does not run.
                    if (!result.SharedDataDirCheckSucceeded)
                    {
                        WpfMessageBox.Show(
                            string.Format(
                                "PPS8 configuration is incomplete.\nError occurred during check of account '{1}'.\n\r{0}",
                                result.ErrorMessage,
                                user.CurrentAccount.Name),
                            "Error loading module",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        return;
                    }

                    // An empty or null message means the integrity check found nothing to report.
                    string message =
                        ASConfiguration.EApplication.GenericInstance.ApplicationSettings.ExecuteIntegrityCheck(user);
                    if (!string.IsNullOrEmpty(message))
                    {
                        // Repair runs only when the user answers Yes. On No, the method ends
                        // without repair and without a further message.
                        if (WpfMessageBox.Show(
                                string.Format(
                                    "PPS8 configuration is incomplete.\nError occurred during integritycheck of account '{1}'.\n\rPress YES to automatic repair data for following settings:\n\r{0}",
                                    message,
                                    user.CurrentAccount.Name),
                                "Error loading module",
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            message =
                                ASConfiguration.EApplication.GenericInstance.ApplicationSettings.ExecuteIntegrityRepairing(user);
                            // A non-empty message after repair means it did not fully succeed; it
                            // is shown and the method stops.
                            if (!string.IsNullOrEmpty(message))
                            {
                                WpfMessageBox.Show(
                                    string.Format(
                                        "PPS8 configuration is incomplete.\nError occurred during integritycheck of account '{1}'.\n\r{0}",
                                        message,
                                        user.CurrentAccount.Name),
                                    "Error loading module",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // The program version is passed to the start module before it is opened.
                startModuleSpecification.PPS8ProgramVersion = this.ApplicationDescriptionAndVersion;
                // Only user-dependent modules receive the user; other modules are opened with a
                // null user.
                if (startModuleSpecification is IUserDependentModuleSpecification)
                {
                    this.OpenFromModuleSpecification(startModuleSpecification, user);
                }
                else
                {
                    this.OpenFromModuleSpecification(startModuleSpecification);
                }
            }
        }

        /// <summary>
        /// The module_ request application action.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        private void moduleSPec_RequestApplicationAction(object sender, ApplicationActionEventArgs args)
        {
            // Only open module requests are handled; all other action types are ignored.
            if (args is OpenModuleApplicationAction)
            {
                this.OpenModule((args as OpenModuleApplicationAction).Module);
            }
        }

        /// <summary>
        /// The _module open specification object.
        /// </summary>
        private List<ModuleOpenSpecificationObject> _moduleOpenSpecs = new List<ModuleOpenSpecificationObject>();

        /// <summary>
        /// The _module specs.
        /// </summary>
        private List<IModuleSpecification> _moduleSpecs = new List<IModuleSpecification>();

        /// <summary>
        /// The open from module specification.
        /// </summary>
        /// <param name="openSpecification">
        /// The module specification and user to open with.
        /// </param>
        private void OpenFromModuleSpecification(ModuleOpenSpecificationObject openSpecification)
        {
            // The ModuleSpecificatin member name is used as it is declared on
            // ModuleOpenSpecificationObject.
            this.OpenFromModuleSpecification(openSpecification.ModuleSpecificatin, openSpecification.User);
        }

        /// <summary>
        /// The open from module specification.
        /// </summary>
        /// <param name="specification">
        /// The module specification.
        /// </param>
        private void OpenFromModuleSpecification(IModuleSpecification specification)
        {
            // Opening without a user passes null, the path used for modules that do not depend on
            // a user.
            this.OpenFromModuleSpecification(specification, null);
        }
    }
}
