/*
 * Backs a form for a single ICAO flight plan. Almost every bound property reads and writes one
 * flight specification and one flight-times object held by a flight log, and most setters end by
 * asking the ATC child view model to rebuild its message preview. The constructors run a fixed
 * chain of Initialize steps: they build a blank plan or adopt a loaded log, then create the
 * banner, ATC and dispatch child view models on that same log, followed by the commands and a
 * ribbon page. Airport combo lists are rebuilt from the airport manager on every read, each with a
 * user-defined "ZZZZ" entry appended. Choosing "ZZZZ" prompts for a name, which is carried into
 * the Item 18 Other Info list through a dictionary keyed by field. Other Info is replaced only
 * through SetOtherInfoCode, whose automatic rules can push Item 18 entries back into the date,
 * airports, aircraft type and 10A equipment, while flight validation runs on a BackgroundWorker
 * and reports in a message box on the UI dispatcher.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Collections.ObjectModel;

using GalaSoft.MvvmLight.Command;

using System.Windows.Input;

using SelnoTix.Applications.ICAOFlightPlanningLite.Enums;

using SelnoTix.Utility.ASErrorHandling;

using System.ComponentModel;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.IO;
using Telerik.Windows.Controls;
using SelnoTix.UIUtilities.ASMessageBox;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.Airport.Validation;
using Selnotix.Domain.Item18;
using Selnotix.Domain.Item18.Entries;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.UIUtilities.ASEquipmentsSelector;
using GalaSoft.MvvmLight.Threading;
using SelnoTix.UIUtilities.Preview_Control;
using System.Windows.Media;
using SelnoTix.UIUtilities.ASOtherInfoSelector;
using SelnoTix.UIUtilities.ASAirportSelector;
using System.Resources;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.Domain.ASFlight.Entity.FlightValidation;
using SelnoTix.Domain.ASFlight.Mediator.Validation;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.FlightPlanning;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Applications.ICAOFlightPlanningLite.Views;
using SelnoTix.UIUtilities.ASChildWindowBase;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels
{
    /// <summary>
    /// m_FlightSpec, m_FlightTimes and m_FlightLog are set once by a constructor and afterwards
    /// changed only through their members. The same log object is handed to the ATC and dispatch
    /// child view models when they are created, and Dispose releases only the validation worker.
    /// </summary>
    public class MainICAOLiteViewModel : ASMainViewModelBase, IDisposable
    {
        /// <summary>
        /// Airport type given to each of the three user-defined "ZZZZ" airports that
        /// InitializeSelectors creates.
        /// </summary>
        private const AirportTypeEnum OtherAirportType = AirportTypeEnum.Intl;

        /// <summary>
        /// Fixed message-type text, filled once from a resource string in InitializeICAOProperties
        /// and exposed read-only through MessageType.
        /// </summary>
        private string messageType = null;
        /// <summary>
        /// Item 10A code as last typed or returned by the selector. It starts null for a blank
        /// plan. A loaded log fills it from the radio and navigation equipment's ToString, and the
        /// setter then keeps whatever text it is given.
        /// </summary>
        private string m_Equipments_A_Code = null;
        /// <summary>
        /// Item 10B counterpart of m_Equipments_A_Code. Its setter parses the text into the
        /// surveillance equipment rather than the radio and navigation equipment.
        /// </summary>
        private string m_Equipments_B_Code = null;
        private string m_LevelEmptyContent = null;
        private string m_LevelBoxMask = null;
        /// <summary>
        /// Search texts for the four airport combos. They start as empty strings, and the list
        /// getters pass them straight to the airport manager and to the sorting helpers.
        /// </summary>
        private string m_DepAirportSearchString;
        private string m_DestAirportSearchString;
        private string m_ALT1AirportSearchString;
        private string m_ALT2AirportSearchString;
        /// <summary>
        /// Last count typed for persons on board. It survives while TBN is shown, so that
        /// IsPersonsTBNChecked can write it back into the spec when the box is unchecked.
        /// </summary>
        private string m_PersonsOnBoard;
        /// <summary>
        /// Remembered dinghy count and capacity. Each is written whenever DinghiesNumber or
        /// DinghiesCapacity receives a non-null value, and read back by IsDinghiesChecked and the
        /// enable setters when dinghies are switched on again.
        /// </summary>
        private int m_DinghiesNumber;
        private int m_DinghiesCapacity;
        /// <summary>
        /// Maximum characters for the level box: 4 for units S and M and 3 otherwise. It is
        /// recomputed by the level unit setter and when a log is loaded.
        /// </summary>
        private int m_MaxFlightLevelLength;
        /// <summary>
        /// Last non-blank dinghy colour, restored by IsDinghiesColourEnabled when the colour field
        /// is enabled again.
        /// </summary>
        private string m_DinghiesColour;
        /// <summary>
        /// Local route text. The Route getter reads it only while the flight spec has no route
        /// object, and the setter creates that object, so after the first set the spec copy is
        /// used.
        /// </summary>
        private string m_Route;
        /// <summary>
        /// Per-combo switches passed to the airport search to include VFR airports. Each setter
        /// raises its matching Lazy list, so the combo builds a fresh list.
        /// </summary>
        private bool m_ShouldIncludeVFRAirportsInDestAirportList;
        private bool m_ShouldIncludeVFRAirportsInDepAirportList;
        private bool m_ShouldIncludeVFRAirportsInALT1AirportList;
        private bool m_ShouldIncludeVFRAirportsInALT2AirportList;
        /// <summary>
        /// View-side survival equipment checkboxes. A checked box stores false in the matching
        /// flight spec flag, so these fields hold the inverse of the spec, and
        /// isSurvivalEquipmentsChecked is recomputed as the AND of the four kinds.
        /// </summary>
        bool isSurvivalEquipmentsChecked;
        bool isPolarChecked;
        bool isDesertChecked;
        bool isMaritimeChecked;
        bool isJungleChecked;

        /// <summary>
        /// Life jacket checkboxes, inverted against the spec flags in the same way as the survival
        /// ones, with isJacketsChecked recomputed as the AND of the four.
        /// </summary>
        bool isJacketsChecked;
        bool is_J_LightChecked;
        bool is_J_FlouresChecked;
        bool is_J_UHFChecked;
        bool is_J_VHFChecked;

        /// <summary>
        /// Dinghy state. isDinghiesChecked means no dinghies, and the four enable flags hold its
        /// inverse. Through their setters they decide whether the detail fields write remembered
        /// values back into the spec.
        /// </summary>
        bool isDinghiesChecked;
        bool isCoverEnabled;
        bool isDinghiesNumberEnabled;
        bool isDinghiesCapacityEnabled;
        bool isDinghiesColourEnabled;
        /// <summary>
        /// True while persons on board is shown as "TBN" instead of a number.
        /// </summary>
        private bool isPersonsTBNChecked;
        /// <summary>
        /// Focus flags for the two equipment code boxes. They become true when the matching inline
        /// selector is collapsed or hidden.
        /// </summary>
        private bool isEquipTextBoxFocused_A;
        private bool isEquipTextBoxFocused_B;
        /// <summary>
        /// Backing field for IsBusy. It is written from the worker thread during validation and
        /// from the UI thread when the worker completes.
        /// </summary>
        private bool isBusy;
        private string m_LevelValue;
        /// <summary>
        /// Visibility of the two inline equipment selectors. InitializeSelectors starts A visible
        /// and B hidden.
        /// </summary>
        private Visibility equipSelectorVisibility_A;
        private Visibility equipSelectorVisibility_B;
        /// <summary>
        /// Last lists built by the airport getters. Each getter replaces its collection with a new
        /// one on every read instead of editing the previous one in place.
        /// </summary>
        private ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> m_alt1Airports = new ObservableCollection<NewAirportDisplayItem>();
        private ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> m_adepairports = new ObservableCollection<NewAirportDisplayItem>();
        private ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> m_destairports = new ObservableCollection<NewAirportDisplayItem>();
        private ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> m_alt2airports = new ObservableCollection<NewAirportDisplayItem>();
        /// <summary>
        /// Selector items for 10A and 10B. OpenEquipmentsSelectorA and OpenEquipmentsSelectorB
        /// replace them, and OtherInfoToEquipmentsA flips IsSelected on 10A items before
        /// regenerating the code from them.
        /// </summary>
        ObservableCollection<SelnoTix.UIUtilities.ASEquipmentsSelector.ASEquipSelectorItem> m_Equipments_A = new ObservableCollection<SelnoTix.UIUtilities.ASEquipmentsSelector.ASEquipSelectorItem>();
        ObservableCollection<SelnoTix.UIUtilities.ASEquipmentsSelector.ASEquipSelectorItem> m_Equipments_B = new ObservableCollection<SelnoTix.UIUtilities.ASEquipmentsSelector.ASEquipSelectorItem>();
        /// <summary>
        /// Logger for this class, used when validation throws on the worker thread.
        /// </summary>
        private readonly ASLog m_Log = ASLogManager.Instance.GetLogger(typeof(MainICAOLiteViewModel));
        /// <summary>
        /// Combo sources, each filled once from all values of its enum in InitializeICAOProperties
        /// and exposed through getters only.
        /// </summary>
        ObservableCollection<FlightRule> flightRulesCol = null;
        ObservableCollection<WakeTurbulenceCategory> wakeTurbCol = null;
        ObservableCollection<CruisingLevelUnit> levelUnits = null;
        ObservableCollection<CruisingSpeedUnit> speedUnits = null;
        ObservableCollection<TypeOfFlight> typeOfFlightCol = null;
        /// <summary>
        /// Ribbon page groups exposed through RibbonItems. OnClose sets this to null before closing
        /// the base class.
        /// </summary>
        ObservableCollection<ASRibbonContextPageGroup> _ribbonItems;
        /// <summary>
        /// The plan being edited and its times, both reachable from m_FlightLog. Nearly every
        /// property getter dereferences these directly, so a constructor must set them before
        /// anything reads a property.
        /// </summary>
        private EDTOFlightSpecification m_FlightSpec;
        private EDTOFlightTimes m_FlightTimes;
        private EDTOFlightLog m_FlightLog;
        /// <summary>
        /// Display items for the four chosen airports. The setters store items rebuilt from the
        /// chosen airport, not the instance handed in by the combo.
        /// </summary>
        private NewAirportDisplayItem m_SelectedDepAirport;
        private NewAirportDisplayItem m_SelectedDestAirport;
        private NewAirportDisplayItem m_SelectedAlt1Airport;
        private NewAirportDisplayItem m_SelectedAlt2Airport;
        /// <summary>
        /// Selected cruising level and speed units. The level unit also switches the VFR flag and
        /// the level box length.
        /// </summary>
        private CruisingLevelUnit m_SelectedLevelUnit;
        private CruisingSpeedUnit m_SelectedSpeedUnit;
        /// <summary>
        /// Shared user-defined "ZZZZ" airports appended to the lists. ALT1 and ALT2 both use
        /// m_otherAltnAirport, and loading a log may move the DEP and DEST ones with SetPosition.
        /// </summary>
        private EUserAirport m_otherDepAirport;
        private EUserAirport m_otherDestAirport;
        private EUserAirport m_otherAltnAirport;
        /// <summary>
        /// Child view models built on m_FlightLog. The ATC one holds the message preview that
        /// nearly every setter refreshes, so it must exist before any setter runs.
        /// </summary>
        private ATCViewModel m_ATCViewModel;
        private DispatchViewModel m_DispatchViewModel;
        private SelnoTix.FlightPlanningViewBaseClasses.BannerViewModel m_BannerViewModel;
        /// <summary>
        /// Icons for the validation result box: the big ones go into the content and the small ones
        /// become the window icon. The small ones are Image controls created in InitializeImages.
        /// </summary>
        private BitmapImage m_bigValidationFailureIcon;
        private BitmapImage m_bigValidationSuccessIcon;
        private System.Windows.Controls.Image m_smallValidationFailureIcon;
        private System.Windows.Controls.Image m_smallValidationSuccessIcon;
        private ASRibbonContextPageGroup m_RouteRibbonGroup;
        /// <summary>
        /// Runs flight validation off the UI thread. DoWork and RunWorkerCompleted are attached in
        /// InitializeBackgroundWorker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_BackgroundWorker;
        /// <summary>
        /// Created on the first read of AirportManagerInstance with the departure date and user
        /// current at that moment, then kept.
        /// </summary>
        private AirportManager m_AirportManagerInstance;
        /// <summary>
        /// Backing fields for the two ribbon options. Both start false, so EnforceOtherInfoChanges
        /// returns at once until Automatic Changes is turned on.
        /// </summary>
        private bool _isAutoValNotificationsChecked;
        private bool _isAutoValidationChecked;
        private IEnumerable<IAirport> m_UserAirports;
        private AirportWeatherManager m_AirportWeatherManagerInstance;
        /// <summary>
        /// User-defined airport names typed at the prompt. Keys are "DEP", "DEST", "ALTN" or
        /// "ALTN2" and values are stored upper-cased. Item 18 entries for these fields are added
        /// from here and taken back by RemoveOtherAirport.
        /// </summary>
        private Dictionary<string, string> _otherAirports;
        private RelayCommand<string> launchAirportInfoCommand;
        private RelayCommand m_PDFCommand;
        private RelayCommand m_ShowRouteCommand;
        private RelayCommand m_OpenEquipSelector_A_Command;
        private RelayCommand<string> m_selectEquipment_Command;
        private RelayCommand m_OpenEquipSelector_B_Command;
        private RelayCommand m_OpenOtherInfoSelectorCommand;
        private RelayCommand m_EditOtherInfoManuallyCommand;
        private RelayCommand<string> m_AcceptOtherInfo_Command;
        private RelayCommand m_CancelOtherInfo_Command;
        /// <summary>
        /// Copy and validate commands. Their CanExecute delegates are re-queried on every property
        /// change of this view model through MainICAOLiteViewModel_PropertyChanged.
        /// </summary>
        private RelayCommand m_CopyShortATCCommand;
        private RelayCommand m_ValidateFlightCommand;

        /// <summary>
        /// New empty plan. Order matters: selectors create the "ZZZZ" airports, and the flight log
        /// must exist before the child view models, commands and ribbon that read it. The DOF step
        /// needs m_FlightSpec and m_ATCViewModel.
        /// </summary>
        public MainICAOLiteViewModel(IUserDependentModule module)
            : base(module)
        {
            // The dictionary must exist before any airport setter or prompt callback reads it.
            InitializeOtherInfoAirports();
            // Sets the combo sources and the empty search strings first, because the airport list
            // getters pass those strings on to the manager.
            InitializeICAOProperties();
            // Creates the three "ZZZZ" airports and the equipment selector lists. Loading a log
            // reuses those airports, so this comes before the flight log.
            InitializeSelectors();
            // Builds the blank plan. Every property getter dereferences m_FlightSpec, so no later
            // step can run before this one.
            InitializeFlightLog();
            // The child view models receive m_FlightLog, so it must already exist. The ATC view
            // model must exist before any setter that refreshes the preview.
            InitializeViewModels();
            // Commands come before the ribbon, whose buttons take m_CopyShortATCCommand,
            // m_ValidateFlightCommand and the dispatch view model's send command.
            InitializeCommands();
            InitializeRibbon();
            // The worker must exist before the validate command can run.
            InitializeBackgroundWorker();

            // Loads the four validation icons used later by the worker's message boxes.
            InitializeImages();
            InitializeDateOfFlight();

            // Attached last because the handler dereferences m_DispatchViewModel and both
            // commands. Earlier steps raise property changes, and with a loaded log
            // InitializeFlightLog raises dozens of them before the child view models exist.
            this.PropertyChanged += MainICAOLiteViewModel_PropertyChanged;
        }

        /// <summary>
        /// Opens an existing log. No DOF is forced, and the ATC view model is given the loaded
        /// route after creation.
        /// </summary>
        public MainICAOLiteViewModel(IUserDependentModule module, EDTOFlightLog dtoFlightLog)
            : base(module)
        {
            // Same order as the blank-plan constructor, with the log adopted in place of building
            // defaults.
            InitializeOtherInfoAirports();
            InitializeICAOProperties();
            InitializeSelectors();
            // Needs the "ZZZZ" airports from InitializeSelectors when the log's departure or
            // destination is "ZZZZ".
            InitializeFlightLog(dtoFlightLog);
            InitializeViewModels();
            InitializeCommands();
            InitializeRibbon();
            InitializeBackgroundWorker();

            InitializeImages();
            // Hands the loaded route to the ATC view model. Route reads the spec's route object
            // when present and otherwise m_Route, which is still null at this point.
            m_ATCViewModel.ATCRoute = Route;

            // Attached last for the same reason as in the first constructor.
            this.PropertyChanged += MainICAOLiteViewModel_PropertyChanged;
        }

        /// <summary>
        /// As above, and it also hands the AFTN addresses to dispatch. A collection that is not an
        /// AFTNAddressesCollection becomes null.
        /// </summary>
        public MainICAOLiteViewModel(IUserDependentModule module, EDTOFlightLog dtoFlightLog, IAFTNAddressesCollection aftnAddresses)
            : base(module)
        {
            InitializeOtherInfoAirports();
            InitializeICAOProperties();
            InitializeSelectors();
            InitializeFlightLog(dtoFlightLog);
            InitializeViewModels();
            InitializeCommands();
            InitializeRibbon();
            InitializeBackgroundWorker();

            InitializeImages();
            m_DispatchViewModel.AFTNAddresses = aftnAddresses as AFTNAddressesCollection;
            m_ATCViewModel.ATCRoute = Route;
            this.PropertyChanged += MainICAOLiteViewModel_PropertyChanged;
        }

        /// <summary>
        /// Makes Other Info carry a "DOF" entry equal to the departure date as yyMMdd, for example
        /// 24 March 2025 gives "250324". It adds the entry when absent and overwrites it otherwise.
        /// It is called only for a new plan. A loaded log keeps its own DOF.
        /// </summary>
        private void InitializeDateOfFlight()
        {
            // SingleOrDefault throws if the list holds two "DOF" entries.
            var dofItem = m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.SingleOrDefault(e => e.Key == "DOF");
            // No DOF entry yet, which is the case for a blank plan. One is created from the
            // departure date, which InitializeFlightLog set to today at midnight.
            if (dofItem == null)
            {
                dofItem = new EDTOATCOtherItemField
                {
                    Key = "DOF",
                    Text = DepartureDate.ToString("yyMMdd"),
                    Source = Item18Sources.Unspecified
                };
                // Added straight to the stored list. The rebuild below then passes it through the
                // Item 18 container.
                m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.Add(dofItem);
            }
            else
            {
                // An existing entry gets the same yyMMdd text written in place.
                dofItem.Text = DepartureDate.ToString("yyMMdd");
            }
            // Re-normalises the list and refreshes the preview. At construction
            // IsAutoValidationChecked is still false, so EnforceOtherInfoChanges returns at once
            // and the DOF does not feed back into the date.
            UpdateOtherInfoCodeFromFlightSpec();
        }

        /// <summary>
        /// Starts with no user-defined airport names. The loading constructors do not add names
        /// from the log.
        /// </summary>
        private void InitializeOtherInfoAirports()
        {
            _otherAirports = new Dictionary<string, string>();
        }

        /// <summary>
        /// Any property change can affect whether filing, copying or validation is allowed, so all
        /// three commands re-query CanExecute on every change.
        /// </summary>
        private void MainICAOLiteViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The send command belongs to the dispatch view model, which works on the same log.
            m_DispatchViewModel.SendToTelrerexCommand.RaiseCanExecuteChanged();
            m_CopyShortATCCommand.RaiseCanExecuteChanged();
            m_ValidateFlightCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Round-trips the stored Other Info entries through an Item 18 container and back. The
        /// list is rewritten in the converter's form, and OtherInfoCode and the preview are
        /// refreshed.
        /// </summary>
        private void UpdateOtherInfoCodeFromFlightSpec()
        {
            var item18Container = CreateItem18Container();
            // false keeps the user-defined airport rules in EnforceOtherInfoChanges from re-firing
            // while the list is only being re-normalised.
            SetOtherInfoCode(item18Container, false);
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, here the UI thread running
        /// the validate command. DoWork has already cleared IsBusy, so this sets it to false again.
        /// </summary>
        private void m_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBusy = false;
        }

        /// <summary>
        /// Runs on the worker thread. It validates a fresh flight log built from the current spec
        /// and times, then shows the result on the UI dispatcher, because message boxes must be
        /// created on the UI thread. Any exception is logged and reported with the generic failure
        /// text set above.
        /// </summary>
        private void m_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set from the worker thread. The IsBusy setter marshals its notification to the UI
            // dispatcher.
            IsBusy = true;
            // Chooses the icon pair for the result box. It stays false when validation throws or
            // reports an invalid plan.
            bool isValid = false;
            // Defaults are the shown values if validation throws before the result is read.
            string msg = "Unable to validate the flight plan due to some unknown errors.";
            string header = "Failed to Validate Flight";

            try
            {
                // Validation works on a separate log from TempHelper, so m_FlightLog itself is not
                // handed to the validator.
                var tempFlightLog = TempHelper.CreateEDTOFlightLog(m_FlightSpec, m_FlightTimes);
                // A blocking call on the worker thread. The result carries IsNMValid and, when
                // that is false, the error text NMValidationError.
                var valResult = MNMDTOFlightValidationManager
                    .Instance
                    .ValidateFlight(tempFlightLog);
                isValid = valResult.IsNMValid;
                if (valResult.IsNMValid)
                {
                    msg = "This flight has been successfully validated.";
                    header = "Valid Flight";
                }
                else
                {
                    // The validator's own error text becomes the message body unchanged.
                    msg = valResult.NMValidationError;
                    header = "Invalid Flight";
                }
            }
            catch (System.Exception ex)
            {
                // Logged as critical. The user then sees the default failure header and message
                // set before the try.
                m_Log.CriticalError("Exception occurred when validating flight plan in ICAO FPL.", ex);
            }

            // Cleared before the dialog is queued, so the busy state ends while the message box is
            // still open.
            IsBusy = false;
            if (isValid)
            {
                // BeginInvoke queues the dialog and returns, so DoWork ends without waiting for
                // the user to close it.
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    var msgBox = new ASMessageBox()
                    {
                        ContentIcon = m_bigValidationSuccessIcon,
                        Icon = m_smallValidationSuccessIcon,
                        Header = header,
                        Message = msg,
                    };
                    msgBox.ShowDialog();
                }));
            }
            else
            {
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    // The same box with the failure icons. msg and header hold either the
                    // validator's error or the defaults left by an exception.
                    var msgBox = new ASMessageBox()
                    {
                        ContentIcon = m_bigValidationFailureIcon,
                        Icon = m_smallValidationFailureIcon,
                        Header = header,
                        Message = msg,
                    };
                    msgBox.ShowDialog();
                }));
            }
        }

        public override void OnClose()
        {
            // Cleared before the base close. The setter raises RibbonItems, so bound views drop
            // the groups.
            RibbonItems = null;
            base.OnClose();
            // Child view models are closed after this one. The null-conditional skips any that was
            // never created.
            new List<ASViewModelBase>
            {
                m_BannerViewModel,
                m_ATCViewModel,
                m_DispatchViewModel
            }.ForEach(m => m?.OnClose());
        }

        /// <summary>
        /// The setter may run on the worker thread. The change notification is marshalled to the UI
        /// dispatcher so bindings update safely.
        /// </summary>
        public bool IsBusy
        {
            get { return this.isBusy; }
            set
            {
                // The field is written on the caller's thread at once, so a read straight after
                // the set sees the new value before the queued notification runs.
                this.isBusy = value;
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    RaisePropertyChanged(() => IsBusy);
                }));
            }
        }

        public string Title
        {
            get { return Strings.MainICAOFPLView_Title; }
        }

        public IPreviewItem PreviewItem
        {
            get { return m_ATCViewModel.PreviewItem; }
        }

        /// <summary>
        /// Reads the route from the flight spec when one exists and falls back to the local copy
        /// otherwise. Setting it creates the route object on demand and pushes the value to the ATC
        /// preview.
        /// </summary>
        public string Route
        {
            get
            {
                if (m_FlightSpec.FlightRoute != null)
                    return m_FlightSpec.FlightRoute.ATCRoute;
                return this.m_Route;
            }
            set
            {
                this.m_Route = value;
                // Created on demand. CanCopyShortATC and CanValidateFlight require a non-null
                // route object, so neither command can be enabled until a route has been set once,
                // unless a loaded log already brought one.
                if (m_FlightSpec.FlightRoute == null)
                    m_FlightSpec.FlightRoute = new EDTORoute();
                m_FlightSpec.FlightRoute.ATCRoute = value;
                // The ATC view model keeps its own route value, so the new text is pushed to it
                // before the preview is rebuilt.
                m_ATCViewModel.ATCRoute = value;
                m_ATCViewModel.RefreshPreview();
                // invoke the raise property changed
                RaisePropertyChanged(() => Route);
            }
        }

        public string MessageType
        {
            get { return this.messageType; }
        }

        /// <summary>
        /// Shows the callsign when set and otherwise the flight number. Setting it writes the same
        /// value to flight number, tail number and callsign.
        /// </summary>
        public string AircraftID
        {
            get
            {
                if (string.IsNullOrWhiteSpace(m_FlightSpec.ATCCallsign))
                    return m_FlightSpec.FLTNumber;
                else
                    return m_FlightSpec.ATCCallsign;
            }
            set
            {
                // All three spec fields receive the same text. Because the callsign is set too,
                // the getter returns the value just typed. CanCopyShortATC and CanValidateFlight
                // test only the callsign of the three.
                m_FlightSpec.FLTNumber = value;
                m_FlightSpec.Aircraft.AircraftTailNumber = value;
                m_FlightSpec.ATCCallsign = value;
                RaisePropertyChanged(() => AircraftID);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public ObservableCollection<FlightRule> FlightRules
        {
            get { return this.flightRulesCol; }
        }

        public ObservableCollection<CruisingLevelUnit> LevelUnits
        {
            get { return this.levelUnits; }
        }

        public ObservableCollection<CruisingSpeedUnit> SpeedUnits
        {
            get { return this.speedUnits; }
        }

        public ObservableCollection<TypeOfFlight> TypesOfFlights
        {
            get { return this.typeOfFlightCol; }
        }

        public FlightRule SelectedFlightRule
        {
            get
            {
                return ToICAOFlightRules(m_FlightSpec.ATCData.FlightRules);
            }
            set
            {
                m_FlightSpec.ATCData.FlightRules = ToDTOFlightRules(value);
                RaisePropertyChanged(() => SelectedFlightRule);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public TypeOfFlight SelectedFlightType
        {
            get
            {
                return ToICAOTypeOfFlight(m_FlightSpec.ATCData.ATCFlightType);
            }
            set
            {
                m_FlightSpec.ATCData.ATCFlightType = ToDTOFlightType(value);
                RaisePropertyChanged(() => SelectedFlightType);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Reads the ATC copy but writes both the spec and the ATC copies, so the two stay equal
        /// only when changed through here.
        /// </summary>
        public int NumOfFlights
        {
            get { return m_FlightSpec.ATCData.NumberOfAircrafts; }
            set
            {
                // Example: setting 2 writes 2 to both NumberOfAircrafts fields, and the getter
                // returns the ATC one.
                m_FlightSpec.NumberOfAircrafts = value;
                m_FlightSpec.ATCData.NumberOfAircrafts = value;
                RaisePropertyChanged(() => NumOfFlights);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public string AircraftType
        {
            get { return m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.AircraftICAOId; }
            set
            {
                // The ICAO id, the type name and the aircraft name all receive the typed value.
                // CanCopyShortATC and CanValidateFlight test AircraftICAOId, so an empty type
                // keeps both commands disabled.
                m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.AircraftICAOId = value;
                m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.AircraftTypeName = value;
                m_FlightSpec.Aircraft.AircraftName = value;
                RaisePropertyChanged(() => AircraftType);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public ObservableCollection<WakeTurbulenceCategory> WakeTurbCats
        {
            get { return this.wakeTurbCol; }
        }

        public WakeTurbulenceCategory SelectedWakeTurb
        {
            get
            {
                return ToICAOWakeTurbulenceCategory(m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.WakeTurbulenceCategory);
            }
            set
            {
                // Converts through ToDTOAircraftWakeTurbulenceCategory. H, L and M round-trip
                // unchanged, while any other enum value is stored as Super and reads back as M.
                m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.WakeTurbulenceCategory = ToDTOAircraftWakeTurbulenceCategory(value);
                RaisePropertyChanged(() => SelectedWakeTurb);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Hiding the selector gives focus back to the code text box, and showing it takes focus
        /// away.
        /// </summary>
        public Visibility EquipSelectorVisibility_A
        {
            get
            {
                return equipSelectorVisibility_A;
            }
            set
            {
                equipSelectorVisibility_A = value;
                RaisePropertyChanged(() => EquipSelectorVisibility_A);
                // Collapsed and Hidden both count as hidden and set the focus flag. Visible clears
                // it.
                this.IsEquipSelectorFocused_A =
                    (value == Visibility.Collapsed) || (value == Visibility.Hidden);
            }
        }

        public bool IsEquipSelectorFocused_A
        {
            get { return this.isEquipTextBoxFocused_A; }
            set
            {
                isEquipTextBoxFocused_A = value;
                RaisePropertyChanged(() => IsEquipSelectorFocused_A);
            }
        }

        public Visibility EquipSelectorVisibility_B
        {
            get
            {
                return equipSelectorVisibility_B;
            }
            set
            {
                equipSelectorVisibility_B = value;
                RaisePropertyChanged(() => EquipSelectorVisibility_B);
                // Same focus rule as for the 10A selector.
                this.IsEquipSelectorFocused_B =
                    (value == Visibility.Collapsed) || (value == Visibility.Hidden);
            }
        }

        public bool IsEquipSelectorFocused_B
        {
            get
            {
                return isEquipTextBoxFocused_B;
            }
            set
            {
                isEquipTextBoxFocused_B = value;
                RaisePropertyChanged(() => IsEquipSelectorFocused_B);
            }
        }


        public ObservableCollection<ASEquipSelectorItem> Equipments_A
        {
            get { return m_Equipments_A; }
            set
            {
                // Replacing the collection notifies the view. The selector methods assign the
                // collection returned by the selector window back through here.
                m_Equipments_A = value;
                RaisePropertyChanged(() => Equipments_A);
            }
        }

        public ObservableCollection<ASEquipSelectorItem> Equipments_B
        {
            get { return m_Equipments_B; }
            set
            {
                m_Equipments_B = value;
                RaisePropertyChanged(() => Equipments_B);
            }
        }

        public string Equipments_A_Code
        {
            get
            {
                return m_Equipments_A_Code;
            }
            set
            {
                m_Equipments_A_Code = value;
                RaisePropertyChanged(() => Equipments_A_Code);
                // The typed code is parsed into the spec's radio/nav equipment. The stored string
                // is kept as typed, not regenerated from the spec.
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.SelectEquipments(value);

                m_ATCViewModel.RefreshPreview();
            }
        }

        public string Equipments_B_Code
        {
            get
            {
                return m_Equipments_B_Code;
            }
            set
            {
                m_Equipments_B_Code = value;
                RaisePropertyChanged(() => Equipments_B_Code);
                // Same pattern for 10B: the string is kept as given and parsed into the
                // surveillance equipment.
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.SelectEquipments(value);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public DispatchViewModel DispatchViewModel
        {
            get { return m_DispatchViewModel; }
        }

        public string OtherInfoCode
        {
            get
            {
                // A null-conditional chain: before the spec or its ATC data exists, the box shows
                // an empty string instead of throwing.
                if (m_FlightSpec?.ATCData?.ATCOtherItemFieldList != null)
                    return m_FlightSpec.ATCData.ATCOtherItemFieldList.ToString();
                return "";
            }
            // Other Info is changed only through SetOtherInfoCode. Writes from the binding are
            // ignored.
            set
            {
                // no->op as change is triggered by the flight spec rather than
                // changes to the control
            }
        }

        /// <summary>
        /// Stores a parsed Item 18 container as the flight's Other Info list. When the container
        /// reports no Other Information selected, it replaces the list with an empty one. Otherwise
        /// the auto-changes run first, since they may change departure date, airports, aircraft
        /// type and equipment, and then the container is converted.
        /// </summary>
        private void SetOtherInfoCode(Item18Container item18Container, bool enableAutoZZZZAirports)
        {
            if (item18Container.NoOtherInformationSelected)
            {
                // An empty list, not null: other code reads ATCOtherItemFields without a null
                // check.
                m_FlightSpec.ATCData.ATCOtherItemFieldList = new EDTOATCOtherItemFieldList();
            }
            else
            {
                // Each caller in this class passes false, so on these paths the DEP, DEST and ALTN
                // rules in EnforceOtherInfoChanges are skipped. PBN, NAV, DOF and TYP still apply
                // when Automatic Changes is on.
                EnforceOtherInfoChanges(item18Container, enableAutoZZZZAirports);

                // The stored list object is replaced by the converter's output, so entries take
                // the form the converter produces rather than their original text.
                m_FlightSpec.ATCData.ATCOtherItemFieldList = ATCItem18Converter.ConvertToATCOtherItemFields(item18Container);

            }
            RaisePropertyChanged(() => OtherInfoCode);

            // refresh the ATC message preview
            m_ATCViewModel.RefreshPreview();
        }

        // lazy avoid to fetch airports until the combo displays in the view
        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyDepAirports
        {
            get
            {
                // Each read returns a new Lazy. Raising LazyDepAirports hands the combo a fresh
                // one, whose Value rebuilds the list from the current search text.
                return new Lazy<ObservableCollection<NewAirportDisplayItem>>(
                    () => DepartureAirports);
            }
        }

        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyDestAirports
        {
            get
            {
                // Same pattern for the destination. Its list also carries distances from the
                // chosen departure.
                return new Lazy<ObservableCollection<NewAirportDisplayItem>>(() =>
                    DestinationAirports);
            }
        }

        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyALT1Airports
        {
            get
            {
                return new Lazy<ObservableCollection<NewAirportDisplayItem>>(() =>
                    ALT1Airports);
            }
        }

        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyALT2Airports
        {
            get
            {
                return new Lazy<ObservableCollection<NewAirportDisplayItem>>(() =>
                    ALT2Airports);
            }
        }

        /// <summary>
        /// Rebuilds the list on every read: it searches, sorts by match to the search text, filters
        /// by runway length, and appends the "ZZZZ" user-defined entry last so it is always
        /// offered.
        /// </summary>
        public ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> DepartureAirports
        {
            get
            {
                // The manager returns a dictionary of airports, and only its EAirport values go on
                // to sorting.
                var airportsDictionary = GetAirports(DepAirportSearchString,
                    ShouldIncludeVFRAirportsInDepAirportList);
                // The manager orders the airports against the search text.
                var airports = AirportManagerInstance.SortAirports(DepAirportSearchString,
                   airportsDictionary.Values.OfType<EAirport>().ToList());
                // The minimum runway length comes from a static helper called with null. Every
                // list getter and SingleAirportToDisplayItem obtain it the same way.
                ASLength minReqRwyLength =
                        SelnoTix.FlightPlanning.ViewModel.FlightViewModel.GetMinimumRunwayLength(null);

                // No priority list and no reference point, so departure items get no distance
                // delegate.
                m_adepairports = ConvertAirportListToAirportDisplayItems(
                    AssociatedUser,
                    airports,
                    null,
                    null,
                    minReqRwyLength);

                // Appended as a bare display item, not through
                // ConvertAirportListToAirportDisplayItems, so the runway filter cannot drop it and
                // no weather is fetched for it.
                m_adepairports.Add(new NewAirportDisplayItem() { Airport = m_otherDepAirport });
                return m_adepairports;
            }
        }

        public ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> DestinationAirports
        {
            get
            {
                var airportsDictionary = GetAirports(DestAirportSearchString,
                    ShouldIncludeVFRAirportsInDestAirportList);
                var airports = AirportManagerInstance.SortAirports(DestAirportSearchString,
                   airportsDictionary.Values.OfType<EAirport>().ToList());
                ASLength minReqRwyLength =
                        SelnoTix.FlightPlanning.ViewModel.FlightViewModel.GetMinimumRunwayLength(null);

                // With a departure chosen, distances in the list are measured from it.
                if (SelectedDepAirport != null)
                {
                    // The selected item is cast to AirportValidator to reach its airport, as the
                    // airport setters do. Its position becomes the reference for distances.
                    var depairport = ((AirportValidator)SelectedDepAirport).Airport;
                    m_destairports = ConvertAirportListToAirportDisplayItems(
                        AssociatedUser,
                        airports,
                        null,
                        depairport.Position,
                        minReqRwyLength);
                }
                else
                {
                    m_destairports = ConvertAirportListToAirportDisplayItems(
                        AssociatedUser,
                        airports,
                        null,
                        null,
                        minReqRwyLength);
                }
                // The "ZZZZ" destination is appended last, outside the runway filter.
                m_destairports.Add(new NewAirportDisplayItem() { Airport = m_otherDestAirport });
                return m_destairports;
            }
        }

        /// <summary>
        /// Alternates are searched around the destination, excluding the destination itself, and
        /// sorted by distance from it. With no destination the plain search is used.
        /// </summary>
        public ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> ALT1Airports
        {
            get
            {
                EAirport refAirport = null;
                // The destination's airport, cast to EAirport, becomes the reference for
                // searching, sorting and distances.
                if (SelectedDestAirport != null)
                    refAirport = (EAirport)(((AirportValidator)SelectedDestAirport).Airport);
                // With a destination, the search leaves the destination itself out. Without one,
                // it is the plain search.
                var airportsDictionary = GetALT1Airports(ALT1AirportSearchString, refAirport,
                    ShouldIncludeVFRAirportsInALT1AirportList);
                // Null disables the distance filter in SortRefAirports.
                ASLength minDistance = null;
                var airports = SortRefAirports(ALT1AirportSearchString, airportsDictionary.Values,
                    refAirport, minDistance);
                ASLength minReqRwyLength =
                        SelnoTix.FlightPlanning.ViewModel.FlightViewModel.GetMinimumRunwayLength(null);

                // Distance delegates use the destination's position only when a destination is
                // chosen.
                m_alt1Airports = ConvertAirportListToAirportDisplayItems(
                    AssociatedUser,
                    airports,
                    null,
                    SelectedDestAirport != null ? refAirport?.Position : null,
                    minReqRwyLength);

                // The shared "ZZZZ" alternate, which ALT2 appends as well.
                m_alt1Airports.Add(new NewAirportDisplayItem() { Airport = m_otherAltnAirport });
                return m_alt1Airports;
            }
        }

        private IDictionary<string, IAirport> GetALT1Airports(string searchCriteria, EAirport refAirport,
            bool shouldResultIncludeVFRAirports)
        {
            // No reference means no destination, so there is nothing to exclude and the plain
            // search is used.
            if (refAirport == null)
                return GetAirports(searchCriteria, shouldResultIncludeVFRAirports);
            return GetAlternateAirports(searchCriteria, refAirport, shouldResultIncludeVFRAirports);
        }

        private IDictionary<string, IAirport> GetALT2Airports(string searchCriteria, EAirport refAirport,
            bool shouldResultIncludeVFRAirports)
        {
            if (refAirport == null)
                return GetAirports(searchCriteria, shouldResultIncludeVFRAirports);
            return GetAlternateAirports(searchCriteria, refAirport, shouldResultIncludeVFRAirports);
        }

        private IDictionary<string, IAirport> GetAirports(string searchCriteria, bool shouldIncludeVFRAirports)
        {
            // Goes through the lazily created manager, which is tied to the departure date and
            // user at its first use.
            return AirportManagerInstance.GetAirports(searchCriteria, shouldIncludeVFRAirports);
        }

        public AirportManager AirportManagerInstance
        {
            get
            {
                // Created on first use only. Later changes to DepartureDate or to the user do not
                // replace it.
                if (m_AirportManagerInstance == null)
                    m_AirportManagerInstance = AirportManager.GetInstance(this.DepartureDate, this.User);
                return m_AirportManagerInstance;
            }
        }

        /// <summary>
        /// Returns the normal search result without the reference airport. It throws on a null
        /// search string or reference.
        /// </summary>
        private IDictionary<string, IAirport> GetAlternateAirports(string searchCriteria, EAirport refAirport,
            bool shouldResultIncludeVFRAirports)
        {
            // The exception carries no parameter name. The search strings start as empty strings,
            // so only a null reference is expected here.
            if (searchCriteria == null || refAirport == null)
                throw new ArgumentNullException();

            IDictionary<string, IAirport> result = GetAirports(searchCriteria, shouldResultIncludeVFRAirports);
            // Removal is by identifier key. The manager's dictionary is assumed to be keyed that
            // way.
            result.Remove(refAirport.Identifier);

            return result;
        }


        public ASInterfaces.UserInterfaces.IUser User
        {
            get
            {
                // Falls back to the application's default user when none is associated.
                // InitializeFlightLog relies on this for the user and account fields.
                return AssociatedUser ?? global::ASConfiguration.EApplication.DefaultUserInstance.User;
            }
        }

        public ObservableCollection<SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem> ALT2Airports
        {
            get
            {
                // ALT2 uses the destination, not ALT1, as its reference, so both alternate lists
                // are ordered around the same airport.
                EAirport destAirport = SelectedDestAirport != null ?
                    (EAirport)(((AirportValidator)SelectedDestAirport).Airport) : null;
                var alt1Airport = SelectedALT1Airport != null ?
                    (EAirport)(((AirportValidator)SelectedALT1Airport).Airport) : null;
                var airportsDictionary = GetALT2Airports(ALT2AirportSearchString, destAirport,
                    ShouldIncludeVFRAirportsInALT2AirportList);
                ASLength minDistance = null;
                var airports = SortRefAirports(ALT2AirportSearchString, airportsDictionary.Values, destAirport,
                    minDistance);
                ASLength minReqRwyLength =
                        SelnoTix.FlightPlanning.ViewModel.FlightViewModel.GetMinimumRunwayLength(null);
                m_alt2airports = ConvertAirportListToAirportDisplayItems(
                    AssociatedUser,
                    airports,
                    null,
                    SelectedDestAirport != null ? destAirport?.Position : null,
                    minReqRwyLength);

                // The same shared "ZZZZ" instance as ALT1, appended outside the runway filter.
                m_alt2airports.Add(new NewAirportDisplayItem() { Airport = m_otherAltnAirport });

                return m_alt2airports;
            }
        }

        /// <summary>
        /// With a positioned reference airport, sorts nearest first, then by search-text match
        /// weight, then by identifier. Otherwise it sorts by identifier only. A null search string
        /// is treated as "".
        /// </summary>
        private IEnumerable<EAirport> SortRefAirports(string searchString, IEnumerable<IAirport> airports,
                                    IAirport referenceAirport, ASLength maxDistance)
        {
            // Null becomes empty, so the match weight receives a string.
            if (string.IsNullOrEmpty(searchString))
                searchString = "";

            // Example: with airports 40 NM and 12 NM from the reference, the 12 NM one comes
            // first. Equal distances fall back to match weight, then to identifier.
            if (referenceAirport != null && referenceAirport.Position != null)
            {
                // Great-circle flag true here. The display distance below passes false.
                var sortedAirports = airports.OfType<EAirport>()
                                            .OrderBy(airport => airport.Position.CalcDistanceTo(referenceAirport.Position,true))
                                            .ThenBy(airport => airport.SearchStringMatchWeight(searchString))
                                            .ThenBy(airport => airport.Identifier);

                if (maxDistance != null && maxDistance.In<NauticalMile>() > 0)
                {
                    var greaterThanMinimumAirports = sortedAirports.Where(airport =>
                        airport.Position.CalcDistanceTo(referenceAirport.Position,true)
                            >= maxDistance.In<NauticalMile>()
                    );

                    var airportsToRemove = sortedAirports.Except(greaterThanMinimumAirports);
                }

                // The result is a deferred LINQ query. Distances and weights are computed when
                // ConvertAirportListToAirportDisplayItems enumerates it.
                return sortedAirports;
            }
            else
                return airports.OrderBy(airport => airport.Identifier).Select(airport => airport as EAirport);
        }

        /// <summary>
        /// Builds display items for airports, dropping any below the minimum runway length unless
        /// the user configuration keeps them visible. Distance, longest runway and NOTAM are
        /// supplied as delegates so they are computed only when shown. Weather is fetched now, once
        /// per airport.
        /// </summary>
        private ObservableCollection<NewAirportDisplayItem> ConvertAirportListToAirportDisplayItems(
            ASInterfaces.UserInterfaces.IUser user,
            IEnumerable<IAirport> airports,
            IEnumerable<IAirport> priorityList,
            ICoordinate referencePoint,
            ASLength minimumRunwayLength)
        {
            // A new collection for each call. The callers store it in their list fields.
            ObservableCollection<NewAirportDisplayItem> collection = new ObservableCollection<NewAirportDisplayItem>();

            // The configuration is read once per call for the given user.
            var shouldIncludeNonSelectables = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(user)
                .Features.AirportBelowMinReqRwyLengthVisibleBool;

            // OfType skips nulls and any airport that is not an EAirport.
            foreach (var airport in airports.OfType<EAirport>())
            {
                // A separate local is captured for the distance and NOTAM delegates, so each item
                // keeps its own airport.
                var nonReassignAirport = airport;
                var displayItem = new NewAirportDisplayItem()
                {
                    Airport = airport,
                };
                // Computes selectability against the minimum runway length. Only OK passes, unless
                // the configuration keeps short-runway airports visible.
                displayItem.SetSelectabilityStatus(minimumRunwayLength);
                // Non-short-circuit OR, but both sides are plain bools so the result equals ||.
                if (displayItem.SelectabilityStatus == AirportSelectabilityStatus.OK
                    | shouldIncludeNonSelectables)
                {
                    // Every caller here passes null, so IsPriority keeps its default.
                    if (priorityList != null && priorityList.Contains(airport))
                        displayItem.IsPriority = true;
                    // Distance uses the non-great-circle calculation (false), unlike the
                    // great-circle sort in SortRefAirports. It is set only when a reference point
                    // exists.
                    if (referencePoint != null)
                        displayItem.setDistanceCalculationDelegate(
                            () => ASLength.Create<NauticalMile>(nonReassignAirport.Position.CalcDistanceTo(referencePoint, false)));

                    displayItem.setLongestRunwayLengthDelegate(() =>
                        airport.LongestRunwayLength());

                    // Weather is looked up synchronously for each kept airport while the list is
                    // built, so a list of many airports makes one weather lookup per airport on
                    // every read.
                    displayItem.WeatherData = AirportWeatherManagerInstance.GetWXForAirportICAO(airport.Identifier);

                    // The NOTAM lookup is deferred until the item asks for it and uses the user
                    // passed into this method.
                    displayItem.setNotamDelegate(() =>
                        AirportWeatherManagerInstance.GetNotamForAirport(user, nonReassignAirport.Identifier));

                    collection.Add(displayItem);
                }
            }
            return collection;
        }

        /// <summary>
        /// The list property is raised only on a real change, to avoid reloading the airport list
        /// for identical text.
        /// </summary>
        public string DepAirportSearchString
        {
            get
            {
                return m_DepAirportSearchString;
            }
            set
            {
                if (value != m_DepAirportSearchString)
                {
                    m_DepAirportSearchString = value;
                    RaisePropertyChanged(() => DepAirportSearchString);
                    RaisePropertyChanged(() => LazyDepAirports);
                }
            }
        }

        public string DestAirportSearchString
        {
            get
            {
                return m_DestAirportSearchString;
            }
            set
            {
                if (value != m_DestAirportSearchString)
                {
                    m_DestAirportSearchString = value;
                    RaisePropertyChanged(() => DestAirportSearchString);
                    RaisePropertyChanged(() => LazyDestAirports);
                }
            }
        }

        public string ALT1AirportSearchString
        {
            get
            {
                return m_ALT1AirportSearchString;
            }
            set
            {
                if (value != m_ALT1AirportSearchString)
                {
                    m_ALT1AirportSearchString = value;
                    RaisePropertyChanged(() => ALT1AirportSearchString);
                    RaisePropertyChanged(() => LazyALT1Airports);
                }
            }
        }

        public string ALT2AirportSearchString
        {
            get
            {
                return m_ALT2AirportSearchString;
            }
            set
            {
                if (value != m_ALT2AirportSearchString)
                {
                    m_ALT2AirportSearchString = value;
                    RaisePropertyChanged(() => ALT2AirportSearchString);
                    RaisePropertyChanged(() => LazyALT2Airports);
                }
            }
        }

        public bool ShouldIncludeVFRAirportsInALT1AirportList
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInALT1AirportList;
            }

            // Re-raises the search string as well so any binding on it refreshes together with the
            // list.
            set
            {
                m_ShouldIncludeVFRAirportsInALT1AirportList = value;
                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInALT1AirportList);
                RaisePropertyChanged(() => ALT1AirportSearchString);
                RaisePropertyChanged(() => LazyALT1Airports);
            }
        }

        public bool ShouldIncludeVFRAirportsInALT2AirportList
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInALT2AirportList;
            }

            set
            {
                m_ShouldIncludeVFRAirportsInALT2AirportList = value;
                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInALT2AirportList);
                RaisePropertyChanged(() => ALT2AirportSearchString);
                RaisePropertyChanged(() => LazyALT2Airports);
            }
        }

        public bool ShouldIncludeVFRAirportsInDepAirportList
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInDepAirportList;
            }

            set
            {
                m_ShouldIncludeVFRAirportsInDepAirportList = value;
                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInDepAirportList);
                RaisePropertyChanged(() => DepAirportSearchString);
                RaisePropertyChanged(() => LazyDepAirports);
            }
        }

        public bool ShouldIncludeVFRAirportsInDestAirportList
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInDestAirportList;
            }

            set
            {
                m_ShouldIncludeVFRAirportsInDestAirportList = value;
                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInDestAirportList);
                RaisePropertyChanged(() => DestAirportSearchString);
                RaisePropertyChanged(() => LazyDestAirports);
            }
        }

        /// <summary>
        /// A repeated value is ignored. Clearing it also clears the spec airport and any
        /// user-defined name. Choosing an airport stores its DTO form and a re-created display item
        /// (not the passed instance) and handles "ZZZZ".
        /// </summary>
        public NewAirportDisplayItem SelectedDepAirport
        {
            get { return this.m_SelectedDepAirport; }
            set
            {
                // The comparison is with the stored rebuilt item. Clearing twice returns here, and
                // so does setting back the exact item this property returns.
                if (m_SelectedDepAirport == value)
                    return;

                if (value == null)
                {
                    // With the DTO departure cleared, CanCopyShortATC and CanValidateFlight treat
                    // the departure as missing.
                    m_FlightSpec.DepartureAirport = null;
                    // Passes the previous selection, so RemoveOtherAirport drops the stored DEP
                    // name and its Item 18 text when there is one.
                    RemoveOtherAirport("DEP", m_SelectedDepAirport);
                    m_SelectedDepAirport = null;
                    // Other Info is rebuilt after the removal.
                    UpdateOtherInfoCodeFromFlightSpec();
                }
                else
                {
                    // The DTO form goes into the spec before the display item is rebuilt.
                    m_FlightSpec.DepartureAirport = ((AirportValidator)value).Airport.ToDTOAirport();
                    // A new display item is stored, so a later set with the same item from the
                    // combo is not caught by the equality check above.
                    m_SelectedDepAirport = SingleAirportToDisplayItem(AssociatedUser,
                        ((AirportValidator)value).Airport);

                    // "ZZZZ" marks a user-defined airport. Its real name must be collected and
                    // carried in Other Info under the matching key. Choosing a listed airport
                    // instead drops any name stored earlier for this field.
                    if (((AirportValidator)value).Airport.Identifier.Trim().Equals("ZZZZ", StringComparison.InvariantCultureIgnoreCase))
                        PromptForUserDefinedAirports("DEP");
                    else
                        RemoveOtherAirport("DEP", value);

                    // Runs straight after the prompt opens, before the user has answered. On a
                    // first "ZZZZ" selection there is usually nothing in _otherAirports yet, so no
                    // DEP entry is added at this point.
                    UpdateItem18DepartureAirport();
                }
                // IsDepartureSelected is raised with it, because its getter reads this selection.
                RaisePropertyChanged(() => SelectedDepAirport);
                RaisePropertyChanged(() => IsDepartureSelected);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public NewAirportDisplayItem SelectedDestAirport
        {
            get { return this.m_SelectedDestAirport; }
            set
            {
                if (m_SelectedDestAirport == value)
                    return;

                if (value == null)
                {
                    // Clearing the destination also removes the reference used by the alternate
                    // lists, which then fall back to the plain search.
                    m_FlightSpec.DestinationAirport = null;
                    RemoveOtherAirport("DEST", m_SelectedDepAirport);
                    m_SelectedDestAirport = null;
                    UpdateOtherInfoCodeFromFlightSpec();
                }
                else
                {
                    // This DTO destination is what CanCopyShortATC and CanValidateFlight check.
                    m_FlightSpec.DestinationAirport = ((AirportValidator)value).Airport.ToDTOAirport();
                    m_SelectedDestAirport = SingleAirportToDisplayItem(AssociatedUser,
                        ((AirportValidator)value).Airport);

                    // Same "ZZZZ" handling as the departure, with the key "DEST".
                    if (((AirportValidator)value).Airport.Identifier.Trim().Equals("ZZZZ", StringComparison.InvariantCultureIgnoreCase))
                        PromptForUserDefinedAirports("DEST");
                    else
                        RemoveOtherAirport("DEST", value);

                    // Adds a DEST entry only when a name is already stored and no DEST entry
                    // exists yet.
                    UpdateItem18DestinationAirport();
                }
                RaisePropertyChanged(() => SelectedDestAirport);
                RaisePropertyChanged(() => IsDestinationSelected);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public NewAirportDisplayItem SelectedALT1Airport
        {
            get { return this.m_SelectedAlt1Airport; }
            set
            {
                if (m_SelectedAlt1Airport == value)
                    return;

                if (value == null)
                {
                    m_FlightSpec.ALT1 = null;
                    RemoveOtherAirport("ALTN", m_SelectedDepAirport);
                    m_SelectedAlt1Airport = null;
                    UpdateOtherInfoCodeFromFlightSpec();
                }
                else
                {

                    m_FlightSpec.ALT1 = ((AirportValidator)value).Airport.ToDTOAirport();
                    m_SelectedAlt1Airport = SingleAirportToDisplayItem(AssociatedUser,
                        ((AirportValidator)value).Airport);

                    // "ZZZZ" prompts for a name stored under "ALTN".
                    if (((AirportValidator)value).Airport.Identifier.Trim().Equals("ZZZZ", StringComparison.InvariantCultureIgnoreCase))
                        PromptForUserDefinedAirports("ALTN");
                    else
                        RemoveOtherAirport("ALTN", value);

                    // ALT1 uses the "ALTN" key directly. ALT2 merges into it.
                    UpdateItem18AlternateAirport("ALTN");
                }

                RaisePropertyChanged(() => SelectedALT1Airport);
                RaisePropertyChanged(() => IsALT1Selected);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public NewAirportDisplayItem SelectedALT2Airport
        {
            get { return this.m_SelectedAlt2Airport; }
            set
            {
                if (m_SelectedAlt2Airport == value)
                    return;

                if (value == null)
                {
                    // Clears only ALT2. ALT1 and its part of the "ALTN" entry stay.
                    m_FlightSpec.ALT2 = null;
                    RemoveOtherAirport("ALTN", m_SelectedDepAirport, "ALTN2");
                    m_SelectedAlt2Airport = null;
                    UpdateOtherInfoCodeFromFlightSpec();
                }
                else
                {
                    m_FlightSpec.ALT2 = ((AirportValidator)value).Airport.ToDTOAirport();
                    m_SelectedAlt2Airport = SingleAirportToDisplayItem(AssociatedUser,
                        ((AirportValidator)value).Airport);

                    // Its name is stored under "ALTN2" but later merged into the single "ALTN"
                    // entry.
                    if (((AirportValidator)value).Airport.Identifier.Trim().Equals("ZZZZ",StringComparison.InvariantCultureIgnoreCase))
                        PromptForUserDefinedAirports("ALTN2");
                    else
                        RemoveOtherAirport("ALTN", value, "ALTN2");

                    // Passing true merges the name into "ALTN" instead of creating a separate
                    // "ALTN2" entry.
                    UpdateItem18AlternateAirport("ALTN2", true);
                }
                RaisePropertyChanged(() => SelectedALT2Airport);
                RaisePropertyChanged(() => IsALT2Selected);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Removes the Other Info text that was added for a user-defined airport once the field no
        /// longer points to it. The lookup key is otherAirportFieldName when given (ALT2 uses
        /// "ALTN2"), otherwise airportFieldName. The Item 18 entry is always searched under
        /// airportFieldName, because ALT1 and ALT2 share the single "ALTN" entry.
        /// </summary>
        private void RemoveOtherAirport(string airportFieldName, NewAirportDisplayItem value, string otherAirportFieldName = null)
        {
            // When ALT1 is set back to a non user-defined airport (abbreviation is not "ZZZZ"), the Other Info
            // field must be updated to reflect the new airport. AVMSG cannot parse "ALTN USRZ (ALT1)" since
            // the other airport "ALTN" is not defined.

            // When ALT2 is set back to a non user-defined or a user-defined airport, the Other Info field
            // must be updated to reflect the new airport. Previously, changing ALT2 was only reflected in
            // Other Info when "ZZZZ" was selected (prompts input dialog). Typing "ZZZZ" in the Other Info
            // field will cause the input dialog for ALT2 to appear again. However, typing an existing airport
            // abbreviation in the Other Info field will not change the ALT2 textbox in the Flightplanning view,
            // since there is no way to match the message type to the ALT2 or ALT1 field.
            string key = otherAirportFieldName ?? airportFieldName;

            string otherAirportText;

            // Nothing was stored for this field, so there is no Other Info text to take back.
            if (!_otherAirports.TryGetValue(key, out otherAirportText))
                return;

            // The new selection's identifier equals the stored text, so the Other Info entry still
            // describes it and is kept.
            if (value != null && ((AirportValidator)value).Airport.Identifier.Equals(otherAirportText))
                return;

            // SingleOrDefault throws if two entries share the key. UpdateItem18AlternateAirport
            // rebuilds "ALTN" so that only one remains.
            EDTOATCOtherItemField airportField = (m_FlightSpec
                .ATCData.ATCOtherItemFieldList.ATCOtherItemFields.SingleOrDefault(e =>
                            e.Key == airportFieldName));

            // No entry under the key means the text is already gone, for example after a manual
            // edit. Only the dictionary entry is then dropped below.
            if (airportField != null)
            {
                // The entry holds only this airport's text, so the whole entry goes.
                if (airportField.Text.Equals(otherAirportText))
                    m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.Remove(airportField);
                else if (airportField.Text.Contains(otherAirportText))
                {
                    // ALT1 and ALT2 names can share one "ALTN" entry. For example "USRA USRB" with
                    // "USRA" removed leaves "USRB". The entry is re-added under "ALTN" only if
                    // text remains.
                    string remainingText = airportField.Text.Replace(otherAirportText, "").Trim();

                    m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.Remove(airportField);
                    if (!string.IsNullOrWhiteSpace(remainingText))
                        m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.Add(
                            new EDTOATCOtherItemField
                            {
                                Key = "ALTN",
                                Text = remainingText,
                                Source = Item18Sources.Unspecified
                            });
                }
            }

            // Forget the stored name so a later call for the same field does nothing.
            _otherAirports.Remove(key);
        }

        private void UpdateItem18DepartureAirport()
        {
            string airportFieldName = "DEP";

            UpdateItem18Airport(airportFieldName);
        }

        private void UpdateItem18DestinationAirport()
        {
            string airportFieldName = "DEST";

            UpdateItem18Airport(airportFieldName);
        }

        /// <summary>
        /// ALT2 does not get its own Item 18 key. Its name is appended to the existing "ALTN" text,
        /// space-separated: with "ALTN USRA" present and ALT2 stored as "USRB", the result is "ALTN
        /// USRA USRB". ALT1 and the other fields go through UpdateItem18Airport.
        /// </summary>
        private void UpdateItem18AlternateAirport(string airportFieldName, bool isAlternate2 = false)
        {
            if (isAlternate2)
            {
                // Checks for an entry keyed by the field name itself ("ALTN2"). Merging is skipped
                // when one exists.
                bool containsAltnTxt = (m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields
                    .FirstOrDefault(f => f.Key == airportFieldName) != null);

                string altField;

                // Nothing is merged until the prompt has stored a name under "ALTN2".
                if (!containsAltnTxt && _otherAirports.TryGetValue(airportFieldName, out altField))
                {
                    string altText = string.Empty;
                    var previousAltnItem = (m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields
                        .SingleOrDefault(e => e.Key == "ALTN"));
                    if (previousAltnItem != null)
                    {
                        altText = previousAltnItem.Text;
                        // The old "ALTN" entry is removed and rebuilt with the combined text, so
                        // only one "ALTN" entry remains. Later lookups use SingleOrDefault, which
                        // would throw on two.
                        m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.Remove(previousAltnItem);
                    }

                    if (altText.Length > 0)
                        altText += " " + altField;
                    else
                        altText = altField;

                    m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.Add(
                        new EDTOATCOtherItemField { Key = "ALTN", Text = altText, Source = Item18Sources.Unspecified });
                }
                // Other Info is rebuilt even when nothing was merged.
                UpdateOtherInfoCodeFromFlightSpec();
            }
            else
                UpdateItem18Airport(airportFieldName);
        }

        /// <summary>
        /// Adds an Item 18 entry for a user-defined airport only if none exists under that key and
        /// a name was stored. An existing entry is never overwritten. It always rebuilds Other Info
        /// afterwards.
        /// </summary>
        private void UpdateItem18Airport(string airportFieldName)
        {
            string airportText;

            // Tests for an entry under the key passed in, for example "DEP".
            bool containsAltnTxt = (m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields
                .FirstOrDefault(f => f.Key == airportFieldName) != null);

            // Example: after the prompt stores "FIELDX" under "DEST" and no DEST entry exists, an
            // entry with key DEST and text FIELDX is added.
            if (!containsAltnTxt && _otherAirports.TryGetValue(airportFieldName, out airportText))
            {
                m_FlightSpec.ATCData.ATCOtherItemFieldList.ATCOtherItemFields.Add(
                    new EDTOATCOtherItemField
                    {
                        Key = airportFieldName,
                        Text = airportText,
                        Source = Item18Sources.Unspecified
                    });
            }

            UpdateOtherInfoCodeFromFlightSpec();
        }

        private bool IsDepartureSelected
        {
            get { return this.SelectedDepAirport != null; }
        }

        private bool IsDestinationSelected
        {
            get { return this.SelectedDestAirport != null; }
        }

        public bool IsALT1Selected
        {
            get { return this.SelectedALT1Airport != null; }
        }

        private bool IsALT2Selected
        {
            get { return this.SelectedALT2Airport != null; }
        }

        /// <summary>
        /// Wraps one airport as a display item using the same runway filter as the lists. This
        /// returns null when the airport is null or falls below the minimum runway length with
        /// hidden items disabled.
        /// </summary>
        private NewAirportDisplayItem SingleAirportToDisplayItem(ASInterfaces.UserInterfaces.IUser user, IAirport airport)
        {
            if (airport == null)
                return null;

            // Wrapped in a one-element list so it gets the same runway filter, weather lookup and
            // delegates as the combo items.
            List<SelnoTix.NavigationDatabase.Interfaces.IAirport> airports = new List<NavigationDatabase.Interfaces.IAirport>() { airport };
            ASLength minReqRwyLength =
                    SelnoTix.FlightPlanning.ViewModel.FlightViewModel.GetMinimumRunwayLength(null);

            // FirstOrDefault yields null when the filter dropped the only airport.
            var all = ConvertAirportListToAirportDisplayItems(user,
                airports, null, null, minReqRwyLength).FirstOrDefault();
            return all;
        }

        /// <summary>
        /// HHmm, for example 0930. Unparsable input keeps the old time but still raises change and
        /// refreshes the preview, so the box snaps back.
        /// </summary>
        public string Time
        {
            get
            {
                return m_FlightSpec.DepartureTime.ToString("HHmm", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                // Year, month and day are kept from the current departure time.
                var year = m_FlightSpec.DepartureTime.Year;
                var month = m_FlightSpec.DepartureTime.Month;
                var day = m_FlightSpec.DepartureTime.Day;

                DateTime dateTime;
                // Example: "0930" on 24 March gives 09:30 that day. "2460" or "9:30" fail the
                // exact parse and leave the time unchanged.
                if (DateTime.TryParseExact(value, "HHmm", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out dateTime))
                    m_FlightSpec.DepartureTime = new DateTime(year, month, day, dateTime.Hour, dateTime.Minute, 0);

                RaisePropertyChanged(() => Time);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Replaces only the date part and keeps the hour and minute. Seconds are reset to zero.
        /// </summary>
        public DateTime DepartureDate
        {
            get { return m_FlightSpec.DepartureTime; }
            set
            {
                var hours = m_FlightSpec.DepartureTime.Hour;
                var minutes = m_FlightSpec.DepartureTime.Minute;

                // Example: a current time of 09:30 and a new date of 1 April give 1 April
                // 09:30:00.
                m_FlightSpec.DepartureTime = new DateTime(value.Year, value.Month, value.Day,
                    hours, minutes, 0);

                // Rebuilds Other Info. The DOF entry's text is not rewritten here.
                UpdateOtherInfoCodeFromFlightSpec();

                RaisePropertyChanged(() => DepartureDate);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Formats a duration as hhmm. For example 150 minutes gives "0230". hh is the hours part
        /// of the TimeSpan, so 25 hours or more loses the days, and 1500 minutes shows "0100".
        /// </summary>
        private string ToTimeString(EDTOTime time)
        {
            if (time != null)
            {
                TimeSpan sp;
                // The stored unit decides the conversion. Any unit other than hours or minutes is
                // read as seconds.
                if (time.Unit == TimeUnit.Hours)
                    sp = TimeSpan.FromHours(time.Value);
                else if (time.Unit == TimeUnit.Minutes)
                    sp = TimeSpan.FromMinutes(time.Value);
                else
                    sp = TimeSpan.FromSeconds(time.Value);

                // Example: 2 hours gives "0200", and 90 seconds gives "0001" because the format
                // shows whole minutes only.
                return sp.ToString("hhmm", System.Globalization.CultureInfo.InvariantCulture);
            }

            return string.Empty;
        }

        /// <summary>
        /// Expects at least four characters in HHmm form, for example "0230" gives 150 minutes.
        /// Shorter or non-numeric input throws.
        /// </summary>
        private EDTOTime ToDTOTimeMinutes(string value)
        {
            string hour = value.Substring(0, 2);
            string minutes = value.Substring(2, 2);
            // TimeSpan normalises overflowing minutes: "0075" becomes 1 h 15 min, or 75 minutes.
            // "2530" gives 1530 minutes, which ToTimeString shows back as "0130".
            TimeSpan ts = new TimeSpan(Int32.Parse(hour), Int32.Parse(minutes), 0);
            int minutesVal = (int)ts.TotalMinutes;

            // Stored in minutes, whatever unit the previous value used.
            return new EDTOTime { Value = minutesVal, Unit = TimeUnit.Minutes };
        }

        public string TotalEET
        {
            get
            {
                return ToTimeString(m_FlightTimes.ActualTime);
            }
            set
            {
                // Non-numeric or short text throws from ToDTOTimeMinutes before the assignment, so
                // the stored time is unchanged.
                m_FlightTimes.ActualTime = ToDTOTimeMinutes(value);
                RaisePropertyChanged(() => TotalEET);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public string TotalEETEmptyContent
        {
            get { return Strings.MainICAOFPLView_TimeEmptyContent; }
        }

        public string Endurance
        {
            get
            {
                return ToTimeString(m_FlightTimes.ATCEndurance);
            }
            set
            {
                // Same conversion as TotalEET. CanCopyShortATC and CanValidateFlight need both
                // times to be non-null.
                m_FlightTimes.ATCEndurance = ToDTOTimeMinutes(value);
                RaisePropertyChanged(() => Endurance);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public ObservableCollection<ASRibbonContextPageGroup> RibbonItems
        {
            get
            {
                return this._ribbonItems;
            }
            set
            {
                this._ribbonItems = value;
                RaisePropertyChanged(() => RibbonItems);
            }
        }

        public SelnoTix.FlightPlanningViewBaseClasses.BannerViewModel BannerViewModel
        {
            get
            {
                return m_BannerViewModel;
            }
            set
            {
                m_BannerViewModel = value;
            }
        }

        /// <summary>
        /// Reads 0 when no speed is set. Setting it replaces the speed object using the current
        /// unit.
        /// </summary>
        public int CruisingSpeedValue
        {
            get
            {
                if (m_FlightSpec.Aircraft.TrueAirSpeed == null)
                    return 0;
                return (int)m_FlightSpec.Aircraft.TrueAirSpeed.Value;
            }
            set
            {
                // A new speed object is created on each set with the unit of SelectedSpeedUnit.
                // For example, 450 with N stores 450 knots.
                m_FlightSpec.Aircraft.TrueAirSpeed = new EDTOSpeed { Value = value, Unit = ToFilingSpeedUnit(SelectedSpeedUnit) };
                RaisePropertyChanged(() => CruisingSpeedValue);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public CruisingSpeedUnit SelectedSpeedUnit
        {
            get { return this.m_SelectedSpeedUnit; }
            set
            {
                this.m_SelectedSpeedUnit = value;

                // Only the unit changes and the number stays, so 450 knots becomes 450 km/h after
                // choosing K. With no speed object yet, the unit is applied at the next
                // CruisingSpeedValue set.
                if (m_FlightSpec.Aircraft.TrueAirSpeed != null)
                    m_FlightSpec.Aircraft.TrueAirSpeed.Unit = ToFilingSpeedUnit(value);
                RaisePropertyChanged(() => SelectedSpeedUnit);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// "V" switches to VFR. The level box length is 4 for S and M and 3 otherwise, and the
        /// stored level is re-formatted for the new unit.
        /// </summary>
        public CruisingLevelUnit SelectedLevelUnit
        {
            get { return this.m_SelectedLevelUnit; }
            set
            {
                this.m_SelectedLevelUnit = value;
                // Choosing V sets the VFR flag, and any other unit clears it.
                IsVFRChecked = value == CruisingLevelUnit.V;

                if (m_FlightSpec?.Aircraft != null)
                {
                    m_FlightSpec.FilingFlightLevelUnit = ToFilingFlightLevelUnit(value);
                    MaxFlightLevelLength = (value == CruisingLevelUnit.S || value == CruisingLevelUnit.M ? 4 : 3);
                    // Formats the level and then parses it back through LevelValue, so the stored
                    // level can change. With S and 3500 stored, switching to F formats "350" and
                    // stores 350.
                    LevelValue = FormatFlightLevel(m_FlightSpec.Flightlevel, value);
                }
                RaisePropertyChanged(() => SelectedLevelUnit);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// S and M are padded to 4 digits, for example 350 gives "0350". A and F are padded to 3,
        /// and values above 999 are divided by 10 first, so 3500 gives "350".
        /// </summary>
        private string FormatFlightLevel(int flightLevel, CruisingLevelUnit selectedLevel)
        {
            if (selectedLevel == CruisingLevelUnit.M || selectedLevel == CruisingLevelUnit.S)
                return flightLevel.ToString("D4", System.Globalization.CultureInfo.InvariantCulture);
            else if (selectedLevel == CruisingLevelUnit.A || selectedLevel == CruisingLevelUnit.F)
            {
                if (flightLevel > 999)
                    flightLevel /= 10;
            }
            // V falls through to "D3" without the division, so 12 gives "012". Values over 999
            // keep all their digits.
            return flightLevel.ToString("D3", System.Globalization.CultureInfo.InvariantCulture);
        }

        public int MaxFlightLevelLength
        {
            get { return m_MaxFlightLevelLength; }
            set
            {
                m_MaxFlightLevelLength = value;
                RaisePropertyChanged(() => MaxFlightLevelLength);
            }
        }

        /// <summary>
        /// In VFR mode the box shows the fixed VFR text instead of a number.
        /// </summary>
        public string LevelValue
        {
            get
            {
                // Only the displayed text changes in VFR mode. m_LevelValue and the stored level
                // are kept for when VFR is turned off.
                if (IsVFRChecked)
                    return SelnoTix.Applications.ICAOFlightPlanningLite.Strings.MainICAOFPLView_LevelVFRCheckBoxTxt;
                return this.m_LevelValue;
            }
            // Negative numbers are ignored and the previous level is kept. Non-numeric or blank
            // input sets the level to 0. The typed text is still kept for display.
            set
            {
                m_LevelValue = value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    try
                    {
                        // Parsed with the current culture. An overflowing number such as
                        // "99999999999" also lands in the catch and stores 0.
                        var val = Int32.Parse(value);
                        if (val > -1)
                            m_FlightSpec.Flightlevel = val;
                    }
                    catch (Exception)
                    {
                        m_FlightSpec.Flightlevel = 0;
                    }
                }
                else
                    m_FlightSpec.Flightlevel = 0;

                RaisePropertyChanged(() => LevelValue);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public string LevelBoxEmptyContent
        {
            get { return this.m_LevelEmptyContent; }
            set
            {
                this.m_LevelEmptyContent = value;
                RaisePropertyChanged(() => LevelBoxEmptyContent);
            }
        }

        public string LevelBoxMask
        {
            get { return this.m_LevelBoxMask; }
            set
            {
                this.m_LevelBoxMask = value;
                RaisePropertyChanged(() => LevelBoxMask);
            }
        }

        public bool IsVFRChecked
        {
            get
            {
                return this.m_FlightSpec.IsVFRFlight;
            }
            set
            {

                // Also raises IsLevelBoxEnabled and LevelValue, because both getters read this
                // flag.
                m_FlightSpec.IsVFRFlight = value;
                RaisePropertyChanged(() => IsVFRChecked);
                RaisePropertyChanged(() => IsLevelBoxEnabled);

                RaisePropertyChanged(() => LevelValue);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool IsLevelBoxEnabled
        {
            get { return !this.IsVFRChecked; }
        }

        /// <summary>
        /// The checkbox means "not carried". The spec flags are the reverse, so checked stores
        /// false.
        /// </summary>
        public bool Is_R_UHFChecked
        {
            get { return !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability.UHF; }
            set
            {
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability.UHF = !value;
                RaisePropertyChanged(() => Is_R_UHFChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool Is_R_VHFChecked
        {
            get { return !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability.VHF; }
            set
            {
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability.VHF = !value;
                RaisePropertyChanged(() => Is_R_VHFChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool Is_R_ELTChecked
        {
            get { return !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability.ELT; }
            set
            {
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability.ELT = !value;
                RaisePropertyChanged(() => Is_R_ELTChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Master toggle: sets all four kinds. Each child setter recomputes the master as the AND
        /// of the four.
        /// </summary>
        public bool IsSurvivalEquipmentsChecked
        {
            get
            {
                return this.isSurvivalEquipmentsChecked;
            }
            set
            {
                // Stored first, but each child setter below recomputes it as the AND of the four.
                // Once all four hold the same value, the master equals that value again.
                this.isSurvivalEquipmentsChecked = value;
                IsPolarChecked = value;
                IsDesertChecked = value;
                IsMaritimeChecked = value;
                IsJungleChecked = value;
                RaisePropertyChanged(() => IsSurvivalEquipmentsChecked);
            }
        }

        public bool IsPolarChecked
        {
            get { return this.isPolarChecked; }
            set
            {
                this.isPolarChecked = value;
                // Inverted like the radio flags: checked means the item is struck out, so the spec
                // stores false.
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Polar = !value;
                RaisePropertyChanged(() => IsPolarChecked);
                // Example: polar, desert and maritime checked with jungle unchecked gives false.
                this.isSurvivalEquipmentsChecked = isPolarChecked && isDesertChecked && isMaritimeChecked && isJungleChecked;
                RaisePropertyChanged(() => IsSurvivalEquipmentsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool IsDesertChecked
        {
            get { return this.isDesertChecked; }
            set
            {
                this.isDesertChecked = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Desert = !value;
                RaisePropertyChanged(() => IsDesertChecked);
                this.isSurvivalEquipmentsChecked = isPolarChecked && isDesertChecked && isMaritimeChecked && isJungleChecked;
                RaisePropertyChanged(() => IsSurvivalEquipmentsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }


        public bool IsMaritimeChecked
        {
            get { return this.isMaritimeChecked; }
            set
            {
                this.isMaritimeChecked = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Maritime = !value;
                RaisePropertyChanged(() => IsMaritimeChecked);
                this.isSurvivalEquipmentsChecked = isPolarChecked && isDesertChecked && isMaritimeChecked && isJungleChecked;
                RaisePropertyChanged(() => IsSurvivalEquipmentsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool IsJungleChecked
        {
            get { return this.isJungleChecked; }
            set
            {
                this.isJungleChecked = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Jungle = !value;
                this.isSurvivalEquipmentsChecked = isPolarChecked && isDesertChecked && isMaritimeChecked && isJungleChecked;
                RaisePropertyChanged(() => IsJungleChecked);
                RaisePropertyChanged(() => IsSurvivalEquipmentsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool IsJacketsChecked
        {
            get
            {
                return this.isJacketsChecked;
            }
            set
            {
                this.isJacketsChecked = value;

                // Each jacket setter writes the inverse flag into the spec and recomputes the
                // master as the AND of the four.
                Is_J_LightChecked = value;
                Is_J_FlouresChecked = value;
                Is_J_UHFChecked = value;
                Is_J_VHFChecked = value;

                RaisePropertyChanged(() => IsJacketsChecked);
            }
        }

        public bool Is_J_LightChecked
        {
            get { return this.is_J_LightChecked; }
            set
            {
                this.is_J_LightChecked = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.Lights = !value;
                this.isJacketsChecked = is_J_LightChecked && is_J_FlouresChecked && is_J_UHFChecked && is_J_VHFChecked;
                RaisePropertyChanged(() => Is_J_LightChecked);
                RaisePropertyChanged(() => IsJacketsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool Is_J_FlouresChecked
        {
            get { return this.is_J_FlouresChecked; }
            set
            {
                this.is_J_FlouresChecked = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.Fluorescent = !value;
                this.isJacketsChecked = is_J_LightChecked && is_J_FlouresChecked && is_J_UHFChecked && is_J_VHFChecked;
                RaisePropertyChanged(() => Is_J_FlouresChecked);
                RaisePropertyChanged(() => IsJacketsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool Is_J_UHFChecked
        {
            get { return this.is_J_UHFChecked; }
            set
            {
                this.is_J_UHFChecked = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.UHF = !value;
                this.isJacketsChecked = is_J_LightChecked && is_J_FlouresChecked && is_J_UHFChecked && is_J_VHFChecked;
                RaisePropertyChanged(() => Is_J_UHFChecked);
                RaisePropertyChanged(() => IsJacketsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool Is_J_VHFChecked
        {
            get { return this.is_J_VHFChecked; }
            set
            {
                this.is_J_VHFChecked = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.VHF = !value;
                this.isJacketsChecked = is_J_LightChecked && is_J_FlouresChecked && is_J_UHFChecked && is_J_VHFChecked;
                RaisePropertyChanged(() => Is_J_VHFChecked);
                RaisePropertyChanged(() => IsJacketsChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// TBN is shown while the checkbox is on, without overwriting the last typed count, so
        /// unchecking restores it. Only "TBN" or an integer reaches the spec.
        /// </summary>
        public string PersonsOnBoard
        {
            get
            {
                // The TBN display does not touch m_PersonsOnBoard, so the typed count is still
                // there when TBN is switched off.
                if (IsPersonsTBNChecked)
                    return "TBN";
                return this.m_PersonsOnBoard;
            }
            set
            {
                // A null value throws here.
                if (!value.Equals("TBN", StringComparison.InvariantCultureIgnoreCase))
                    this.m_PersonsOnBoard = value;

                int persons;
                // Only "TBN", or text that Int32.TryParse accepts with NumberStyles.Any, reaches
                // the spec, and it is stored as typed. "12" is stored, while "abc" is kept for
                // display and the spec keeps its earlier value.
                if (value.Equals("TBN", StringComparison.InvariantCultureIgnoreCase) || Int32.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out persons))
                    m_FlightSpec.ATCData.ATCSupplementaryInfo.PersonsOnBoard = value;
                m_ATCViewModel.RefreshPreview();
                RaisePropertyChanged(() => PersonsOnBoard);
            }
        }

        public bool IsPersonsTBNChecked
        {
            get { return this.isPersonsTBNChecked; }
            set
            {
                this.isPersonsTBNChecked = value;
                // The flag is set before this call, so the getter already returns "TBN" and the
                // spec receives "TBN". Unchecking passes the remembered count back through
                // PersonsOnBoard, so the spec gets it again.
                PersonsOnBoard = value ? "TBN" : m_PersonsOnBoard;
                RaisePropertyChanged(() => IsPersonsTBNChecked);
            }
        }

        /// <summary>
        /// Null means "field disabled" and is ignored, so disabling keeps the spec value.
        /// Non-numeric text throws.
        /// </summary>
        public string DinghiesNumber
        {
            get { return this.m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies.ToString(); }
            set
            {
                if (value != null)
                {
                    // Parsed with NumberStyles.Any and the invariant culture. Letters or a
                    // non-zero fraction throw before the spec changes.
                    m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies = Int32.Parse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                    // Remembers the last count so re-enabling dinghies restores it.
                    m_DinghiesNumber = m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies;
                    RaisePropertyChanged(() => DinghiesNumber);
                    m_ATCViewModel.RefreshPreview();
                }
            }
        }

        public string DinghiesCapacity
        {
            get { return this.m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCapacity.ToString(); }
            set
            {
                if (value != null)
                {
                    m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCapacity = Int32.Parse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                    // Remembered for restoring, like the count.
                    m_DinghiesCapacity = m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCapacity;
                    RaisePropertyChanged(() => DinghiesCapacity);
                    m_ATCViewModel.RefreshPreview();
                }
            }
        }

        public string DinghiesColour
        {
            get { return this.m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesColor; }
            set
            {
                // Null from IsDinghiesColourEnabled(false) is written into the spec, unlike count
                // and capacity, whose setters ignore null.
                m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesColor = value;
                // A blank colour is not remembered, so re-enabling restores the last real colour.
                if (!string.IsNullOrWhiteSpace(value))
                    m_DinghiesColour = value;
                RaisePropertyChanged(() => DinghiesColour);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Checked means no dinghies. It zeroes count and capacity and disables cover, colour,
        /// capacity and number. Unchecking restores the remembered values. The order matters: the
        /// enable setters run before the count and capacity values are written.
        /// </summary>
        public bool IsDinghiesChecked
        {
            get { return this.isDinghiesChecked; }
            set
            {
                this.isDinghiesChecked = value;
                // The enable setters run first. Disabling passes null to count and capacity, which
                // they ignore, and enabling writes the remembered values through them.
                IsCoverEnabled = !value;
                IsDinghiesColourEnabled = !value;
                IsDinghiesCapacityEnabled = !value;
                IsDinghiesNumberEnabled = !value;

                if (value)
                {
                    // Example: with 2 dinghies of capacity 10, checking stores 0 and 0 while
                    // m_DinghiesNumber and m_DinghiesCapacity keep 2 and 10. Unchecking writes 2
                    // and 10 back.
                    m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies = 0;
                    m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCapacity = 0;
                }
                else
                {
                    m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies = m_DinghiesNumber;
                    m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCapacity = m_DinghiesCapacity;
                }
                RaisePropertyChanged(() => IsDinghiesChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public bool IsCoverChecked
        {
            // Checked means not covered: DinghiesCovered in the spec is the inverse of this box.
            get { return !m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCovered; }
            set
            {
                m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCovered = !value;
                RaisePropertyChanged(() => IsCoverChecked);
                m_ATCViewModel.RefreshPreview();
            }
        }

        /// <summary>
        /// Disabling cover also marks it checked, so a plan without dinghies reports them as
        /// uncovered.
        /// </summary>
        public bool IsCoverEnabled
        {
            get { return this.isCoverEnabled; }
            set
            {
                this.isCoverEnabled = value;
                // Enabling clears the check, which stores DinghiesCovered as true. Disabling
                // stores false.
                IsCoverChecked = !value;
                RaisePropertyChanged(() => IsCoverEnabled);
            }
        }

        public bool IsDinghiesNumberEnabled
        {
            get { return this.isDinghiesNumberEnabled; }
            set
            {
                this.isDinghiesNumberEnabled = value;
                // Enabling restores m_DinghiesNumber through the setter. Disabling passes null,
                // which the setter ignores, so the spec keeps its value.
                DinghiesNumber = value ? m_DinghiesNumber.ToString() : null;
                RaisePropertyChanged(() => IsDinghiesNumberEnabled);
            }
        }

        public bool IsDinghiesCapacityEnabled
        {
            get { return this.isDinghiesCapacityEnabled; }
            set
            {
                this.isDinghiesCapacityEnabled = value;
                DinghiesCapacity = value ? m_DinghiesCapacity.ToString() : null;
                RaisePropertyChanged(() => IsDinghiesCapacityEnabled);
            }
        }

        public bool IsDinghiesColourEnabled
        {
            get { return this.isDinghiesColourEnabled; }
            set
            {
                this.isDinghiesColourEnabled = value;
                DinghiesColour = value ? m_DinghiesColour : null;
                RaisePropertyChanged(() => IsDinghiesColourEnabled);
            }
        }

        public string AircraftColourMarkings
        {
            get { return this.m_FlightSpec.Aircraft.AircraftATCInfo.AircraftColorAndMarkings; }
            set
            {
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftColorAndMarkings = value;
                RaisePropertyChanged(() => AircraftColourMarkings);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public string Remarks
        {
            get { return this.m_FlightSpec.ATCData.ATCSupplementaryInfo.Remarks; }
            set
            {
                // The same text goes to the ATC supplementary info and to the aircraft's ATC info,
                // and the getter reads the first.
                m_FlightSpec.ATCData.ATCSupplementaryInfo.Remarks = value;
                m_FlightSpec.Aircraft.AircraftATCInfo.Remarks = value;
                RaisePropertyChanged(() => Remarks);
                m_ATCViewModel.RefreshPreview();
            }
        }

        public string PilotInCommand
        {
            get { return this.m_FlightSpec.ATCData.ATCSupplementaryInfo.PilotInComand; }
            set
            {
                m_FlightSpec.ATCData.ATCSupplementaryInfo.PilotInComand = value;
                RaisePropertyChanged(() => PilotInCommand);
                m_ATCViewModel.RefreshPreview();
            }
        }

        private void InitializeViewModels()
        {
            // The banner is created with a null id.
            m_BannerViewModel = new FlightPlanningViewBaseClasses.BannerViewModel((Guid?)null);
            // Both child view models receive the log object held here, whose spec and times this
            // class edits.
            m_ATCViewModel = new ATCViewModel(m_FlightLog);
            m_DispatchViewModel = new DispatchViewModel(m_FlightLog);
        }

        /// <summary>
        /// Defaults for a new plan. All radio, jacket and survival flags are true, which maps to
        /// unchecked boxes. The plan uses one aircraft, IFR, general flight, medium wake, flight
        /// level unit, knots, "0" persons, today's date at 00:00, and no dinghies.
        /// </summary>
        private void InitializeFlightLog()
        {
            m_FlightSpec = new EDTOFlightSpecification();
            m_FlightTimes = new EDTOFlightTimes();
            m_FlightLog = new EDTOFlightLog() { FlightSpecification = m_FlightSpec, FlightTimes = m_FlightTimes };
            // Falls back to the default application user when none is attached.
            ASInterfaces.UserInterfaces.IUser user = (this.User == null) ? global::ASConfiguration.EApplication.DefaultUserInstance.User : this.User;
            // User name and account data are copied as text into the spec and into a nested user
            // object.
            m_FlightSpec.UserName = user.UserName.UserName;
            m_FlightSpec.AccountICAO = user.CurrentAccount.ICAO_ID;
            m_FlightSpec.User = new EDTOUser
            {
                UserName = user.UserName.UserName,
                Account = new EDTOAccount
                {
                    AccountICAO = user.CurrentAccount.ICAO_ID,
                    AccountName = user.CurrentAccount.Name
                }
            };
            // The whole aircraft graph is built up front, because the setters and checkbox
            // properties dereference these members without null checks.
            m_FlightSpec.Aircraft = new EDTOAircraft
            {
                TrueAirSpeed = new EDTOSpeed { Unit = SpeedUnit.Knots, Value = 0 },
                AircraftATCInfo = new EDTOAircraftATCInfo
                {
                    AircraftEquipment = new EDTOAircraftEquipment
                    {
                        PerformanceBasedNavigation = new EDTOPerformanceBasedNavigationCapabilities(),
                        RadioAndNavEquipment = new EDTORadioAndNavigationEquipment
                        {
                            ACARSEquipment = new EDTOACARSEquipment(),
                            CPDLCEquipment = new EDTOCPDLCEquipment(),
                            RTFEquipment = new EDTORTFEquipment()
                        },
                        SurveillanceEquipment = new EDTOSSREquipment
                        {
                            ADSCapabilities = new EDTOADSCapabilities(),
                            ModeS = new EDTOModeSCapabilities { ModeSCapable = true }
                        }
                    },
                    AircraftFrequencyAvailability = new EDTOAircraftFrequencyAvaliability
                    {
                        ELT = true,
                        UHF = true,
                        VHF = true
                    },
                    AircraftLifeJacketEquipment = new EDTOAircraftLifeJacketEquipment
                    {
                        Fluorescent = true,
                        Lights = true,
                        UHF = true,
                        VHF = true
                    },
                    AircraftSurvivalEquipment = new EDTOAircraftSurvivalEquipment
                    {
                        Desert = true,
                        Jungle = true,
                        Maritime = true,
                        Polar = true
                    }
                },
                AircraftTypeSpecification = new EDTOAircraftTypeSpecification
                {
                    AircraftType = new EDTOAircraftType()
                }
            };
            // ATC data, the Other Info list and the supplementary info also exist from the start.
            // Remarks and pilot start empty, and one aircraft is set.
            m_FlightSpec.PaxCompartmentList = new EDTOPaxCompartmentList();
            m_FlightSpec.ATCData = new EDTOFlightATCData();
            m_FlightSpec.ATCData.ATCOtherItemFieldList = new EDTOATCOtherItemFieldList();
            m_FlightSpec.ATCData.ATCSupplementaryInfo = new EDTOATCFlightSupplementaryInfo();
            m_FlightSpec.ATCData.NumberOfAircrafts = 1;
            m_FlightSpec.ATCData.ATCSupplementaryInfo.Remarks = string.Empty;
            m_FlightSpec.ATCData.ATCSupplementaryInfo.PilotInComand = string.Empty;
            // Today's local date at 00:00, so Time first shows "0000".
            m_FlightSpec.DepartureTime = DateTime.Now.Date;

            // F matches the Flight_Level unit set next and gives the three-character level box.
            m_SelectedLevelUnit = CruisingLevelUnit.F; //initial value in combo box            
            m_FlightSpec.FilingFlightLevelUnit = EDTOFlightLevelUnit.Flight_Level;
            m_MaxFlightLevelLength = 3;

            // N matches the knots unit already set on TrueAirSpeed.
            m_SelectedSpeedUnit = CruisingSpeedUnit.N;
            m_PersonsOnBoard = "0";
            m_FlightSpec.ATCData.ATCSupplementaryInfo.PersonsOnBoard = m_PersonsOnBoard;
            m_FlightSpec.ATCData.ATCFlightType = ToDTOFlightType(TypeOfFlight.G);
            m_FlightSpec.ATCData.FlightRules = ToDTOFlightRules(FlightRule.I);
            m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.WakeTurbulenceCategory = ToDTOAircraftWakeTurbulenceCategory(WakeTurbulenceCategory.M);

            // The count restored the first time dinghies are switched on. Capacity stays 0 and
            // colour null.
            m_DinghiesNumber = 1;
            // Backing fields are set directly to avoid the setters' side effects before the child
            // view models exist.
            isDinghiesChecked = true;
            isCoverEnabled = false;
            // Not covered, so IsCoverChecked reads true while the cover box is disabled.
            m_FlightSpec.Aircraft.AircraftATCInfo.DinghiesCovered = false;
            isDinghiesColourEnabled = false;
            isDinghiesCapacityEnabled = false;
            isDinghiesNumberEnabled = false;

        }

        /// <summary>
        /// Adopts the given log and mirrors it into the backing fields without calling setters.
        /// Setters would write back and refresh a preview that is not built yet. It then raises
        /// every property once.
        /// </summary>
        private void InitializeFlightLog(EDTOFlightLog dtoFlightLog)
        {
            // The loaded log is adopted as given, and its spec and times become the objects every
            // property edits.
            m_FlightLog = dtoFlightLog;
            m_FlightSpec = dtoFlightLog.FlightSpecification;
            m_FlightTimes = dtoFlightLog.FlightTimes;

            // Unknown level units read as F, and unknown speed units as N.
            m_SelectedLevelUnit = FromFilingFlightLevelUnit(m_FlightSpec);
            m_SelectedSpeedUnit = FromFilingSpeedUnit(m_FlightSpec);

            // Same length rule as the SelectedLevelUnit setter.
            m_MaxFlightLevelLength = (m_SelectedLevelUnit == CruisingLevelUnit.M || m_SelectedLevelUnit == CruisingLevelUnit.S ? 4 : 3);

            if (m_FlightSpec.DepartureAirport != null)
            {
                // A "ZZZZ" airport is restored as the shared user-defined entry. Its saved
                // position, if any, is copied onto that entry. The user-defined name is not
                // restored into _otherAirports.
                if (m_FlightSpec.DepartureAirport.Identifier.Equals("ZZZZ",StringComparison.InvariantCultureIgnoreCase))
                {
                    if (m_FlightSpec.DepartureAirport.Position != null)
                    {
                        var pos = m_FlightSpec.DepartureAirport.Position;
                        // Elevation is rounded to a whole number.
                        int? elevation = Convert.ToInt32(pos.Elevation);
                        var geoCoordinates = new ASSphereCoord3D(pos.Latitude, pos.Longitude, elevation.Value);
                        // SetPosition moves the shared "ZZZZ" airport, which also appears at the
                        // end of the departure list.
                        m_otherDepAirport.SetPosition(geoCoordinates);
                    }
                    m_SelectedDepAirport = new NewAirportDisplayItem() { Airport = m_otherDepAirport };
                }
                else
                {
                    // Looked up by identifier. If the result is not an EAirport, the as cast
                    // yields null and so does the selection.
                    var airport = AirportManagerInstance.GetAirportByICAO(m_FlightSpec.DepartureAirport.Identifier);
                    m_SelectedDepAirport = SingleAirportToDisplayItem(AssociatedUser,
                        airport as EAirport);
                }

            }

            if (m_FlightSpec.DestinationAirport != null)
            {
                if (m_FlightSpec.DestinationAirport.Identifier.Equals("ZZZZ",StringComparison.InvariantCultureIgnoreCase))
                {
                    if (m_FlightSpec.DestinationAirport.Position != null)
                    {
                        var pos = m_FlightSpec.DestinationAirport.Position;
                        int? elevation = Convert.ToInt32(pos.Elevation);
                        var geoCoordinates = new ASSphereCoord3D(pos.Latitude, pos.Longitude, elevation.Value);
                        m_otherDestAirport.SetPosition(geoCoordinates);
                    }
                    m_SelectedDestAirport = new NewAirportDisplayItem() { Airport = m_otherDestAirport };
                }
                else
                {
                    var airport = AirportManagerInstance.GetAirportByICAO(m_FlightSpec.DestinationAirport.Identifier);
                    m_SelectedDestAirport = SingleAirportToDisplayItem(AssociatedUser,
                        airport as EAirport);
                }

            }
            if (m_FlightSpec.ALT1 != null)
            {
                // A "ZZZZ" ALT1 or ALT2 reuses the shared alternate without restoring any
                // position.
                if (m_FlightSpec.ALT1.Identifier.Equals("ZZZZ", StringComparison.InvariantCultureIgnoreCase))
                    m_SelectedAlt1Airport = new NewAirportDisplayItem() { Airport = m_otherAltnAirport };
                else
                {
                    var airport = AirportManagerInstance.GetAirportByICAO(m_FlightSpec.ALT1.Identifier);
                    m_SelectedAlt1Airport = SingleAirportToDisplayItem(AssociatedUser,
                        airport as EAirport);
                }
            }

            if (m_FlightSpec.ALT2 != null)
            {
                if (m_FlightSpec.ALT2.Identifier.Equals("ZZZZ", StringComparison.InvariantCultureIgnoreCase))
                    m_SelectedAlt2Airport = new NewAirportDisplayItem() { Airport = m_otherAltnAirport };
                else
                {
                    var airport = AirportManagerInstance.GetAirportByICAO(m_FlightSpec.ALT2.Identifier);
                    m_SelectedAlt2Airport = SingleAirportToDisplayItem(AssociatedUser,
                        airport as EAirport);
                }
            }

            // The level text is formatted for the restored unit. With unit F, 3500 shows "350"
            // while the spec keeps 3500 until the box is edited.
            m_LevelValue = FormatFlightLevel(m_FlightSpec.Flightlevel, m_SelectedLevelUnit);
            // Read straight from the spec. If the log holds "TBN", that text becomes the
            // remembered count, while the TBN checkbox stays off.
            m_PersonsOnBoard = m_FlightSpec.ATCData.ATCSupplementaryInfo.PersonsOnBoard;

            // Overwritten below when aircraft info exists.
            isCoverEnabled = !IsCoverChecked;
            // The equipment codes come from the equipment objects' ToString, after a null check on
            // each level.
            if (m_FlightSpec != null && m_FlightSpec.Aircraft != null && m_FlightSpec.Aircraft.AircraftATCInfo != null && m_FlightSpec.Aircraft.AircraftATCInfo.AircraftEquipment != null)
            {
                if (m_FlightSpec.Aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment != null)
                    m_Equipments_A_Code = dtoFlightLog.FlightSpecification.Aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.ToString();
                if (m_FlightSpec.Aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment != null)
                    m_Equipments_B_Code = dtoFlightLog.FlightSpecification.Aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ToString();
            }

            if (m_FlightSpec != null && m_FlightSpec.Aircraft != null && m_FlightSpec.Aircraft.AircraftATCInfo != null && m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment != null)
            {
                // The checkbox fields are the inverse of the spec flags, matching what the setters
                // write.
                isPolarChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Polar;
                isDesertChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Desert;
                isMaritimeChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Maritime;
                isJungleChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment.Jungle;

                isSurvivalEquipmentsChecked = isPolarChecked && isDesertChecked && isMaritimeChecked && isJungleChecked;
            }
            if (m_FlightSpec != null && m_FlightSpec.Aircraft != null && m_FlightSpec.Aircraft.AircraftATCInfo != null && m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment != null)
            {
                is_J_LightChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.Lights;
                is_J_FlouresChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.Fluorescent;
                is_J_UHFChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.UHF;
                is_J_VHFChecked = !m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment.VHF;

                isJacketsChecked = is_J_LightChecked && is_J_FlouresChecked && is_J_UHFChecked && is_J_VHFChecked;
            }
            if (m_FlightSpec != null && m_FlightSpec.Aircraft != null && m_FlightSpec.Aircraft.AircraftATCInfo != null)
            {
                // Zero dinghies maps to the "none" checkbox and disables the detail fields.
                isDinghiesChecked = (m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies == 0);
                isCoverEnabled = m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies != 0;
                isDinghiesColourEnabled = m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies != 0;
                isDinghiesCapacityEnabled = m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies != 0;
                isDinghiesNumberEnabled = m_FlightSpec.Aircraft.AircraftATCInfo.NumberOfDinghies != 0;
            }

            // Raised once each so that bindings pick up the loaded state. The property-changed
            // handler is not attached yet, so the commands are not re-queried here.
            RaisePropertyChanged(() => AircraftID);
            RaisePropertyChanged(() => NumOfFlights);
            RaisePropertyChanged(() => AircraftType);
            RaisePropertyChanged(() => SelectedFlightType);
            RaisePropertyChanged(() => SelectedFlightRule);
            RaisePropertyChanged(() => SelectedWakeTurb);
            RaisePropertyChanged(() => OtherInfoCode);
            RaisePropertyChanged(() => Time);
            RaisePropertyChanged(() => Route);
            RaisePropertyChanged(() => DepartureDate);
            RaisePropertyChanged(() => TotalEET);
            RaisePropertyChanged(() => Endurance);
            RaisePropertyChanged(() => SelectedLevelUnit);
            RaisePropertyChanged(() => SelectedSpeedUnit);
            RaisePropertyChanged(() => MaxFlightLevelLength);
            RaisePropertyChanged(() => LevelValue);
            RaisePropertyChanged(() => Equipments_A_Code);
            RaisePropertyChanged(() => Equipments_B_Code);
            RaisePropertyChanged(() => IsVFRChecked);
            RaisePropertyChanged(() => CruisingSpeedValue);
            RaisePropertyChanged(() => Is_R_UHFChecked);
            RaisePropertyChanged(() => Is_R_VHFChecked);
            RaisePropertyChanged(() => Is_R_ELTChecked);
            RaisePropertyChanged(() => IsSurvivalEquipmentsChecked);
            RaisePropertyChanged(() => IsPolarChecked);
            RaisePropertyChanged(() => IsDesertChecked);
            RaisePropertyChanged(() => IsMaritimeChecked);
            RaisePropertyChanged(() => IsJungleChecked);
            RaisePropertyChanged(() => Is_J_LightChecked);
            RaisePropertyChanged(() => Is_J_FlouresChecked);
            RaisePropertyChanged(() => Is_J_UHFChecked);
            RaisePropertyChanged(() => Is_J_VHFChecked);
            RaisePropertyChanged(() => IsJacketsChecked);
            RaisePropertyChanged(() => PersonsOnBoard);
            RaisePropertyChanged(() => DinghiesNumber);
            RaisePropertyChanged(() => DinghiesCapacity);
            RaisePropertyChanged(() => DinghiesColour);
            RaisePropertyChanged(() => IsCoverChecked);
            RaisePropertyChanged(() => IsCoverEnabled);
            RaisePropertyChanged(() => IsDinghiesChecked);
            RaisePropertyChanged(() => IsDinghiesColourEnabled);
            RaisePropertyChanged(() => IsDinghiesCapacityEnabled);
            RaisePropertyChanged(() => IsDinghiesNumberEnabled);
            RaisePropertyChanged(() => Remarks);
            RaisePropertyChanged(() => AircraftColourMarkings);
            RaisePropertyChanged(() => PilotInCommand);
            RaisePropertyChanged(() => SelectedDepAirport);
            RaisePropertyChanged(() => SelectedDestAirport);
            RaisePropertyChanged(() => SelectedALT1Airport);
            RaisePropertyChanged(() => SelectedALT2Airport);
        }

        /// <summary>
        /// Combo sources list every enum value in declaration order. Search strings start as ""
        /// rather than null because GetAlternateAirports rejects null.
        /// </summary>
        private void InitializeICAOProperties()
        {
            this.messageType = SelnoTix.Applications.ICAOFlightPlanningLite.Strings.MainICAOFPLView_Item3TxtValue;
            flightRulesCol = new ObservableCollection<FlightRule>();
            // Enum.GetValues lists values sorted by their numeric value, and that is the combo
            // order.
            foreach (var item in Enum.GetValues(typeof(FlightRule)))
                flightRulesCol.Add((FlightRule)item);
            typeOfFlightCol = new ObservableCollection<TypeOfFlight>();
            foreach (var item in Enum.GetValues(typeof(TypeOfFlight)))
                typeOfFlightCol.Add((TypeOfFlight)item);
            wakeTurbCol = new ObservableCollection<WakeTurbulenceCategory>();
            foreach (var item in Enum.GetValues(typeof(WakeTurbulenceCategory)))
                wakeTurbCol.Add((WakeTurbulenceCategory)item);
            levelUnits = new ObservableCollection<CruisingLevelUnit>();
            foreach (var item in Enum.GetValues(typeof(CruisingLevelUnit)))
                levelUnits.Add((CruisingLevelUnit)item);
            speedUnits = new ObservableCollection<CruisingSpeedUnit>();
            foreach (var item in Enum.GetValues(typeof(CruisingSpeedUnit)))
                speedUnits.Add((CruisingSpeedUnit)item);
            this.m_LevelBoxMask = Strings.MainICAOFPLView_LevelMask;
            this.m_LevelEmptyContent = Strings.MainICAOFPLView_LevelEmptyContent;
            this.m_ALT1AirportSearchString = string.Empty;
            this.m_ALT2AirportSearchString = string.Empty;
            m_DestAirportSearchString = string.Empty;
            m_DepAirportSearchString = string.Empty;
            // The loading path overwrites this from the log in InitializeFlightLog.
            this.m_PersonsOnBoard = "0";
        }

        private void InitializeBackgroundWorker()
        {
            // Neither progress reporting nor cancellation is enabled. ValidateFlight is the only
            // place that starts the worker.
            this.m_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.m_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(m_BackgroundWorker_DoWork);
            this.m_BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_BackgroundWorker_RunWorkerCompleted);
        }

        private void InitializeImages()
        {
            // The .ico images are cast to BitmapImage, so the loader must return that type for
            // them. The .png ones only need to be image sources.
            m_bigValidationSuccessIcon = (BitmapImage)BitmapLoader.Instance.Load("Validation_OK.ico");
            m_bigValidationFailureIcon = (BitmapImage)BitmapLoader.Instance.Load("Validation_Failed.ico");

            m_smallValidationSuccessIcon = new System.Windows.Controls.Image
            {
                Source = BitmapLoader.Instance.Load("Validation_OK.png")
            };

            m_smallValidationFailureIcon = new System.Windows.Controls.Image
            {
                Source = BitmapLoader.Instance.Load("Validation_Failed.png")
            };
        }

        /// <summary>
        /// Creates the three user-defined "ZZZZ" airports that are always appended to the lists.
        /// ALT1 and ALT2 share one.
        /// </summary>
        private void InitializeSelectors()
        {
            // Set on the backing fields, so no focus flag is changed at construction.
            equipSelectorVisibility_A = Visibility.Visible;
            equipSelectorVisibility_B = Visibility.Hidden;
            // Set through the setters, which raise change notifications for the two lists.
            Equipments_A = new ObservableCollection<ASEquipSelectorItem>(ASEquipSelectorItem.GetAvailableEquipment10ASelectorItems());
            Equipments_B = new ObservableCollection<ASEquipSelectorItem>(ASEquipSelectorItem.GetAvailableEquipment10BSelectorItems());

            // Each point has the identifier "ZZZZ" and a descriptive name, and the three points
            // differ only in that name.
            var otherDepPoint = new EPoint(1, 1d, 1d, "", "", "ZZZZ", "", "", "", "USER DEFINED DEP");
            m_otherDepAirport = new EUserAirport(otherDepPoint, false, "", OtherAirportType, "0", false, "");
            var otherDestPoint = new EPoint(1, 1d, 1d, "", "", "ZZZZ", "", "", "", "USER DEFINED DEST");
            m_otherDestAirport = new EUserAirport(otherDestPoint, false, "", OtherAirportType, "0", false, "");
            var otherAltnPoint = new EPoint(1, 1d, 1d, "", "", "ZZZZ", "", "", "", "USER DEFINED ALTN");
            m_otherAltnAirport = new EUserAirport(otherAltnPoint, false, "", OtherAirportType, "0", false, "");
        }

        private void ShowPbnWarningMessage(string pbnValue)
        {
            // The PBN code is inserted into a fixed text saying that G and NAV/ were selected.
            string msg = string.Format("The PBN code:  {0} has automatically selected equipment 'G' in item 10.A.\n\nBecause equipment 'G' has been selected, the NAV/ has now also been selected for you. Please enter a NAV/ code.", pbnValue);
            // A Telerik RadWindow alert owned by the main window, with a fixed-width wrapping text
            // block.
            RadWindow.Alert(new DialogParameters
            {
                Owner = Application.Current.MainWindow,
                Header = new System.Windows.Controls.ContentPresenter
                {
                    Content = "NAV/ code required"
                },
                Content = new System.Windows.Controls.TextBlock
                {
                    Text = msg,
                    TextWrapping = TextWrapping.Wrap,
                    Width = 250
                },
                Theme = new Office_SilverTheme(),
            });
        }

        /// <summary>
        /// Adds a context ribbon page with dispatch commands and two options bound two-way to this
        /// view model. "Show Change Warnings" takes the auto-validation binding as its second
        /// binding.
        /// </summary>
        private void InitializeRibbon()
        {
            string pageName = "ICAO Flight Planning";

            var icaoFlightPlanningPage = new ARibbonPage(pageName, true);

            // Group 1 - Dispatch
            {
                var dispatchRibbonGroup = new ARibbonGroup("Dispatch");
                // FindResource throws when a key is missing. The as cast yields null when the
                // resource is not an ImageSource.
                ImageSource sendToTelrerexIcon = Application.Current.FindResource("IconSendToTelrerex") as ImageSource;
                ImageSource copyShortAtcIcon = Application.Current.FindResource("IconCopyShortAtc") as ImageSource;
                ImageSource validateFlightIcon = Application.Current.FindResource("IconIcaoValidateFlight") as ImageSource;
                // The send button uses the dispatch view model's command. Each of the three
                // buttons follows its command's CanExecute.
                dispatchRibbonGroup.Items.Add(new ARibbonBigButtonItem("File via\nTelrerex", m_DispatchViewModel.SendToTelrerexCommand, sendToTelrerexIcon));
                dispatchRibbonGroup.Items.Add(new ARibbonBigButtonItem("Copy\nShort ATC", m_CopyShortATCCommand, copyShortAtcIcon));
                dispatchRibbonGroup.Items.Add(new ARibbonBigButtonItem("Validate\nFlight", m_ValidateFlightCommand, validateFlightIcon));
                icaoFlightPlanningPage.Groups.Add(dispatchRibbonGroup);
            }

            // Group 2 - Options
            {
                // Both bindings use this view model as their source in two-way mode, so the
                // checkboxes write IsAutoValidationChecked and IsAutoValNotificationsChecked
                // directly.
                Binding autoValidationCheckedBinding = new Binding("IsAutoValidationChecked")
                {
                    Mode = BindingMode.TwoWay,
                    Source = this
                };

                Binding autoValNotificationsCheckedBinding = new Binding("IsAutoValNotificationsChecked")
                {
                    Mode = BindingMode.TwoWay,
                    Source = this
                };

                var group = new ARibbonGroup("Options");
                // Takes an empty Binding as its second binding.
                var autoValidationChangesCheckbox = new ASRibbonCheckBoxItem(
                    "Automatic Changes", autoValidationCheckedBinding, new Binding());

                var showAutoValNotificationsCheckbox = new ASRibbonCheckBoxItem(
                    "Show Change Warnings", autoValNotificationsCheckedBinding, autoValidationCheckedBinding);

                group.Items.Add(autoValidationChangesCheckbox);
                group.Items.Add(showAutoValNotificationsCheckbox);

                icaoFlightPlanningPage.Groups.Add(group);
            }

            // The header equals the page name, and LightGreen is its context colour.
            ASRibbonContextPageGroup ribbonPageGroup = new ASRibbonContextPageGroup()
            {
                Header = pageName,
                ContextColor = System.Windows.Media.Colors.LightGreen,
            };
            ribbonPageGroup.Pages.Add(icaoFlightPlanningPage);

            // Added to the module's ribbon content, not to RibbonItems.
            base.Module.RibbonContent.Add(ribbonPageGroup);
        }

        public bool IsAutoValNotificationsChecked
        {
            get { return this._isAutoValNotificationsChecked; }
            set
            {
                _isAutoValNotificationsChecked = value;
                // Raised by string name, which must match the path used by the ribbon binding.
                RaisePropertyChanged("IsAutoValNotificationsChecked");
            }
        }

        public bool IsAutoValidationChecked
        {
            get { return this._isAutoValidationChecked; }
            set
            {
                _isAutoValidationChecked = value;
                RaisePropertyChanged("IsAutoValidationChecked");
            }
        }

        private void CopyShortATCToClipboard()
        {
            // Generated from the log as it stands now.
            string shortATC = SelnoTix.Domain.ASFlight.Mediator.DTOFlightLogConverter.GenerateShortATC(m_FlightLog);
            // SetDataObject places the text on the system clipboard.
            System.Windows.Clipboard.SetDataObject(shortATC);
            // Confirms by showing the copied text itself.
            RadWindow.Alert(new DialogParameters
            {
                Owner = Application.Current.MainWindow,
                Content = "The following short ATC text has been copied to the clip board:\n\n" + shortATC,
                Header = "Copy Short ATC to Clipboard",
                ModalBackground = GetModalBackgroundBrush(),
            });
        }

        private Brush GetModalBackgroundBrush()
        {
            // A new brush for each call, gray at 30% opacity, used behind the RadWindow dialogs.
            return new SolidColorBrush(Colors.Gray) { Opacity = 0.3 };
        }

        /// <summary>
        /// Copying needs a complete core plan: callsign, aircraft type, both airports, route,
        /// speed, level, EET, endurance and persons on board. Every object dereferenced is
        /// null-checked first.
        /// </summary>
        private bool CanCopyShortATC()
        {
            if (m_FlightLog != null && m_FlightSpec != null && m_FlightTimes != null &&
                m_FlightSpec.Aircraft != null && m_FlightSpec.Aircraft.AircraftATCInfo != null &&
                m_FlightSpec.Aircraft.AircraftTypeSpecification != null && m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType != null &&
                m_FlightSpec.FlightRoute != null &&
                m_FlightSpec.ATCData != null && m_FlightSpec.ATCData.ATCSupplementaryInfo != null &&
                m_FlightSpec.Aircraft.TrueAirSpeed != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftEquipment != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment != null)
            {
                // Only the callsign counts here. AircraftID's setter fills it together with the
                // flight number and tail number.
                bool isValidCallSign = !string.IsNullOrWhiteSpace(m_FlightSpec.ATCCallsign);
                // Tests the aircraft's ICAO type id.
                bool isValidTailNumber = !string.IsNullOrWhiteSpace(m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.AircraftICAOId);
                bool hasValidDepartureAirport = m_FlightSpec.DepartureAirport != null && !string.IsNullOrWhiteSpace(m_FlightSpec.DepartureAirport.Identifier);
                bool hasValidDestinationAirport = m_FlightSpec.DestinationAirport != null && !string.IsNullOrWhiteSpace(m_FlightSpec.DestinationAirport.Identifier);
                // Speed and level are tested as the ATC strings the spec builds, not as raw
                // numbers.
                bool hasValidSpeed = !string.IsNullOrWhiteSpace(m_FlightSpec.GetATCSpeed());
                bool hasValidFlightLevel = !string.IsNullOrWhiteSpace(m_FlightSpec.GetATCFlightLevel());
                bool hasValidRoute = !string.IsNullOrWhiteSpace(m_FlightSpec.FlightRoute.ATCRoute);
                // The times only need to be present, and a zero value is accepted.
                bool hasValidEET = (m_FlightTimes.ActualTime != null);
                bool hasValidEndurance = (m_FlightTimes.ATCEndurance != null);
                bool hasValidPeopleOnBoard = !string.IsNullOrWhiteSpace(m_FlightSpec.ATCData.ATCSupplementaryInfo.PersonsOnBoard);

                return isValidCallSign && isValidTailNumber &&
                    hasValidDepartureAirport &&
                    hasValidDestinationAirport &&
                    hasValidRoute &&
                    hasValidSpeed &&
                    hasValidFlightLevel &&
                    hasValidEET &&
                    hasValidEndurance &&
                    hasValidPeopleOnBoard;
            }
            return false;
        }

        /// <summary>
        /// Same checks as copying, except persons on board.
        /// </summary>
        private bool CanValidateFlight()
        {
            if (m_FlightLog != null && m_FlightSpec != null && m_FlightTimes != null &&
                m_FlightSpec.Aircraft != null && m_FlightSpec.Aircraft.AircraftATCInfo != null &&
                m_FlightSpec.Aircraft.AircraftTypeSpecification != null && m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType != null &&
                m_FlightSpec.FlightRoute != null &&
                m_FlightSpec.ATCData != null && m_FlightSpec.ATCData.ATCSupplementaryInfo != null &&
                m_FlightSpec.Aircraft.TrueAirSpeed != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftEquipment != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftFrequencyAvailability != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftLifeJacketEquipment != null &&
                m_FlightSpec.Aircraft.AircraftATCInfo.AircraftSurvivalEquipment != null)
            {
                bool isValidCallSign = !string.IsNullOrWhiteSpace(m_FlightSpec.ATCCallsign);
                bool isValidTailNumber = !string.IsNullOrWhiteSpace(m_FlightSpec.Aircraft.AircraftTypeSpecification.AircraftType.AircraftICAOId);
                bool hasValidDepartureAirport = m_FlightSpec.DepartureAirport != null && !string.IsNullOrWhiteSpace(m_FlightSpec.DepartureAirport.Identifier);
                bool hasValidDestinationAirport = m_FlightSpec.DestinationAirport != null && !string.IsNullOrWhiteSpace(m_FlightSpec.DestinationAirport.Identifier);
                bool hasValidSpeed = !string.IsNullOrWhiteSpace(m_FlightSpec.GetATCSpeed());
                bool hasValidFlightLevel = !string.IsNullOrWhiteSpace(m_FlightSpec.GetATCFlightLevel());
                bool hasValidRoute = !string.IsNullOrWhiteSpace(m_FlightSpec.FlightRoute.ATCRoute);
                bool hasValidEET = (m_FlightTimes.ActualTime != null);
                bool hasValidEndurance = (m_FlightTimes.ATCEndurance != null);

                return isValidCallSign && isValidTailNumber &&
                    hasValidDepartureAirport &&
                    hasValidDestinationAirport &&
                    hasValidRoute &&
                    hasValidSpeed &&
                    hasValidFlightLevel &&
                    hasValidEET &&
                    hasValidEndurance;
            }
            return false;
        }

        /// <summary>
        /// RunWorkerAsync throws if a validation is still running.
        /// </summary>
        private void ValidateFlight()
        {
            if (this.m_BackgroundWorker.IsBusy)
                return;
            // DoWork then runs on a thread-pool thread.
            this.m_BackgroundWorker.RunWorkerAsync();
        }

        private bool CanOpenEquipmentsSelectorA()
        {
            return true;
        }

        /// <summary>
        /// Modal. The resulting code goes through the setter so the spec and preview update. Null
        /// becomes "".
        /// </summary>
        private void OpenEquipmentsSelectorA()
        {
            var wnd = new ASEquipmentsSelector()
            {
                Title = SelnoTix.UIUtilities.Strings.AircraftViewer_EquipSelectorA_Title,
                EquipmentsSource = m_Equipments_A,
                EquipmentsCode = m_Equipments_A_Code
            };
            // Blocks until the selector closes.
            wnd.ShowModal();
            // The collection is written back first. The code then goes through its setter, which
            // parses it into the spec.
            this.Equipments_A = wnd.EquipmentsSource;
            this.Equipments_A_Code = wnd.EquipmentsCode ?? "";
        }

        private bool CanOpenEquipmentsSelectorB()
        {
            return true;
        }

        private void OpenEquipmentsSelectorB()
        {
            var wnd = new ASEquipmentsSelector()
            {
                Title = SelnoTix.UIUtilities.Strings.AircraftViewer_EquipSelectorB_Title,
                EquipmentsSource = m_Equipments_B,
                EquipmentsCode = m_Equipments_B_Code
            };
            wnd.ShowModal();
            this.Equipments_B = wnd.EquipmentsSource;
            // 10B works the same way and updates the surveillance equipment.
            this.Equipments_B_Code = wnd.EquipmentsCode ?? "";
        }

        #region ICAOMessage conversions
        private EDTOAircraftWakeTurbulenceCategory ToDTOAircraftWakeTurbulenceCategory(WakeTurbulenceCategory wtc)
        {
            if (wtc == WakeTurbulenceCategory.H)
                return EDTOAircraftWakeTurbulenceCategory.Heavy;
            if (wtc == WakeTurbulenceCategory.L)
                return EDTOAircraftWakeTurbulenceCategory.Light;
            if (wtc == WakeTurbulenceCategory.M)
                return EDTOAircraftWakeTurbulenceCategory.Medium;
            // Any other value becomes Super.
            return EDTOAircraftWakeTurbulenceCategory.Super;
        }

        private WakeTurbulenceCategory ToICAOWakeTurbulenceCategory(EDTOAircraftWakeTurbulenceCategory wtc)
        {
            if (wtc == EDTOAircraftWakeTurbulenceCategory.Heavy)
                return WakeTurbulenceCategory.H;
            if (wtc == EDTOAircraftWakeTurbulenceCategory.Light)
                return WakeTurbulenceCategory.L;
            // Super has no mapping back and reads as M.
            return WakeTurbulenceCategory.M;
        }

        private EDTOATCFlightRules ToDTOFlightRules(FlightRule fr)
        {
            // Y and Z map to the two changing-rules values, and anything else becomes IFR.
            if (fr == FlightRule.I)
                return EDTOATCFlightRules.IFR;
            if (fr == FlightRule.V)
                return EDTOATCFlightRules.VFR;
            if (fr == FlightRule.Y)
                return EDTOATCFlightRules.ChangingIFRtoVFR;
            if (fr == FlightRule.Z)
                return EDTOATCFlightRules.ChangingVFRtoIFR;
            return EDTOATCFlightRules.IFR;
        }

        private FlightRule ToICAOFlightRules(EDTOATCFlightRules fr)
        {
            // Any DTO value not listed reads as I.
            if (fr == EDTOATCFlightRules.IFR)
                return FlightRule.I;
            if (fr == EDTOATCFlightRules.VFR)
                return FlightRule.V;
            if (fr == EDTOATCFlightRules.ChangingIFRtoVFR)
                return FlightRule.Y;
            if (fr == EDTOATCFlightRules.ChangingVFRtoIFR)
                return FlightRule.Z;
            return FlightRule.I;
        }

        private EDTOATCFlightType ToDTOFlightType(TypeOfFlight flightType)
        {
            // X maps to NotScheduledAircraft, and anything else becomes General.
            if (flightType == TypeOfFlight.G)
                return EDTOATCFlightType.General;
            if (flightType == TypeOfFlight.M)
                return EDTOATCFlightType.Military;
            if (flightType == TypeOfFlight.N)
                return EDTOATCFlightType.NotScheduledCommercialAirTransport;
            if (flightType == TypeOfFlight.S)
                return EDTOATCFlightType.Scheduled;
            if (flightType == TypeOfFlight.X)
                return EDTOATCFlightType.NotScheduledAircraft;
            return EDTOATCFlightType.General;
        }

        private TypeOfFlight ToICAOTypeOfFlight(EDTOATCFlightType flightType)
        {
            // Any DTO value not listed reads as G.
            if (flightType == EDTOATCFlightType.General)
                return TypeOfFlight.G;
            if (flightType == EDTOATCFlightType.Military)
                return TypeOfFlight.M;
            if (flightType == EDTOATCFlightType.NotScheduledCommercialAirTransport)
                return TypeOfFlight.N;
            if (flightType == EDTOATCFlightType.NotScheduledAircraft)
                return TypeOfFlight.X;
            if (flightType == EDTOATCFlightType.Scheduled)
                return TypeOfFlight.S;
            return TypeOfFlight.G;
        }

        private void PromptForUserDefinedAirports(string airportFieldName)
        {
            // Null becomes an empty key.
            airportFieldName = (airportFieldName != null ? airportFieldName.ToUpperInvariant() : string.Empty);

            // The prompt is non-blocking, so the name reaches _otherAirports only when the dialog
            // closes. Any code that runs right after this call still sees the previous entry, or
            // none. A cancelled prompt (PromptResult null) leaves the dictionary unchanged.
            RadWindow.Prompt(new DialogParameters
            {
                Content = "Enter name of the userdefined airport",
                Header = "Userdefined Airport",
                Closed = (o, w) =>
                {
                    if (w.PromptResult == null)
                        return;
                    // Keys are upper-cased above and values here, so the lookups by "DEP", "DEST",
                    // "ALTN" and "ALTN2" in RemoveOtherAirport and UpdateItem18Airport match
                    // whatever casing the caller passed.
                    _otherAirports[airportFieldName] = w.PromptResult.ToUpperInvariant();
                    // ALTN2 merges its name into the shared "ALTN" entry. The other keys get their
                    // own entry when none exists.
                    if (airportFieldName == "ALTN2")
                        UpdateItem18AlternateAirport(airportFieldName, true);
                    else
                        UpdateItem18Airport(airportFieldName);
                },
                ModalBackground = GetModalBackgroundBrush()
            });
        }

        /// <summary>
        /// Keeps the rest of the form consistent with Item 18 entries when "Automatic Changes" is
        /// on. PBN and NAV select 10A equipment, DOF moves the departure date, DEP/DEST/ALTN switch
        /// the airport to the user-defined "ZZZZ" entry, and TYP forces aircraft type "ZZZZ". Notes
        /// on what changed are shown only when "Show Change Warnings" is on.
        /// </summary>
        private void EnforceOtherInfoChanges(Item18Container item18Container, bool autoZZZZAirportsEnabled = true)
        {
            // Returns when Automatic Changes is off or the container holds nothing.
            if (!IsAutoValidationChecked || item18Container.NoOtherInformationSelected)
                return;

            // Set during PBN handling when D is selected while neither O nor S is, and it adds the
            // "equipment required" line to the notices.
            bool shouldSelectOSEquipsA = false;
            List<string> automaticallySelectedEquipments = new List<string>();
            List<string> notifications = new List<string>();

            // Entries are handled in the container's order, so a later entry can override an
            // earlier one's effect on the same field.
            foreach (Item18Entry item18Entry in item18Container.GetAll())
            {
                // Dispatches on the entry's runtime type name. Renaming an Item18Entry class
                // silently stops its rule from applying.
                switch (item18Entry.GetType().Name)
                {
                    case "PBN":
                    case "NAV":
                        // The type name doubles as the indicator passed to OtherInfoToEquipmentsA.
                        automaticallySelectedEquipments.AddRange(OtherInfoToEquipmentsA(item18Entry, item18Entry.GetType().Name, ref shouldSelectOSEquipsA));
                        break;
                    case "DOF":
                        // Only a real date change produces a notice, and the new date is then
                        // shown in short date format.
                        if (OtherInfoToDepartureDate(item18Entry))
                            notifications.Add(NotificationStrings.NOTIFICATIONS_DEP_DATE_CHANGED_STRING + DepartureDate.ToShortDateString());
                        break;
                    case "DEP":
                        if (!autoZZZZAirportsEnabled)
                            break;

                        // A notice is added only when the departure was not already "ZZZZ". The
                        // airport is replaced either way.
                        if (m_SelectedDepAirport == null || ((AirportValidator)m_SelectedDepAirport).Airport.Identifier != "ZZZZ")
                            notifications.Add(NotificationStrings.NOTIFICATIONS_DEP_ZZZZ_STRING);

                        // The backing field is set directly instead of through SelectedDepAirport.
                        // The setter would prompt for a name again and rewrite Other Info while it
                        // is being built.
                        m_SelectedDepAirport = SingleAirportToDisplayItem(AssociatedUser, m_otherDepAirport);
                        // The DTO departure becomes the shared "ZZZZ" airport.
                        m_FlightSpec.DepartureAirport = m_otherDepAirport.ToDTOAirport();
                        RaisePropertyChanged(() => SelectedDepAirport);
                        break;
                    case "DEST":
                        if (!autoZZZZAirportsEnabled)
                            break;

                        // Reads the property where DEP read the field. Both return the same stored
                        // item.
                        if (SelectedDestAirport == null || ((AirportValidator)SelectedDestAirport).Airport.Identifier != "ZZZZ")
                            notifications.Add(NotificationStrings.NOTIFICATIONS_DEST_ZZZZ_STRING);

                        m_SelectedDestAirport = SingleAirportToDisplayItem(AssociatedUser, m_otherDestAirport);
                        m_FlightSpec.DestinationAirport = m_otherDestAirport.ToDTOAirport();
                        RaisePropertyChanged(() => SelectedDestAirport);
                        break;
                    case "TYP":
                        // Assigning through the AircraftType property also updates type name and
                        // aircraft name and refreshes the preview.
                        if (AircraftType != "ZZZZ")
                        {
                            // Setting the property runs its full side effects here, unlike the
                            // airport cases.
                            AircraftType = "ZZZZ";
                            notifications.Add(NotificationStrings.NOTIFICATIONS_AIRCRAFT_TYPE_ZZZZ_STRING);
                        }
                        break;
                    case "ALTN":
                        if (!autoZZZZAirportsEnabled)
                            break;

                        // With no ALT1, the user-defined airport goes to ALT1. With a real ALT1,
                        // it goes to ALT2. With ALT1 already "ZZZZ", ALT1 is set again.
                        if (SelectedALT1Airport == null)
                        {
                            notifications.Add(NotificationStrings.NOTIFICATIONS_ALTN1_ZZZZ_STRING);
                        }
                        else if (IsALT1Selected && ((AirportValidator)SelectedALT1Airport).Airport.Identifier != "ZZZZ"
                            && (SelectedALT2Airport == null || ((AirportValidator)SelectedALT2Airport).Airport.Identifier != "ZZZZ"))
                        {
                            notifications.Add(NotificationStrings.NOTIFICATIONS_ALTN2_ZZZZ_STRING);
                        }

                        if (IsALT1Selected && ((AirportValidator)SelectedALT1Airport).Airport.Identifier != "ZZZZ")
                        {
                            m_SelectedAlt2Airport = SingleAirportToDisplayItem(AssociatedUser, m_otherAltnAirport);
                            m_FlightSpec.ALT2 = m_otherAltnAirport.ToDTOAirport();
                            RaisePropertyChanged(() => SelectedALT2Airport);
                        }
                        else
                        {
                            m_SelectedAlt1Airport = SingleAirportToDisplayItem(AssociatedUser, m_otherAltnAirport);
                            m_FlightSpec.ALT1 = m_otherAltnAirport.ToDTOAirport();
                            RaisePropertyChanged(() => SelectedALT1Airport);
                        }
                        break;
                }
            }

            // PBN and NAV can both select the same code (for example "G"), so duplicates are
            // dropped before being listed to the user.
            if (automaticallySelectedEquipments.Count > 0)
                automaticallySelectedEquipments = automaticallySelectedEquipments.Distinct().ToList();

            // Always adds a string, possibly empty. The emptiness check on the joined text below
            // is what suppresses a blank dialog.
            notifications.Add(GetAutoSelectedEquipsNotification(automaticallySelectedEquipments, shouldSelectOSEquipsA));

            if (notifications.Count > 0)
            {
                // One line per notice.
                string notificationStr = string.Join("\n", notifications);

                // Shown only when Show Change Warnings is on. An all-empty text shows nothing.
                if (!string.IsNullOrWhiteSpace(notificationStr) && IsAutoValNotificationsChecked)
                {
                    RadWindow.Alert(new DialogParameters
                    {
                        Owner = Application.Current.MainWindow,
                        Header = new System.Windows.Controls.ContentPresenter
                        {
                            Content = NotificationStrings.NOTIFICATIONS_MESSAGEBOX_CAPTION_STRING
                        },
                        Content = notificationStr,
                        Theme = new Office_SilverTheme(),
                        ModalBackground = GetModalBackgroundBrush(),
                    });
                }
            }
        }

        /// <summary>
        /// Reads a DOF entry (yyMMdd) into DepartureTime and keeps the current HHmm time. Returns
        /// true only when the calendar date actually changed. Unparsable text leaves the date alone
        /// and returns false.
        /// </summary>
        private bool OtherInfoToDepartureDate(Item18Entry dofItem)
        {
            DateTime dofDateTime;
            var isModified = false;
            // Parses the entry's ToString exactly as yyMMdd. "250324" gives 24 March 2025, and any
            // other form leaves the date alone.
            if (DateTime.TryParseExact(dofItem.ToString(), "yyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dofDateTime))
            {
                // Compares the date parts only, so the same day with a different time is not a
                // change.
                if (dofDateTime.Year != DepartureDate.Year || dofDateTime.Month != DepartureDate.Month || dofDateTime.Day != DepartureDate.Day)
                    isModified = true;

                // Time is always four digits ("HHmm" format), so these substrings are safe.
                int hours = int.Parse(Time.Substring(0, 2));
                int minutes = int.Parse(Time.Substring(2, 2));

                // Writes the spec directly instead of using DepartureDate, so that setter's Other
                // Info rebuild does not run while the list is being built.
                m_FlightSpec.DepartureTime = new DateTime(dofDateTime.Year, dofDateTime.Month, dofDateTime.Day, hours, minutes, 0);
            }
            // Raised even when parsing failed.
            RaisePropertyChanged(() => DepartureDate);

            return isModified;
        }

        private List<string> OtherInfoToEquipmentsA(Item18Entry item18, string itemIndicator, ref bool shouldSelectOSEquipsA)
        {
            var autoSelectedEquipments = new List<string>();

            if (itemIndicator == "PBN")
            {
                // SingleOrDefault returns null if the selector list lacks the code, and IsSelected
                // would then throw. These letters are assumed to be in the 10A list.
                var equipsItemRCode = Equipments_A.SingleOrDefault(e => e.Code == "R");
                // PBN selects R when it is not already selected, and only then reports it.
                if (!equipsItemRCode.IsSelected)
                {
                    equipsItemRCode.IsSelected = true;
                    autoSelectedEquipments.Add(equipsItemRCode.Code);
                }

                // Each array lists substrings that select one 10A letter: the first G, the second
                // D, the third D plus the O-or-S check, and the fourth I.
                string[] equipsItemGCode = { "B1", "B2", "C1", "C2", "D1", "D2", "O1", "O2" };
                string[] equipsItemDCode = { "B1", "B3", "C1", "C3", "C4", "D1", "D3", "D4", "O1", "O3", "O4" };
                string[] equipsItemOCode = { "B1", "B4" };
                string[] equipsItemSCode = { "B1", "B5", "C1", "C4", "D1", "D4", "O1", "O4" };

                foreach (var navItem in equipsItemGCode)
                {
                    // Substring test on the whole entry text. "B1" matches any text that contains
                    // it, not just a whole PBN code.
                    if (item18.ToString().Contains(navItem))
                    {
                        var equipsItemCode = Equipments_A.SingleOrDefault(e => e.Code == "G");
                        // An already selected letter is left as it is and not reported. The loop
                        // stops at the first match either way.
                        if (equipsItemCode.IsSelected)
                            break;
                        equipsItemCode.IsSelected = true;
                        autoSelectedEquipments.Add(equipsItemCode.Code);
                        break;
                    }
                }
                foreach (var navItem in equipsItemDCode)
                {
                    if (item18.ToString().Contains(navItem))
                    {
                        var equipsItemCode = Equipments_A.SingleOrDefault(e => e.Code == "D");
                        if (equipsItemCode.IsSelected)
                            break;
                        equipsItemCode.IsSelected = true;
                        autoSelectedEquipments.Add(equipsItemCode.Code);
                        break;
                    }
                }
                foreach (var navItem in equipsItemOCode)
                {
                    if (item18.ToString().Contains(navItem))
                    {
                        var equipsItemCodeDCode = Equipments_A.SingleOrDefault(e => e.Code == "D");
                        var equipsItemCodeOCode = Equipments_A.SingleOrDefault(e => e.Code == "O");
                        var equipsItemCodeSCode = Equipments_A.SingleOrDefault(e => e.Code == "S");

                        // D is selected and reported when it was off.
                        if (!equipsItemCodeDCode.IsSelected)
                        {
                            equipsItemCodeDCode.IsSelected = true;
                            autoSelectedEquipments.Add(equipsItemCodeDCode.Code);
                        }
                        // Neither O nor S is selected, so the user is told one is required, and
                        // neither is selected for them.
                        if (!(equipsItemCodeOCode.IsSelected || equipsItemCodeSCode.IsSelected))
                        {
                            shouldSelectOSEquipsA = true;
                        }

                        break;
                    }
                }

                foreach (var navItem in equipsItemSCode)
                {
                    if (item18.ToString().Contains(navItem))
                    {
                        var equipsItemCode = Equipments_A.SingleOrDefault(e => e.Code == "I");
                        if (equipsItemCode.IsSelected)
                            break;
                        equipsItemCode.IsSelected = true;
                        autoSelectedEquipments.Add(equipsItemCode.Code);
                        break;
                    }
                }

            }
            else if (itemIndicator == "NAV")
            {
                // NAV selects G when it is not already selected.
                var equipsItemCode = Equipments_A.SingleOrDefault(e => e.Code == "G");
                if (!equipsItemCode.IsSelected)
                {
                    equipsItemCode.IsSelected = true;
                    autoSelectedEquipments.Add(equipsItemCode.Code);
                }
            }

            // The 10A code string is regenerated from the selector items so the code, the flight
            // spec and the preview agree. It goes through the Equipments_A_Code setter.
            Equipments_A_Code = ASEquipmentsUtility.Instance.GenerateEquipmentsCode(Equipments_A, false);

            return autoSelectedEquipments;
        }

        private string GetAutoSelectedEquipsNotification(List<string> automaticallySelectedEquipments, bool shouldSelectOSEquipsA)
        {
            var notificationStr = "";

            // Example: R and G give the prefix followed by "R, G", and the final step adds ".".
            if (automaticallySelectedEquipments.Count > 0)
            {
                notificationStr = NotificationStrings.NOTIFICATIONS_EQUIPS_AUTO_SELECTED_STRING
                    + string.Join(", ", automaticallySelectedEquipments);
            }

            if (shouldSelectOSEquipsA == true)
            {
                // A blank line separates the two parts when both are present.
                if (notificationStr.Length > 0)
                    notificationStr += "\n\n";
                notificationStr += NotificationStrings.NOTIFICATIONS_EQUIPS_REQUIRED_STRING;
            }

            // An empty result stays empty, so it adds nothing visible to the joined notices.
            if (notificationStr.Length > 0)
                notificationStr += '.';

            return notificationStr;
        }

        private EDTOFlightLevelUnit ToFilingFlightLevelUnit(CruisingLevelUnit levelUnit)
        {
            switch (levelUnit)
            {
                case CruisingLevelUnit.F:
                    return EDTOFlightLevelUnit.Flight_Level;
                case CruisingLevelUnit.V:
                    return EDTOFlightLevelUnit.VFR;
                case CruisingLevelUnit.M:
                    return EDTOFlightLevelUnit.Meters;
                case CruisingLevelUnit.S:
                    return EDTOFlightLevelUnit.Standard_Metric_Level;
                // A and any other value become Altitude.
                default:
                    return EDTOFlightLevelUnit.Altitude;
            }
        }

        private CruisingLevelUnit FromFilingFlightLevelUnit(EDTOFlightSpecification flightSpec)
        {
            if (flightSpec != null)
            {
                switch (flightSpec.FilingFlightLevelUnit)
                {
                    case EDTOFlightLevelUnit.Flight_Level:
                        return CruisingLevelUnit.F;
                    case EDTOFlightLevelUnit.VFR:
                        return CruisingLevelUnit.V;
                    case EDTOFlightLevelUnit.Standard_Metric_Level:
                        return CruisingLevelUnit.S;
                    case EDTOFlightLevelUnit.Meters:
                        return CruisingLevelUnit.M;
                    case EDTOFlightLevelUnit.Altitude:
                        return CruisingLevelUnit.A;
                }
            }

            // A null spec or an unlisted unit reads as F.
            return CruisingLevelUnit.F;
        }

        private SpeedUnit ToFilingSpeedUnit(CruisingSpeedUnit speedUnit)
        {
            switch (speedUnit)
            {
                case CruisingSpeedUnit.K:
                    return SpeedUnit.KilometersPerHour;
                case CruisingSpeedUnit.M:
                    return SpeedUnit.MachNumber;
                case CruisingSpeedUnit.N:
                    return SpeedUnit.Knots;
                // Unlisted values become knots.
                default:
                    return SpeedUnit.Knots;
            }
        }

        private CruisingSpeedUnit FromFilingSpeedUnit(EDTOFlightSpecification flightSpec)
        {
            if (flightSpec != null && flightSpec.Aircraft != null && flightSpec.Aircraft.TrueAirSpeed != null)
            {
                switch (flightSpec.Aircraft.TrueAirSpeed.Unit)
                {
                    case SpeedUnit.KilometersPerHour:
                        return CruisingSpeedUnit.K;
                    case SpeedUnit.MachNumber:
                        return CruisingSpeedUnit.M;
                    case SpeedUnit.Knots:
                        return CruisingSpeedUnit.N;
                }
            }

            // No speed object, or an unlisted unit, reads as N.
            return CruisingSpeedUnit.N;
        }

        #endregion

        private AirportWeatherManager AirportWeatherManagerInstance
        {
            get
            {
                // Fetched on first use and then kept.
                if (m_AirportWeatherManagerInstance == null)
                    m_AirportWeatherManagerInstance = AirportWeatherManager.GetInstance(); ;
                return m_AirportWeatherManagerInstance;
            }
        }

        /// <summary>
        /// Pre-fills the selector: DOF is set to the departure date if it differs, and DEP/DEST are
        /// ticked when those airports are "ZZZZ". A cancelled dialog changes nothing.
        /// </summary>
        private void ShowOtherInfoSelector()
        {
            // Built from the current Other Info list.
            var otherInfoViewModel = CreateOtherInformationViewModel();

            // set the departure date
            var dofOtherInfoItem = otherInfoViewModel.AllOtherInfoItems.SingleOrDefault(e => e.ItemIndicator == "DOF");
            // Example: a departure on 24 March 2025 gives "250324". The DOF item is changed and
            // selected only when its text does not already end with it.
            string dateStr = DepartureDate.ToString("yyMMdd");
            // Throws if the selector has no DOF item.
            if (!dofOtherInfoItem.ToString().EndsWith(dateStr))
            {
                dofOtherInfoItem.ItemValue = dateStr;
                dofOtherInfoItem.IsSelected = true;
            }

            // The DEP and DEST items are ticked only for "ZZZZ" airports, compared after trimming
            // and ignoring case, and unticked otherwise.
            otherInfoViewModel.DepartureAirportItem.IsSelected = this.SelectedDepAirport != null && ((AirportValidator)SelectedDepAirport).Airport.Identifier.Trim().Equals("ZZZZ", StringComparison.InvariantCultureIgnoreCase);
            otherInfoViewModel.DestinationAirportItem.IsSelected = this.SelectedDestAirport != null && ((AirportValidator)SelectedDestAirport).Airport.Identifier.Trim().Equals("ZZZZ", StringComparison.InvariantCultureIgnoreCase);
            // Shows the selector and returns a result with a cancelled flag and the chosen
            // container.
            var getzzzzResult = otherInfoViewModel.SelectOtherInfoCode();
            if (getzzzzResult.Cancelled)
                return;

            // Stored with the ZZZZ airport rules off. The other automatic rules still apply when
            // enabled.
            SetOtherInfoCode(getzzzzResult.Item18Container, false);
        }

        private void EditOtherInfoManually()
        {
            // The editor starts from the container's text form of the stored list.
            var otherInfoViewModel = new EditOtherInfoViewModel(
                CreateItem18Container().ToString());
            var editOtherInfoWindow = new EditOtherInfoWindow(otherInfoViewModel);

            // ShowModal returns a nullable bool, and only true applies the result.
            if (editOtherInfoWindow.ShowModal() == true)
            {
                SetOtherInfoCode(otherInfoViewModel.Item18Result, false);
            }
        }

        private OtherInformationViewModel CreateOtherInformationViewModel()
        {
            return new OtherInformationViewModel(CreateItem18Container());
        }

        private Item18Container CreateItem18Container()
        {
            // Uses the list currently held in the spec.
            return CreateItem18Container(m_FlightSpec.ATCData.ATCOtherItemFieldList);
        }

        /// <summary>
        /// Rebuilds a container from the stored entries. Entries that fail parsing are skipped and
        /// their errors discarded.
        /// </summary>
        private Item18Container CreateItem18Container(EDTOATCOtherItemFieldList atcDataAtcOtherItemFieldList)
        {
            Item18Container item18Container = new Item18Container();

            List<string> validationErrors;
            foreach (var item in atcDataAtcOtherItemFieldList.ATCOtherItemFields)
            {
                // Each stored field is parsed again from its ToString with its original source.
                item18Container.TryAddFromString(item.ToString(), item.Source, out validationErrors);
            }

            return item18Container;
        }

        #region Commands
        /// <summary>
        /// The first two assignments to each equipment command are replaced at the end, so the
        /// buttons open the modal selectors.
        /// </summary>
        public void InitializeCommands()
        {
            m_OpenEquipSelector_A_Command = new RelayCommand(() =>
                {
                    EquipSelectorVisibility_A = Visibility.Visible;
                });

            m_OpenEquipSelector_B_Command = new RelayCommand(() =>
                {
                    EquipSelectorVisibility_B = Visibility.Visible;
                });

            // Other Info changes only through this selector or the manual editor, and both end in
            // SetOtherInfoCode.
            this.m_OpenOtherInfoSelectorCommand = new RelayCommand(() =>
            {
                ShowOtherInfoSelector();
            });

            this.m_EditOtherInfoManuallyCommand = new RelayCommand(() =>
            {
                EditOtherInfoManually();
            });

            // CanExecute is re-queried by the property-changed handler after each change.
            m_CopyShortATCCommand = new RelayCommand(CopyShortATCToClipboard, CanCopyShortATC);
            m_ValidateFlightCommand = new RelayCommand(ValidateFlight, CanValidateFlight);
            // These replace the inline commands above, so the buttons open the modal selectors.
            m_OpenEquipSelector_A_Command = new RelayCommand(OpenEquipmentsSelectorA, CanOpenEquipmentsSelectorA);
            m_OpenEquipSelector_B_Command = new RelayCommand(OpenEquipmentsSelectorB, CanOpenEquipmentsSelectorB);
        }

        public RelayCommand<string> LaunchAirportInfoCommand
        {
            get { return launchAirportInfoCommand; }
        }

        public ICommand GeneratePDFCommand
        {
            get { return m_PDFCommand; }
        }

        public RelayCommand ShowRouteWindowCommand
        {
            get { return m_ShowRouteCommand; }
        }

        /// <summary>
        /// The setter replaces the command without raising a change, so bindings see the new one
        /// only when they read the property again.
        /// </summary>
        public RelayCommand OpenEquipSelector_A_Command
        {
            get { return m_OpenEquipSelector_A_Command; }
            set { m_OpenEquipSelector_A_Command = value; }
        }

        public RelayCommand<string> SelectEquipmentCommand
        {
            get { return m_selectEquipment_Command; }
            set { m_selectEquipment_Command = value; }
        }

        public RelayCommand OpenEquipSelector_B_Command
        {
            get { return m_OpenEquipSelector_B_Command; }
            set { m_OpenEquipSelector_B_Command = value; }
        }

        public ICommand OpenOtherInfoSelectorCommand
        {
            get { return this.m_OpenOtherInfoSelectorCommand; }
        }

        public ICommand EditOtherInfoManuallyCommand
        {
            get { return this.m_EditOtherInfoManuallyCommand; }
        }

        public RelayCommand<string> AcceptOtherInfo_Command
        {
            get { return this.m_AcceptOtherInfo_Command; }
            set { m_AcceptOtherInfo_Command = value; }
        }

        public RelayCommand CancelOtherInfoCommand
        {
            get { return this.m_CancelOtherInfo_Command; }
            set { m_CancelOtherInfo_Command = value; }
        }
        #endregion

        #region IDispose Implementation

        //Implement IDisposable.
        protected virtual void Dispose(bool disposing)
        {
            // Only the worker is released. Event handlers stay attached.
            if (disposing)
            {
                // The null-conditional covers a worker that was never created.
                m_BackgroundWorker?.Dispose();
            }
        }

        public void Dispose()
        {
            // Public entry point of the dispose pattern, always with disposing true.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
