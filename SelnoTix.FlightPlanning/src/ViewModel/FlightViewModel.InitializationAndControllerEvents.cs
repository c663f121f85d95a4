/*
 * Builds the flight planning view model around a threaded flight data controller, and keeps its
 * progress bars, commands and bindings in step with the controller's events. The constructor
 * creates the controller. initializeFlightViewModel then builds the child view models, preview
 * items, guide entries and commands and subscribes to the controller through AddEventHandling, and
 * only afterwards does the constructor ask the controller to consider a calculation. The
 * calculation handlers share the _progressItem field, which records which progress display is
 * active (flight data, single engine ops, grid MORA or PDP point), so a sub-calculation can take
 * over the flight data bar and hand it back. RemoveEventHandling undoes the subscriptions made
 * here.
 */
using SelnoTix.Domain.ASInterfaces.Enums;
using System;
using System.ComponentModel;
using Infrastructure.BaseClasses;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using SelnoTix.FlightPlanning.Enums;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using SelnoTix.UIUtilities.ReclearanceInFlightUserDefinedRouteWaypoints;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.ASMultiProgressBar;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain;
using ConfigurationUtilities;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using System.Configuration;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utilities;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.Utility;

namespace SelnoTix.FlightPlanning.ViewModel
{
	public partial class FlightViewModel
		: ASMainViewModelBase, IDataErrorInfo, IObserver, IGuideEnabledViewModel
	{
		/// <summary>
		/// The steps run in a fixed order. Flight rules are applied before the child view models
		/// are built. Handlers are attached inside initializeFlightViewModel before
		/// ConsiderCalculation, so calculation start and end events already reach the progress bar
		/// handlers. The spec is marked initialized only after all of that has run.
		/// </summary>
		public FlightViewModel(IUserDependentModule flightPlanningModule, EFlightSpecification flightSpec, bool darkMode = false)
			: base(flightPlanningModule)
		{
			// The key is read as spelled. Only a value equal to "true", ignoring case, turns
			// storeAndReloadLocalVersion off; a missing key or any other value, such as "yes" or
			// "1", leaves it on.
			string SynchronousInitializationString = ConfigurationManager.AppSettings["SynchronusInitialization"];
			if (SynchronousInitializationString != null && SynchronousInitializationString.Equals("true", StringComparison.InvariantCultureIgnoreCase))
				FlightDataController = new CThreadedFlightDataController(flightSpec, true, storeAndReloadLocalVersion: false);
			else
				FlightDataController = new CThreadedFlightDataController(flightSpec, true, storeAndReloadLocalVersion: true);
			
			// For a flight not created as a next leg, the controller is told the user has
			// overridden the default aircraft configuration; for a next-leg flight the flag is
			// left as the controller set it.
			if (!flightSpec.IsCreatedAsNextLegFlight)
				FlightDataController.HasUserOverridenDefaultAircraftConfiguration = true;

			UpdateSelectedFlightRules(flightSpec.FlightRules);

			initializeFlightViewModel(darkMode);

			FlightDataController.ConsiderCalculation();

			// Set last, after the first calculation has been requested.
			flightSpec.State.IsInitialized = true;
		}

		/// <summary>
		/// Both this handler and FlightDataController_AlternateRouteChanged reapply flight rules
		/// through RouteViewModel, which is created in InitializeViewModels and so must exist
		/// before either event fires.
		/// </summary>
		private void FlightSpecOnFlightRulesChanged(object sender, EventArgs e)
		{
			RouteViewModel.UpdateFlightRulesOnRoutes();
		}

		/// <summary>
		/// Every subscription here has a matching removal in RemoveEventHandling. Adding one
		/// without the other leaves the controller holding a delegate that keeps this view model
		/// reachable.
		/// </summary>
		private void AddEventHandling()
		{
			FlightDataController.CalculationStarted += FlightDataController_CalculationStarted;
			FlightDataController.CalculationEnded += FlightDataController_CalculationEnded;
			FlightDataController.CalculationError += FlightDataController_CalculationError;
			FlightDataController.SingleEngineOpsCalculationStarted += FlightDataController_SingleEngineOpsCalculationStarted;
			FlightDataController.SingleEngineOpsCalculationEnded += FlightDataController_SingleEngineOpsCalculationEnded;
			FlightDataController.GridMoraCalculationStarted += FlightDataController_GridMoraCalculationStarted;
			FlightDataController.GridMoraCalculationEnded += FlightDataController_GridMoraCalculationEnded;
			FlightDataController.PDPPointCalculationStarted += FlightDataController_PDPPointCalculationStarted;
			FlightDataController.PDPPointCalculationEnded += FlightDataController_PDPPointCalculationEnded;
			FlightDataController.PropertyChanged += FlightDataController_PropertyChanged;
			FlightDataController.FlightLogChanged += FlightDataController_FlightLogChanged;
			FlightDataController.AlternateAirportChanged += FlightDataController_AlternateAirportChanged;
			FlightDataController.AlternateRouteChanged += FlightDataController_AlternateRouteChanged;
			FlightDataController.LaunchAirportInformationAsChildWindow += LaunchAirportInformationAsChildWindow;
			FlightDataController.OnShowPopupChangeFlightLevel += ShowPopupChangeFlightLevel;
		}

		/// <summary>
		/// Each source is checked for null before detaching, so this can run even if some of them
		/// were never created.
		/// </summary>
		private void RemoveEventHandling()
		{
			if (FlightDataController != null)
			{
				FlightDataController.CalculationStarted -= FlightDataController_CalculationStarted;
				FlightDataController.CalculationEnded -= FlightDataController_CalculationEnded;
				FlightDataController.CalculationError -= FlightDataController_CalculationError;
				FlightDataController.SingleEngineOpsCalculationStarted -= FlightDataController_SingleEngineOpsCalculationStarted;
				FlightDataController.SingleEngineOpsCalculationEnded -= FlightDataController_SingleEngineOpsCalculationEnded;
				FlightDataController.GridMoraCalculationStarted -= FlightDataController_GridMoraCalculationStarted;
				FlightDataController.GridMoraCalculationEnded -= FlightDataController_GridMoraCalculationEnded;
				FlightDataController.PDPPointCalculationStarted -= FlightDataController_PDPPointCalculationStarted;
				FlightDataController.PDPPointCalculationEnded -= FlightDataController_PDPPointCalculationEnded;
				FlightDataController.PropertyChanged -= FlightDataController_PropertyChanged;
				FlightDataController.FlightLogChanged -= FlightDataController_FlightLogChanged;
				FlightDataController.AlternateAirportChanged -= FlightDataController_AlternateAirportChanged;
				FlightDataController.AlternateRouteChanged -= FlightDataController_AlternateRouteChanged;
				FlightDataController.LaunchAirportInformationAsChildWindow -= LaunchAirportInformationAsChildWindow;
				FlightDataController.OnShowPopupChangeFlightLevel -= ShowPopupChangeFlightLevel;
			}

			if (DispatchViewModel != null)
			{
				DispatchViewModel.EditATCManuallyClicked -= EditATCManuallyClicked;
			}

			if (RunwayAnalysisViewModel != null && RunwayAnalysisViewModel is RunwayAnalysisWebViewModel)
			{
				RunwayAnalysisViewModel.RWACalculationStarted -= (o, e) => { CreateRWATLRCommand.RaiseCanExecuteChanged(); };
				RunwayAnalysisViewModel.RWACalculationCompleted -= (o, e) => { CreateRWATLRCommand.RaiseCanExecuteChanged(); };
			}
		}

		/// <summary>
		/// The event carries only plain EventArgs and does not say which alternate changed, so the
		/// bindings for the first, second and take-off alternates are all refreshed.
		/// </summary>
		private void FlightDataController_AlternateAirportChanged(object sender, EventArgs e)
		{
			RaiseAllAlternate1PropertyChangedEvents();
			RaiseAllAlternate2PropertyChangedEvents();
			RaiseAllTakeOffAlternatePropertyChangedEvents();
		}

		private void FlightDataController_AlternateRouteChanged(object sender, EventArgs e)
		{
			RouteViewModel.UpdateFlightRulesOnRoutes();
		}

		/// <summary>
		/// Callback of the calculation error dialog. Only a NoSelected result closes the module;
		/// any other result leaves it open.
		/// </summary>
		public void CalculationError_GeneralWarningDialogCallBackCommand(UserInteractionResults callBackResult)
		{
			if(callBackResult == UserInteractionResults.NoSelected)
			{
				ApplicationEvent appEvent = new ApplicationEvent();
				appEvent.EventIdentifier = "CloseModule";
				// ShutdownStateNotOk is set before the event is raised, so the CloseModule
				// handling already sees the module flagged as not shut down in a good state.
				Module.ShutdownStateNotOk = true;
				appEvent.Data = Module;
				Module.RaiseApplicationEvent(appEvent);
			}
		}

		private void FlightDataController_FlightLogChanged(object sender, EventArgs e)
		{
			// A change that leaves FlightLog null raises nothing; only a non-null log is announced
			// as FlightLogCreated.
			if (FlightDataController.FlightLog != null)
			{
				Module.RaiseApplicationEvent(new ApplicationEvent { EventIdentifier = "FlightLogCreated" });
			}
		}

		/// <summary>
		/// Starts the flight data progress bar unless a single engine ops, grid MORA or PDP point
		/// calculation already owns the progress display. In those cases the start is only logged,
		/// and the matching ended handler restarts the flight data bar later if the controller is
		/// still awaiting a flight calculation.
		/// </summary>
		private void FlightDataController_CalculationStarted(object sender, EventArgs e)
		{
			if (_progressItem == ProgressItemType.SingleEngineOperationsCalculation)
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 received Flight Data Calculation Started with ongoing SINGLE ENGINE OPS");
				return;
			}

			if (_progressItem == ProgressItemType.GridMoraCalculation)
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 received Flight Data Calculation Started with ongoing GRID MORA");
				return;
			}

