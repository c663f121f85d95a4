/*
 * Connects the flight view model to the flight data controller and the airport weather manager as
 * an observer. It turns their events into property-change notifications, preview refreshes and PDF
 * file-name updates. It also exposes pass-through bindings for account, time, fuel and mass values
 * read from FlightDataController, runs a small popup for changing a route's flight level, and
 * answers IDataErrorInfo queries by delegating to the flight specification. InitializeMessages
 * sets up the subscriptions that Update relies on. OnClose reverses them, releases controls, child
 * view models and lists, then stops the controller's calculations and disposes it.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using SelnoTix.Business;
using SelnoTix.Controller;
using SelnoTix.Controller.DataController;
using SelnoTix.Domain;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.Airport;
using SelnoTix.FlightPlanning.EventArguments;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Messages;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASMultiProgressBar;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using Messenger = GalaSoft.MvvmLight.Messaging.Messenger;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IObserver, IDataErrorInfo, IGuideEnabledViewModel
    {
        /// <summary>
        /// Sets up the three inbound channels: crew-change messages, flight data controller events
        /// and new weather data. Update and ChangeCrewNotified receive them, and OnClose removes
        /// all three registrations.
        /// </summary>
        private void InitializeMessages()
        {
            // The Type object, not this instance, is passed as the recipient. Unregister(this) in
            // OnClose therefore does not cover this registration, which is why OnClose unregisters
            // it separately with the same Type and handler.
            Messenger.Default.Register<IMessage>(typeof(LocalCrewChangedMessage), ChangeCrewNotified);
            // Subscribes with a null event argument. Update then filters what arrives, acting only
            // on FlightSpecificationChangedEvent and FlightLogChangedEvent from this source.
            FlightDataController.Subscribe(this, null, true);
            // Limited to NewWXDataAvailable, which Update routes to updateAirportWeatherData.
            AirportWeatherManagerInstance.Subscribe(this, AirportWeatherManager.NewWXDataAvailable, false);
        }

        #region [Popup Change Flightlevel]

        /// <summary>
        /// Drives the popup's visibility. ShowPopupChangeFlightLevel sets it to true, and both the
        /// Cancel and Confirm commands set it back to false.
        /// </summary>
        public bool PopupChangeFlightLevelVisible
        {
            get
            {
                return _popupChangeFlightLevelVisible;
            }

            set
            {
                Set(() => PopupChangeFlightLevelVisible, ref _popupChangeFlightLevelVisible, value);
            }
        }

        /// <summary>
        /// Holds the flight level the user is editing in the popup. It is seeded from the route's
        /// current level when the popup opens and reset to 0 by both Cancel and Confirm.
        /// </summary>
        public int PopupChangeFlightLevel_FlightLevelValue
        {
            get
            {
                return _popupChangeFlightLevel_FlightLevelValue;
            }

            set
            {
                Set(() => PopupChangeFlightLevel_FlightLevelValue, ref _popupChangeFlightLevel_FlightLevelValue, value);
            }
        }

        /// <summary>
        /// Event handler that opens the popup. It casts e directly, so any other EventArgs type
        /// throws InvalidCastException. The arguments are kept because Confirm needs their Route
        /// and RouteViewModel later. For a route at level 350, the popup opens showing 350.
        /// </summary>
        private void ShowPopupChangeFlightLevel(object sender, EventArgs e)
        {
            var args = (ShowPopupChangeFlightLevel_EventArgs)e;
            _ShowPopupChangeFlightLevel_arguments = args;
            PopupChangeFlightLevel_FlightLevelValue = _ShowPopupChangeFlightLevel_arguments.Route.FlightLevel;
            PopupChangeFlightLevelVisible = true;
        }

        /// <summary>
        /// Created on first access and cached in activateFastRoutingCommand. It acts only while the
        /// Route guide item is active. The null-conditional chain makes it a silent no-op when the
        /// route view model, its active view model or that command is missing.
        /// </summary>
        public RelayCommand ActivateFastRoutingCommand
        {
            get
            {
                if (activateFastRoutingCommand == null)
                {
                    activateFastRoutingCommand = new RelayCommand(() =>
                    {
                        if (GuideViewModel.IsActive(GuideItemTypes.Route))
                        {
                            RouteViewModel?.ActiveViewModel?.ActivateFastRoutingRouteCommand?.Execute(null);
                        }
                    });
                }

                return activateFastRoutingCommand;
            }
        }

        /// <summary>
        /// A new RelayCommand is built on every get. Its CanExecute always returns true.
        /// </summary>
        public RelayCommand CommandPopupChangeFlightLevelCancel
        {
            get
            {
                return new RelayCommand(CommandPopupChangeFlightLevelCancel_Execute, CommandPopupChangeFlightLevelCancel_CanExecute);
            }
        }

        private bool CommandPopupChangeFlightLevelCancel_CanExecute()
        {
            return true;
        }

        /// <summary>
        /// Resets all three pieces of popup state without changing any route, so the next
        /// ShowPopupChangeFlightLevel starts fresh.
        /// </summary>
        private void CommandPopupChangeFlightLevelCancel_Execute()
        {
            PopupChangeFlightLevelVisible = false;
            PopupChangeFlightLevel_FlightLevelValue = 0;
            _ShowPopupChangeFlightLevel_arguments = null;
        }

        public RelayCommand CommandPopupChangeFlightLevelConfirm
        {
            get
            {
                return new RelayCommand(CommandPopupChangeFlightLevelConfirm_Execute, CommandPopupChangeFlightLevelConfirm_CanExecute);
            }
        }

        private bool CommandPopupChangeFlightLevelConfirm_CanExecute()
        {
            return true;
        }

        /// <summary>
        /// Applies the edited value to the route captured when the popup opened.
        /// _ShowPopupChangeFlightLevel_arguments is dereferenced without a null check, so Confirm
        /// must follow a ShowPopupChangeFlightLevel call that has not been cancelled in between.
        /// </summary>
        private void CommandPopupChangeFlightLevelConfirm_Execute()
        {
            _ShowPopupChangeFlightLevel_arguments.RouteViewModel.ChangeFlighLevel(PopupChangeFlightLevel_FlightLevelValue, _ShowPopupChangeFlightLevel_arguments.Route);
            PopupChangeFlightLevel_FlightLevelValue = 0;
            PopupChangeFlightLevelVisible = false;
        }

        #endregion

        /// <summary>
        /// Object-level error text comes from the flight specification's own IDataErrorInfo. When
        /// there is no controller, null is returned, meaning no error.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                // Flightdatacontroller can be null if the error is triggered outside
                // the application using the applications binding engine.
                if (FlightDataController == null)
                {
                    return null;
                }

                return ((IDataErrorInfo)FlightDataController.FlightSpec).Error;
            }
        }

        /// <summary>
        /// Per-property validation is delegated to the flight specification. Null is returned when
        /// there is no controller.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                if (FlightDataController == null)
                {
                    return null;
                }

                var error = ((IDataErrorInfo)FlightDataController.FlightSpec)[propertyName];
                // Each validation lookup asks WPF to re-query CanExecute on all commands, so
                // command availability follows the current validation state.
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        /// <summary>
        /// Called from Close Command. Unload stuff here if needed.
        /// </summary>
        public override void OnClose()
        {
            // The whole teardown runs inside one try block. If any step throws, the catch logs it
            // and every later step is skipped. Controller events are detached and unsubscribed
            // first; the controller itself is stopped and disposed near the end.
            try
            {
                FlightDataController?.DeattachFlightSpecChanged();
                FlightDataController?.Unsubscribe(this, null);

                RemoveEventHandling();

                // Each hosted control has its bindings cleared before its reference is dropped,
                // detaching it from this view model. The same pattern repeats for each control
                // below.
                if (FuelControl != null)
                {
                    BindingOperations.ClearAllBindings(FuelControl);
                    FuelControl = null;
                }

                if (RouteControl != null)
                {
                    BindingOperations.ClearAllBindings(RouteControl);
                    RouteControl = null;
                }

                if (MassAndBalanceControl != null)
                {
                    BindingOperations.ClearAllBindings(MassAndBalanceControl);
                    MassAndBalanceControl = null;
                }

                if (CrewControl != null)
                {
                    BindingOperations.ClearAllBindings(CrewControl);
                    CrewControl = null;
                }

                if (DispatchControl != null)
                {
                    BindingOperations.ClearAllBindings(DispatchControl);
                    DispatchControl = null;
                }

                if (BorderIntersectionControl != null)
                {
                    BindingOperations.ClearAllBindings(BorderIntersectionControl);
                    BorderIntersectionControl = null;
                }

                base.OnClose();
                SaveCurrentZoomLevels();

                // Required in addition to Unregister(this) because the crew message was registered
                // with the Type object as recipient, not with this instance.
                Messenger.Default.Unregister<IMessage>(typeof(LocalCrewChangedMessage), ChangeCrewNotified);
                Messenger.Default.Unregister(this);

                // Each helper and child view model is released through its own Clean, Dispose,
                // OnClose or Cleanup method, then its field is set to null.
                if (m_FlightPlanningCommonCommands != null)
                {
                    m_FlightPlanningCommonCommands.Clean();
                    m_FlightPlanningCommonCommands = null;
                }

                if (m_GeneralWarningDialogViewModel != null)
                {
                    m_GeneralWarningDialogViewModel.Dispose();
                    m_GeneralWarningDialogViewModel = null;
                }

                if (GuideViewModel != null)
                {
                    GuideViewModel.Dispose();
                    GuideViewModel = null;
                }

                if (FuelViewModel != null)
                {
                    FuelViewModel.OnClose();
                    FuelViewModel = null;
                }

                if (BannerViewModel != null)
                {
                    BannerViewModel.OnClose();
                    BannerViewModel = null;
                }

                if (DispatchViewModel != null)
                {
                    DispatchViewModel.OnClose();
                    DispatchViewModel = null;
                }

                if (ATCViewModel != null)
                {
                    ATCViewModel.OnClose();
                    ATCViewModel = null;
                }

                if (FlightEnvelopeViewModel != null)
                {
                    FlightEnvelopeViewModel.OnClose();
                    FlightEnvelopeViewModel = null;
                }

                if (m_flightCrewViewModel != null)
                {
                    m_flightCrewViewModel.OnClose();
                    m_flightCrewViewModel = null;
                }

                if (RouteViewModel != null)
                {
                    RouteViewModel.OnClose();
                    RouteViewModel = null;
                }

                if (RunwayAnalysisViewModel != null)
                {
                    RunwayAnalysisViewModel.OnClose();
                    RunwayAnalysisViewModel = null;
                }

                if (m_borderIntersectionViewModel != null)
                {
                    m_borderIntersectionViewModel.Cleanup();
                    m_borderIntersectionViewModel = null;
                }

                // The airport and wind option collections are emptied before their references are
                // released.
                if (m_adepairports != null)
                {
                    m_adepairports.Clear();
                    m_adepairports = null;
                }

                if (m_alt1Airports != null)
                {
                    m_alt1Airports.Clear();
                    m_alt1Airports = null;
                }

                if (m_destairports != null)
                {
                    m_destairports.Clear();
                    m_destairports = null;
                }

                if (m_alt2airports != null)
                {
                    m_alt2airports.Clear();
                    m_alt2airports = null;
                }

                if (m_daltairports != null)
                {
                    m_daltairports.Clear();
                    m_daltairports = null;
                }

                if (WindOptions != null)
                {
                    WindOptions.Clear();
                    WindOptions = null;
                }

                m_StatusMenuButtonImage = null;

                // Mirrors the weather subscription made in InitializeMessages.
                AirportWeatherManagerInstance?.Unsubscribe(this, null);

                // Both calculation cleanups are keyed by FlightSpec.Gufi, so FlightSpec must still
                // be set at this point. If it were null, the exception would land in the catch and
                // skip the remaining steps. Dispose comes only after all calculations are stopped
                // and removed.
                if (FlightDataController != null)
                {
                    FlightDataController.StopAllCalculations();
                    ASLoadHelper.AbortAllCalculationsFromModule(FlightDataController.FlightSpec.Gufi);
                    PPSEXECalculationManagerLocator.PPSEXECalculationManager.RemoveAllCalculationsCreatedByModule(FlightDataController.FlightSpec.Gufi);
                    FlightDataController.Dispose();
                }

                FlightDataController = null;

                RibbonItems = null;

                m_RouteRibbonGroup = null;
                m_DraftFlightStatusIcons = null;

                m_mainGroup = null;
                CrewControl = null;

                MessageLogViewModel.OnClose();

                PreviewItem_FlightLog = null;
            }
            catch (Exception ex)
            {
                // The exception is logged as a warning and not rethrown, so closing continues for
                // the caller even after a partial teardown.
                m_log.Warning("Unhandled exception on closing flight planning", ex);
            }
        }

        public override bool PreviewClose()
        {
            return false;
        }

        /// <summary>
        /// Returns the spec's default file name only when the spec exists, both the departure and
        /// destination identifiers are non-empty, and a departure time is set. Otherwise it returns
        /// null. For example, a flight with a departure airport but no destination yields null, and
        /// Update then leaves every PDF file name unchanged.
        /// </summary>
        private string CreatePDFSaveFileName(EFlightSpecification flightSpec)
        {
            String saveFileName = null;

            if (flightSpec != null)
            {
                String depIdentifier = flightSpec.DepartureAirport?.Identifier;
                String destIdentifier = flightSpec.DestinationAirport?.Identifier;

                if (!string.IsNullOrEmpty(depIdentifier) && !string.IsNullOrEmpty(destIdentifier) && flightSpec.DepartureTime != null)
                {
                    saveFileName = flightSpec.CreateDefaultFilename();
                }
                else
                {
                    saveFileName = null;
                }
            }

            return saveFileName;
        }

        /// <summary>
        /// Observer entry point for the controller and the weather manager, also reached through
        /// OnNext. It does nothing while no flight is loaded. It then picks one of three branches
        /// by event equality and ignores any other event. Every path returns true.
        /// </summary>
        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            if (Flight == null)
            {
                // Abort as we don't want to update any info when there is no flight.
                return true;
            }

            if (raisedEvent.Equals(CFlightDataController.FlightSpecificationChangedEvent))
            {
                // Bindings are notified first. Runway analysis and flight rules are then updated
                // from the same specification, and the route's flight rules after that.
                raiseFlightSpecChanged(raisedEvent, args);
                RaisePropertyChanged(() => CanPerformDraftCalculation);
                var flightSpecification = FlightDataController?.FlightSpec;
                if (flightSpecification != null)
                {
                    RunwayAnalysisViewModel?.Update(flightSpecification); // This method carries dependant computations over to Runway Analysis and thus must be updated.
                    flightSpecification.UpdateFlightRules();
                }

                RouteViewModel.UpdateFlightRulesOnRoutes(); // If applicable, enable or disable MOCA/TextDeck fields in RouteInformation

                // The map preview is refreshed only when a flight log exists. The other previews
                // below are refreshed regardless.
                if (FlightLog != null)
                {
                    PreviewItem_Map?.RefreshContent.Invoke();
                }

                // The name is built from the specification read above, which may be null. A null
                // or empty name skips all seven refresh calls, so each view model keeps its
                // previous file name.
                String saveFileName = CreatePDFSaveFileName(flightSpecification);
                if (!string.IsNullOrEmpty(saveFileName))
                {
                    DispatchViewModel.RefreshPDFSaveFileName(saveFileName);
                    WXViewModel.RefreshPDFSaveFileName(saveFileName);
                    NOTAMSViewModel.RefreshPDFSaveFileName(saveFileName);
                    DefaultRsChartsViewModel.RefreshPDFSaveFileName(saveFileName);
                    ATCViewModel.RefreshPDFSaveFileName(saveFileName);
                    RiskAssessmentViewModel.RefreshPDFSaveFileName(saveFileName);
                    SingleEngineOpsViewModel.RefreshPDFSaveFileName(saveFileName);
                }

                PreviewItem_FlightLog?.RefreshContent.Invoke();
                PreviewItem_WX?.RefreshContent.Invoke();
                PreviewItem_Notams?.RefreshContent.Invoke();
                PreviewItem_DefaultRsCharts?.RefreshContent.Invoke();
                PreviewItem_ATC?.RefreshContent.Invoke();
                PreviewItem_Envelope?.RefreshContent.Invoke();
                PreviewItem_RiskAssessment?.RefreshContent();
                PreviewItem_SingleEngineOps?.RefreshContent();
                PreviewItem_FlightMessageLog?.RefreshContent();
            }
            else if (raisedEvent.Equals(CFlightDataController.FlightLogChangedEvent))
            {
                raiseFlightLogChanged(raisedEvent, args);
                PreviewItem_Map?.RefreshContent.Invoke();
                PreviewItem_FlightLog?.RefreshContent.Invoke();
                PreviewItem_WX?.RefreshContent.Invoke();
                PreviewItem_Notams?.RefreshContent.Invoke();
                PreviewItem_DefaultRsCharts?.RefreshContent.Invoke();
                PreviewItem_ATC?.RefreshContent.Invoke();
                PreviewItem_Envelope?.RefreshContent.Invoke();
                PreviewItem_RiskAssessment?.RefreshContent();
                PreviewItem_SingleEngineOps?.RefreshContent();
                PreviewItem_FlightMessageLog?.RefreshContent();
            }
            else if (raisedEvent.Equals(AirportWeatherManager.NewWXDataAvailable))
            {
                updateAirportWeatherData();
            }

            return true;
        }

        public void OnExceptionoccurred(ASException ex)
        {
        }


        /// <summary>
        /// The message content is ignored. Any crew-change message re-notifies the four crew
        /// bindings so the view reads them again.
        /// </summary>
        public void ChangeCrewNotified(IMessage msg)
        {
            RaisePropertyChanged(() => PIC);
            RaisePropertyChanged(() => FO);
            RaisePropertyChanged(() => CAList);
            RaisePropertyChanged(() => ACMList);
        }

        #region IObserver Implementation

        public void OnCompleted() { }

        public void OnError(Exception error) { }

        /// <summary>
        /// Adapts the (event, subject) tuple to Update, swapping the order and passing no
        /// EventArgs.
        /// </summary>
        public void OnNext(Tuple<IEvent, ISubject> value)
        {
            this.Update(value.Item2, value.Item1);
        }

        #endregion

        /// <summary>
        /// Notifies every binding group that depends on the flight specification. The helpers take
        /// (true, false) here, while raiseFlightLogChanged passes (false, true) to the same
        /// helpers.
        /// </summary>
        private void raiseFlightSpecChanged(IEvent raisedEvent, EventArgs args)
        {
            RaisePropertyChanged(() => SelectedFlightRules);
            raiseFuelPropertyChanges();
            RaiseMassPropertyChanges();
            raiseAircraftPropertyChanges(true, false);
            raiseRoutePropertyChanges(true, false);
            raiseTimePropertyChanges(true, false);
            raiseWindsPropertyChanges(true, false);
            raiseCrewChanges();

            raiseTakeOffMassLimitPropertyChanges();
            raiseLandingMassLimitPropertyChanges();

            RaisePropertyChanged(() => Flight);

            // Set asynchronously to the designated thread handling UI.
            DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() => CreateRWATLRCommand.RaiseCanExecuteChanged()));
        }

        /// <summary>
        /// Same notification groups as the specification path, minus crew and flight rules, plus
        /// two command refreshes and flight levels.
        /// </summary>
        private void raiseFlightLogChanged(IEvent raisedEvent, EventArgs args)
        {
            raiseAircraftPropertyChanges(false, true);
            raiseRoutePropertyChanges(false, true);
            raiseFuelPropertyChanges();
            RaiseMassPropertyChanges();
            raiseTimePropertyChanges(false, true);
            raiseWindsPropertyChanges(false, true);

            raiseTakeOffMassLimitPropertyChanges();
            raiseLandingMassLimitPropertyChanges();

            // BeginInvoke queues the CanExecute refresh on the UI dispatcher and returns without
            // waiting. DispatcherHelper must have been initialized so that UIDispatcher is set.
            DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
            {
                LaunchAirportInfoCommand.RaiseCanExecuteChanged();
                CreateNextLegCommand.RaiseCanExecuteChanged();
            }));

            // Flight levels are rebuilt only once an aircraft is selected. FlightDataController is
            // used here without a null check.
            if (FlightDataController.Aircraft != null)
            {
                RefreshFlightLevels();
            }
        }

        #region Response Bindings

        /// <summary>
        /// Reads the controller's user on every access. AccountName and ICAOId go through it
        /// without null checks.
        /// </summary>
        protected ASInterfaces.UserInterfaces.IUser user
        {
            get
            {
                return FlightDataController.User;
            }
        }

        public String AccountName
        {
            get 
            { 
                return user.CurrentAccount.Name; 
            }
        }

        public String ICAOId 
        {
            get 
            { 
                return user.CurrentAccount.ICAO_ID; 
            }        
        }

        /// <summary>
        /// Joins the two values as "name (id)". For example, a name N and an id X give "N (X)". A
        /// null id gives "N ()", because String.Format renders null as empty.
        /// </summary>
        public string AccountNameAndICAOId
        {
            get
            {
                var accountName = AccountName;
                var icaoId = ICAOId;

                var combinedAccount = String.Format("{0} ({1})", accountName, icaoId);

                return combinedAccount;
            }
        }

        /// <summary>
        /// Get or set the current Flight Specifications.
        /// </summary>
        public EFlightSpecification Flight
        {
            get { return FlightDataController?.FlightSpec; }
            // The getter is null-safe, but the setter dereferences the controller directly. Flight
            // change is raised only when the new value differs from the current one by the !=
            // operator.
            set
            {
                if (FlightDataController.FlightSpec != value)
                {
                    FlightDataController.FlightSpec = value;
                    RaisePropertyChanged(() => Flight);
                }
            }
        }

        /// <summary>
        /// Reports false when no flight is loaded. Otherwise it reads the flag from the flight.
        /// </summary>
        private bool FlightWasCloneOfUploadedToBrarafen
        {
            get
            {
                bool flightWasCloneOfUploadedToBrarafen = false;

                if (Flight != null)
                {
                    flightWasCloneOfUploadedToBrarafen = Flight.WasCloneOfUploadedToBrarafen;
                }

                return flightWasCloneOfUploadedToBrarafen;
            }
        }

        public bool FlightWasUploadedToBrarafen
        {
            get
            {
                bool flightWasUploadedToBrarafen = false;

                if (Flight != null)
                {
                    flightWasUploadedToBrarafen = Flight.WasUploadedToBrarafen;
                }

                return flightWasUploadedToBrarafen;
            }
        }


        /// <summary>
        /// True when the flight is either a clone of an uploaded flight or was uploaded itself. It
        /// is false whenever no flight is loaded, because both source properties fall back to
        /// false.
        /// </summary>
        public bool ShowUploadedToBrarafenFlightlevel
        {
            get
            {
                bool showUploadedToBrarafenFlightlevel = false;

                if (FlightWasCloneOfUploadedToBrarafen || FlightWasUploadedToBrarafen)
                {
                    showUploadedToBrarafenFlightlevel = true;
                }

                return showUploadedToBrarafenFlightlevel;
            }
        }

        /// <summary>
        ///  Get the current Flight Log if available.
        /// </summary>
        public IFlightLog FlightLog
        {
            get
            {
                return FlightDataController?.FlightLog;
            }
        }

        /// <summary>
        /// FLight for taxi (Rouded to minutes) - Calulation will ignore Description
        /// </summary>
        public TimeSpan? FlightTaxiTime
        {
            // This and the time properties below read the controller on every get, with no caching
            // and no null check on the controller.
            get { return FlightDataController.FlightTaxiTime; }
        }

        /// <summary>
        /// FLight for destination (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightDestinationTime
        {
            get { return FlightDataController.FlightDestinationTime; }
        }

        /// <summary>
        /// FLight for alternate 1 (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightAlternate1Time
        {
            get { return FlightDataController.FlightAlternate1Time; }
        }

        /// <summary>
        /// Flight for alternate 2 (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightAlternate2Time
        {
            get { return FlightDataController.FlightAlternate2Time; }
        }

        /// <summary>
        /// Flight for departure alt (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightDepartureAlternateTime
        {
            get { return FlightDataController.FlightDepartureAlternateTime; }
        }

        /// <summary>
        /// Flight for contingency (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightContingencyTime
        {
            get { return FlightDataController.FlightContingencyTime; }
        }

        /// <summary>
        /// FLight for final reserve (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightFinalReserveTime
        {
            get { return FlightDataController.FlightFinalReserveTime; }
        }

        /// <summary>
        /// Flight for holding (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightHoldingTime
        {
            get { return FlightDataController.FlightHoldingTime; }
        }

        /// <summary>
        /// Flight for additional (Calulation will ignore Description)
        /// </summary>
        public TimeSpan FlightAdditionalTime
        {
            get { return FlightDataController.FlightAdditionalTime; }
        }

        /// <summary>
        /// Flight for minimum (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightMinimumRequiredTime
        {
            get { return FlightDataController.FlightMinimumRequiredTime; }
        }

        /// <summary>
        /// Flight for extra (Rouded to minutes)
        /// </summary>
        public TimeSpan FlightExtraTime { get { return FlightDataController.FlightExtraTime; } }

        /// <summary>
        /// A zero-length TimeSpan for bindings, created fresh on each get.
        /// </summary>
        public TimeSpan ZeroTime { get { return new TimeSpan(); } }


        /// <summary>
        /// FLight for explicit time
        /// </summary>
        public TimeSpan FlightActualTime { get { return FlightDataController.FlightActualTime; } }

        /// <summary>
        /// Get or set the selected Aircraft.
        /// </summary>
        public EAircraft Aircraft
        {
            get
            {
                return FlightDataController?.Aircraft;
            }

            // Ignores null values and a missing controller.
            set
            {
                if (value == null)
                {
                    return;
                }

                if (FlightDataController == null)
                {
                    return;
                }

                // Don't set the property again if the selected one is equal to the one in the data controller.
                if (Object.Equals(FlightDataController.Aircraft, value))
                {
                    // When the same aircraft is set again, nothing is recalculated. The
                    // configuration list is built only if it does not exist yet, so the first
                    // binding still gets a list.
                    if (aircraftConfigurationList == null)
                    {
                        aircraftConfigurationList = new ObservableCollection<EAircraftStructureProfile>(FlightDataController.AircraftType.ConfigurationList);
                        RaisePropertyChanged(() => AircraftConfigurationList);
                    }

                    return;
                }

                // Order after storing the aircraft: notify, reset runway analysis, check wind
                // options, rebuild the next-leg list, update flight rules, reset the zero fuel
                // mass, then rebuild the configuration list.
                FlightDataController.Aircraft = value;
                raiseAircraftPropertyChanges(true, true);

                ResetRunwayAnalysis();
                CheckWindOptions();

                FlightDataController.BuildFLTNextLegList();

                UpdateSelectedFlightRules();
                // Choosing a different aircraft overwrites any selected zero fuel mass with the
                // new aircraft's value.
                FlightDataController.SelectedZeroFuelMass = FlightDataController.AircraftZeroFuelMass;
                aircraftConfigurationList = new ObservableCollection<EAircraftStructureProfile>(FlightDataController.AircraftType.ConfigurationList);

                RaisePropertyChanged(() => AircraftConfigurationList);
            }
        }

        public ObservableCollection<EAircraft> AircraftList
        {
            // Each get returns a new collection copied from the controller's list, so adding to or
            // removing from it does not change the controller's list.
            get { return new ObservableCollection<EAircraft>(FlightDataController.AircraftList); }
        }

        /// <summary>
        /// Get minimum runway length
        /// </summary>
        public ASLength AircraftMinRWYL
        {
            // Computed on every get from the selected aircraft's type. When no aircraft is
            // selected, null is passed.
            get { return GetMinimumRunwayLength(Aircraft?.Type); }

            set { m_AircraftMinRWYL = value; }
        }

        #region Fuel

        public IMassUnit DefaultUnit
        {
            // Resolved through getACMassUnit on every get. TakeOffMassLimitStructural also uses it
            // for its zero fallback.
            get { return getACMassUnit(); }
        }

        /// <summary>
        /// Get the Fuel needed for the trip.
        /// </summary>
        public ASMass AircraftTripFuel
        {
            get { return FlightDataController.AircraftTripFuel; }
        }

        /// <summary>
        /// Get the total Fuel without the ballast Fuel.
        /// </summary>
        public ASMass AircraftTotalFuel
        {
            // Ballast is taken out of the controller's total. For example, a total of 5000 with
            // 300 of ballast in the same unit shows 4700.
            get { return FlightDataController.AircraftTotalFuel - AircraftBallastFuel; }
        }

        public ASMass AircraftBallastFuel
        {
            get { return FlightDataController.AircraftTotalBallastFuel; }
        }

        public bool AircraftUseBallastTank
        {
            get { return FlightDataController.AircraftUseBallastTank; }
        }

        /// <summary>
        /// Get/Set the Actual amount of Fuel.
        /// </summary>
        public ASMass AircraftActualFuel
        {
            get { return FlightDataController.AircraftActualFuel; }
            set
            {
                // Writes to the controller only when the value differs by the != operator, so an
                // unchanged value triggers nothing there.
                if (FlightDataController.AircraftActualFuel != value)
                {
                    FlightDataController.AircraftActualFuel = value;
                }
            }
        }

        /// <summary>
        /// Get the limit for the Actual amount of Fuel.
        /// </summary>
        public ASMass AircraftActualFuelLimit
        {
            get { return FlightDataController.AircraftActualFuelLimit; }
        }

        /// <summary>
        /// Get the amount of Fuel needed.
        /// </summary>
        public ASMass AircraftMinimumRequiredFuel
        {
            get { return FlightDataController.AircraftMinimumRequiredFuel; }
        }

        /// <summary>
        /// Get the amount of Fuel needed for the Contingency part of the journey.
        /// </summary>
        public ASMass AircraftContingencyFuel
        {
            get { return FlightDataController.AircraftContingencyFuel; }
        }

        /// <summary>
        /// Get the amount of Fuel needed for the Taxi.
        /// </summary>
        public ASMass AircraftTaxiFuel
        {
            get { return FlightDataController.AircraftTaxiFuel; }
        }

        /// <summary>
        /// Get the Fuel needed to fly to the destination.
        /// </summary>
        public ASMass AircraftDestFuel
        {
            get { return FlightDataController.AircraftDestFuel; }
        }

        /// <summary>
        /// Get the Fuel needed to fly to Alternate 1.
        /// </summary>
        public ASMass AircraftAlternate1Fuel
        {
            get { return FlightDataController.AircraftAlternate1Fuel; }
        }

        /// <summary>
        /// Get the Fuel needed to fly to any second Alternate.
        /// </summary>
        public ASMass AircraftAlternate2Fuel
        {
            get { return FlightDataController.AircraftAlternate2Fuel; }
        }

        /// <summary>
        /// Get the Fuel needed to fly to any departure Alternate.
        /// </summary>
        public ASMass AircraftDepartureAlternateFuel
        {
            get { return FlightDataController.AircraftDepartureAlternateFuel; }
        }

        public bool AircraftHoldingFuelVisible
        {
            // Looks up the user's configuration on every get. The holding-fuel row follows the
            // HoldingFuelVisibleBool feature flag.
            get { return ConfigurationUtilities.ConfigurationHelper.GetConfiguration(FlightDataController.User).Features.HoldingFuelVisibleBool; }
        }

        /// <summary>
        /// Get the amount of Fuel needed for the Holding part of the journey.
        /// </summary>
        public ASMass AircraftHoldingFuel
        {
            get { return FlightDataController.AircraftHoldingFuel; }
        }

        /// <summary>
        /// Get the amount of Fuel needed for the Final Reserve part of the journey.
        /// </summary>
        public ASMass AircraftFinalReserveFuel
        {
            get { return FlightDataController.AircraftFinalReserveFuel; }
        }

        /// <summary>
        /// Get the amount of Fuel needed for the Additional part of the journey.
        /// </summary>
        public ASMass AircraftAdditionalFuel
        {
            get { return FlightDataController.AircraftAdditionalFuel; }
        }

        public bool AircraftCompanyFuelVisible
        {
            get
            {
                bool shouldShowCompanyFuel = false;

                var user = FlightDataController.User;
                // The company fuel row is shown when the feature is either visible or editable, so
                // editable alone is enough to show it. The configuration is looked up once per
                // flag.
                if (ConfigurationUtilities.ConfigurationHelper.GetConfiguration(user).Features.CompanyFuelVisibleBool || ConfigurationUtilities.ConfigurationHelper.GetConfiguration(user).Features.CompanyFuelEditableBool)
                {
                    shouldShowCompanyFuel = true;
                }

                return shouldShowCompanyFuel;
            }
        }

        /// <summary>
        /// Get the amount of Fuel needed for the Company part of the journey.
        /// </summary>
        public ASMass AircraftCompanyFuel
        {
            get
            {
                // Read from the flight log's fuel package. Without a log, the result is
                // ASMass.Create() with no arguments.
                return FlightDataController.FlightLog != null ? FlightDataController.FlightLog.TripPackage.FuelPackage.CompanyFuel : ASMass.Create();
            }
        }

        public TimeSpan AircraftCompanyFuelTime
        {
            get
            {
                // Stays a zero TimeSpan when there is no flight log. Otherwise it converts the
                // log's company time.
                TimeSpan time = new TimeSpan();
                if (FlightDataController.FlightLog != null)
                {
                    time = FlightDataController.FlightLog.TripPackage.TimePackage.CompanyTime.AsTimeSpan();
                }

                return time;
            }
        }

        /// <summary>
        /// Get the amount of Extra Fuel.
        /// </summary>
        public ASMass AircraftExtraFuel
        {
            get { return FlightDataController.AircraftExtraFuel; }
        }

        /// <summary>
        /// Get the amount of Fuel Zero.
        /// Data binding helper
        /// </summary>
        public ASMass ZeroMass
        {
            // A constant zero mass for bindings that need a zero mass to compare against or
            // display.
            get { return ASMass.Zero; }
        }

        #endregion Fuel

        #region Masses

        /// <summary>
        /// Get take off Mass
        /// </summary>
        public ASMass AircraftTakeOffMass
        {
            get { return FlightDataController.AircraftTakeOffMass; }
        }

        /// <summary>
        /// Structural Take-Off limit
        /// </summary>
        public ASMass TakeOffMassLimitStructural
        {
            get
            {
                // Null-safe along the whole chain. If the controller, specification or limit is
                // missing, the result is zero in the aircraft's default mass unit, not null.
                if (FlightDataController != null && FlightDataController.FlightSpec != null && (FlightDataController.FlightSpec.TakeOffMassLimitStructural != null))
                {
                    return FlightDataController.FlightSpec.TakeOffMassLimitStructural;
                }

                return ASMass.Create(0, this.DefaultUnit);
            }
        }

        public bool IsTakeOffMassLimitDriftdownVisible
        {
            get
            {
                return m_TakeOffMassLimitDriftdownVisible;
            }
            // Raises the change notification on every set, even when the value is unchanged,
            // unlike the Set-based popup properties above.
            set
            {
                m_TakeOffMassLimitDriftdownVisible = value;
                RaisePropertyChanged(() => IsTakeOffMassLimitDriftdownVisible);
            }
        }
        #endregion Masses

        #endregion
    }
}
