/*
 * Holds the state a flight-planning screen binds to. That state covers the planning controller,
 * the child view models and views for each panel, and one preview item plus one visibility flag
 * per preview pane. It also covers per-role airport search strings and result lists, draft-flight
 * status and note, ribbon groups, commands and progress-bar ids. Every property here hands its
 * backing field and new value to the base class's Set helper instead of writing the field
 * directly. The constructor builds the controller, sets its use case, and only then hands over to
 * initializeFlightViewModel with the dark-mode flag.
 */
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ServiceInterfaces;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using SelnoTix.FlightPlanning.Enums;
using SelnoTix.FlightPlanning.EventArguments;
using SelnoTix.FlightPlanning.Layout;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.UIInfrastructure;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.UIUtilities.ASMultiProgressBar;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.UIUtilities.ReclearanceInFlightUserDefinedRouteWaypoints;
using SelnoTix.UIUtilities.Route;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using GalaSoft.MvvmLight.Command;
using MvvmFoundation.ModuleIntegration;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TELSANIA.SelnoTix.MassAndBalance.View;
using TELSANIA.SelnoTix.MassAndBalance.ViewModel;

#nullable enable

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase,
                                            IDataErrorInfo,
                                            IObserver,
                                            IGuideEnabledViewModel
    {
        private ProgressItemType _progressItem;

        /// <summary>
        /// Title, body and detail texts for the dialog shown after a flight plan calculation fails.
        /// The body already tells the user the plan will close, so the text and the code that
        /// closes the plan have to stay in step if either is changed.
        /// </summary>
        private const string CALCULATION_ERROR_TITLE = "System error";
        private const string CALCULATION_ERROR_MESSAGE = "An exception occurred during Flight Plan calculation.\nPlease see “FlightPlanningSystem.log” for more information.\nThis Flight Plan will now close.";
        /// <summary>
        /// Composite format string with one placeholder. For example,
        /// string.Format(CALCULATION_ERROR_ADDITIONALINFO, ex.Message) gives the support request, a
        /// blank line, the SYSTEM ERROR heading and then that message. Any literal brace added to
        /// this text would have to be doubled, or formatting throws.
        /// </summary>
        private const string CALCULATION_ERROR_ADDITIONALINFO = "Please contact technical support and provide them with the following information:\n\n\rSYSTEM ERROR:\n{0}";

        /// <summary>
        /// Controller that does the planning work and that the panels reach through this view
        /// model. The setter is private, so only this class can replace it, and the constructor
        /// assigns it before anything else runs.
        /// </summary>
        public CFlightDataController FlightDataController
        {
            get
            {
                return this._flightDataController;
            }
            private set
            {
                this.Set(() => this.FlightDataController, ref this._flightDataController, value);
            }
        }

        private CFlightDataController _flightDataController;

        private BannerViewModel m_Banner;

        /// <summary>
        /// Unlike FlightDataController, this has a public setter, so code outside the class may
        /// swap the banner; the change still goes through Set like every other property here.
        /// </summary>
        public BannerViewModel BannerViewModel
        {
            get
            {
                return this.m_Banner;
            }
            set
            {
                this.Set(() => this.BannerViewModel, ref this.m_Banner, value);
            }
        }

        private GuideViewModel m_guideViewModel;

        public GuideViewModel GuideViewModel
        {
            get { return this.m_guideViewModel; }
            set
            {
                this.Set(() => this.GuideViewModel, ref this.m_guideViewModel, value);

            }
        }

        /// <summary>
        /// The route panel is split in two: RouteViewModel holds the route state and RouteControl
        /// holds the RouteView that shows it. Both can be replaced independently through their
        /// setters.
        /// </summary>
        private RouteViewModel _routeViewModel;

        public RouteViewModel RouteViewModel
        {
            get
            { return this._routeViewModel; }
            set
            {
                this.Set(() => this.RouteViewModel, ref this._routeViewModel, value);
            }
        }

        private RouteView m_RouteControl;

        public RouteView RouteControl
        {
            get
            {
                return this.m_RouteControl;
            }
            set
            {
                this.Set(() => this.RouteControl, ref this.m_RouteControl, value);
            }
        }

        /// <summary>
        /// Crew is exposed twice: as a typed CrewViewModel here and, through CrewControl, as a
        /// plain UserControl. That keeps this class from depending on one concrete crew view type.
        /// </summary>
        private CrewViewModel m_flightCrewViewModel;

        public CrewViewModel FlightCrewViewModel
        {
            get
            { return this.m_flightCrewViewModel; }
            set { this.Set(() => this.FlightCrewViewModel, ref this.m_flightCrewViewModel, value); }
        }

        private DispatchViewModel m_DispatchViewModel;

        public DispatchViewModel DispatchViewModel
        {
            get
            {
                return this.m_DispatchViewModel;
            }
            set
            {
                this.Set(() => this.DispatchViewModel, ref this.m_DispatchViewModel, value);
            }
        }

        /// <summary>
        /// Apart from FuelViewModel, each panel view model from WXViewModel down to
        /// RunwayAnalysisViewModel matches one preview item and one visibility flag further down.
        /// For example, WXViewModel goes with PreviewItem_WX and wxVisible, and
        /// FlightEnvelopeViewModel with PreviewItem_Envelope and envelopeVisibile.
        /// </summary>
        private WXViewModel m_WXViewModel;

        public WXViewModel WXViewModel
        {
            get
            {
                return this.m_WXViewModel;
            }
            set
            {
                this.Set(() => this.WXViewModel, ref this.m_WXViewModel, value);

            }
        }

        private NOTAMSViewModel m_NOTAMSViewModel;

        public NOTAMSViewModel NOTAMSViewModel
        {
            get
            {
                return this.m_NOTAMSViewModel;
            }
            set
            {
                this.Set(() => this.NOTAMSViewModel, ref this.m_NOTAMSViewModel, value);
            }
        }

        private DefaultRsChartsViewModel m_DefaultRsChartsViewModel;

        public DefaultRsChartsViewModel DefaultRsChartsViewModel
        {
            get
            {
                return this.m_DefaultRsChartsViewModel;
            }
            set
            {
                this.Set(() => this.DefaultRsChartsViewModel, ref this.m_DefaultRsChartsViewModel, value);
            }
        }

        private ATCInfoViewModel m_ATCViewModel;

        public ATCInfoViewModel ATCViewModel
        {
            get
            {
                return this.m_ATCViewModel;
            }
            set
            {
                this.Set(() => this.ATCViewModel, ref this.m_ATCViewModel, value);
            }
        }

        /// <summary>
        /// Fuel has a view model here and a FuelView control below, but no preview item or
        /// visibility flag of its own.
        /// </summary>
        private FuelViewModel m_fuelViewModel;

        public FuelViewModel FuelViewModel
        {
            get
            { return this.m_fuelViewModel; }
            set
            {
                this.Set(() => this.FuelViewModel, ref this.m_fuelViewModel, value);
            }
        }

        private FlightEnvelopeViewModel m_FlightEnvelopeViewModel;

        public FlightEnvelopeViewModel FlightEnvelopeViewModel
        {
            get
            {
                return this.m_FlightEnvelopeViewModel;
            }
            set
            {
                this.Set(() => this.FlightEnvelopeViewModel, ref this.m_FlightEnvelopeViewModel, value);
            }
        }

        private MinEquipmentListViewModel m_MinEquipmentListViewModel;

        public MinEquipmentListViewModel MinEquipmentListViewModel
        {
            get
            {
                return this.m_MinEquipmentListViewModel;
            }
            set
            {
                this.Set(() => this.MinEquipmentListViewModel, ref this.m_MinEquipmentListViewModel, value);
            }
        }

        private RiskAssessmentViewModel m_RiskAssessmentViewModel;

        public RiskAssessmentViewModel RiskAssessmentViewModel
        {
            get { return this.m_RiskAssessmentViewModel; }
            set
            {
                this.Set(() => this.RiskAssessmentViewModel, ref this.m_RiskAssessmentViewModel, value);
            }
        }

        private RunwayAnalysisViewModel _runwayAnalysisViewModel;

        public RunwayAnalysisViewModel RunwayAnalysisViewModel
        {
            get { return this._runwayAnalysisViewModel; }
            set
            {
                this.Set(() => this.RunwayAnalysisViewModel, ref this._runwayAnalysisViewModel, value);
            }
        }

        /// <summary>
        /// View model for general warning dialogs, settable from outside like the other panel view
        /// models.
        /// </summary>
        private GeneralWarningDialogViewModel m_GeneralWarningDialogViewModel;

        public GeneralWarningDialogViewModel GeneralWarningDialogViewModel
        {
            get
            {
                return this.m_GeneralWarningDialogViewModel;
            }
            set
            {
                this.Set(() => this.GeneralWarningDialogViewModel, ref this.m_GeneralWarningDialogViewModel, value);
            }
        }

        private CustomizedHistoricalWindsViewModel m_custWindsViewModel;

        /// <summary>
        /// Private property: it still goes through Set, but only code inside this class can read or
        /// assign the customized historical winds view model.
        /// </summary>
        private CustomizedHistoricalWindsViewModel CustWindsViewModel
        {
            get
            {
                return this.m_custWindsViewModel;
            }
            set
            {
                this.Set(() => this.CustWindsViewModel, ref this.m_custWindsViewModel, value);
            }
        }

        private ETPETOPSAirportSelectorViewModel m_ETPETOPSAirportSelectorViewModel;

        public ETPETOPSAirportSelectorViewModel ETPETOPSAirportSelectorViewModel
        {
            get
            {
                return this.m_ETPETOPSAirportSelectorViewModel;
            }
            set
            {
                this.Set(() => this.ETPETOPSAirportSelectorViewModel, ref this.m_ETPETOPSAirportSelectorViewModel, value);
            }
        }

        private ReclearanceInFlightUserDefinedRouteWaypointsViewModel m_ReclearanceInFlightUserDefinedRouteWaypointsViewModel;

        /// <summary>
        /// View model for user-defined waypoints in a reclearance in-flight route. It works with
        /// the decision point and route point fields and the UDWP constants further down.
        /// </summary>
        public ReclearanceInFlightUserDefinedRouteWaypointsViewModel ReclearanceInFlightUserDefinedRouteWaypointsViewModel
        {
            get
            {
                return this.m_ReclearanceInFlightUserDefinedRouteWaypointsViewModel;
            }
            set
            {
                this.Set(() => this.ReclearanceInFlightUserDefinedRouteWaypointsViewModel, ref this.m_ReclearanceInFlightUserDefinedRouteWaypointsViewModel, value);
            }
        }

        private UserControl m_crewControl;

        public UserControl CrewControl
        {
            get
            {
                return this.m_crewControl;
            }
            set
            {
                this.Set(() => this.CrewControl, ref this.m_crewControl, value);
            }
        }

        /// <summary>
        /// Typed fuel view, paired with FuelViewModel above.
        /// </summary>
        private FuelView m_FuelControl;

        public FuelView FuelControl
        {
            get
            { return this.m_FuelControl; }
            set { this.Set(() => this.FuelControl, ref this.m_FuelControl, value); }
        }

        private MassAndBalanceViewModel m_massBalanceViewModel;

        /// <summary>
        /// Mass and balance view model from a separate namespace. Its view is exposed through
        /// MassAndBalanceControl just below.
        /// </summary>
        public MassAndBalanceViewModel MassBalanceViewModel
        {
            get
            { return this.m_massBalanceViewModel; }
            set
            {
                this.Set(() => this.MassBalanceViewModel, ref this.m_massBalanceViewModel, value);
            }
        }

        private TELSANIA.SelnoTix.MassAndBalance.View.MassAndBalanceView m_massAndBalanceControl;

        public TELSANIA.SelnoTix.MassAndBalance.View.MassAndBalanceView MassAndBalanceControl
        {
            get
            { return this.m_massAndBalanceControl; }
            set
            {
                this.Set(() => this.MassAndBalanceControl, ref this.m_massAndBalanceControl, value);
            }
        }

        private BorderIntersectionView _borderIntersectionControl;

        /// <summary>
        /// Only the view is exposed as a property; its view model is kept in the plain field
        /// m_borderIntersectionViewModel further down and has no property.
        /// </summary>
        public BorderIntersectionView BorderIntersectionControl
        {
            get
            { return this._borderIntersectionControl; }
            set
            {
                this.Set(() => this.BorderIntersectionControl, ref this._borderIntersectionControl, value);
            }
        }

        private DispatchView m_DispatchControl;

        public DispatchView DispatchControl
        {
            get
            {
                return this.m_DispatchControl;
            }
            set
            {
                this.Set(() => this.DispatchControl, ref this.m_DispatchControl, value);
            }
        }

        private SingleEngineOpsViewModel m_SingleEngineOpsViewModel;

        /// <summary>
        /// Single engine operations view model. It pairs with PreviewItem_SingleEngineOps and has
        /// its own progress bar id and label below.
        /// </summary>
        public SingleEngineOpsViewModel SingleEngineOpsViewModel
        {
            get
            {
                return this.m_SingleEngineOpsViewModel;
            }
            set
            {
                this.Set(() => this.SingleEngineOpsViewModel, ref this.m_SingleEngineOpsViewModel, value);
            }
        }

        private FlightMessageLogViewModel m_MessageLogViewModel;

        /// <summary>
        /// Message log view model, matching PreviewItem_FlightMessageLog and
        /// flightMessageLogVisible.
        /// </summary>
        public FlightMessageLogViewModel MessageLogViewModel
        {
            get
            {
                return this.m_MessageLogViewModel;
            }
            set
            {
                this.Set(() => this.MessageLogViewModel, ref this.m_MessageLogViewModel, value);
            }
        }

        /// <summary>
        /// Id and label for the flight log calculation progress bar. The id is kept distinct from
        /// the other progress ids below (singleEngineOpsCalc, gridMoraCalc, pdpPointCalc) so the
        /// bars can be told apart.
        /// </summary>
        private string _progressBarId_FligtData = "flightlogcalc";
        private string _progressBarLabel_FlightData = "Calculating";

        /// <summary>
        /// There are twelve preview items, one per pane, and each matches exactly one of the twelve
        /// visibility flags declared later. Map, for example, goes with mapVisible and the initial
        /// visibleHeader value.
        /// </summary>
        private IPreviewItem _previewItem_Map;

        public IPreviewItem PreviewItem_Map
        {
            get
            {
                return _previewItem_Map;
            }
            set
            {
                Set(() => this.PreviewItem_Map, ref _previewItem_Map, value);
            }
        }

        private IPreviewItem _previewItem_FlightLog;

        public IPreviewItem PreviewItem_FlightLog
        {
            get
            {
                return _previewItem_FlightLog;
            }
            set
            {
                Set(() => this.PreviewItem_FlightLog, ref _previewItem_FlightLog, value);
            }
        }

        private IPreviewItem _previewItem_WX;

        public IPreviewItem PreviewItem_WX
        {
            get
            {
                return _previewItem_WX;
            }
            set
            {
                Set(() => this.PreviewItem_WX, ref _previewItem_WX, value);
            }
        }

        private IPreviewItem _previewItem_Notams;

        public IPreviewItem PreviewItem_Notams
        {
            get
            {
                return _previewItem_Notams;
            }
            set
            {
                Set(() => this.PreviewItem_Notams, ref _previewItem_Notams, value);
            }
        }

        private IPreviewItem _previewItem_DefaultRsCharts;

        public IPreviewItem PreviewItem_DefaultRsCharts
        {
            get
            {
                return _previewItem_DefaultRsCharts;
            }
            set
            {
                Set(() => this.PreviewItem_DefaultRsCharts, ref _previewItem_DefaultRsCharts, value);
            }
        }

        private IPreviewItem _previewItem_ATC;

        public IPreviewItem PreviewItem_ATC
        {
            get
            {
                return _previewItem_ATC;
            }
            set
            {
                Set(() => this.PreviewItem_ATC, ref _previewItem_ATC, value);
            }
        }

        private IPreviewItem _previewItem_Envelope;

        public IPreviewItem PreviewItem_Envelope
        {
            get
            {
                return _previewItem_Envelope;
            }
            set
            {
                Set(() => this.PreviewItem_Envelope, ref _previewItem_Envelope, value);
            }
        }

        private IPreviewItem _previewItem_MEL;

        public IPreviewItem PreviewItem_MEL
        {
            get
            {
                return _previewItem_MEL;
            }
            set
            {
                Set(() => this.PreviewItem_MEL, ref _previewItem_MEL, value);
            }
        }

        private IPreviewItem _previewItem_RiskAssessment;

        public IPreviewItem PreviewItem_RiskAssessment
        {
            get
            {
                return _previewItem_RiskAssessment;
            }
            set
            {
                Set(() => this.PreviewItem_RiskAssessment, ref _previewItem_RiskAssessment, value);
            }
        }

        private IPreviewItem _previewItem_RunwayAnalysis;

        public IPreviewItem PreviewItem_RunwayAnalysis
        {
            get
            {
                return _previewItem_RunwayAnalysis;
            }
            set
            {
                Set(() => this.PreviewItem_RunwayAnalysis, ref _previewItem_RunwayAnalysis, value);
            }
        }

        private IPreviewItem _previewItem_SingleEngineOps;

        public IPreviewItem PreviewItem_SingleEngineOps
        {
            get
            {
                return _previewItem_SingleEngineOps;
            }
            set
            {
                Set(() => this.PreviewItem_SingleEngineOps, ref _previewItem_SingleEngineOps, value);
            }
        }

        private IPreviewItem _previewItem_FlightMessageLog;

        public IPreviewItem PreviewItem_FlightMessageLog
        {
            get
            {
                return _previewItem_FlightMessageLog;
            }
            set
            {
                Set(() => this.PreviewItem_FlightMessageLog, ref _previewItem_FlightMessageLog, value);
            }
        }

        /// <summary>
        /// State for the change flight level popup: whether it is shown, the flight level value it
        /// holds, and the event arguments it was opened with.
        /// </summary>
        private bool _popupChangeFlightLevelVisible;

        private int _popupChangeFlightLevel_FlightLevelValue;
        private ShowPopupChangeFlightLevel_EventArgs _ShowPopupChangeFlightLevel_arguments;
        /// <summary>
        /// Command field for fast routing, created elsewhere in the class.
        /// </summary>
        private RelayCommand activateFastRoutingCommand;

        /// <summary>
        /// Determinate progress item, meaning one with a known completion fraction, used while the
        /// calculation loads.
        /// </summary>
        private ASDeterminateProgressItem calcLoadItem;

        /// <summary>
        /// Both mass fields start as instances from ASMass.Create() rather than null. Reading the
        /// load value or the last maximum cargo before any calculation therefore gives an object,
        /// not a null reference.
        /// </summary>
        private ASMass m_LoadValue = ASMass.Create();

        private ASLength m_AircraftMinRWYL;

        private ASMass m_LastMaxCargo = ASMass.Create();

        /// <summary>
        /// Flag for showing the take-off mass limit driftdown item.
        /// </summary>
        private bool m_TakeOffMassLimitDriftdownVisible;









        /// <summary>
        /// Airport list filters, all off at start. One flag covers airports below the minimum
        /// runway length, and there is one VFR flag for each of the five roles ADEP, DEST, ALT1,
        /// ALT2 and DALT.
        /// </summary>
        private bool m_ShouldIncludeBelowMinReqRwyLengthAirportsInList = false;

        private bool m_ShouldIncludeVFRAirportsInADEPList = false, m_ShouldIncludeVFRAirportsInDESTList = false, m_ShouldIncludeVFRAirportsInALT1List = false, m_ShouldIncludeVFRAirportsInALT2List = false, m_ShouldIncludeVFRAirportsInDALTList = false;


        private IRoutePointViewItem m_ReclearanceInFlightSelectedDecisionPoint;
        /// <summary>
        /// Aircraft structure profiles offered for selection.
        /// </summary>
        private ObservableCollection<EAircraftStructureProfile> aircraftConfigurationList;

        private int _cbFlightLevel;

        /// <summary>
        /// The selected optimum flight level starts as OptFlightlevel(0) instead of null. A
        /// selection object therefore exists before the m_OptFlightLevels list is filled.
        /// </summary>
        private ObservableCollection<OptFlightlevel> m_OptFlightLevels;

        private OptFlightlevel m_SelectedOptFL = new OptFlightlevel(0);

        /// <summary>
        /// Whether the flight level selector accepts input.
        /// </summary>
        private bool m_FLSelectorIsEnabled;

        private string _ACMList;

        private string _CAList;


        /// <summary>
        /// visibilityCommand takes a string argument.
        /// </summary>
        private RelayCommand<string> visibilityCommand;

        /// <summary>
        /// Pane visibility flags, one per preview item. Only mapVisible starts true.
        /// flightLogVisible, rsChartsVisible and atcSheetVisible have no initializer, so as bool
        /// fields they also start false. This matches visibleHeader starting as Map.
        /// </summary>
        private bool flightLogVisible;

        private bool wxVisible = false;

        private bool notamsVisible = false;

        private bool rsChartsVisible;

        private bool atcSheetVisible;

        private bool envelopeVisibile = false;

        private bool melVisible = false;

        private bool riskAssessmentVisible = false;

        private bool runwayAnalysisVisible = false;

        private bool singleEngineOpsVisible = false;

        private bool flightMessageLogVisible = false;

        private string visibleHeader = "Map";

        private bool mapVisible = true;


        /// <summary>
        /// Two copies of the draft note: the text being edited and the text last applied.
        /// m_CanApplyDraftNote starts false, so applying is off until something enables it.
        /// </summary>
        private string m_DraftFlightNote;
        private string m_AppliedDraftFlightNote;

        /// <summary>
        /// Draft status display state. m_DraftFlightStatusIcons maps each status to an image, and
        /// m_StatusMenuButtonImage holds the one shown on the status button.
        /// </summary>
        private ImageSource m_StatusMenuButtonImage;

        private Dictionary<DraftFlightStatus, ImageSource> m_DraftFlightStatusIcons;

        /// <summary>
        /// The status starts as InProgress, and none of the Ready, Waiting or NotReady flags below
        /// is set at start, since bool fields default to false.
        /// </summary>
        private DraftFlightStatus m_SelectedDraftFlightStatus = DraftFlightStatus.InProgress;

        private bool m_IsStatusReadySelected;
        private bool m_IsStatusWaitingSelected;
        private bool m_IsStatusNotReadySelected;

        private bool m_CanApplyDraftNote = false;

        /// <summary>
        /// Airport search text, one per role (ADEP, DEST, ALT1, ALT2, DALT), in the same order as
        /// the VFR flags and the result lists.
        /// </summary>
        private string m_ADEPSearchString = "";
        private string m_DESTSearchString = "";
        private string m_ALT1SearchString = "";
        private string m_ALT2SearchString = "";
        private string m_DALTSearchString = "";
        
        /// <summary>
        /// Result lists for the five roles are created up front, so they are never null at start.
        /// Code refreshing them can clear and refill the same instance that bindings hold.
        /// </summary>
        private ObservableCollection<NewAirportDisplayItem> m_alt1Airports = new ObservableCollection<NewAirportDisplayItem>();
        private ObservableCollection<NewAirportDisplayItem> m_adepairports = new ObservableCollection<NewAirportDisplayItem>();
        private ObservableCollection<NewAirportDisplayItem> m_destairports = new ObservableCollection<NewAirportDisplayItem>();
        private ObservableCollection<NewAirportDisplayItem> m_alt2airports = new ObservableCollection<NewAirportDisplayItem>();
        private ObservableCollection<NewAirportDisplayItem> m_daltairports = new ObservableCollection<NewAirportDisplayItem>();


        private BorderIntersectionViewModel m_borderIntersectionViewModel;

        /// <summary>
        /// Calculation-in-progress flag for the flight plan.
        /// </summary>
        private bool m_isCalcInProgress;

        private FlightPlanningCommonCommands m_FlightPlanningCommonCommands;

        /// <summary>
        /// Runway search text, one per role, kept alongside the airport search strings above.
        /// </summary>
        private string m_ADEPRunwaySearchString = "";
        private string m_DESTRunwaySearchString = "";
        private string m_ALT1RunwaySearchString = "";
        private string m_ALT2RunwaySearchString = "";
        private string m_DALTRunwaySearchString = "";

        /// <summary>
        /// Where the draft flight came from, plus an optional path for that source.
        /// </summary>
        private DraftFlightSource m_DraftFlightSource;
        private string m_DraftFlightSourcePath = null;

        /// <summary>
        /// Ribbon context groups for the main, route, border intersection and dispatch areas, plus
        /// groups for flight plan data and charts.
        /// </summary>
        private ASRibbonContextPageGroup m_mainGroup;
        private ASRibbonContextPageGroup m_RouteRibbonGroup;
        
        private ASRibbonContextPageGroup m_BorderIntersectionRibbonGroup;
        
        private ASRibbonContextPageGroup m_DispatchRibbonGroup;
        private ARibbonGroup m_FlightPlanDataGroup;
        private ARibbonGroup m_ChartsDataGroup;
        
        /// <summary>
        /// Guide items start as an empty collection rather than null.
        /// </summary>
        private ObservableCollection<GuideItem> _guideItems = new ObservableCollection<GuideItem>();

        /// <summary>
        /// Points of the user-defined reclearance in-flight route.
        /// </summary>
        private ObservableCollection<IRoutePointViewItem> m_ReclearanceInFlightUserDefinedRoutePoints;

        /// <summary>
        /// Id and name constants kept together for user-defined reclearance in-flight waypoints.
        /// </summary>
        private const string ReclearanceInFlightUDWPPointId = "UDWP";
        private const string ReclearanceInFlightUDWPName = "Userdefined";
        private FlightRulesType m_FlightRuleType;

        /// <summary>
        /// Ids and labels for the single engine ops, grid MORA and PDP point progress bars. Each id
        /// is distinct from every other progress id in this class.
        /// </summary>
        private string _progressBarId_SingleEngineOps = "singleEngineOpsCalc";

        private string _progressLabel_SingleEngineOps = "Calculating Single Engine Ops";

        private string _progressBarId_GridMora = "gridMoraCalc";

        private string _progressBarLabel_GridMora = "Calculating Grid Mora";

        private string _progressBarId_PDPCalculation = "pdpPointCalc";

        private string _progressBarLabel_PDPCalculation = "Finding optimal PDP point";

        /// <summary>
        /// Starts as Guid.Empty, before any wind-not-valid warning id has been stored.
        /// </summary>
        private Guid m_LastWarningMessageWindNotValidGuid = Guid.Empty;

        /// <summary>
        /// Child window that wraps a module, with a flag telling whether it is open.
        /// </summary>
        private MvvmModuleWrapperView _mvvmFoundationChildWindow;

        private bool _isMvvmFoundationChildWindowOpen;

        /// <summary>
        /// The load and save layout popups share one control field and one open flag. Because a
        /// single field holds a single control, at most one popup is shown through it at a time.
        /// </summary>
        private UserControl _popupLayoutChildWindowControl;

        private PopupLoadLayoutViewModel popupLoadViewModel;

        private bool _isPopupLayoutChildWindowOpen;

        private PopupSaveLayoutViewModel popupSaveLayoutViewModel;

        /// <summary>
        /// Command fields for airport info, alternates, PDP planning, risk assessment, next leg and
        /// the runway analysis variants, each created elsewhere in the class.
        /// </summary>
        private RelayCommand<EAirport> launchAirportInfoCommand;

        private RelayCommand m_LaunchEropsEtopsAltsCommand;

        private RelayCommand m_LaunchPDPPlanningCommand;

        private RelayCommand m_LaunchRiskAssessmentCommand;

        private RelayCommand m_CreateNextLegCommand;

        private RelayCommand m_CreateRWASinglePointCommand;

        private RelayCommand m_CreateRWATLRCommand;

        private RelayCommand m_CreateAdvancedRWACommand;

        /// <summary>
        /// Layout handler used for the layout popups.
        /// </summary>
        private ILayoutHandler _layoutHandler;

        /// <summary>
        /// darkMode defaults to false and is passed unchanged to initialization. The controller is
        /// built from the module's associated user and program version plus two fixed boolean
        /// arguments.
        /// </summary>
        public FlightViewModel(IUserDependentModule module, bool darkMode = false) : base(module)
        {
            this.FlightDataController = new CThreadedFlightDataController(module.AssociatedUser, module.ModuleSpecification.PPS8ProgramVersion, true, false);
            // The use case is set before initializeFlightViewModel runs, so initialization finds
            // the controller already set up for flight planning.
            this.FlightDataController.FlightSpec.FlightPlanningUseCase = EFlightPlanningUseCase.FlightPlanningUseCase;
            this.initializeFlightViewModel(darkMode);
        }
    }
}
