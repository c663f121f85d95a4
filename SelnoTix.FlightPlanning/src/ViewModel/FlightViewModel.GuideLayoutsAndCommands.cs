/*
 * Builds the guide-related child view models (border intersections, ATC info, runway analysis),
 * validates the flight for guide navigation, and drives ribbon group visibility and flight-rule
 * selection for the flight view model. Runway analysis uses one of three view model variants
 * chosen by license, and its calculation events refresh the TLR command. Flight validity combines
 * the controller's own check with a wind check, and each validation pass clears a single tracked
 * wind warning and may post it again. Layout commands all delegate to the layout handler given
 * through Insert, so Insert must run before they are used. Popups open by assigning
 * PopupLayoutChildWindowControl, and module child windows close through their exit handler.
 */
#region using statements

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.FlightPlanning.Layout;
using SelnoTix.FlightPlanning.Layout.DataModel;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using ASConfiguration;
using CErrorController;
using GalaSoft.MvvmLight.Command;
using MvvmFoundation.ModuleIntegration;
using Unity;

#endregion

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, IObserver, IGuideEnabledViewModel
    {
        #region Constructors and initialization

        #region Ribbon + Border Intersections

        /// <summary>
        /// Each call builds a new view, but every view is bound to the one shared view model from
        /// GetBorderIntersectionViewModel, so state survives re-creating the view.
        /// </summary>
        protected BorderIntersectionView GetBorderIntersectionView()
        {
            var viewModel = GetBorderIntersectionViewModel();
            var view = new BorderIntersectionView
            {
                DataContext = viewModel
            };
            return view;
        }

        public BorderIntersectionViewModel BorderIntersectionViewModel => m_borderIntersectionViewModel;

        /// <summary>
        /// Creates the view model on first call and caches it in m_borderIntersectionViewModel, so
        /// the property above stays null until this method or GetBorderIntersectionView has run
        /// once.
        /// </summary>
        public BorderIntersectionViewModel GetBorderIntersectionViewModel()
        {
            return m_borderIntersectionViewModel ?? (m_borderIntersectionViewModel = new BorderIntersectionViewModel(FlightDataController));
        }

        #endregion //Ribbon + Border Intersections

        #region ATC Info

        /// <summary>
        /// Returns null while the controller or its flight spec is missing, so callers must handle
        /// a null view model.
        /// </summary>
        protected ATCInfoViewModel CreateATCInfoViewModel()
        {
            if (FlightDataController?.FlightSpec == null)
            {
                return null;
            }

            if (FlightDataController?.FlightSpec == null)
            {
                return null;
            }

            return new ATCInfoViewModel(FlightDataController);
        }

        #endregion // ATCInfo

        #region Route Selector

        private void FlightRouteSelectorChanged(object sender, EventArgs e)
        {
            WpfMessageBox.Show("Who's there? Sender: " + sender.ToString());
        }

        #endregion // Route Selector

        #region ViewModel

        /// <summary>
        /// Asks the web service for its version and compares it with 2.4.12. Version comparison
        /// goes by major, then minor, then build: "2.4.11" gives false, "2.4.12" gives true, and
        /// "2.5" gives true because minor 5 beats 4. A failed call, an unparsable string or any
        /// other exception is logged and read as not enabled.
        /// </summary>
        private bool IsApgRunwayAnalysisWebEnabled()
        {
            try
            {
                using (var service = WebServiceFactoryFacade.GetPPSToBraraFenService())
                {
                    string version = service.GetCBVersion(user);
                    Version versionTwigService = Version.Parse(version);
                    Version minimumVersionBraraFen = new Version(2, 4, 12);
                    return versionTwigService >= minimumVersionBraraFen;
                }
            }
            catch (Exception ex)
            {
                m_log.FatalErrorFormat("An exception occurred while checking BraraFen version for APG Runway Analysis. '{0}'", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The APG license is checked first, so it wins when both licenses are present; with
        /// neither, a NoRunwayAnalysisViewModel is used. Only the APG variant is told whether the
        /// web service meets the minimum version.
        /// </summary>
        private RunwayAnalysisViewModel CreateRunwayAnalysisViewModel()
        {
            RunwayAnalysisViewModel viewModel;

            if (IsAPGLicenseEnabled())
            {
                viewModel = new APGRunwayAnalysisViewModel(FlightDataController, IsApgRunwayAnalysisWebEnabled());
            }
            else if (IsAeroDataLicenseEnabled())
            {
                viewModel = new AeroDataRunwayAnalysisViewModel(FlightDataController);
            }
            else
            {
                viewModel = new NoRunwayAnalysisViewModel(FlightDataController);
            }

            // The view model is initialized before the handlers are attached, so events raised
            // during initialization do not reach the TLR command.
            viewModel.InitializeRunwayAnalysisViewModel();

            // Both start and completion re-query CreateRWATLRCommand, so its enabled state follows
            // whether a calculation is running.
            viewModel.RWACalculationStarted += (o, e) => CreateRWATLRCommand.RaiseCanExecuteChanged();
            viewModel.RWACalculationCompleted += (o, e) => CreateRWATLRCommand.RaiseCanExecuteChanged();
            return viewModel;
        }

        /// <summary>
        /// A missing controller gives false. Any exception while reading the license is logged and
        /// treated as not licensed, so a license failure falls back to another analysis variant.
        /// </summary>
        private bool IsAPGLicenseEnabled()
        {
            try
            {

                if (FlightDataController == null)
                {
                    return false;
                }

                var license = EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(FlightDataController.User, true);

                // The license and its module set may each be null, and either case counts as not
                // licensed.
                return license != null && license.LicensedModules != null && license.LicensedModules.APGRunwayAnalysis;
            }
            catch (Exception e)
            {
                m_log.FatalErrorFormat("An exception occurred while checking APGRunwayAnalysis license. '{0}'", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as the APG check, but reads the AeroDataRunwayAnalysis module flag instead.
        /// </summary>
        private bool IsAeroDataLicenseEnabled()
        {
            try
            {
                if (FlightDataController == null)
                {
                    return false;
                }

                var license = EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(FlightDataController.User, true);

                return license != null && license.LicensedModules != null && license.LicensedModules.AeroDataRunwayAnalysis;
            }
            catch (Exception e)
            {
                m_log.FatalErrorFormat("An exception occurred while checking AeroDataRunwayAnalysis license. '{0}'", e.Message);
                return false;
            }
        }

        /// <summary>
        /// A flight with the same departure and destination airport and a positive flight level is
        /// accepted without calling IsFlightValid, which also means the wind warning is not
        /// refreshed on that path.
        /// </summary>
        public bool CanAcceptGuideChange(GuideItemChange guideChange)
        {
            if (DepartureAirport == DestinationAirport && Flightlevel > 0)
            {
                return true;
            }

            return IsFlightValid();
        }

        /// <summary>
        /// Ok (valid) wins over everything else. An invalid flight is downgraded to AwatingInput only when the
        /// FMS provider is the invalid part. With no controller the result is Error.
        /// </summary>
        public ValidationState GetValidationState()
        {
            // IsFlightValid also clears and may re-post the wind warning, so reading the state has
            // that side effect.
            if (IsFlightValid())
            {
                return ValidationState.Ok;
            }

            if (FlightDataController != null && !FlightDataController.FlightSpec.IsFMSProviderValid)
                return ValidationState.AwatingInput;

            return ValidationState.Error;
        }

        /// <summary>
        /// Clears the previous wind warning first on every call, so a warning stays up only while
        /// the latest check still finds the wind invalid. The view model's own wind check runs only
        /// after the controller's check passes.
        /// </summary>
        public bool IsFlightValid()
        {
            ResetWindNotValidWarning();

            if (FlightDataController == null)
            {
                return false;
            }

            if (!FlightDataController.IsFlightValid())
            {
                return false;
            }

            if (!IsWindStatusValid(FlightDataController.FlightSpec))
            {
                // The warning is posted only on this path; failing for any other reason leaves no
                // wind warning.
                SetWindNotValidWarning();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resetting first keeps at most one wind warning tracked in
        /// m_LastWarningMessageWindNotValidGuid.
        /// </summary>
        private void SetWindNotValidWarning()
        {
            ResetWindNotValidWarning();
            // No warning is sent while WindWarningContent is null or empty.
            if (!String.IsNullOrEmpty(WindWarningContent))
            {
                string message = "NO UPPER WIND DATA FOUND.  PLEASE RUN THE PPS8LIVEUPDATE UNDER WINDOWS TASK SCHEDULER TO UPDATE WINDS";
                DateTime environmentalDataPushedADayDate = FlightDataController.FlightSpec.DepartureTime;
                // A departure later than 36 hours from now switches to the message about
                // historical or fixed wind. For example, a departure 48 hours ahead gets the
                // second text, and one 12 hours ahead keeps the first.
                if (environmentalDataPushedADayDate.CompareTo(DateTime.UtcNow.AddHours(36)) > 0)
                {
                    message =
                        "NO UPPER WIND DATA FOUND. PLEASE USE HISTORICAL/FIXED WIND IF PLANNING MORE THAN 36HRS IN THE FUTURE";
                }
                // The returned id is kept so ResetWindNotValidWarning can remove exactly this
                // notification later.
                m_LastWarningMessageWindNotValidGuid = CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, message, FlightDataController?.FlightSpec?.UniqueId);
            }
        }

        /// <summary>
        /// Guid.Empty marks that no wind warning is currently posted.
        /// </summary>
        private void ResetWindNotValidWarning()
        {
            if (m_LastWarningMessageWindNotValidGuid != Guid.Empty)
            {
                CInfoErrorController.Instance.RemoveNotification(m_LastWarningMessageWindNotValidGuid);
                m_LastWarningMessageWindNotValidGuid = Guid.Empty;
            }
        }

        #endregion // ViewModel

        #endregion // Constructors and initialization

        #region Methods

        /// <summary>
        /// Hides every ribbon group except the one for exceptedType. When a group being hidden has
        /// its first page selected, selection moves to the main group's first page, so a hidden tab
        /// is never left selected. The border intersection group is optional and may be null.
        /// </summary>
        private void DeSelectExcept(GuideItemTypes exceptedType)
        {
            if (exceptedType != GuideItemTypes.BorderIntersection)
            {
                if (m_BorderIntersectionRibbonGroup != null)
                {
                    if (m_BorderIntersectionRibbonGroup.Pages.First().IsSelected)
                    {
                        m_BorderIntersectionRibbonGroup.Pages.First().IsSelected = false;
                        m_mainGroup.Pages.First().IsSelected = true;
                    }
                    m_BorderIntersectionRibbonGroup.Visibility = Visibility.Collapsed;
                }
            }

            if (exceptedType != GuideItemTypes.Route)
            {
                if (m_RouteRibbonGroup.Pages.First().IsSelected)
                {
                    m_RouteRibbonGroup.Pages.First().IsSelected = false;
                    m_mainGroup.Pages.First().IsSelected = true;
                }
                m_RouteRibbonGroup.Visibility = Visibility.Collapsed;
            }

            if (exceptedType != GuideItemTypes.MassAndBalance)
            {
                if (m_DispatchRibbonGroup.Pages.First().IsSelected)
                {
                    m_DispatchRibbonGroup.Pages.First().IsSelected = false;
                    m_mainGroup.Pages.First().IsSelected = true;
                }
                m_DispatchRibbonGroup.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The other groups are hidden first, then the group for the chosen type is shown with its
        /// first page selected. MassAndBalance maps to the dispatch ribbon group. Other guide types
        /// only hide the groups and leave the main page selected.
        /// </summary>
        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
            DeSelectExcept(selectedGuideType);

            switch (selectedGuideType)
            {
                case GuideItemTypes.Route:
                    m_RouteRibbonGroup.Visibility = Visibility.Visible;
                    m_RouteRibbonGroup.Pages.First().IsSelected = true;
                    break;
                case GuideItemTypes.BorderIntersection:
                    if (m_BorderIntersectionRibbonGroup != null)
                    {
                        m_BorderIntersectionRibbonGroup.Visibility = Visibility.Visible;
                        m_BorderIntersectionRibbonGroup.Pages.First().IsSelected = true;
                    }
                    break;
                case GuideItemTypes.MassAndBalance:
                    if (m_DispatchRibbonGroup != null)
                    {
                        m_DispatchRibbonGroup.Visibility = Visibility.Visible;
                        m_DispatchRibbonGroup.Pages.First().IsSelected = true;
                    }
                    break;
            }

            // Listeners are notified even when no group changed, and the value itself comes from
            // GuideViewModel.
            RaisePropertyChanged(nameof(SelectedGuideItem));
        }


        public GuideItemTypes SelectedGuideItem => GuideViewModel.SelectedGuideItem;

        /// <summary>
        /// An aircraft whose ATC rules are "V" (in any case) forces VFR and skips the airport
        /// check. Otherwise, with both airports known, their IFR flags choose the rules: non-IFR to
        /// non-IFR gives VFR, non-IFR to IFR gives VFRThenIFR, IFR to non-IFR gives IFRThenVFR, and
        /// IFR to IFR gives IFR.
        /// </summary>
        public void UpdateSelectedFlightRules()
        {
            EAircraft currentAircraft = FlightDataController.Aircraft;
            if (currentAircraft != null)
            {
                if (!string.IsNullOrEmpty(currentAircraft.ATCInfo.Rules) && currentAircraft.ATCInfo.Rules.ToUpper().Equals("V"))
                {
                    // The setter is skipped when VFR is already set, which avoids pushing the same
                    // rules to the controller and raising the change again.
                    if (!SelectedFlightRules.Equals(FlightRulesType.VFR))
                    {
                        SelectedFlightRules = FlightRulesType.VFR;
                    }

                    return;
                }
            }

            // With either airport missing, the current rules are kept.
            if (FlightDataController?.DepartureAirport == null || FlightDataController?.DestinationAirport == null)
            {
                return;
            }

            if (!FlightDataController.DepartureAirport.IFR)
            {
                if (!FlightDataController.DestinationAirport.IFR)
                {
                    SelectedFlightRules = FlightRulesType.VFR;
                }
                else
                {
                    SelectedFlightRules = FlightRulesType.VFRThenIFR;
                }
            }

            // The two IFR branches are mutually exclusive, so exactly one assignment happens once
            // both airports are known.
            if (FlightDataController.DepartureAirport.IFR)
            {
                if (!FlightDataController.DestinationAirport.IFR)
                {
                    SelectedFlightRules = FlightRulesType.IFRThenVFR;
                }
                else
                {
                    SelectedFlightRules = FlightRulesType.IFR;
                }
            }
        }

        /// <summary>
        /// Writes the backing field directly instead of using the setter, so the rules are not
        /// pushed back to the controller and no info message is sent. A rules object that matches
        /// none of the four types keeps the previous value, but the change is still raised.
        /// </summary>
        public void UpdateSelectedFlightRules(IEFlightRules flightRules)
        {
            if (flightRules is EInstrumentalFlightRules)
            {
                m_FlightRuleType = FlightRulesType.IFR;
            }
            else if (flightRules is EVisualFlightRules)
            {
                m_FlightRuleType = FlightRulesType.VFR;
            }
            else if (flightRules is IFRThenVFRFlightRule)
            {
                m_FlightRuleType = FlightRulesType.IFRThenVFR;
            }
            else if (flightRules is VFRThenIFRFlightRule)
            {
                m_FlightRuleType = FlightRulesType.VFRThenIFR;
            }

            RaisePropertyChanged(() => SelectedFlightRules);
        }

        #region FlightRuleType

        public FlightRulesType SelectedFlightRules
        {
            get
            {
                return m_FlightRuleType;
            }
            set
            {
                // Only the change from VFRThenIFR to IFR sends the info message asking the user to
                // verify the route.
                if (m_FlightRuleType.Equals(FlightRulesType.VFRThenIFR) && value.Equals(FlightRulesType.IFR))
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info, "Flight Rules has changed. Please verify route before uploading flight.", FlightDataController?.FlightSpec?.UniqueId);
                }
                m_FlightRuleType = value;
                // Every assignment goes to the controller, including one with the same value.
                FlightDataController.SetFlightRulesForFlight(m_FlightRuleType);
                RaisePropertyChanged(()=> SelectedFlightRules);
            }
        }

        #endregion // FlightRuleType

        #region MVVM Foundation Child Window

        /// <summary>
        /// The current window's exit handler is detached before the value changes. The new window's
        /// handler is attached only when Set reports a real change, so Exit closes whichever window
        /// is currently held.
        /// </summary>
        public MvvmModuleWrapperView MvvmFoundationChildWindow
        {
            get => _mvvmFoundationChildWindow;
            set
            {
                if (MvvmFoundationChildWindow?.ExitHandler != null)
                {
                    MvvmFoundationChildWindow.ExitHandler.Exit -= CloseMvvmFoundationChildWindow;
                }

                if (Set(() => MvvmFoundationChildWindow, ref _mvvmFoundationChildWindow, value))
                {
                    if (MvvmFoundationChildWindow?.ExitHandler != null)
                    {
                        MvvmFoundationChildWindow.ExitHandler.Exit += CloseMvvmFoundationChildWindow;
                    }
                }
            }
        }

        public bool IsMvvmFoundationChildWindowOpen
        {
            get => _isMvvmFoundationChildWindowOpen;
            set => Set(() => IsMvvmFoundationChildWindowOpen, ref _isMvvmFoundationChildWindowOpen, value);
        }

        /// <summary>
        /// Stores the view first, so its exit handler is wired before the window is marked open.
        /// </summary>
        private void OpenMvvmFoundationChildWindow(MvvmModuleWrapperView wrappperView)
        {
            MvvmFoundationChildWindow = wrappperView;
            IsMvvmFoundationChildWindowOpen = true;
        }

        /// <summary>
        /// Used as the exit handler. Setting the window to null also detaches this handler from the
        /// old window's exit handler.
        /// </summary>
        private void CloseMvvmFoundationChildWindow(object sender)
        {
            MvvmFoundationChildWindow = null;
            IsMvvmFoundationChildWindowOpen = false;
        }

        #endregion // MVVM Foundation Child Window

        #region PopupLayout

        /// <summary>
        /// The open flag follows the control, so assigning a view opens the popup and assigning
        /// null closes it. Setting the same control again changes nothing.
        /// </summary>
        public UserControl PopupLayoutChildWindowControl
        {
            get => _popupLayoutChildWindowControl;
            set
            {
                if (Set(() => PopupLayoutChildWindowControl, ref _popupLayoutChildWindowControl, value))
                {
                    IsPopupLayoutChildWindowOpen = value != null;
                }
            }
        }

        /// <summary>
        /// Every layout command and popup goes through _layoutHandler, so Insert must run first. It
        /// also gives the handler the flight's unique id, so the controller's flight spec must
        /// already exist.
        /// </summary>
        internal void Insert(ILayoutHandler layoutHandler)
        {
            _layoutHandler = layoutHandler;
            _layoutHandler.InsertBannerId(FlightDataController.FlightSpec.UniqueId);
        }

        #endregion // PopupLayout

        #region PopupLoadLayout

        /// <summary>
        /// Builds a new RelayCommand on each read, bound to the current layout handler.
        /// </summary>
        public RelayCommand CommandOpenPopupLoadLayout => new RelayCommand(CommandOpenPopupLoadLayoutExecute, CommandOpenPopupLoadLayoutCanExecute);

        private bool CommandOpenPopupLoadLayoutCanExecute()
        {
            return _layoutHandler.CanLoadLayout();
        }

        /// <summary>
        /// Checks the condition again because Execute can be reached without the command system
        /// asking first. The popup's Closing event is routed to HandleLoadLayoutPopupResult.
        /// </summary>
        private void CommandOpenPopupLoadLayoutExecute()
        {
            if (!CommandOpenPopupLoadLayoutCanExecute())
            {
                return;
            }

            popupLoadViewModel = _layoutHandler.CreatePopupLoadLayoutViewModel();
            popupLoadViewModel.Closing += HandleLoadLayoutPopupResult;

            var view = new PopupLoadLayoutView(popupLoadViewModel);
            PopupLayoutChildWindowControl = view;
        }

        /// <summary>
        /// Only a confirmed result activates the chosen layout, by name. Either way the popup is
        /// closed through the open flag, and the control stays assigned.
        /// </summary>
        private void HandleLoadLayoutPopupResult(EPopupResult result, Layout.DataModel.Layout layout)
        {
            if (result == EPopupResult.Confirmed)
            {
                _layoutHandler.SetActiveLayout(layout.Name);
            }

            IsPopupLayoutChildWindowOpen = false;
        }

        public bool IsPopupLayoutChildWindowOpen
        {
            get => _isPopupLayoutChildWindowOpen;
            set => Set(() => IsPopupLayoutChildWindowOpen, ref _isPopupLayoutChildWindowOpen, value);
        }
        #endregion // PopupLoadLayout

        #region PopupSaveLayout

        public RelayCommand CommandOpenPopupSaveLayout => new RelayCommand(CommandOpenPopupSaveLayoutExecute);

        /// <summary>
        /// Save has no can-execute guard: the popup always opens, and its Closing result goes to
        /// HandleSaveLayoutPopupResult.
        /// </summary>
        private void CommandOpenPopupSaveLayoutExecute()
        {
            popupSaveLayoutViewModel = _layoutHandler.CreatePopupSaveLayoutViewModel();
            popupSaveLayoutViewModel.Closing += HandleSaveLayoutPopupResult;

            var view = new PopupSaveLayoutView(popupSaveLayoutViewModel);
            PopupLayoutChildWindowControl = view;
        }

        /// <summary>
        /// On confirm, the handler is told to capture the current layout under the entered name.
        /// Cancelling only closes the popup.
        /// </summary>
        private void HandleSaveLayoutPopupResult(EPopupResult result, string name)
        {
            if (result == EPopupResult.Confirmed)
            {
                _layoutHandler.RaiseEventLayoutReadyToCapture(name);
            }

            IsPopupLayoutChildWindowOpen = false;
        }
        #endregion // PopupSaveLayout

        #region ResetCurrentLayout

        public RelayCommand CommandResetCurrentLayout => new RelayCommand(CommandResetCurrentLayoutExecute, CommandResetCurrentLayoutCanExecute);

        private bool CommandResetCurrentLayoutCanExecute()
        {
            return _layoutHandler.CanResetCurrentLayout();
        }

        /// <summary>
        /// Returns quietly when the handler reports nothing to reset.
        /// </summary>
        private void CommandResetCurrentLayoutExecute()
        {
            if (!CommandResetCurrentLayoutCanExecute())
            {
                return;
            }

            _layoutHandler.ResetCurrentLayout();
        }

        #endregion // ResetCurrentLayout

        #region DeleteLayout

        public RelayCommand CommandOpenPopupDeleteLayout => new RelayCommand(CommandOpenPopupDeleteLayoutExecute, CommandOpenPopupDeleteLayoutCanExecute);

        private bool CommandOpenPopupDeleteLayoutCanExecute()
        {
            return _layoutHandler.CanDeleteCurrentLayout();
        }

        /// <summary>
        /// Deletes at once without a confirm popup, despite the command's name; the handler's
        /// CanDeleteCurrentLayout is the only guard.
        /// </summary>
        private void CommandOpenPopupDeleteLayoutExecute()
        {
            if (!CommandOpenPopupDeleteLayoutCanExecute())
            {
                return;
            }

            _layoutHandler.DeleteCurrentLayout();
        }

        #endregion // DeleteLayout

        /// <summary>
        /// Builds the launch commands and the visibility command once. Their properties only return
        /// these fields, so they stay null until this method runs.
        /// </summary>
        private void InitializeCommands()
        {
            m_LaunchEropsEtopsAltsCommand = new RelayCommand(LaunchEropsEtopsAlts, DoLaunchEropsEtopsAltsCanExecute);
            m_LaunchPDPPlanningCommand = new RelayCommand(LaunchPDPPlanning, DoLaunchPDPPlanningCanExecute);
            m_LaunchRiskAssessmentCommand = new RelayCommand(LaunchRiskAssessment, DoLaunchRiskAssessment_CanExecute);
            visibilityCommand = new RelayCommand<string>(ChangeVisibility);
        }

        #region Commandos
        /// <summary>
        /// Created on first read. Passes the airport's identifier, the user and the departure date
        /// to the controller, which raises the launch-airport-information request.
        /// </summary>
        public RelayCommand<EAirport> LaunchAirportInfoCommand { get => launchAirportInfoCommand = launchAirportInfoCommand ?? new RelayCommand<EAirport>(airport => this.FlightDataController.RaiseLaunchAirportInformationAsChildWindow(user, airport.Identifier, DepartureDate)); set => launchAirportInfoCommand = value; }

        /// <summary>
        /// The direct cast throws on event args of any other type, so the null check only covers
        /// null args. The airport-information module is looked up in the module container by its
        /// localized module name and must support running as a child window.
        /// </summary>
        private void LaunchAirportInformationAsChildWindow(object sender, EventArgs eventArgs)
        {
            var thisEventArgs = (LaunchAirportInformationAsChildWindowEventArgs)eventArgs;

            if (thisEventArgs == null)
            {
                return;
            }

            var wrapper = (IModuleRunAsChildWindowSpecification)Infrastructure.ModuleContainer.Modules
                    .Resolve<IModuleSpecification>(WPFModule.AirportInformation.Resources.LocalizedText.ModuleName);

            var wrappperView = wrapper.CreateChildWindowView(thisEventArgs.User, thisEventArgs.ICAO, thisEventArgs.Time);
            // Opening through OpenMvvmFoundationChildWindow wires the module's exit handler, so
            // the module can close its own window.
            OpenMvvmFoundationChildWindow(wrappperView);
        }
        #endregion


        public RelayCommand GuideNavigationCommand { get; set; }
        public RelayCommand DarkModeChangedCommand { get; set; }

        private void UpdateRibbonButtons(bool mode)
        {
        }

        public RelayCommand LaunchEropsEtopsAltsCommand => m_LaunchEropsEtopsAltsCommand;
        public RelayCommand LaunchPDPPlanningCommand => m_LaunchPDPPlanningCommand;
        public RelayCommand LaunchRiskAssessmentCommand => m_LaunchRiskAssessmentCommand;

        /// <summary>
        /// Created once and cached. The can-execute delegate reads CreateNextLegCommandCanExecute
        /// each time it is asked, so the value is not fixed at creation.
        /// </summary>
        public RelayCommand CreateNextLegCommand
        {
            get
            {
                if (m_CreateNextLegCommand == null)
                {
                    m_CreateNextLegCommand = new RelayCommand(()=>CreateNextLeg(), ()=>CreateNextLegCommandCanExecute);
                }
                return m_CreateNextLegCommand;
            }
        }

        /// <summary>
        /// Needs a controller with a flight log, a flight that the controller reports as valid, and
        /// the controller in its idle state. It uses the controller's IsFlightValid rather than
        /// this view model's, so the wind check and wind warning play no part here.
        /// </summary>
        public bool CreateNextLegCommandCanExecute
        {
            get
            {
                if (FlightDataController == null)
                {
                    return false;
                }

                if (FlightDataController.FlightLog == null)
                {
                    return false;
                }

                bool canExecute = FlightDataController.IsFlightValid();

                if (!(FlightDataController.State is FlightDataControllerIdleState))
                {
                    canExecute = false;
                }

                return canExecute;
            }
        }

        public RelayCommand CreateRWASinglePointCommand
        {
            get
            {
                if (m_CreateRWASinglePointCommand == null)
                {
                    m_CreateRWASinglePointCommand = new RelayCommand(ExecuteRWASinglePoint, CanExecuteRWASinglePoint);
                }

                return m_CreateRWASinglePointCommand;
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of the runway analysis view model. For
        /// NoRunwayAnalysisViewModel neither cast matches, and nothing happens.
        /// </summary>
        private void ExecuteRWASinglePoint()
        {
            AeroDataRunwayAnalysisViewModel aeroDataViewModel = RunwayAnalysisViewModel as AeroDataRunwayAnalysisViewModel;
            aeroDataViewModel?.DoSinglePointRunwayAnalysis();

            APGRunwayAnalysisViewModel apgViewModel = RunwayAnalysisViewModel as APGRunwayAnalysisViewModel;
            apgViewModel?.DoSinglePointRunwayAnalysis();
        }

        /// <summary>
        /// Offline mode disables single-point analysis for every variant. Otherwise the choice goes
        /// to whichever licensed variant is active, and the no-analysis variant gives false.
        /// </summary>
        private bool CanExecuteRWASinglePoint()
        {
            if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
            {
                return false;
            }

            AeroDataRunwayAnalysisViewModel aeroDataViewModel = RunwayAnalysisViewModel as AeroDataRunwayAnalysisViewModel;
            if(aeroDataViewModel != null)
            {
                return aeroDataViewModel.CanExecuteRWASinglePoint;
            }

            APGRunwayAnalysisViewModel apgViewModel = RunwayAnalysisViewModel as APGRunwayAnalysisViewModel;
            return apgViewModel != null && apgViewModel.CanExecuteRWASinglePoint;
        }

        #endregion // Methods
    }
}