			if (_progressItem == ProgressItemType.PDPPointCalculation)
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 received Flight Data Calculation Started with ongoing PDP POINT");
				return;
			}

			// The returned flag only decides whether the start is logged; _progressItem is
			// switched to FlightDataCalculation either way.
			if (ASLoadHelper.StartManualIndeterminateLoad(_progressBarId_FligtData, _progressBarLabel_FlightData, FlightDataController.FlightSpec.Gufi))
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR STARTED:{_progressBarLabel_FlightData}");
			}
			_progressItem = ProgressItemType.FlightDataCalculation;

			// The single point runway analysis command re-evaluates whether it can run at each
			// start and end of a flight data calculation.
			CreateRWASinglePointCommand.RaiseCanExecuteChanged();
		}

		private void FlightDataController_CalculationEnded(object sender, EventArgs e)
		{
			// While the controller still awaits a further flight calculation, the bar keeps
			// running and _progressItem is left unchanged, so back-to-back calculations show one
			// continuous bar.
			if (FlightDataController.IsAwaitingFlightCalculation)
				return;

			ASLoadHelper.LoadEnded(_progressBarId_FligtData, FlightDataController.FlightSpec.Gufi);
			ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR ENDED:{_progressBarLabel_FlightData}");
			_progressItem = ProgressItemType.None;

			CreateRWASinglePointCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Ends the flight data bar as a normal end does, subject to the same awaiting check. A
		/// dialog is shown only when the arguments are ShowDialogEventArgs; plain EventArgs end the
		/// bar silently.
		/// </summary>
		private void FlightDataController_CalculationError(object sender, EventArgs e)
		{
			if(FlightDataController.IsAwaitingFlightCalculation)
				return;

			ASLoadHelper.LoadEnded(_progressBarId_FligtData, FlightDataController.FlightSpec.Gufi);
			ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR ENDED BY ERROR:{_progressBarLabel_FlightData}");
			_progressItem = ProgressItemType.None;

			if(e is ShowDialogEventArgs)
			{
				// A new argument object is built instead of reusing e. The original Data is only
				// formatted into the additional info text, while the title, message, width,
				// severity, buttons and callback come from this class.
				ShowDialogEventArgs showDialogArgs = new ShowDialogEventArgs();
				showDialogArgs.Title = CALCULATION_ERROR_TITLE;
				showDialogArgs.Message = CALCULATION_ERROR_MESSAGE;
				showDialogArgs.AdditionalInfo =
				string.Format(CALCULATION_ERROR_ADDITIONALINFO, ((ShowDialogEventArgs)e).Data);
				showDialogArgs.AdditionalInfoIsReadOnly = true;
				showDialogArgs.AdditionalInfoVerScrollBarVisibility = ScrollBarVisibility.Visible;
				showDialogArgs.Width = 450;
				showDialogArgs.Severity = SeverityLevel.Critical;
				showDialogArgs.Buttons = GeneralWarningDialogButtons.OK;
				showDialogArgs.CallBack = CalculationError_GeneralWarningDialogCallBackCommand;

				ShowGeneralWarningDialog(showDialogArgs);
			}
		}

		/// <summary>
		/// Takes over from the flight data bar: that bar is ended and the single engine ops bar is
		/// started, and each call's returned flag only controls logging. For example, with a flight
		/// data calculation running, _progressItem goes from FlightDataCalculation to
		/// SingleEngineOperationsCalculation, and any CalculationStarted arriving meanwhile is
		/// ignored.
		/// </summary>
		private void FlightDataController_SingleEngineOpsCalculationStarted(object sender, EventArgs e)
		{
			bool flightDataProgressBarEnded = ASLoadHelper.LoadEnded(_progressBarId_FligtData, FlightDataController.FlightSpec.Gufi);
			bool seoCalculationStarted = ASLoadHelper.StartManualIndeterminateLoad(_progressBarId_SingleEngineOps, _progressLabel_SingleEngineOps, FlightDataController.FlightSpec.Gufi);

			if (flightDataProgressBarEnded) {
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR INTERRUPTED {_progressBarLabel_FlightData} STARTED:{_progressLabel_SingleEngineOps}");
			}

			if (seoCalculationStarted)
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR STARTED:{_progressLabel_SingleEngineOps}");
			}

			_progressItem = ProgressItemType.SingleEngineOperationsCalculation;
		}

		/// <summary>
		/// After the single engine ops bar closes, the flight data bar is restarted if the
		/// controller is still awaiting a flight calculation, handing the display back with
		/// _progressItem set to FlightDataCalculation. Otherwise the state returns to None.
		/// </summary>
		private void FlightDataController_SingleEngineOpsCalculationEnded(object sender, EventArgs e)
		{
			ASLoadHelper.LoadEnded(_progressBarId_SingleEngineOps, FlightDataController.FlightSpec.Gufi);
			if (FlightDataController.IsAwaitingFlightCalculation)
			{
				ASLoadHelper.StartManualIndeterminateLoad(_progressBarId_FligtData, _progressBarLabel_FlightData, FlightDataController.FlightSpec.Gufi);
				_progressItem = ProgressItemType.FlightDataCalculation;
			}
			else
			{
				_progressItem = ProgressItemType.None;
			}

			ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR ENDED:{_progressLabel_SingleEngineOps}");
		}

		/// <summary>
		/// Same hand-over as for single engine ops: the flight data bar is ended, the grid MORA bar
		/// is started, and the state becomes GridMoraCalculation.
		/// </summary>
		private void FlightDataController_GridMoraCalculationStarted(object sender, EventArgs e)
		{
			bool flightDataProgressBarEnded = ASLoadHelper.LoadEnded(_progressBarId_FligtData, FlightDataController.FlightSpec.Gufi);
			bool gridMoraCalculationStarted = ASLoadHelper.StartManualIndeterminateLoad(_progressBarId_GridMora, _progressBarLabel_GridMora, FlightDataController.FlightSpec.Gufi);

			if (flightDataProgressBarEnded)
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR INTERRUPTED {_progressBarLabel_FlightData} STARTED:{_progressBarLabel_GridMora}");
			}

			if (gridMoraCalculationStarted)
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR STARTED:{_progressBarLabel_GridMora}");
			}

			_progressItem = ProgressItemType.GridMoraCalculation;
		}

		/// <summary>
		/// Mirrors the single engine ops ended handler for the grid MORA bar, restarting the flight
		/// data bar only while a flight calculation is still awaited.
		/// </summary>
		private void FlightDataController_GridMoraCalculationEnded(object sender, EventArgs e)
		{
			ASLoadHelper.LoadEnded(_progressBarId_GridMora, FlightDataController.FlightSpec.Gufi);

			if (FlightDataController.IsAwaitingFlightCalculation)
			{
				ASLoadHelper.StartManualIndeterminateLoad(_progressBarId_FligtData, _progressBarLabel_FlightData, FlightDataController.FlightSpec.Gufi);
				_progressItem = ProgressItemType.FlightDataCalculation;
			}
			else
			{
				_progressItem = ProgressItemType.None;
			}

			ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR ENDED:{_progressBarLabel_GridMora}");
		}

		/// <summary>
		/// Unlike the single engine ops and grid MORA handlers, this does not end the flight data
		/// bar before starting the PDP point bar. It only records PDPPointCalculation as the
		/// current item.
		/// </summary>
		private void FlightDataController_PDPPointCalculationStarted(object sender, EventArgs e)
		{
			if (ASLoadHelper.StartManualIndeterminateLoad(_progressBarId_PDPCalculation, _progressBarLabel_PDPCalculation, FlightDataController.FlightSpec.Gufi))
			{
				ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR STARTED:{_progressBarLabel_PDPCalculation}");
			}

			_progressItem = ProgressItemType.PDPPointCalculation;
		}

		/// <summary>
		/// Closes the PDP bar and, if a flight calculation is still awaited, starts the flight data
		/// bar again; otherwise the state becomes None.
		/// </summary>
		private void FlightDataController_PDPPointCalculationEnded(object sender, EventArgs e)
		{
			ASLoadHelper.LoadEnded(_progressBarId_PDPCalculation, FlightDataController.FlightSpec.Gufi);

			if (FlightDataController.IsAwaitingFlightCalculation)
			{
				ASLoadHelper.StartManualIndeterminateLoad(_progressBarId_FligtData, _progressBarLabel_FlightData, FlightDataController.FlightSpec.Gufi);
				_progressItem = ProgressItemType.FlightDataCalculation;
			}
			else
			{
				_progressItem = ProgressItemType.None;
			}

			ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4350 PROGRESS BAR ENDED:{_progressBarLabel_PDPCalculation}");
		}

		/// <summary>
		/// Forwards each controller property name to this view model's bindings. A change of
		/// WasUploadedToBrarafen also refreshes the enablement flags and hover texts derived from
		/// it, which the forwarded name alone would not reach.
		/// </summary>
		private void FlightDataController_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if ((e != null) && (e.PropertyName == "WasUploadedToBrarafen"))
			{
				RaisePropertyChanged(() => IsDepartureAirportEnabled);
				RaisePropertyChanged(() => AreUniqueFieldsEnabled);
				RaisePropertyChanged(() => IsDispatchedFlightModule);
				RaiseAllDynamicHoverStringsPropertyChanged();
			}
			RaisePropertyChanged(e.PropertyName);
		}

		/// <summary>
		/// These hover texts depend on WasUploadedToBrarafen and are refreshed when it changes.
		/// </summary>
		private void RaiseAllDynamicHoverStringsPropertyChanged()
		{
			RaisePropertyChanged(() => FLTNumberLabelHoverString);
			RaisePropertyChanged(() => DateOfFlightLabelHoverString);
			RaisePropertyChanged(() => ScheduledTimeOfDepartureLabelHoverString);
			RaisePropertyChanged(() => DepartureAirportLabelHoverString);
			RaisePropertyChanged(() => DestinationAirportLabelHoverString);
		}

		private void initializeFlightViewModel(bool darkMode = false)
		{
			// SimpleIoc.Default is a static container, so these registrations and the locator
			// provider are shared by every FlightViewModel instance; they are in place before the
			// child view models are created.
			ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
			SimpleIoc.Default.Register<RunwayAnalysisWebViewModel>();
			SimpleIoc.Default.Register<RiskAssessmentWebViewModel>();

			// The child view models must exist before the common commands, preview items and guide
			// below are set up, because those read them. Event handlers are attached only after
			// all of this, so no controller event reaches a handler before the view models it
			// touches exist.
			InitializeViewModels(darkMode);

			m_FlightPlanningCommonCommands = new FlightPlanningCommonCommands(FlightDataController);

			InitializePreviewItems();
			SetTitle();
			InitializeGuide();
			InitializeMessages();
			InitializeCommands();
			InitializeRibbon();

			InitializeWindOptionSelector();
			InitializeLoadOptionSelector();

			InitializeRouteSummaryExpanders();

			AddEventHandling();
			DispatchViewModel.AutoRefreshPDF = true;
			ATCViewModel.AutoRefreshPDF = true;

			m_DraftFlightSource = DraftFlightSource.FPS;
			IsStatusWaitingSelected = true;
			m_ShouldIncludeBelowMinReqRwyLengthAirportsInList = ConfigurationHelper.GetConfiguration(user).Features.AirportBelowMinReqRwyLengthVisibleBool;
			// The optimum flight level default from user configuration is applied only for use
			// cases that ask for it; other use cases keep whatever optimization the spec already
			// holds.
			if (FlightPlanningUseCaseHelper.ShouldGetFlightLevelOptimizationSetting(FlightDataController.FlightSpec.FlightPlanningUseCase))
			{
				bool isOptimumFLDefaultOn = ConfigurationHelper.GetConfiguration(user).Features.OptimumFlDefaultOnBool;
				FlightDataController.FlightSpec.FlightLevelOptimizationSpecification.SetInitialFlightOptimization(isOptimumFLDefaultOn);
			}

			var featureSettings = ConfigurationHelper.GetConfiguration(user).Features;
			CompanyFuelAlias = featureSettings.CompanyFuelAlias;
			HoldingFuelAlias = featureSettings.HoldingFuelAlias;
			ExtraFuelAlias = featureSettings.ExtraFuelAlias;
		}

		private void InitializeRouteSummaryExpanders()
		{
			// set default state of route summary expanders
			IsDestinationRouteSummaryExpanded = true;
			IsAlternate1RouteSummaryExpanded = true;
			IsAlternate2RouteSummaryExpanded = false;
			IsDepartureAlternateRouteSummaryExpanded = false;
		}

		/// <summary>
		/// Creates one child view model per area, each sharing the same FlightDataController. The
		/// ATC, default charts, WX, NOTAMS and minimum equipment list view models are left null
		/// when the controller has no FlightSpec. Dispatch and runway analysis go through factory
		/// methods, and the dispatch factory also wires its EditATCManuallyClicked event.
		/// </summary>
		private void InitializeViewModels(bool darkMode = false)
		{
			BannerViewModel = new BannerViewModel(FlightDataController.FlightSpec.UniqueId);
			ATCViewModel = FlightDataController?.FlightSpec == null ? null : new ATCInfoViewModel(FlightDataController);
			GeneralWarningDialogViewModel = new GeneralWarningDialogViewModel(FlightDataController);
			FuelViewModel = new FuelViewModel(FlightDataController);
			FlightEnvelopeViewModel = new FlightEnvelopeViewModel(FlightDataController);
			RouteViewModel = new RouteViewModel(FlightDataController, Module);
			ETPETOPSAirportSelectorViewModel = new ETPETOPSAirportSelectorViewModel(FlightDataController);
			ETPETOPSAirportSelectorViewModel.TitleChanged += m_SetTitleChanged;
			DefaultRsChartsViewModel = FlightDataController?.FlightSpec == null ? null : new DefaultRsChartsViewModel(FlightDataController);
			WXViewModel = FlightDataController?.FlightSpec == null ? null : new WXViewModel(FlightDataController);
			NOTAMSViewModel = FlightDataController?.FlightSpec == null ? null : new NOTAMSViewModel(FlightDataController);
			CustWindsViewModel = new CustomizedHistoricalWindsViewModel(FlightDataController);
			ReclearanceInFlightUserDefinedRouteWaypointsViewModel = new ReclearanceInFlightUserDefinedRouteWaypointsViewModel(FlightDataController);
			MinEquipmentListViewModel = FlightDataController?.FlightSpec == null ? null : new MinEquipmentListViewModel(FlightDataController);
			FlightCrewViewModel = new CrewViewModel(FlightDataController);
			MassBalanceViewModel = new TELSANIA.SelnoTix.MassAndBalance.ViewModel.MassAndBalanceViewModel(FlightDataController);
			RiskAssessmentViewModel = new RiskAssessmentViewModel(FlightDataController);
			SingleEngineOpsViewModel = new SingleEngineOpsViewModel(FlightDataController);
			MessageLogViewModel = new FlightMessageLogViewModel(FlightDataController);
			DispatchViewModel = CreateDispatchViewModel();
			RunwayAnalysisViewModel = CreateRunwayAnalysisViewModel();
		}

		/// <summary>
		/// Copies each child view model's PreviewItem into this view model and generates its UI
		/// element, so this must run after InitializeViewModels has assigned those view models.
		/// </summary>
		internal void InitializePreviewItems()
		{
			PreviewItem_Map = RouteViewModel.PreviewItem;
			PreviewItem_Map.UIElement = PreviewItem_Map.GenerateUIElement();

			PreviewItem_FlightLog = DispatchViewModel.PreviewItem;
			PreviewItem_FlightLog.UIElement = DispatchViewModel.PreviewItem.GenerateUIElement();

			PreviewItem_WX = WXViewModel.PreviewItem;
			PreviewItem_WX.UIElement = WXViewModel.PreviewItem.GenerateUIElement();

			PreviewItem_Notams = NOTAMSViewModel.PreviewItem;
			PreviewItem_Notams.UIElement = NOTAMSViewModel.PreviewItem.GenerateUIElement();

			PreviewItem_DefaultRsCharts = DefaultRsChartsViewModel.PreviewItem;
			PreviewItem_DefaultRsCharts.UIElement = DefaultRsChartsViewModel.PreviewItem.GenerateUIElement();

			PreviewItem_ATC = ATCViewModel.PreviewItem;
			PreviewItem_ATC.UIElement = ATCViewModel.PreviewItem.GenerateUIElement();

			PreviewItem_Envelope = FlightEnvelopeViewModel.PreviewItem;
			PreviewItem_Envelope.UIElement = FlightEnvelopeViewModel.PreviewItem.GenerateUIElement();

			PreviewItem_MEL = MinEquipmentListViewModel.PreviewItem;
			PreviewItem_MEL.UIElement = MinEquipmentListViewModel.PreviewItem.GenerateUIElement();

			PreviewItem_RiskAssessment = RiskAssessmentViewModel.PreviewItem;
			PreviewItem_RiskAssessment.UIElement = RiskAssessmentViewModel.PreviewItem?.GenerateUIElement();

			PreviewItem_SingleEngineOps = SingleEngineOpsViewModel.PreviewItem;
			PreviewItem_SingleEngineOps.UIElement = SingleEngineOpsViewModel.PreviewItem?.GenerateUIElement();

			PreviewItem_FlightMessageLog = MessageLogViewModel.PreviewItem;
			PreviewItem_FlightMessageLog.UIElement = MessageLogViewModel.PreviewItem?.GenerateUIElement();

			PreviewItem_RunwayAnalysis = RunwayAnalysisViewModel.PreviewItem;
			PreviewItem_RunwayAnalysis.UIElement = RunwayAnalysisViewModel.PreviewItem?.GenerateUIElement();
		}

		/// <summary>
		/// Replaces the runway analysis view model with a fresh one. The controller's
		/// IsReadyForRWAReport is cleared, the old instance is closed through OnClose, and the
		/// preview item is rebuilt so it points at the new instance rather than the closed one.
		/// </summary>
		private void ResetRunwayAnalysis()
		{
			FlightDataController.IsReadyForRWAReport = false;
			if (RunwayAnalysisViewModel != null)
			{
				RunwayAnalysisViewModel.OnClose();
				RunwayAnalysisViewModel = null;
			}
			RunwayAnalysisViewModel = CreateRunwayAnalysisViewModel();
			PreviewItem_RunwayAnalysis = RunwayAnalysisViewModel.PreviewItem;
			PreviewItem_RunwayAnalysis.UIElement = RunwayAnalysisViewModel.PreviewItem.GenerateUIElement();
		}

		/// <summary>
		/// The EditATCManuallyClicked subscription made here is the one RemoveEventHandling
		/// detaches from DispatchViewModel.
		/// </summary>
		private DispatchViewModel CreateDispatchViewModel()
		{
			var viewModel = new DispatchViewModel(FlightDataController, m_FlightEnvelopeViewModel, Module);
			viewModel.EditATCManuallyClicked += EditATCManuallyClicked;
			return viewModel;
		}
		
		/// <summary>
		/// Creates the guide and registers this view model for flight data, plus the route, crew,
		/// fuel, mass and balance, border intersection and dispatch areas. Four areas are passed as
		/// getter lambdas, so the guide reads the property when it calls them rather than taking
		/// the instance present now; fuel and dispatch are passed as instances. The last lambda of
		/// each registration builds that area's view bound to its view model and is not run during
		/// registration.
		/// </summary>
		private void InitializeGuide()
		{
			GuideViewModel = new GuideViewModel(FlightDataController, Module);

			m_guideViewModel.RegisterViewModel(this, GuideItemTypes.FlightData);

			m_guideViewModel.RegisterViewModel(() => RouteViewModel, GuideItemTypes.Route, false, () =>
			{
				RouteControl = new RouteView()
				{
					DataContext = RouteViewModel
				};
			});

			m_guideViewModel.RegisterViewModel(() => FlightCrewViewModel, GuideItemTypes.Crew, false, () =>
			{
				CrewControl = new CrewView()
				{
					DataContext = FlightCrewViewModel
				};
			});

			m_guideViewModel.RegisterViewModel(m_fuelViewModel, GuideItemTypes.Fuel, () =>
			{
				FuelControl = new FuelView()
				{
					DataContext = FuelViewModel
				};
			});

			m_guideViewModel.RegisterViewModel(() => MassBalanceViewModel, GuideItemTypes.MassAndBalance, true, () =>
			{
				MassAndBalanceControl = new TELSANIA.SelnoTix.MassAndBalance.View.MassAndBalanceView()
				{
					DataContext = MassBalanceViewModel
				};
			});

			// Border intersection gets both its view model and its view from helper methods
			// instead of constructing them inline.
			m_guideViewModel.RegisterViewModel(() => GetBorderIntersectionViewModel(), GuideItemTypes.BorderIntersection, false, () =>
			{
				BorderIntersectionControl = GetBorderIntersectionView();
			});

			m_guideViewModel.RegisterViewModel(DispatchViewModel, GuideItemTypes.Dispatch, () =>
			{
				DispatchControl = InitializeDispatchView();
			});
		}
	}
}
