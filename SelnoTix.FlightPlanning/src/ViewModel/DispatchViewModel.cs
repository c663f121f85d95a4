using SelnoTix.Business.Configuration.Model;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Controller.FlightDataController.Exceptions;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.FlightCalculation;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.Entity.FlightValidation;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Validation;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.FlightPlanning.Enums;
using SelnoTix.FlightPlanning.ViewModel.AdequateAirports;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.UIUtilities.ASMultiProgressBar;
using SelnoTix.UIUtilities.PDFViewer.TelerikPdfViewer;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASPerformanceReport;
using SelnoTix.Utility.ASUnits.ASMass;
using ASConfiguration;
using CErrorController;
using ConfigurationUtilities;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Infrastructure;
using Infrastructure.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;


namespace SelnoTix.FlightPlanning.ViewModel
{
    public class DispatchViewModel
        : ASViewModelBase, IObserver, IGuideEnabledViewModel, IPreviewEnabledViewModel
    {
        #region properties

        #region required additional EU fuel warning

        /// <summary>
        /// Collapsed at construction. ETPRequiredAdditionalFuelNoWarning sets it to Visible while
        /// some ETP lacks fuel, and back to Collapsed otherwise, including when no flight log
        /// exists.
        /// </summary>
        private Visibility _ETPRequiredAdditionalFuelShowWarning;

        /// <summary>
        ///     Gets or sets the visibility of the ETP required additional fuel warning.
        /// </summary>
        public Visibility ETPRequiredAdditionalFuelShowWarning
        {
            get => _ETPRequiredAdditionalFuelShowWarning;
            set => Set(() => ETPRequiredAdditionalFuelShowWarning, ref _ETPRequiredAdditionalFuelShowWarning, value);
        }

        /// <summary>
        /// When true, a positive ETP missing-fuel amount no longer blocks CanDispatch, although the
        /// warning itself stays visible.
        /// </summary>
        private bool _shouldIgnoreETPRequiredAdditionalFuelWarning;

        /// <summary>
        ///     Gets or sets a value indicating whether the ETP required additional fuel warning should be ignored.
        /// </summary>
        public bool ShouldIgnoreETPRequiredAdditionalFuelWarning
        {
            get => _shouldIgnoreETPRequiredAdditionalFuelWarning;
            // Besides storing the flag, the setter re-queries every dispatch command so the
            // buttons follow the new override at once. It then notifies the controller's observers
            // with RequestGuideItemValidation so the guide re-validates. Every ShouldIgnore…
            // property in this class uses the same three steps except
            // ShouldIgnoreInvalidForFiling, which does not notify the guide.
            set
            {
                Set(() => ShouldIgnoreETPRequiredAdditionalFuelWarning, ref _shouldIgnoreETPRequiredAdditionalFuelWarning, value);
                RaiseCanExecuteChangedForAllDispatchCommands();
                m_FlightDataController.NotifyObservers(CFlightDataController.RequestGuideItemValidation, null);
            }
        }

        /// <summary>
        ///     Used by the InfoPopupWindow to never show an icon
        /// </summary>
        /// <remarks>
        ///     This is ugly, but is the easiest way i can think of to keep this type of popup to never show an icon
        /// </remarks>
        public bool ShowETPRequiredAdditionalFuelWarningBoxIcon => false;

        /// <summary>
        ///     Gets the text for the "ETP required additional fuel" warning.
        /// </summary>
        public string ETPRequiredAdditionalFuelWarning => Strings.DispatchView_ETPAdditionalFuelRequire_WarningBox;

        #endregion

        #region mel

        /// <summary>
        /// IsMelValid makes this Visible whenever the flight specification carries any MEL
        /// limitation. The panel stays visible even after the user chooses to ignore it.
        /// </summary>
        private Visibility _melValidationShow;

        /// <summary>
        ///     Gets or sets the visibility of the MEL warning.
        /// </summary>
        public Visibility MelValidationShow
        {
            get => _melValidationShow;
            set => Set(() => MelValidationShow, ref _melValidationShow, value);
        }

        /// <summary>
        /// Backing field of the MEL override. CanDispatch rejects a flight with any MEL limitation
        /// until this is true.
        /// </summary>
        private bool _shouldIgnoreInvalidMel;

        /// <summary>
        ///     Gets or sets a value indicating whether to ignore the MEL for dispatch.
        /// </summary>
        public bool ShouldIgnoreInvalidMel
        {
            get => _shouldIgnoreInvalidMel;
            set
            {
                Set(() => ShouldIgnoreInvalidMel, ref _shouldIgnoreInvalidMel, value);
                RaiseCanExecuteChangedForAllDispatchCommands();
                m_FlightDataController.NotifyObservers(CFlightDataController.RequestGuideItemValidation, null);
            }
        }

        #endregion

        #region oat

        /// <summary>
        /// Set by IsOATValid from the controller's IsFlightRouteOATValid. It is Collapsed when no
        /// flight specification is loaded.
        /// </summary>
        private Visibility _oatValidationShow;

        /// <summary>
        ///     Gets or sets the visibility of the OAT warning.
        /// </summary>
        public Visibility OatValidationShow
        {
            get => _oatValidationShow;
            set => Set(() => OatValidationShow, ref _oatValidationShow, value);
        }

        /// <summary>
        /// Override read by both CanDispatch and IsOATValid. While it is false, an invalid route
        /// OAT blocks dispatch.
        /// </summary>
        private bool _shouldIgnoreInvalidOat;

        /// <summary>
        ///     Gets or sets a value indicating whether to ignore the OAT for dispatch.
        /// </summary>
        public bool ShouldIgnoreInvalidOat
        {
            get => _shouldIgnoreInvalidOat;
            set
            {
                Set(() => ShouldIgnoreInvalidOat, ref _shouldIgnoreInvalidOat, value);
                RaiseCanExecuteChangedForAllDispatchCommands();
                m_FlightDataController.NotifyObservers(CFlightDataController.RequestGuideItemValidation, null);
            }
        }

        #endregion

        #region id (UniqueValuesNotChanged)

        /// <summary>
        /// IsUniqueValuesChanged shows this when UniqueValuesChanged is false. This warning has no
        /// ignore flag, so the only way past it is to change the flight's unique values.
        /// </summary>
        private Visibility _UniqueValuesNotChangedShowWarning;

        /// <summary>
        ///     Gets or sets the visibility of the Unique values changed warning.
        /// </summary>
        public Visibility UniqueValuesNotChangedShowWarning
        {
            get => _UniqueValuesNotChangedShowWarning;
            set => Set(() => UniqueValuesNotChangedShowWarning, ref _UniqueValuesNotChangedShowWarning, value);
        }

        /// <summary>
        /// Null-safe: with no controller or flight specification this is false. CanDispatch then
        /// reports CopyOfFlightWithNoneChangedUniqueValues before it gets as far as checking the
        /// aircraft.
        /// </summary>
        public bool UniqueValuesChanged => m_FlightDataController?.FlightSpec?.UniqueValuesChanged() ?? false;

        #endregion

        #region tlr

        /// <summary>
        /// Set by IsTLRValid: Collapsed when the controller allows the runway analysis upload to
        /// CB, Visible otherwise, whatever the override says.
        /// </summary>
        private Visibility _tlReportValidationShow;

        /// <summary>
        ///     Gets or sets the visibility of the TLR warning.
        /// </summary>
        public Visibility TlReportValidationShow
        {
            get => _tlReportValidationShow;
            set => Set(() => TlReportValidationShow, ref _tlReportValidationShow, value);
        }

        /// <summary>
        /// Backing field for ShouldIgnoreInvalidTlReport. Writing it directly skips the command
        /// refresh and the guide notification that the property setter performs.
        /// </summary>
        public bool _shouldIgnoreInvalidTlReport;

        /// <summary>
        ///     Gets or sets a value indicating whether to ignore the TLR report for dispatch.
        /// </summary>
        public bool ShouldIgnoreInvalidTlReport
        {
            get => _shouldIgnoreInvalidTlReport;
            set
            {
                Set(() => ShouldIgnoreInvalidTlReport, ref _shouldIgnoreInvalidTlReport, value);
                RaiseCanExecuteChangedForAllDispatchCommands();
                m_FlightDataController.NotifyObservers(CFlightDataController.RequestGuideItemValidation, null);
            }
        }

        #endregion

        #region enroute terrain analysis

        /// <summary>
        /// Set by IsEnrouteTerrainAnalysisValid from the controller's
        /// EnrouteTerrainAnalysisUploadToCBAllowed.
        /// </summary>
        private Visibility _enrouteTerrainAnalysisReportValidationShow;

        /// <summary>
        ///     Gets or sets the visibility of the enroute terrain analysis warning.
        /// </summary>
        public Visibility EnrouteTerrainAnalysisReportValidationShow
        {
            get => _enrouteTerrainAnalysisReportValidationShow;
            set => Set(() => EnrouteTerrainAnalysisReportValidationShow, ref _enrouteTerrainAnalysisReportValidationShow, value);
        }

        /// <summary>
        /// Backing field of the terrain-analysis override. IsEnrouteTerrainAnalysisValid writes it
        /// straight back to false once the analysis is allowed, bypassing the setter, so that reset
        /// raises no change notification.
        /// </summary>
        public bool _shouldIgnoreInvalidEnrouteTerrainAnalysisReport;

        /// <summary>
        ///     Gets or sets a value indicating whether to ignore the enroute terrain analysis report for dispatch.
        /// </summary>
        public bool ShouldIgnoreInvalidEnrouteTerrainAnalysisReport
        {
            get => _shouldIgnoreInvalidEnrouteTerrainAnalysisReport;
            set
            {
                Set(() => ShouldIgnoreInvalidEnrouteTerrainAnalysisReport, ref _shouldIgnoreInvalidEnrouteTerrainAnalysisReport, value);
                RaiseCanExecuteChangedForAllDispatchCommands();
                m_FlightDataController.NotifyObservers(CFlightDataController.RequestGuideItemValidation, null);
            }
        }

        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// Shared logger for the class. WhyCantIDispatch instead fetches a logger through
        /// GetType(), which resolves to the derived type in a subclass.
        /// </summary>
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(DispatchViewModel));

        private IModule m_module;
        private FlightEnvelopeViewModel m_FlightEnvelopeViewModel;
        private DriftdownViewModel m_DriftdownViewModel;
        /// <summary>
        /// Created in InitializeSubViewModels. CanGenerateRaimPrediction returns false while it is
        /// still null.
        /// </summary>
        private CRaimPredictionController m_RaimPredictionController;
        /// <summary>
        /// Header for the preview item and the PDF Viewer. The constructor replaces the placeholder
        /// with "Flightlog" before InitializeDispatchViewModel runs.
        /// </summary>
        protected string m_Header = "???";

        /// <summary>
        /// Only the controller is checked for null; envelopeViewModel and module are stored as
        /// given. The controller must be assigned before the Visibility setters run, because the
        /// GridMoraValidationShowWarning setter raises GridMoraWarning, which reads FlightSpec
        /// through it. It must also be in place before InitializeDispatchViewModel reads the
        /// configuration for its user.
        /// </summary>
        public DispatchViewModel(CFlightDataController controller, FlightEnvelopeViewModel envelopeViewModel, IModule module)
        {
            if (controller == null)
            {
                throw new ArgumentNullException();
            }

            m_module = module;
            m_FlightDataController = controller;
            m_Header = "Flightlog";
            m_FlightEnvelopeViewModel = envelopeViewModel;

            // Every warning panel starts hidden, and the validation helpers reveal them when a
            // check fails. InitializeDispatchViewModel may turn SignatureValidationShow back to
            // Visible straight away.
            TlReportValidationShow = Visibility.Collapsed;
            EnrouteTerrainAnalysisReportValidationShow = Visibility.Collapsed;
            MelValidationShow = Visibility.Collapsed;
            OatValidationShow = Visibility.Collapsed;
            UniqueValuesNotChangedShowWarning = Visibility.Collapsed;
            ETPRequiredAdditionalFuelShowWarning = Visibility.Collapsed;
            GridMoraValidationShowWarning = Visibility.Collapsed;
            SignatureValidationShow = Visibility.Collapsed;

            InitializeDispatchViewModel();
        }

        /// <summary>
        /// The order of steps matters. Configuration flags are read first, and the signature mode
        /// then decides whether the signature check starts out satisfied. The controller
        /// subscriptions are made before the first PDF request, so its PDFPathChangedEvent reaches
        /// Update. The TELREREX commands are created after the sub view models, so their
        /// CanExecute, through CanDispatch, finds m_DriftdownViewModel.
        /// </summary>
        private void InitializeDispatchViewModel()
        {
            var features = ConfigurationHelper.GetConfiguration(m_FlightDataController.User).Features;

            // The dispatcher name field is editable only when automatic log-in is Disabled. Any
            // other AutoLogInSettings value locks it.
            m_IsDispatcherNameEnabled = features.AutoLogInSettings == AutoLogInSettings.Disabled;
            m_URFMilitaryIdVisible = features.URFMilitaryIdVisibleBool;
            m_URFMilitaryIdEditable = features.URFMilitaryIdEditableBool;
            m_URFIdVisible = features.URFIdVisibleBool;
            m_URFIdEditable = features.URFIdEditableBool;
            m_URFIdFieldName = features.URFIdFieldName;

            // With signatures enabled, the panel is shown and the sign-off method is reset to
            // None. ShouldIgnoreSignature stays false, so CanDispatch reports SignatureWarning
            // until the user picks an option. In Automatic mode UploadWithSignature is set at
            // once, which selects Automatic and sets the flag if the signature file exists. With
            // signatures Disabled, the backing field is set directly, bypassing the setter, and
            // the check never blocks.
            if (!features.SignatureSetting.Equals(SignatureSettings.Disabled))
            {
                SignatureValidationShow = Visibility.Visible;
                m_FlightDataController.FlightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.None;

                if (ConfigurationHelper.GetConfiguration(m_FlightDataController.User).Features.SignatureSetting.Equals(SignatureSettings.Automatic))
                {
                    UploadWithSignature = true;
                }
            }
            else
            {
                _shouldIgnoreSignature = true;
            }

            SubscribeToEvents();
            RefreshPdf();

            // When the controller reports a PDF flight-log exception, both generation flags are
            // cleared. A later RefreshPreview therefore starts a new run at once instead of only
            // setting the restart flag, and the preview signals that no data is available.
            m_FlightDataController.RegisterForExceptionNotification<ASFlightDataControllerPDFFlightLogException>(ex =>
            {
                m_IsGeneratingPdf = false;
                m_ShouldRestartPdfGeneration = false;
                PreviewItem.SignalDataNotAvailable();
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ErrorHigh,
                                                          ErrorStrings.WARN_PDF_FLIGHTLOG_FAILURE,
                                                          m_FlightDataController?.FlightSpec?.UniqueId);
            });

            InitializeSubViewModels();

            // Must exist before CreateRibbon, because the chart and route-cost ribbon items read
            // its commands.
            m_FlightPlanningCommonCommands = new FlightPlanningCommonCommands(m_FlightDataController);

            // The test and live TELREREX buttons only choose the target and open the confirmation
            // by setting ShowTelrerexDispatch; the filing itself happens in
            // DispatchFlightToTelrerex. The flag is set before the confirmation opens, so
            // FilingToMessage, which that setter raises, already shows the test or live text.
            m_SendToTelrerexTestCommand = new RelayCommand(() =>
            {
                m_ShouldOnlyFileToTestAddresses = true;
                ShowTelrerexDispatch = true;
            }, CanDispatchToTelrerexTest);

            m_SendToTelrerexCommand = new RelayCommand(() =>
            {
                m_ShouldOnlyFileToTestAddresses = false;
                ShowTelrerexDispatch = true;
            }, CanDispatchToTelrerex);

            // Both buttons share the TELREREX precondition, so the combined upload is only enabled
            // when filing would also be allowed.
            m_DispatchFlightToCBAndTelrerexCommand = new RelayCommand(() => DispatchFlightToCB(false, true), CanDispatchToTelrerex);
            // The confirmation's send action, gated by the same predicate as the live TELREREX
            // button.
            m_DispatchFlightToTelrerexCommand = new RelayCommand(DispatchFlightToTelrerex, CanDispatchToTelrerex);
            m_ShowAdequateAirportsCommand = new RelayCommand(ShowAdequateAirports, ShowAdequateAirportsCanExecute);

            // EditATCCommand is created lazily. This line both creates it and makes the UI
            // re-query it now that the controller and sub view models exist.
            EditATCCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The ATC and adequate-airport view models come back null when the controller has no
        /// flight specification at this point.
        /// </summary>
        private void InitializeSubViewModels()
        {
            m_ATCViewModel = CreateATCInfoViewModel();
            m_RaimPredictionController = new CRaimPredictionController(m_FlightDataController);

            // The load-sheet commands are re-queried whenever the envelope preview becomes visible
            // or hidden, so GetEnvelopeViewModel must return a non-null envelope view model here.
            GetEnvelopeViewModel().PreviewItem.IsVisibleChanged += (o, e) =>
            {
                UploadLoadSheetCommand.RaiseCanExecuteChanged();
                PrintLoadSheetCommand.RaiseCanExecuteChanged();
            };

            m_AdequateAirportsSelectorViewModel = CreateAdequateAirportsSelectorViewModel();

            // The default terrain analysis runs on a thread-pool task so the UI stays responsive,
            // and it is disabled while a driftdown calculation is in progress. Both lambdas read
            // m_DriftdownViewModel only when they are invoked. Assigning it at the end of this
            // method is therefore enough, as long as neither command runs before then.
            m_ShowDefaultDriftdownCommand = new RelayCommand(() =>
            {
                Task.Run(async () =>
                {
                    await m_DriftdownViewModel.ShowDefaultDriftdown().ConfigureAwait(false);
                });
            }, () => CanExecuteEnrouteTerrainAnalysis());

            m_ShowAdvancedDriftdownCommand = new RelayCommand(() => m_DriftdownViewModel.ShowAdvancedDriftdown());

            m_DriftdownViewModel = new DriftdownViewModel(m_FlightDataController);
        }

        protected ATCInfoViewModel CreateATCInfoViewModel()
        {
            if (m_FlightDataController?.FlightSpec == null)
            {
                return null;
            }

            return new ATCInfoViewModel(m_FlightDataController);
        }

        /// <summary>
        /// The flight specification, its route and the list of available adequate airports must all
        /// exist. If any of them is null, the Adequate Airports button is disabled.
        /// </summary>
        private bool ShowAdequateAirportsCanExecute()
        {
            if (m_FlightDataController?.FlightSpec == null)
            {
                return false;
            }

            if (m_FlightDataController.FlightSpec.FlightRoute == null)
            {
                return false;
            }

            if (m_FlightDataController.FlightSpec.AvailableAdequateAirportList == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the selector as a modal window centred on the main window.
        /// ShowAdequateAirportSelectorWindow is true while the window is open and is reset in the
        /// Closing handler whenever a close is attempted.
        /// </summary>
        private void ShowAdequateAirports()
        {
            var selectorWindow = new View.AdequateAirportsSelectorWindow.AdequateAirportsSelectorWindow(AdequateAirportsSelectorViewModel)
            {
                Title = "Adequate Airport Selector",
                TitleHeight = 32,
                Width = 800,
                Height = 600,
                Owner = System.Windows.Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            selectorWindow.Closing += (s, cancelEvent) =>
            {
                AdequateAirportsSelectorViewModel.ShowAdequateAirportSelectorWindow = false;
            };

            AdequateAirportsSelectorViewModel.ShowAdequateAirportSelectorWindow = true;
            selectorWindow.ShowModal();
        }

        /// <summary>
        /// The command refresh and property notifications are posted to the UI dispatcher, so this
        /// handler can be raised from any thread. The ATC flight-rule update after them runs
        /// directly on the calling thread. IsPartOfFlightVFR, ShouldUploadFMS, IsUploadSETEnabled
        /// and the short ATC text are read from the specification and raise no notifications of
        /// their own, so they are re-raised here.
        /// </summary>
        private void m_controller_FlightSpecificationChanged(object sender, EventArgs e)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                RaiseCanExecuteChangedForAllDispatchCommands();
                PrintLoadSheetCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsPartOfFlightVFR);
                RaisePropertyChanged(() => ShouldUploadFMS);
                RaisePropertyChanged(() => ETPRequiredAdditionalFuelWarning);
                RaisePropertyChanged(() => IsUploadSETEnabled);
                RaisePropertyChanged(() => ATCFPLPreviewText);
            }));

            // Keeps the ATC sheet's selected flight rules in line with the specification's current
            // rules.
            ATCViewModel.UpdateSelectedFlightRules(m_FlightDataController.FlightSpec.FlightRules);
        }

        /// <summary>
        /// Re-queries every command whose CanExecute depends on CanDispatch. The null-conditional
        /// calls matter because this runs from property setters and observer callbacks. The
        /// field-backed TELREREX commands are still null until InitializeDispatchViewModel creates
        /// them.
        /// </summary>
        private void RaiseCanExecuteChangedForAllDispatchCommands()
        {
            SendToTelrerexCommand?.RaiseCanExecuteChanged();
            DispatchFlightToCBCommand?.RaiseCanExecuteChanged();
            DispatchFlightToCBAndTelrerexCommand?.RaiseCanExecuteChanged();
            DispatchFlightToTelrerexCommand?.RaiseCanExecuteChanged();
            SendToTelrerexTestCommand?.RaiseCanExecuteChanged();
        }

        #endregion

        #region ATC Input

        private View.FlightATCInfoWrap m_FlightATCInfoWrap;

        /// <summary>
        /// Created the first time it is read while the flight specification is valid. Until then
        /// the getter returns null. After creation the same view is reused, even if the
        /// specification later becomes invalid.
        /// </summary>
        public View.FlightATCInfoWrap ATCInfoWrapContent
        {
            get
            {
                if (m_FlightDataController.FlightSpec.IsValid && m_FlightATCInfoWrap == null)
                {
                    m_FlightATCInfoWrap = GetATCInfoWrapView();
                }

                return m_FlightATCInfoWrap;
            }

            set
            {
                m_FlightATCInfoWrap = value;
                RaisePropertyChanged(() => ATCInfoWrapContent);
            }
        }

        /// <summary>
        /// The editable ATC section starts expanded when either the departure or the destination
        /// airport is user defined, so those fields are in view.
        /// </summary>
        private View.FlightATCInfoWrap GetATCInfoWrapView()
        {
            var atcInfoWrap = new View.FlightATCInfoWrap();
            var atcViewModel = GetATCViewModel();
            atcViewModel.IsEditableATCInfoExpanded = atcViewModel.IsDepartureAirportUserDefined || atcViewModel.IsDestinationAirportUserDefined;
            atcInfoWrap.DataContext = atcViewModel;
            return atcInfoWrap;
        }

        #endregion

        #region IATCViewInfo

        private RelayCommand m_AddAFTNAddressCommand;
        private RelayCommand m_AddADAddressCommand;
        private RelayCommand m_SendToTelrerexTestCommand;
        private RelayCommand m_SendToTelrerexCommand;
        private RelayCommand m_EditATCCommand;
        private RelayCommand m_CancelTelrerexUploadCommand;

        private Visibility m_FlightplanValidationVisibility = Visibility.Collapsed;

        private bool m_ShowTelrerexDispatch;
        private string m_NMValidationText;

        /// <summary>
        ///     Raised when the "Edit ATC" button is clicked and its warning message is answered with "OK".
        /// </summary>
        public event EventHandler EditATCManuallyClicked;

        /// <summary>
        /// Id of the critical notification sent when the signature file is missing; Guid.Empty
        /// means none is showing. Both upload options remove the previous notification before doing
        /// anything else, so at most one such message is outstanding at a time.
        /// </summary>
        private Guid m_LastWarningMessageUploadWithSignature = Guid.Empty;

        private ASRibbonContextPageGroup m_DispatchRibbonGroup;
        /// <summary>
        /// Reason recorded by the last failed CanDispatch evaluation; see WhyCantIDispatch.
        /// </summary>
        private ECanDispatchStatus _whyCantIDispatch;
        private Visibility _GridMoraValidationShowWarning;
        private bool _shouldIgnoreGridMoraValidation;
        private Visibility _signatureValidationShow;
        private bool _shouldIgnoreSignature;
        private bool _uploadWithSignature;
        private bool _uploadWithoutSignature;


        /// <summary>
        ///     Raises the EditATCManuallyClicked event.
        /// </summary>
        /// <param name="e"> An EventArgs that contains the event data. </param>
        protected virtual void OnEditATCManuallyClicked(EventArgs e)
        {
            EditATCManuallyClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Created on first read. It can execute only when the ICAO flight-planning module is
        /// registered and CanDispatch passes.
        /// </summary>
        public RelayCommand EditATCCommand
        {
            get
            {
                if (m_EditATCCommand == null)
                {
                    m_EditATCCommand =
                        new RelayCommand(EditInICAOFlightPlanning,
                            EditInICAOFlightPlanning_CanExecute);
                }

                return m_EditATCCommand;
            }
        }


        public RelayCommand SendToTelrerexCommand
        {
            get
            {
                return m_SendToTelrerexCommand;
            }
        }

        public RelayCommand SendToTelrerexTestCommand
        {
            get
            {
                return m_SendToTelrerexTestCommand;
            }
        }

        private RelayCommand m_CopyATCFlightplanToClipboardCommand;

        public RelayCommand CopyATCFlightplanToClipboardCommand
        {
            get
            {
                return m_CopyATCFlightplanToClipboardCommand ??
                       (m_CopyATCFlightplanToClipboardCommand =
                           new RelayCommand(CopyATCFlightplanToClipboard,
                                            CanCopyATCFlightplanToClipboard));
            }
        }

        /// <summary>
        /// Copying the short ATC text uses the same condition as editing the ATC sheet, so it is
        /// disabled whenever the flight cannot be dispatched.
        /// </summary>
        private bool CanCopyATCFlightplanToClipboard()
        {
            return EditInICAOFlightPlanning_CanExecute();
        }

        /// <summary>
        /// ATCFPLPreviewText regenerates the short ATC string from the flight log on every read,
        /// honouring ShouldIncludeSupplementaryInfoInATCString.
        /// </summary>
        private void CopyATCFlightplanToClipboard()
        {
            Clipboard.SetData(DataFormats.Text, ATCFPLPreviewText);
        }

        /// <summary>
        /// Enabled only when every space-separated token in CustomAFTN is a valid AFTN address.
        /// </summary>
        public RelayCommand AddAFTNAddressCommand
        {
            get
            {
                return m_AddAFTNAddressCommand ??
                       (m_AddAFTNAddressCommand =
                           new RelayCommand(() => AddAFTNAddresses(CustomAFTN),
                                            () => IsAFTNInputValid(CustomAFTN)));
            }
        }

        /// <summary>
        /// Works like the AFTN command, but is also enabled only while fewer than 14 AD addresses
        /// are stored. With 13 stored it is still enabled; with 14 it is not.
        /// </summary>
        public RelayCommand AddADAddressCommand
        {
            get
            {
                return m_AddADAddressCommand ??
                    (m_AddADAddressCommand =
                        new RelayCommand(() => AddADAddresses(ADAddress),
                            () => IsAFTNInputValid(ADAddress) && CountAdAddresses() < 14));
            }
        }

        /// <summary>
        /// Splits on single spaces and requires every token to pass
        /// ICAOAFTNAddress.VerifyICAOAFTNAddress. Null, empty or whitespace-only input is rejected
        /// before any splitting.
        /// </summary>
        private bool IsAFTNInputValid(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }

            return str.Split(' ').All(aftn => ICAOAFTNAddress.VerifyICAOAFTNAddress(aftn));
        }

        private string m_CustomAFTN;

        /// <summary>
        /// The setter always raises a change and re-queries AddAFTNAddressCommand, so the Add
        /// button follows every change to the text.
        /// </summary>
        public string CustomAFTN
        {
            get
            {
                return m_CustomAFTN;
            }

            set
            {
                m_CustomAFTN = value;
                RaisePropertyChanged(() => CustomAFTN);
                AddAFTNAddressCommand.RaiseCanExecuteChanged();
            }
        }

        private string m_ADAddress;

        public string ADAddress
        {
            get => m_ADAddress;

            set
            {
                m_ADAddress = value;
                RaisePropertyChanged(() => ADAddress);
                AddADAddressCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Each token is added separately. A single invalid token throws from AddAFTNAddress, and
        /// by then the tokens before it have already been added.
        /// </summary>
        private void AddAFTNAddresses(string aftnAddresses)
        {
            foreach (var aftnAddress in aftnAddresses.Split(' '))
            {
                AddAFTNAddress(aftnAddress);
            }
        }

        private void AddADAddresses(string aftnAddresses)
        {
            foreach (var aftnAddress in aftnAddresses.Split(' '))
            {
                AddADAddress(aftnAddress);
            }
        }

        /// <summary>
        /// Throws InvalidOperationException for an invalid address; the command's CanExecute
        /// normally keeps invalid input from reaching here. The address is stored only when the
        /// flight log's Parrent is an EFlightSpecification, but the input box is cleared either
        /// way. AFTNAddresses and the dispatch commands are refreshed afterwards.
        /// </summary>
        private void AddAFTNAddress(string aftnAddress)
        {
            if (ICAOAFTNAddress.VerifyICAOAFTNAddress(aftnAddress))
            {
                var newAddress = new EAFTNAddress(aftnAddress);

                if (FlightLog.Parrent is EFlightSpecification fs)
                {
                    fs.UserSpecifiedAFTNAdresses.Add(newAddress);
                }

                CustomAFTN = "";
            }
            else
            {
                throw new InvalidOperationException("Not valid AFTN address");
            }

            RaisePropertyChanged(() => AFTNAddresses);
            RaiseCanExecuteChangedForAllDispatchCommands();
        }

        /// <summary>
        /// Same flow as AddAFTNAddress, but writes to the flight specification's ADAddresses; with
        /// no specification the address is not stored. The Add AD command is re-queried last
        /// because the new count may have reached the limit of 14.
        /// </summary>
        private void AddADAddress(string aftnAddress)
        {
            if (ICAOAFTNAddress.VerifyICAOAFTNAddress(aftnAddress))
            {
                var newAddress = new EAFTNAddress(aftnAddress);

                m_FlightDataController.FlightSpec?.ADAddresses.Add(newAddress);

                ADAddress = "";
            }
            else
            {
                throw new InvalidOperationException("Not valid AFTN address");
            }

            RaisePropertyChanged(() => ADAddresses);
            RaiseCanExecuteChangedForAllDispatchCommands();
            AddADAddressCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Counts through AllItems. Any null along the chain counts as zero.
        /// </summary>
        private int CountAdAddresses()
        {
            return m_FlightDataController.FlightSpec?.ADAddresses?.AllItems?.Count() ?? 0;
        }

        public RelayCommand DispatchFlightToCBAndTelrerexCommand
        {
            get
            {
                return m_DispatchFlightToCBAndTelrerexCommand;
            }
        }

        public RelayCommand DispatchFlightToCBCommand
        {
            get
            {
                // Created lazily. It uploads to brarafen only and leaves the TELREREX options
                // untouched, because DispatchFlightToCB is called without arguments.
                return m_DispatchFlightToCBCommand ??
                       (m_DispatchFlightToCBCommand =
                           new RelayCommand(() => DispatchFlightToCB(),
                                            () => CanDispatch()));
            }
        }

        /// <summary>
        /// Closes the TELREREX confirmation. The telemetry event is tracked only when the
        /// confirmation was open for a flight that is at least partly VFR.
        /// </summary>
        public RelayCommand CancelTelrerexUploadCommand
        {
            get
            {
                return m_CancelTelrerexUploadCommand ??
                       (m_CancelTelrerexUploadCommand =
                           new RelayCommand(() =>
                           {
                               if (ShowTelrerexDispatch && IsPartOfFlightVFR)
                               {
                                   TelemetryController.Telemetry.Track(m_FlightDataController.User, "After TELREREX VFR warning. User clicked \"Cancel.\"");
                               }

                               ShowTelrerexDispatch = false;
                           }));
            }
        }

        public RelayCommand DispatchFlightToTelrerexCommand
        {
            get
            {
                return m_DispatchFlightToTelrerexCommand;
            }
        }

        public RelayCommand ShowAdequateAirportsCommand
        {
            get
            {
                return m_ShowAdequateAirportsCommand;
            }
        }

        /// <summary>
        /// The setter refreshes the test flag and the filing message first, then re-queries the
        /// dispatch commands, and raises its own change last. There is no equality check, so every
        /// assignment notifies.
        /// </summary>
        public bool ShowTelrerexDispatch
        {
            get
            {
                return m_ShowTelrerexDispatch;
            }

            set
            {
                m_ShowTelrerexDispatch = value;
                RaisePropertyChanged(() => ShouldOnlyFileToTestAddresses);
                RaisePropertyChanged(() => FilingToMessage);
                RaiseCanExecuteChangedForAllDispatchCommands();
                RaisePropertyChanged(() => ShowTelrerexDispatch);
            }
        }

        /// <summary>
        /// Returns the specification's user-specified list when the flight log's Parrent is an
        /// EFlightSpecification, otherwise the flight log's own AFTNAddresses. It is null when no
        /// flight log exists.
        /// </summary>
        public IAFTNAddressesCollection AFTNAddresses
        {
            get
            {
                if (m_FlightDataController?.FlightLog == null)
                {
                    return null;
                }

                if (m_FlightDataController.FlightLog.Parrent is EFlightSpecification fs)
                {
                    return fs.UserSpecifiedAFTNAdresses;
                }

                return m_FlightDataController.FlightLog.AFTNAddresses;
            }
        }

        /// <summary>
        /// Unlike AFTNAddresses there is no fallback to the flight log: the result is null whenever
        /// the log's parent is not a flight specification.
        /// </summary>
        public IAFTNAddressesCollection ADAddresses
        {
            get
            {
                if (m_FlightDataController?.FlightLog == null)
                {
                    return null;
                }

                if (m_FlightDataController.FlightLog.Parrent is EFlightSpecification fs)
                {
                    return fs.ADAddresses;
                }

                return null;
            }
        }

        private string m_PDFFlightLogPath;

        public string PDFFlightLogPath
        {
            get
            {
                return m_PDFFlightLogPath;
            }

            set
            {
                m_PDFFlightLogPath = value;
                RaisePropertyChanged(() => PDFFlightLogPath);
            }
        }

        public string NMValidationText
        {
            get
            {
                return m_NMValidationText;
            }

            set
            {
                m_NMValidationText = value;
                RaisePropertyChanged(() => NMValidationText);
            }
        }

        /// <summary>
        ///     Gets or sets the visibility of the flightplan validation warning that is shown before dispatching the flight to Telrerex.
        /// </summary>
        public Visibility FlightplanValidationVisibility
        {
            get
            {
                return m_FlightplanValidationVisibility;
            }

            set
            {
                m_FlightplanValidationVisibility = value;
                RaisePropertyChanged(() => FlightplanValidationVisibility);
            }
        }

        /// <summary>
        /// Reads and writes through the controller, and double quotes are stripped before storing.
        /// The change check compares the raw input. Typing A"B over a stored AB therefore passes
        /// the check, is stripped to AB, and stores the same value again with a change
        /// notification.
        /// </summary>
        public string DispatcherName
        {
            get
            {
                return m_FlightDataController.DispatcherName;
            }

            set
            {
                if (m_FlightDataController.DispatcherName != value)
                {
                    if (value != null)
                    {
                        value = value.Replace("\"", "");
                    }

                    m_FlightDataController.DispatcherName = value;
                    RaisePropertyChanged(() => DispatcherName);
                }
            }
        }

        private bool m_IsDispatcherNameEnabled;

        /// <summary>
        /// Fixed from configuration during initialisation and never re-raised.
        /// </summary>
        public bool IsDispatcherNameEnabled
        {
            get
            {
                return m_IsDispatcherNameEnabled;
            }
        }

        /// <summary>
        /// The three free-text properties map straight onto the specification's OFP free-text parts
        /// and notify only when the value actually changes. They expect a flight specification to
        /// be loaded.
        /// </summary>
        public string Freetext1
        {
            get
            {
                return m_FlightDataController.FlightSpec.OfpFreeTextPart1;
            }

            set
            {
                if (m_FlightDataController.FlightSpec.OfpFreeTextPart1 != value)
                {
                    m_FlightDataController.FlightSpec.OfpFreeTextPart1 = value;
                    RaisePropertyChanged(() => Freetext1);
                }
            }
        }

        public string Freetext2
        {
            get
            {
                return m_FlightDataController.FlightSpec.OfpFreeTextPart2;
            }

            set
            {
                if (m_FlightDataController.FlightSpec.OfpFreeTextPart2 != value)
                {
                    m_FlightDataController.FlightSpec.OfpFreeTextPart2 = value;
                    RaisePropertyChanged(() => Freetext2);
                }
            }
        }

        public string Freetext3
        {
            get
            {
                return m_FlightDataController.FlightSpec.OfpFreeTextPart3;
            }

            set
            {
                if (m_FlightDataController.FlightSpec.OfpFreeTextPart3 != value)
                {
                    m_FlightDataController.FlightSpec.OfpFreeTextPart3 = value;
                    RaisePropertyChanged(() => Freetext3);
                }
            }
        }

        /// <summary>
        /// Reading is null-safe and returns an empty string without a specification. The setter
        /// compares against that value, so assigning an empty string when no specification exists
        /// does nothing, while any other value needs a specification.
        /// </summary>
        public string URFMilitaryId
        {
            get
            {
                return m_FlightDataController.FlightSpec?.URFMilitaryId ?? string.Empty;
            }

            set
            {
                if (URFMilitaryId != value)
                {
                    m_FlightDataController.FlightSpec.URFMilitaryId = value;
                    RaisePropertyChanged(() => URFMilitaryId);
                }
            }
        }

        private bool m_URFMilitaryIdVisible;

        /// <summary>
        /// Visibility and editability of both URF fields, and the URF field label, are read once
        /// from configuration in InitializeDispatchViewModel and do not change for this instance.
        /// </summary>
        public bool IsURFMilitaryIdVisible
        {
            get
            {
                return m_URFMilitaryIdVisible;
            }
        }

        private bool m_URFMilitaryIdEditable;

        public bool IsURFMilitaryIdEditable
        {
            get
            {
                return m_URFMilitaryIdEditable;
            }
        }

        /// <summary>
        /// Same read and compare rules as URFMilitaryId.
        /// </summary>
        public string URFId
        {
            get
            {
                return m_FlightDataController.FlightSpec?.URFId ?? string.Empty;
            }

            set
            {
                if (URFId != value)
                {
                    m_FlightDataController.FlightSpec.URFId = value;
                    RaisePropertyChanged(() => URFId);
                }
            }
        }

        private bool m_URFIdVisible;

        public bool IsURFIdVisible
        {
            get
            {
                return m_URFIdVisible;
            }
        }

        private bool m_URFIdEditable;

        public bool IsURFIdEditable
        {
            get
            {
                return m_URFIdEditable;
            }
        }

        private string m_URFIdFieldName;

        public string URFIdFieldName
        {
            get
            {
                return m_URFIdFieldName;
            }
        }

        #endregion

        #region IObserver

        /// <summary>
        /// Observer callback for the controller events subscribed in SubscribeToEvents. Every event
        /// first posts a refresh of the dispatch commands to the UI dispatcher; the event itself is
        /// then handled on the calling thread. The method always returns true.
        /// </summary>
        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                RaiseCanExecuteChangedForAllDispatchCommands();
            }));

            // A PDF run has finished. Under m_PDFLock the generating flag is cleared. If a refresh
            // was requested meanwhile, a new run starts instead of publishing the outdated path;
            // otherwise the new path is published and the Viewer picks it up through its binding.
            // Clearing the flag first is what keeps RefreshPdf from throwing here.
            if (raisedEvent.Equals(CFlightDataController.PDFPathChangedEvent))
            {
                lock (m_PDFLock)
                {
                    m_IsGeneratingPdf = false;

                    if (m_ShouldRestartPdfGeneration)
                    {
                        m_ShouldRestartPdfGeneration = false;
                        RefreshPdf();
                    }
                    else
                    {
                        PDFFlightLogPath = m_FlightDataController.PDFFlightLogPath;
                    }
                }
            }
            else if (raisedEvent.Equals(CFlightDataController.FlightLogReadyForPrint))
            {
                // Sends the string "StartPrint" through the MVVM Light default messenger to the
                // recipients registered for string messages.
                Messenger.Default.Send("StartPrint");
            }
            else if (raisedEvent.Equals(CFlightDataController.FlightLogChangedEvent))
            {
                var flightLog = m_FlightDataController.FlightLog;

                if (!(flightLog is EFlightLogProxy) || flightLog != null)
                {
                    // The preview is only told that new data exists when AutoRefreshPDF is on.
                    // Otherwise the current PDF stays until the user refreshes it.
                    if (AutoRefreshPDF)
                    {
                        PreviewItem.SignalNewDataAvailable();
                    }
                }

                // Address merging by the controller is skipped while test-only filing is selected.
                // AFTNAddresses is re-raised either way.
                if (!m_ShouldOnlyFileToTestAddresses)
                {
                    m_FlightDataController.MergeAFTNAddresses(flightLog);
                }

                RaisePropertyChanged(() => AFTNAddresses);
                ATCViewModel.RaiseATCOtherInfoChanged();
                RaisePropertyChanged(() => ATCFPLPreviewText);

                // Item 18 NM validity is recomputed on the UI thread for each new flight log, and
                // assigning IsFlightValidForFiling re-queries the dispatch commands. The RAIM and
                // load-sheet commands are refreshed alongside, because their conditions read the
                // recalculated flight.
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    IsFlightValidForFiling = m_FlightDataController.IsFlightATCItem18NMValid();

                    GenerateRaimPredictionCommand.RaiseCanExecuteChanged();
                    UploadRaimPredictionCommand.RaiseCanExecuteChanged();
                    PrintLoadSheetCommand.RaiseCanExecuteChanged();
                    UploadLoadSheetCommand.RaiseCanExecuteChanged();
                }));
            }
            else if (raisedEvent.Equals(CFlightDataController.FlightSpecificationChangedEvent))
            {
                // Any specification change marks the flight as not valid for filing until the next
                // flight log arrives and is checked again.
                InvalidateFlightValidForFiling();
            }
            else if (raisedEvent.Equals(CFlightDataController.PDFGenerationFailed))
            {
                // Generation failed, so the generating flag is cleared. With AutoRefreshPDF on, a
                // fresh run starts immediately and any pending restart request is dropped, because
                // that run covers it. With auto refresh off, the restart flag is left as it is.
                lock (m_PDFLock)
                {
                    m_IsGeneratingPdf = false;

                    if (AutoRefreshPDF)
                    {
                        m_ShouldRestartPdfGeneration = false;
                        RefreshPdf();
                    }
                }
            }

            return true;
        }

        private void InvalidateFlightValidForFiling()
        {
            IsFlightValidForFiling = false;
            RaiseCanExecuteChangedForAllDispatchCommands();
        }

        /// <summary>
        /// Tear-down order: the commands are dropped, the base class closes, the ATC view model
        /// closes, the edit event loses its handlers, and the controller subscriptions are removed.
        /// UnsubscribeToEvents must run before the controller reference is cleared, because it
        /// returns early when the controller is null.
        /// </summary>
        public override void OnClose()
        {
            m_PrintLoadSheetCommand = null;
            m_UploadLoadSheetCommand = null;
            m_UploadRaimPrediction = null;
            m_GenerateRaimPredictionCommand = null;
            m_FlightPlanningCommonCommands = null;
            m_AddAFTNAddressCommand = null;
            m_SendToTelrerexTestCommand = null;
            m_SendToTelrerexCommand = null;
            m_EditATCCommand = null;

            base.OnClose();

            m_ATCViewModel?.OnClose();
            EditATCManuallyClicked = null;
            m_FlightDataController?.Unsubscribe(this, null);
            UnsubscribeToEvents();
            m_FlightDataController = null;
        }

        #endregion

        #region context sensitive ribbon

        /// <summary>
        /// Builds the context ribbon group, collapsed by default, and keeps it in
        /// m_DispatchRibbonGroup. The attach group with the TL report button is added only if
        /// EnableRWA has already supplied a FlightViewModel.
        /// </summary>
        public ASRibbonContextPageGroup CreateRibbon()
        {
            var ribbonGroup = new ASRibbonContextPageGroup
            {
                Header = "Dispatch",
                ContextColor = Colors.LightBlue,
                Visibility = Visibility.Collapsed
            };

            m_DispatchRibbonGroup = ribbonGroup;

            var dispatchPage = new ARibbonPage("Dispatch", false);

            dispatchPage.Groups.Add(CreateDispatchGroup());
            dispatchPage.Groups.Add(CreateICAOGroup());
            dispatchPage.Groups.Add(CreateViewGroup());
            if (m_FlightViewModel != null)
            {
                dispatchPage.Groups.Add(CreatePrintGroup());
            }

            ribbonGroup.Pages.Add(dispatchPage);
            return ribbonGroup;
        }

        /// <summary>
        /// The three upload buttons and the Ctrl+D, Ctrl+B and Ctrl+A shortcuts use the same
        /// command objects, so buttons and shortcuts share one CanExecute. The TELREREX test upload
        /// is a small child button under the TELREREX button and has no shortcut.
        /// </summary>
        private ARibbonGroup CreateDispatchGroup()
        {
            var cbamsxImage = System.Windows.Application.Current.FindResource("IconSendToCBAndTelrerex") as ImageSource;
            var uploadCroupItem = new ARibbonBigButtonItem("Upload to\nCB & TELREREX", DispatchFlightToCBAndTelrerexCommand, cbamsxImage)
            {
                ToolTip = "CTRL + D"
            };
            KeyboardEventListener.Instance.BeginListeningCtrlKey('D', DispatchFlightToCBAndTelrerexCommand, this, m_module);

            var cbImage = System.Windows.Application.Current.FindResource("IconSendToCB") as ImageSource;
            var uploadCBCroupItem = new ARibbonBigButtonItem("Upload to\nBrarafen", DispatchFlightToCBCommand, cbImage)
            {
                ToolTip = "CTRL + B"
            };
            KeyboardEventListener.Instance.BeginListeningCtrlKey('B', DispatchFlightToCBCommand, this, m_module);

            var telrerexImage = System.Windows.Application.Current.FindResource("IconSendToTelrerex") as ImageSource;
            var uploadTelrerexGroupItem = new ARibbonBigButtonItem("Upload to\nTELREREX", SendToTelrerexCommand, telrerexImage)
            {
                ToolTip = "CTRL + A"
            };
            KeyboardEventListener.Instance.BeginListeningCtrlKey('A', SendToTelrerexCommand, this, m_module);


            var uploadAmexyTestGropItem = new ARibbonSmallButtonItem(RibbonStringResources.Ribbon_DispatchPage_UploadGroup_TelrerexTestItem, SendToTelrerexTestCommand, telrerexImage);

            uploadTelrerexGroupItem.Children.Add(uploadAmexyTestGropItem);

            ARibbonGroup uploadGroup = new ARibbonGroup(RibbonStringResources.Ribbon_DispatchPage_UploadGroup)
            {
                Items = { uploadCroupItem, uploadCBCroupItem, uploadTelrerexGroupItem }
            };
            return uploadGroup;
        }

        private ARibbonGroup CreateICAOGroup()
        {
            ARibbonGroup icaoGroup = new ARibbonGroup(RibbonStringResources.Ribbon_DispatchPage_ICAOGroup)
            {
                Items = { CreateATCItem() }
            };
            return icaoGroup;
        }

        private ARibbonBase CreateATCItem()
        {
            var atcImage = System.Windows.Application.Current.FindResource("IconATC") as ImageSource;
            var atcCroupItem = new ARibbonBigButtonItem("ATC\nSheet", EditATCCommand, atcImage)
            {
                ToolTip = "CTRL + I"
            };
            ARibbonSmallButtonItem atcFlightplanCopyGroupItem =
                new ARibbonSmallButtonItem("Copy\nShort ATC", CopyATCFlightplanToClipboardCommand,
                                           "CopyShortATC.png");

            atcCroupItem.Children.Add(atcFlightplanCopyGroupItem);
            KeyboardEventListener.Instance.BeginListeningCtrlKey('I', EditATCCommand, m_module, m_module);
            return atcCroupItem;
        }

        /// <summary>
        /// Terrain analysis appears only when IsAeroDataDriftdownLicenseEnabled returns true. The
        /// other view items are always added, in the order load sheet, RAIM, route cost, terrain,
        /// adequate airports, charts.
        /// </summary>
        private ARibbonGroup CreateViewGroup()
        {
            ARibbonGroup viewGroup = new ARibbonGroup(RibbonStringResources.Ribbon_DispatchPage_ViewGroup);


            viewGroup.Items.Add(CreateLoadsheetItem());
            viewGroup.Items.Add(CreateRaimItem());
            viewGroup.Items.Add(CreateRouteAnalysisItem());

            if (m_FlightDataController.IsAeroDataDriftdownLicenseEnabled())
            {
                viewGroup.Items.Add(CreateDriftdownItem());
            }

            viewGroup.Items.Add(CreateAdequateAirportsItem());
            viewGroup.Items.Add(CreateChartItem());

            return viewGroup;
        }

        private ARibbonGroup CreatePrintGroup()
        {
            ARibbonGroup viewGroup = new ARibbonGroup(RibbonStringResources.Ribbon_DispatchPage_AttachGroup)
            {
                Items =
                {
                    CreateAttachGroupItem()
                }
            };
            return viewGroup;
        }

        /// <summary>
        /// The See Charts button is built without a command and then given the default
        /// chart-package command, so the Ctrl+H shortcut can reuse that same command object. The
        /// three chart variants hang below it as small buttons.
        /// </summary>
        private ARibbonBase CreateChartItem()
        {
            var image = System.Windows.Application.Current.FindResource("IconCharts") as ImageSource;

            var chartCroupItem = new ARibbonBigButtonItem("See\nCharts", null, image)
            {
                ToolTip = "CTRL + H"
            };
            chartCroupItem.Command = m_FlightPlanningCommonCommands.ViewDefaultRSChartPackageCommand;
            KeyboardEventListener.Instance.BeginListeningCtrlKey('H', chartCroupItem.Command, m_module, m_module);

            ARibbonSmallButtonItem wendTempCharItem = new ARibbonSmallButtonItem
            {
                Text = RibbonStringResources.Ribbon_FlightPlanPage_ChartGroup_ViewDefaultWindTemperatureChart,
                Command = m_FlightPlanningCommonCommands.ViewDefaultWindTemperatureChartCommand
            };
            chartCroupItem.Children.Add(wendTempCharItem);
            ARibbonSmallButtonItem wxChartItem = new ARibbonSmallButtonItem
            {
                Text = RibbonStringResources.Ribbon_FlightPlanPage_ChartGroup_ViewSignificantWXChart,
                Command = m_FlightPlanningCommonCommands.ViewSignificantWXChartCommand
            };
            chartCroupItem.Children.Add(wxChartItem);
            ARibbonSmallButtonItem crossSectionCharItem = new ARibbonSmallButtonItem
            {
                Text = RibbonStringResources.Ribbon_FlightPlanPage_ChartGroup_ViewCrossSectionChart,
                Command = m_FlightPlanningCommonCommands.ViewCrossSectionChartCommand
            };
            chartCroupItem.Children.Add(crossSectionCharItem);
            return chartCroupItem;
        }

        /// <summary>
        /// Ctrl+L generates the load sheet. The upload child button uses UploadLoadSheetCommand,
        /// which is enabled only after a brarafen upload.
        /// </summary>
        private ARibbonBase CreateLoadsheetItem()
        {
            var loadsheetImage = System.Windows.Application.Current.FindResource("IconGenerateLoadSheet") as ImageSource;
            var loadSheetCroupItem = new ARibbonBigButtonItem("Generate\nLoad Sheet", PrintLoadSheetCommand, loadsheetImage)
            {
                ToolTip = "CTRL + L"
            };
            KeyboardEventListener.Instance.BeginListeningCtrlKey('L', PrintLoadSheetCommand, m_module, m_module);

            var uploadLoadShetGroupItem = new ARibbonSmallButtonItem("Upload\nLoad Sheet", UploadLoadSheetCommand, "Upload-Loadsheet.png")
            {
                ToolTip = RibbonStringResources.Ribbon_FlightPlanPage_DocumentGroup_UploadLoadSheet_Tooltip_Disabled
            };
            loadSheetCroupItem.Children.Add(uploadLoadShetGroupItem);

            return loadSheetCroupItem;
        }

        /// <summary>
        /// Uses m_FlightViewModel's CreateRWATLRCommand, so it depends on EnableRWA having been
        /// called; CreateRibbon only calls this method when it has been.
        /// </summary>
        private ARibbonBase CreateAttachGroupItem()
        {
            var rwaRibbon = m_FlightViewModel.CreateRWATLRCommand;
            var tlCroupIcon = System.Windows.Application.Current.FindResource("IconRunwayAnalysis") as ImageSource;
            var uploadDOGroupItem = new ARibbonBigButtonItem("TL\nReport", rwaRibbon, tlCroupIcon);

            return uploadDOGroupItem;
        }

        /// <summary>
        /// Generating and uploading share CanGenerateRaimPrediction as their CanExecute.
        /// </summary>
        private ARibbonBase CreateRaimItem()
        {
            var raimCroupIcon = System.Windows.Application.Current.FindResource("IconRaimPrediction") as ImageSource;
            var uploadRaimGroupItem = new ARibbonBigButtonItem("Generate\nRaim Prediction", GenerateRaimPredictionCommand, raimCroupIcon);

            var uploadRaimRibbonItem = new ARibbonSmallButtonItem("Upload\nRaim Prediction", UploadRaimPredictionCommand, "Upload-RAIM.png");

            uploadRaimGroupItem.Children.Add(uploadRaimRibbonItem);
            return uploadRaimGroupItem;
        }

        private ARibbonBase CreateRouteAnalysisItem()
        {
            var routeCostImage = System.Windows.Application.Current.FindResource("IconRouteAnalysis") as ImageSource;
            var routeCostCroupItem = new ARibbonBigButtonItem("Generate\nRoute Cost", m_FlightPlanningCommonCommands.OpenRouteAnalysisCommand, routeCostImage);

            return routeCostCroupItem;
        }

        private ARibbonBase CreateDriftdownItem()
        {
            var image = System.Windows.Application.Current.FindResource("IconTerrainAnalysis") as ImageSource;
            // Bound to the command created in InitializeSubViewModels.
            var driftdownCroupItem = new ARibbonBigButtonItem("Terrain\nAnalysis", m_ShowDefaultDriftdownCommand, image);

            return driftdownCroupItem;
        }

        /// <summary>
        /// Ctrl+Q opens the adequate airports selector.
        /// </summary>
        internal ARibbonBase CreateAdequateAirportsItem()
        {
            var image = System.Windows.Application.Current.FindResource("IconAdequateAirports") as ImageSource;
            var adequateAirportsRibbonItem = new ARibbonBigButtonItem("Adequate\nAirports", ShowAdequateAirportsCommand, image)
            {
                ToolTip = "CTRL + Q"
            };
            KeyboardEventListener.Instance.BeginListeningCtrlKey('Q', ShowAdequateAirportsCommand, m_module, m_module);

            return adequateAirportsRibbonItem;
        }

        #endregion

        #region dispatch

        /// <summary>
        /// Set returns true only when the value actually changes, so the debug line is written once
        /// per new reason rather than on every CanDispatch evaluation.
        /// </summary>
        public ECanDispatchStatus WhyCantIDispatch
        {
            get => _whyCantIDispatch;
            set
            {
                if (Set(() => WhyCantIDispatch, ref _whyCantIDispatch, value))
                {
                    ASLogManager.Instance.GetLogger(GetType()).Debug($"PPS-4433 CanIDispatch was changed to:{_whyCantIDispatch}");
                }
            }
        }

        /// <summary>
        /// Central gate used as CanExecute by all dispatch and TELREREX commands and by the ATC
        /// edit and copy commands. The checks run in a fixed order and the first failure wins: its
        /// reason goes into WhyCantIDispatch and false is returned, so reordering changes which
        /// reason the user sees. The UI re-queries CanExecute often, and any side effects in these
        /// checks repeat on each evaluation.
        /// </summary>
        private bool CanDispatch()
        {
            // A running driftdown calculation blocks dispatch without recording a reason, so
            // WhyCantIDispatch keeps whatever the previous evaluation set.
            if (m_DriftdownViewModel.IsCalculating)
            {
                return false;
            }

            // Offline mode is checked before anything about the flight itself.
            if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
            {
                WhyCantIDispatch = ECanDispatchStatus.IsOfflineMode;
                return false;
            }

            if (!UniqueValuesChanged)
            {
                WhyCantIDispatch = ECanDispatchStatus.CopyOfFlightWithNoneChangedUniqueValues;
                return false;
            }
            if (m_FlightDataController?.FlightSpec?.AircraftState == null)
            {
                WhyCantIDispatch = ECanDispatchStatus.AircraftNotConfigured;
                return false;
            }

            if (m_FlightDataController?.FlightLog == null)
            {
                WhyCantIDispatch = ECanDispatchStatus.NoFlightlog;
                return false;
            }

            if (!m_FlightDataController.IsFlightValid())
            {
                WhyCantIDispatch = ECanDispatchStatus.FlightIsInvalid;
                return false;
            }

            // Blocked only when both the specification and its local variant report invalid; if
            // either one is valid, the check passes.
            if (!m_FlightDataController.FlightSpec.IsValid && !m_FlightDataController.FlightSpec.IsLocalFlightValid)
            {
                WhyCantIDispatch = ECanDispatchStatus.FlightSpecificationIsInvalid;
                return false;
            }

            if (m_FlightDataController.FlightSpec.IsReclearenceFlight)
            {
                WhyCantIDispatch = ECanDispatchStatus.IsReclearanceFlight;
                return false;
            }

            if (m_FlightDataController.IsAwaitingFlightCalculation)
            {
                WhyCantIDispatch = ECanDispatchStatus.IsAwaitingFlightCalculation;
                return false;
            }

            if (m_FlightDataController.IsAwaitingGridMoraCalculation)
            {
                WhyCantIDispatch = ECanDispatchStatus.IsAwaitingGridMoraCalculation;
                return false;
            }

            if (m_FlightDataController.IsAwaitingPDPPointCalculation)
            {
                WhyCantIDispatch = ECanDispatchStatus.IsAwaitingPDPPointCalculation;
                return false;
            }

            if (m_FlightDataController.FlightLog.TripPackage == null)
            {
                WhyCantIDispatch = ECanDispatchStatus.TripPackageIsMissingFromFlightLog;
                return false;
            }

            var fuelPackage = m_FlightDataController.FlightLog.TripPackage.FuelPackage;
            if (fuelPackage == null)
            {
                WhyCantIDispatch = ECanDispatchStatus.FuelPackageIsMissingFromTripPackage;
                return false;
            }
            // Compares in kilograms with a 1 kg tolerance: dispatch is blocked when
            // MinimumRequiredFuel is at least TotalFuel plus 1. With 5000 kg required and 4999.5
            // kg total, 5000 >= 5000.5 is false and the flight passes. With 4999 kg total, 5000 >=
            // 5000 is true and it fails with MinimumRequiredFuelNotMet.
            if (fuelPackage.MinimumRequiredFuel.In<Kilogram>() >= fuelPackage.TotalFuel.In<Kilogram>() + ASMass.Create<Kilogram>(1).In<Kilogram>())
            {
                WhyCantIDispatch = ECanDispatchStatus.MinimumRequiredFuelNotMet;
                return false;
            }

            // The centre of gravity is checked only for aircraft types that have an envelope, and
            // only when the selected load type has TypeId 1.
            if (m_FlightDataController.AircraftType.HasEnvelope)
            {
                if (m_FlightDataController.FlightSpec.SelectedLoadType.TypeId == 1 &&
                    !m_FlightDataController.FlightLog.IsCGsWithinEnvelope())
                {
                    WhyCantIDispatch = ECanDispatchStatus.CenterOfGravityIsOutsideEnvelope;
                    return false;
                }
            }

            if (m_FlightDataController.FlightSpec.FlightRoute == null)
            {
                WhyCantIDispatch = ECanDispatchStatus.FlightRouteNotSet;
                return false;
            }

            // Requires at least one crew member of type Pilot in the aircraft state's crew
            // compartments. AircraftState was already checked for null above.
            if (m_FlightDataController.FlightSpec.AircraftState.Structure.CrewCompartmentList.GetCrewByType(CrewType.Pilot).FirstOrDefault() == null)
            {
                WhyCantIDispatch = ECanDispatchStatus.PilotNotSet;
                return false;
            }

            if (string.IsNullOrEmpty(m_FlightDataController.FlightSpec.FLTNumber))
            {
                WhyCantIDispatch = ECanDispatchStatus.FLTNumberNotSet;
                return false;
            }

            if (m_FlightDataController.FlightSpec.ATCTypeOfFlight == null)
            {
                WhyCantIDispatch = ECanDispatchStatus.ATCTypeOfFlightNotSet;
                return false;
            }

            // The runway analysis, terrain analysis, MEL, ETP fuel, OAT and grid MORA checks that
            // follow each have a ShouldIgnore… override; when the override is true, that check
            // lets the flight through.
            if (!m_FlightDataController.RWAUploadToCBAllowed && ShouldIgnoreInvalidTlReport == false)
            {
                WhyCantIDispatch = ECanDispatchStatus.RunwayAnalysisWarning;
                return false;
            }

            if (!m_FlightDataController.EnrouteTerrainAnalysisUploadToCBAllowed && ShouldIgnoreInvalidEnrouteTerrainAnalysisReport == false)
            {
                WhyCantIDispatch = ECanDispatchStatus.EnrouteTerrainAnalysisWarning;
                return false;
            }

            if (m_FlightDataController.FlightSpec.MelSpecification?.MelLimitations != null &&
                m_FlightDataController.FlightSpec.MelSpecification.MelLimitations.Any() &&
                ShouldIgnoreInvalidMel == false)
            {
                WhyCantIDispatch = ECanDispatchStatus.MelWarning;
                return false;
            }

            // ETPRequiredAdditionalFuelNoWarning also updates ETPRequiredAdditionalFuelShowWarning
            // and applies the ignore flag itself.
            if (ETPRequiredAdditionalFuelNoWarning() == false)
            {
                WhyCantIDispatch = ECanDispatchStatus.RequiredAdditionalFuelWarning;
                return false;
            }

            if (m_FlightDataController.IsFlightRouteOATValid == false &&
                ShouldIgnoreInvalidOat == false)
            {
                WhyCantIDispatch = ECanDispatchStatus.OutsideAirTemperatureWarning;
                return false;
            }

            // Besides setting the reason, this check posts a high-level error message on every
            // evaluation that reaches it and fails.
            if (m_FlightDataController.FlightLog != null
                && !m_FlightDataController.IsFlightLogDestinationRouteDistanceValid())
            {
                WhyCantIDispatch = ECanDispatchStatus.DestinationRouteDistanceInvalid;
                CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.ErrorHigh,
                                                                           Strings.FlightCalculation_RouteDistanceNotValid,
                                                                           m_FlightDataController?.FlightSpec?.UniqueId);
                return false;
            }

            // For PDP planning flights, the PDP point, the PDP route, and that route's fuel and
            // time packages must all be set. They are checked in that order.
            if (m_FlightDataController.FlightSpec.IsPDPPlanningFlight)
            {
                if (m_FlightDataController.FlightSpec.PDPPoint == null)
                {
                    WhyCantIDispatch = ECanDispatchStatus.PDPPointNotSet;
                    return false;
                }

                if (m_FlightDataController.FlightSpec.PDPRoute == null)
                {
                    WhyCantIDispatch = ECanDispatchStatus.PDPRouteNotSet;
                    return false;
                }

                if (m_FlightDataController.FlightSpec.PDPRoute.PDPFuelPackage == null)
                {
                    WhyCantIDispatch = ECanDispatchStatus.PDPFuelPackageNotSet;
                    return false;
                }

                if (m_FlightDataController.FlightSpec.PDPRoute.PDPTimePackage == null)
                {
                    WhyCantIDispatch = ECanDispatchStatus.PDPTimePackageNotSet;
                    return false;
                }
            }

            // IsFlightBelowGridMora already returns false when the override is set, and it updates
            // GridMoraValidationShowWarning as a side effect.
            if (IsFlightBelowGridMora() && ShouldIgnoreGridMoraValidation == false)
            {
                WhyCantIDispatch = ECanDispatchStatus.GridMoraWarning;
                return false;
            }

            // ShouldIgnoreSignature becomes true once a signature option is chosen, or at start-up
            // when signatures are disabled in configuration. Until then dispatch is blocked.
            if (ShouldIgnoreSignature == false)
            {
                WhyCantIDispatch = ECanDispatchStatus.SignatureWarning;
                return false;
            }

            // Item 18 validity is checked last. A failure posts the validation error text as a
            // high-level message on each evaluation that reaches it.
            if (!FlightSpec.ATCOtherInfoItem18.IsValid())
            {
                var message = FlightSpec.ATCOtherInfoItem18.GetValidationError();
                CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.ErrorHigh, message, FlightSpec?.UniqueId);
                WhyCantIDispatch = ECanDispatchStatus.ATCItem18NotValid;
                return false;
            }

            // NotSet marks a flight that passed every check.
            WhyCantIDispatch = ECanDispatchStatus.NotSet;

            return true;
        }

        /// <summary>
        /// Hides the warning first, then shows it again only when the specification reports the
        /// flight below grid MORA. With the override set it returns false while the warning stays
        /// visible. Any exception is logged at debug level and treated as not below.
        /// </summary>
        private bool IsFlightBelowGridMora()
        {
            try
            {
                GridMoraValidationShowWarning = Visibility.Collapsed;

                if (FlightSpec == null)
                {
                    return false;
                }

                if (FlightSpec.IsFlightBelowGridMora)
                {
                    s_Log.DebugFormat("PPS-3814 - FlightSpec.IsFlightBelowGridMora - {0}", FlightSpec.IsFlightBelowGridMora);
                    GridMoraValidationShowWarning = Visibility.Visible;

                    if (ShouldIgnoreGridMoraValidation)
                    {
                        return false;
                    }
                }

                return FlightSpec.IsFlightBelowGridMora;
            }
            catch (Exception ex)
            {
                s_Log.DebugFormat("Error in IsFlightBelowGridMora - {0}", ex);
            }

            return false;
        }

        /// <summary>
        /// Empty when no specification exists. It is re-raised whenever
        /// GridMoraValidationShowWarning is set, so the text follows the panel.
        /// </summary>
        public string GridMoraWarning
        {
            get
            {
                if (FlightSpec == null)
                {
                    return string.Empty;
                }

                return FlightSpec.GridMoraWarning;
            }
        }

        public Visibility GridMoraValidationShowWarning
        {
            get => _GridMoraValidationShowWarning;
            set
            {
                Set(() => GridMoraValidationShowWarning, ref _GridMoraValidationShowWarning, value);
                RaisePropertyChanged(() => GridMoraWarning);
            }
        }

        public bool ShouldIgnoreGridMoraValidation
        {
            get => _shouldIgnoreGridMoraValidation;
            set
            {
                Set(() => ShouldIgnoreGridMoraValidation, ref _shouldIgnoreGridMoraValidation, value);
                RaiseCanExecuteChangedForAllDispatchCommands();
                m_FlightDataController.NotifyObservers(CFlightDataController.RequestGuideItemValidation, null);
            }
        }

        public Visibility SignatureValidationShow
        {
            get => _signatureValidationShow;
            set => Set(() => SignatureValidationShow, ref _signatureValidationShow, value);
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the "Signature warning" should be ignored.
        /// </summary>
        public bool ShouldIgnoreSignature
        {
            get => _shouldIgnoreSignature;
            set
            {
                // Both upload-option bindings are re-raised alongside the flag. The dispatch
                // commands are then re-queried and the guide is asked to re-validate.
                Set(() => ShouldIgnoreSignature, ref _shouldIgnoreSignature, value);

                RaisePropertyChanged(() => ShouldIgnoreSignature);
                RaisePropertyChanged(() => UploadWithSignature);
                RaisePropertyChanged(() => UploadWithoutSignature);

                RaiseCanExecuteChangedForAllDispatchCommands();
                m_FlightDataController.NotifyObservers(CFlightDataController.RequestGuideItemValidation, null);
            }
        }

        /// <summary>
        /// Choosing the signed upload first removes any outstanding missing-signature notification.
        /// If the controller's signature file does not exist, both options and the override are
        /// cleared, the method is reset to None, and a critical message is logged, shown and its id
        /// kept; the new value is discarded. Otherwise true selects Automatic and clears the
        /// unsigned option, false leaves None, the preview is refreshed, and ShouldIgnoreSignature
        /// follows the value.
        /// </summary>
        public bool UploadWithSignature
        {
            get => _uploadWithSignature;
            set
            {
                if (m_LastWarningMessageUploadWithSignature != Guid.Empty)
                {
                    CInfoErrorController.Instance.RemoveNotification(m_LastWarningMessageUploadWithSignature);
                    m_LastWarningMessageUploadWithSignature = Guid.Empty;
                }

                var signatureFilename = m_FlightDataController.SignatureFileName;

                if (!File.Exists(signatureFilename))
                {
                    _uploadWithSignature = _uploadWithoutSignature = false;
                    m_FlightDataController.FlightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.None;
                    // Going through the ShouldIgnoreSignature setter is what re-raises
                    // UploadWithSignature and UploadWithoutSignature, so the checkboxes show the
                    // cleared state.
                    ShouldIgnoreSignature = false;
                    var errorText = $"Could not find Signature file: {signatureFilename}";
                    s_Log.CriticalError(errorText);
                    m_LastWarningMessageUploadWithSignature = CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ErrorCritical, errorText,
                                                                                                        m_FlightDataController?.FlightSpec?.UniqueId);

                    return;
                }

                m_FlightDataController.FlightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.None;

                Set(() => UploadWithSignature, ref _uploadWithSignature, value);

                if (value)
                {
                    // The two options exclude each other. The other one is cleared through its
                    // backing field, and its binding is refreshed by the ShouldIgnoreSignature
                    // setter below.
                    _uploadWithoutSignature = false;
                    m_FlightDataController.FlightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.Automatic;
                }

                // RefreshPreview regenerates the flight-log PDF, or queues a restart if a run is
                // active, so the preview reflects the new sign-off method.
                RefreshPreview();

                ShouldIgnoreSignature = value;
            }
        }

        /// <summary>
        /// Same pattern without the file check: true selects SkippedByPilot and clears the signed
        /// option, while false leaves the method at None. Unchecking either option sets
        /// ShouldIgnoreSignature back to false, which blocks dispatch again.
        /// </summary>
        public bool UploadWithoutSignature
        {
            get => _uploadWithoutSignature;
            set
            {
                if (m_LastWarningMessageUploadWithSignature != Guid.Empty)
                {
                    CInfoErrorController.Instance.RemoveNotification(m_LastWarningMessageUploadWithSignature);
                    m_LastWarningMessageUploadWithSignature = Guid.Empty;
                }

                m_FlightDataController.FlightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.None;

                Set(() => UploadWithoutSignature, ref _uploadWithoutSignature, value);

                if (value)
                {
                    _uploadWithSignature = false;
                    m_FlightDataController.FlightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.SkippedByPilot;
                }

                RefreshPreview();

                ShouldIgnoreSignature = value;
            }
        }

        #endregion

        #region on flightvalidation

        /// <summary>
        /// The single AFTN address that replaces the user's addresses during test or debug filing.
        /// IsValidationAddress matches against it.
        /// </summary>
        private const string EUROCONTROL_VALIDATION_ADDRESS = "EUCHZMFV";

        /// <summary>
        /// True when the test TELREREX button was used. It is set by the two TELREREX command
        /// actions and optionally by DispatchFlightToCB. It decides the address swap in
        /// DispatchFlightToTelrerex and suppresses address merging in Update.
        /// </summary>
        private bool m_ShouldOnlyFileToTestAddresses;

        /// <summary>
        /// Public backing field. DispatchFlightToTelrerex writes it directly, which skips the
        /// property's change notification.
        /// </summary>
        public bool m_IsFlightValidForFiling;

        /// <summary>
        /// Recomputed from IsFlightATCItem18NMValid for each new flight log and cleared on each
        /// specification change.
        /// </summary>
        public bool IsFlightValidForFiling
        {
            get
            {
                return m_IsFlightValidForFiling;
            }

            set
            {
                m_IsFlightValidForFiling = value;
                RaisePropertyChanged(() => IsFlightValidForFiling);
                RaiseCanExecuteChangedForAllDispatchCommands();
            }
        }

        /// <summary>
        /// Override for a failed NM validation. It lets CanDispatchToTelrerex pass and lets
        /// DispatchFlightToTelrerex file despite the failure. Unlike the other overrides it does
        /// not ask the guide to re-validate.
        /// </summary>
        public bool m_ShouldIgnoreInvalidForFiling;

        public bool ShouldIgnoreInvalidForFiling
        {
            get
            {
                return m_ShouldIgnoreInvalidForFiling;
            }

            set
            {
                m_ShouldIgnoreInvalidForFiling = value;
                RaisePropertyChanged(() => ShouldIgnoreInvalidForFiling);
                RaiseCanExecuteChangedForAllDispatchCommands();
            }
        }

        /// <summary>
        /// TELREREX filing requires general dispatchability plus one of three conditions: a passed NM
        /// validation, an ignored NM failure, or test-only filing.
        /// </summary>
        private bool CanDispatchToTelrerex()
        {
            return CanDispatch() && (ShouldIgnoreInvalidForFiling || IsFlightValidForFiling || ShouldOnlyFileToTestAddresses);
        }

        /// <summary>
        /// The test button needs the flight to be subject to NM validation and currently valid for
        /// filing. Neither the ignore override nor the test-only flag helps here.
        /// </summary>
        private bool CanDispatchToTelrerexTest()
        {
            return CanDispatch() && m_FlightDataController.IsFlightSubjectToNMValidation(m_FlightDataController.FlightLog) && IsFlightValidForFiling;
        }

        private EFlightValidationResult m_ValidationResult;

        public bool ShouldOnlyFileToTestAddresses
        {
            get
            {
                return m_ShouldOnlyFileToTestAddresses;
            }
        }

        /// <summary>
        /// Live text by default, replaced by the test warning when ShouldOnlyFileToTestAddresses is
        /// true. It is re-raised whenever ShowTelrerexDispatch is set.
        /// </summary>
        public string FilingToMessage
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append($"You are about to send a LIVE flightplan.");

                if (ShouldOnlyFileToTestAddresses)
                {
                    sb.Clear();
                    sb.Append($"You are about to send a flightplan to a TEST system. This function should NOT be used operationally.");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison with the validation address constant.
        /// </summary>
        private bool IsValidationAddress(string AFTNAddress)
        {
            return AFTNAddress == EUROCONTROL_VALIDATION_ADDRESS;
        }

        /// <summary>
        /// Reflects the last failed NM validation stored by DispatchFlightToTelrerex, and is false
        /// before any validation has run. The stored result is replaced only by another failure; a
        /// successful validation does not clear it.
        /// </summary>
        public bool IsValidationStatusFailed
        {
            get
            {
                if (m_ValidationResult == null)
                {
                    return false;
                }

                if (!m_ValidationResult.IsNMValid)
                {
                    return true;
                }

                return false;
            }
        }

        private ImageSource m_ValidationImage;

        public ImageSource ValidationImage
        {
            get
            {
                return m_ValidationImage;
            }

            private set
            {
                m_ValidationImage = value;
                RaisePropertyChanged(() => ValidationImage);
            }
        }

        private ImageSource m_TLRValidationImage;

        public ImageSource TLRValidationImage
        {
            get
            {
                return m_TLRValidationImage;
            }

            private set
            {
                m_TLRValidationImage = value;
                RaisePropertyChanged(() => TLRValidationImage);
            }
        }

        /// <summary>
        /// True for pure VFR and for both mixed rule types. False when the specification or its
        /// rules are missing. It decides whether the VFR telemetry events are tracked.
        /// </summary>
        public bool IsPartOfFlightVFR
        {
            get
            {
                if (m_FlightDataController.FlightSpec == null || m_FlightDataController.FlightSpec.FlightRules == null)
                {
                    return false;
                }

                return m_FlightDataController.FlightSpec.FlightRules is EVisualFlightRules
                       || m_FlightDataController.FlightSpec.FlightRules is VFRThenIFRFlightRule
                       || m_FlightDataController.FlightSpec.FlightRules is IFRThenVFRFlightRule;
            }
        }

        /// <summary>
        /// The optional arguments are applied only after the brarafen upload. Passing
        /// showTelrerexDispatch true opens the TELREREX confirmation once the brarafen upload has
        /// finished.
        /// </summary>
        private async void DispatchFlightToCB(bool? shouldOnlyFileToTestAddresses = null, bool? showTelrerexDispatch = null)
        {
            // The wait cursor covers the whole await, including the background upload.
            // DispatchFlightAsync handles its own exceptions, so this catch only sees failures
            // around it, such as from the performance logger. The follow-up options are applied
            // even after an upload whose error was reported inside DispatchFlightAsync.
            using (new WindowWaitCursor())
            {
                try
                {
                    PerformanceReportLogger.Start(m_FlightDataController.FlightSpec.Gufi, PerformanceActionType.BrarafenDispatch, "Dispatch flight (Press CB-Upload until meessage due 'Uploaded to BraraFen')");

                    // Uploads to brarafen only: uploadToBraraFen is true and uploadToTELREREX is
                    // false.
                    await DispatchFlightAsync(m_shouldPrintFlightLog, true, false, m_shouldOpenPDF);

                    if (shouldOnlyFileToTestAddresses.HasValue)
                    {
                        m_ShouldOnlyFileToTestAddresses = shouldOnlyFileToTestAddresses.Value;
                    }

                    if (showTelrerexDispatch.HasValue)
                    {
                        ShowTelrerexDispatch = showTelrerexDispatch.Value;
                    }
                }
                catch (Exception ex)
                {
                    s_Log.CriticalError("Unkown error while trying to upload to CB", ex);

                    CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.ErrorHigh,
                                                                               "Could not upload the flight to BraraFen due to an unknown error",
                                                                               m_FlightDataController?.FlightSpec?.UniqueId);
                }
            }
        }

        #endregion

        #region driftdown

        /// <summary>
        /// Terrain analysis can only be started while no driftdown calculation is running.
        /// </summary>
        private bool CanExecuteEnrouteTerrainAnalysis()
        {
            return !m_DriftdownViewModel.IsCalculating;
        }

        #endregion

        #region sendDispatching

        /// <summary>
        /// Runs on the thread pool. If configuration requires a terrain-analysis check and its
        /// warning is not overridden, the default driftdown runs first. An unsuccessful result
        /// aborts through the catch below, which reports a brarafen upload error even when filing
        /// to TELREREX. The controller's DispatchFlight call is bracketed by telemetry begin and
        /// end marks under the flight's telemetry id, and every exception from the try block is
        /// caught here.
        /// </summary>
        private Task DispatchFlightAsync(bool printFlightLog, bool uploadToBraraFen, bool uploadToTELREREX, bool openPDF)
        {
            return Task.Run(async () =>
            {
                try
                {
                    if (ConfigurationHelper.GetConfiguration(FlightSpec.User).Features.PerformTerrainAnalysisCheckBool)
                    {
                        if (ShouldIgnoreInvalidEnrouteTerrainAnalysisReport == false)
                        {
                            await m_DriftdownViewModel.ShowDefaultDriftdown().ConfigureAwait(false);

                            if (!m_DriftdownViewModel.IsCalculatedWithSuccees)
                            {
                                throw new Exception("EnrouteTerrain Analysis failed");
                            }
                        }
                    }

                    var upgufi = FlightSpec.TelemetryIdentifier;
                    TelemetryController.Telemetry.StartTimeSequence(upgufi, "Upload to BraraFen", FlightSpec.User);
                    TelemetryController.Telemetry.TrackTimeSequence(upgufi, "Begin", FlightSpec.User, DateTime.Now);
                    // The argument order is print, brarafen, TELREREX, open PDF.
                    m_FlightDataController.DispatchFlight(printFlightLog, uploadToBraraFen, uploadToTELREREX, openPDF);
                    TelemetryController.Telemetry.TrackTimeSequence(upgufi, "End", FlightSpec.User, DateTime.Now);
                    TelemetryController.Telemetry.StopTimeSequence(upgufi);
                }
                catch (Exception ex)
                {
                    s_Log.CriticalError("Unkown error while trying to upload to CB", ex);

                    CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.ErrorHigh,
                                                                               "Could not upload the flight to BraraFen due to an unknown error",
                                                                               FlightSpec?.UniqueId);
                }
            });
        }

        /// <summary>
        /// Files the flight to TELREREX. In test mode, or when the ppsDebug app setting is "true",
        /// the user's AFTN addresses are swapped for the single validation address during the
        /// upload and then restored. Every early return after the swap restores the original list,
        /// except when an exception is thrown.
        /// </summary>
        private async void DispatchFlightToTelrerex()
        {
            using (new WindowWaitCursor())
            {
                try
                {
                    // Telemetry for the VFR confirmation is recorded only when the dialog is open
                    // for a flight that is at least partly VFR.
                    if (ShowTelrerexDispatch && IsPartOfFlightVFR)
                    {
                        TelemetryController.Telemetry.Track(m_FlightDataController.User, "After TELREREX VFR warning. User clicked \"Send to TELREREX.\"");
                    }

                    // Without a flight log, or when the log's parent is not a flight
                    // specification, nothing is filed and the confirmation stays open.
                    if (FlightLog == null)
                    {
                        return;
                    }

                    if (!(FlightLog.Parrent is EFlightSpecification flightSpec))
                    {
                        return;
                    }

                    AFTNAddressesCollection origAddresses = null;

                    // The debug switch is compared with the exact string "true", so values such as
                    // "True" or "1" do not enable it. The user's list is saved before the swap,
                    // the flight log's own AFTNAddresses are cleared, and the commands are
                    // re-queried.
                    if (System.Configuration.ConfigurationManager.AppSettings["ppsDebug"] == "true" || m_ShouldOnlyFileToTestAddresses)
                    {
                        var testAddresses = new AFTNAddressesCollection();
                        testAddresses.Add(new EAFTNAddress(EUROCONTROL_VALIDATION_ADDRESS) { ShouldFileTo = true });

                        origAddresses = flightSpec.UserSpecifiedAFTNAdresses;
                        flightSpec.UserSpecifiedAFTNAdresses = testAddresses;

                        m_FlightDataController.FlightLog.AFTNAddresses = null;
                        RaiseCanExecuteChangedForAllDispatchCommands();
                    }


                    FlightplanValidationVisibility = Visibility.Collapsed;

                    // NM validation runs only for flights the controller marks as subject to it.
                    // On failure, the flight is marked invalid for filing through the backing
                    // field, the validation panel and error text are shown, and the result is kept
                    // for IsValidationStatusFailed. With the override set, the upload continues
                    // after a warning; otherwise the address list is restored, the confirmation is
                    // closed and nothing is uploaded.
                    if (m_FlightDataController.IsFlightSubjectToNMValidation(FlightLog))
                    {
                        var validationResult = MNMFlightValidationManager.Instance().ValidateFlight(FlightLog);

                        if (!validationResult.IsNMValid)
                        {
                            m_IsFlightValidForFiling = false;
                            FlightplanValidationVisibility = Visibility.Visible;
                            m_ValidationResult = validationResult;
                            NMValidationText = validationResult.NMValidationError;

                            RaiseCanExecuteChangedForAllDispatchCommands();

                            if (ShouldIgnoreInvalidForFiling)
                            {
                                CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.ErrorHigh,
                                                                                           "The NM validation did not succeed. However you have chosen to ignore the warning so the flight will be uploaded anyway.",
                                                                                           m_FlightDataController?.FlightSpec?.UniqueId);

                                s_Log.Warning($"The NM validation did not succeed. User ignored the warning so flight uploaded anyway.\r\n{validationResult.ResultAsText()}");
                            }
                            else
                            {
                                CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.ErrorHigh,
                                                                                           "The NM validation did not succeed. The flight could not be uploaded to TELREREX. Please correct the error and try again.",
                                                                                           m_FlightDataController?.FlightSpec?.UniqueId);

                                s_Log.Warning($"The NM validation did not succeed. The flight could not be uploaded to TELREREX.\r\n{validationResult.ResultAsText()}");

                                if (origAddresses != null)
                                {
                                    flightSpec.UserSpecifiedAFTNAdresses = origAddresses;
                                }

                                ShowTelrerexDispatch = false;
                                return;
                            }
                        }
                    }

                    // Files to TELREREX only, then restores the user's address list and closes the
                    // confirmation.
                    await DispatchFlightAsync(m_shouldPrintFlightLog, false, true, m_shouldOpenPDF);

                    if (origAddresses != null)
                    {
                        flightSpec.UserSpecifiedAFTNAdresses = origAddresses;
                    }

                    ShowTelrerexDispatch = false;
                }
                catch (Exception ex)
                {
                    s_Log.CriticalError("Unkown error while trying to upload to TELREREX", ex);

                    CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.ErrorHigh,
                                                                               "Could not upload the flight to TELREREX due to an unknown error",
                                                                               m_FlightDataController?.FlightSpec?.UniqueId);
                }
            }
        }

        #endregion

        #region event subscribe and unsubscribe

        /// <summary>
        /// Hooks the FlightSpecificationChanged event and four observer subscriptions. OnClose
        /// undoes all of them through UnsubscribeToEvents.
        /// </summary>
        private void SubscribeToEvents()
        {
            m_FlightDataController.FlightSpecificationChanged += m_controller_FlightSpecificationChanged;
            m_FlightDataController.Subscribe(this, CFlightDataController.FlightLogReadyForPrint, false);
            m_FlightDataController.Subscribe(this, CFlightDataController.PDFPathChangedEvent, false);
            m_FlightDataController.Subscribe(this, CFlightDataController.PDFGenerationFailed, false);
            m_FlightDataController.Subscribe(this, CFlightDataController.FlightLogChangedEvent, false);
        }

        /// <summary>
        /// Returns early when the controller is already gone.
        /// </summary>
        private void UnsubscribeToEvents()
        {
            if (m_FlightDataController == null)
            {
                return;
            }

            m_FlightDataController.FlightSpecificationChanged -= m_controller_FlightSpecificationChanged;
            m_FlightDataController.Unsubscribe(this, CFlightDataController.FlightLogReadyForPrint);
            m_FlightDataController.Unsubscribe(this, CFlightDataController.PDFPathChangedEvent);
            m_FlightDataController.Unsubscribe(this, CFlightDataController.PDFGenerationFailed);
            m_FlightDataController.Unsubscribe(this, CFlightDataController.FlightLogChangedEvent);
        }

        #endregion

        #region RefreshPdf

        #region Variables

        /// <summary>
        /// Used both as the progress title and as the key ASLoadHelper checks for a running RAIM
        /// job on the same flight.
        /// </summary>
        private const string READING_RAIMPREDICTION_STRING = "Generating Raim Prediction";

        #endregion

        /// <summary>
        ///     Holds the FlightDataController that controls the loaded flight spec.
        /// </summary>
        private CFlightDataController m_FlightDataController;

        //Used to lock around m_IsGeneratingPdf and m_ShouldRestartPdfGeneration
        private readonly object m_PDFLock = new object();

        /// <summary>
        /// True from the moment a PDF run is requested until the controller reports completion,
        /// failure or an exception.
        /// </summary>
        private bool m_IsGeneratingPdf;

        /// <summary>
        /// Throws if a run is already active, so callers that may overlap a run use RefreshPreview,
        /// which queues a restart instead. A run starts only when the specification is valid and a
        /// flight log exists; otherwise nothing happens and the flag stays false. RefreshPreview
        /// and Update call this with m_PDFLock held.
        /// </summary>
        public void RefreshPdf()
        {
            if (m_IsGeneratingPdf)
            {
                throw new ApplicationException("I'm already refreshing!");
            }

            if (m_FlightDataController.FlightSpec.IsValid && m_FlightDataController.FlightLog != null)
            {
                m_IsGeneratingPdf = true;
                m_FlightDataController.StartPDFGeneration();
            }
        }

        /// <summary>
        /// Coalesces refresh requests. While a run is active only the restart flag is set, so any
        /// number of requests during one run lead to a single rerun when Update sees
        /// PDFPathChangedEvent. For example, two sign-off changes during a run set the flag twice,
        /// and one new run starts when that run completes.
        /// </summary>
        public void RefreshPreview()
        {
            lock (m_PDFLock)
            {
                if (m_IsGeneratingPdf)
                {
                    m_ShouldRestartPdfGeneration = true;
                    return;
                }

                RefreshPdf();
            }
        }

        #endregion

        #region ICAO flight planning

        /// <summary>
        /// The ICAO module counts as installed when ModuleContainer has an IModuleSpecification
        /// registered under that name.
        /// </summary>
        private bool ICAOFlightPlanningPluginInstalled()
        {
            return ModuleContainer.IsRegistered<IModuleSpecification>("ICAOFplLiteModuleSpecification");
        }

        /// <summary>
        /// Raises EditATCManuallyClicked only after the user confirms the warning box with OK.
        /// Cancel does nothing beyond the optional telemetry event.
        /// </summary>
        private void EditInICAOFlightPlanning()
        {
            if (ShowTelrerexDispatch && IsPartOfFlightVFR)
            {
                TelemetryController.Telemetry.Track(m_FlightDataController.User, "After TELREREX VFR warning. User clicked \"Change ATC manually.\"");
            }

            if (WpfMessageBox.Show(Strings.DispatchViewModel_EditATCManually_WarningContent,
                                   Strings.DispatchViewModel_EditATCManually_WarningHeader,
                                   MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                OnEditATCManuallyClicked(EventArgs.Empty);
            }
        }

        private bool EditInICAOFlightPlanning_CanExecute()
        {
            return ICAOFlightPlanningPluginInstalled() && CanDispatch();
        }

        #endregion

        #region Loadsheet

        private RelayCommand m_PrintLoadSheetCommand;
        private RelayCommand m_UploadLoadSheetCommand;

        public FlightEnvelopeViewModel GetEnvelopeViewModel()
        {
            return m_FlightEnvelopeViewModel;
        }

        public RelayCommand PrintLoadSheetCommand
        {
            get
            {
                return m_PrintLoadSheetCommand ??
                       (m_PrintLoadSheetCommand = new RelayCommand(PrintLoadSheet, CanPrintLoadSheet));
            }
        }

        public RelayCommand UploadLoadSheetCommand
        {
            get
            {
                return m_UploadLoadSheetCommand ??
                       (m_UploadLoadSheetCommand = new RelayCommand(UploadLoadSheet, CanUploadLoadSheet));
            }
        }

        /// <summary>
        /// Builds the envelope view if it does not exist yet, refreshes it, exports it to PDF and
        /// has the controller open the load sheet. UploadLoadSheetCommand is then re-queried.
        /// </summary>
        public void PrintLoadSheet()
        {
            if (m_FlightEnvelopeViewModel.FlightEnvelopeView == null)
            {
                m_FlightEnvelopeViewModel.CreateEnvelopePreviewContent();
            }

            m_FlightEnvelopeViewModel.PreviewItem.RefreshContent();
            m_FlightEnvelopeViewModel.FlightEnvelopeView.ExportToPdf();
            m_FlightDataController.OpenLoadSheet();
            UploadLoadSheetCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Generates the sheet first when the controller reports none created yet, so the upload
        /// follows a freshly generated sheet.
        /// </summary>
        public void UploadLoadSheet()
        {
            if (!m_FlightDataController.LoadSheetCreated)
            {
                PrintLoadSheet();
            }

            m_FlightDataController.UploadLoadSheetToBraraFen();
        }

        /// <summary>
        /// Printable only when the controller is in its idle state, the load type has TypeId 1, the
        /// flight is not a reclearance flight, and IsFlightValid passes, including forecast-wind
        /// availability.
        /// </summary>
        private bool CanPrintLoadSheet()
        {
            if (m_FlightDataController?.FlightSpec == null)
            {
                return false;
            }

            if (!(m_FlightDataController.State is FlightDataControllerIdleState))
            {
                return false;
            }

            if (m_FlightDataController.FlightSpec.SelectedLoadType.TypeId != 1)
            {
                return false;
            }

            if (m_FlightDataController.FlightSpec.IsReclearenceFlight)
            {
                return false;
            }

            return IsFlightValid();
        }

        /// <summary>
        /// The upload needs a flight already sent to brarafen. The sheet itself is generated on
        /// demand in UploadLoadSheet.
        /// </summary>
        private bool CanUploadLoadSheet()
        {
            if (m_FlightEnvelopeViewModel == null)
            {
                return false;
            }

            if (m_FlightDataController == null || m_FlightDataController.FlightSpec == null || !m_FlightDataController.FlightSpec.WasUploadedToBrarafen)
            {
                return false;
            }

            if (m_FlightDataController.FlightSpec.SelectedLoadType.TypeId != 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines the controller's flight validity with the wind check. It returns false after
        /// OnClose has cleared the controller.
        /// </summary>
        public bool IsFlightValid()
        {
            if (m_FlightDataController == null)
            {
                return false;
            }

            if (!m_FlightDataController.IsFlightValid())
            {
                return false;
            }

            if (!IsWindStatusValid(m_FlightDataController.FlightSpec))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A missing specification counts as valid. With a forecast wind type, forecast winds must
        /// be available for the departure time; other wind types always pass.
        /// </summary>
        private bool IsWindStatusValid(EFlightSpecification flightSpec)
        {
            if (flightSpec == null)
            {
                return true;
            }

            if (flightSpec.SelectedWindType.IsForecastedType && !m_FlightDataController.AreForecastedWindsAvailable(flightSpec.DepartureTime))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Raim prediction

        private RelayCommand m_GenerateRaimPredictionCommand;
        private RelayCommand m_UploadRaimPrediction;

        /// <summary>
        /// Both RAIM commands share CanGenerateRaimPrediction and differ only in whether the result
        /// is uploaded.
        /// </summary>
        public RelayCommand GenerateRaimPredictionCommand
        {
            get
            {
                return m_GenerateRaimPredictionCommand ??
                       (m_GenerateRaimPredictionCommand = new RelayCommand(GenerateRaimPrediction, CanGenerateRaimPrediction));
            }
        }

        public RelayCommand UploadRaimPredictionCommand
        {
            get
            {
                return m_UploadRaimPrediction ??
                       (m_UploadRaimPrediction = new RelayCommand(UploadRaimPrediction, CanGenerateRaimPrediction));
            }
        }

        public void GenerateRaimPrediction()
        {
            StartRaimBackgroundWorker(false);
        }

        public void UploadRaimPrediction()
        {
            StartRaimBackgroundWorker(true);
        }

        /// <summary>
        /// Returns early if a RAIM job for this flight's Gufi is already running, so repeated
        /// clicks do not start parallel jobs. Otherwise the progress indicator starts on the
        /// calling thread, and the work runs on a BackgroundWorker with the upload flag as its
        /// argument.
        /// </summary>
        private void StartRaimBackgroundWorker(bool uploadToBraraFen)
        {
            if (ASLoadHelper.Instance.HasLoadName(READING_RAIMPREDICTION_STRING, FlightSpec.Gufi))
            {
                return;
            }

            var worker = new BackgroundWorker();
            worker.DoWork += RaimPredictionWork;
            worker.RunWorkerCompleted += RaimPredictionWorkEnded;
            ASLoadHelper.StartManualIndeterminateLoad(READING_RAIMPREDICTION_STRING, READING_RAIMPREDICTION_STRING, m_FlightDataController.FlightSpec.Gufi);
            worker.RunWorkerAsync(uploadToBraraFen);
        }

        /// <summary>
        /// Runs on the worker thread. An empty path from the RAIM controller ends the job quietly.
        /// In generate mode the file is opened with its associated application through
        /// Process.Start; in upload mode it is sent to brarafen and not opened.
        /// </summary>
        private void RaimPredictionWork(object sender, DoWorkEventArgs e)
        {
            var uploadToBraraFen = (bool)e.Argument;
            var raimPredictionPath = m_RaimPredictionController.GetRaimPrediction(uploadToBraraFen);

            if (string.IsNullOrEmpty(raimPredictionPath))
            {
                return;
            }

            if (!uploadToBraraFen)
            {
                Process.Start(raimPredictionPath);
                return;
            }

            m_FlightDataController.UploadRaimPredictionToBraraFen(raimPredictionPath);
        }

        /// <summary>
        /// Exceptions thrown in RaimPredictionWork arrive here in e.Error and become a high-level
        /// message. The finally block always ends the progress indicator, which is what allows a
        /// later StartRaimBackgroundWorker to run.
        /// </summary>
        private void RaimPredictionWorkEnded(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ErrorHigh,
                                                              "An error occurred while generating Raim Prediction",
                                                              m_FlightDataController?.FlightSpec?.UniqueId);
                }
            }
            finally
            {
                ASLoadHelper.LoadEnded(READING_RAIMPREDICTION_STRING, FlightSpec.Gufi);
            }
        }

        /// <summary>
        /// Requires the RAIM controller and a specification, excludes reclearance flights, and then
        /// defers to the controller's FlightReadyForRaimPrediction.
        /// </summary>
        private bool CanGenerateRaimPrediction()
        {
            if (m_RaimPredictionController == null)
            {
                return false;
            }

            if (m_FlightDataController?.FlightSpec == null)
            {
                return false;
            }

            if (m_FlightDataController.FlightSpec.IsReclearenceFlight)
            {
                return false;
            }

            return m_RaimPredictionController.FlightReadyForRaimPrediction;
        }

        #endregion

        #region Create SEU OPS Report

        private bool m_shouldPrintFlightLog;
        private bool m_shouldOpenPDF;

        /// <summary>
        /// Changing this also re-raises ATCFPLPreviewText, because the short ATC string is
        /// generated with this flag.
        /// </summary>
        public bool ShouldIncludeSupplementaryInfoInATCString
        {
            get
            {
                return m_ShouldIncludeSupplementaryInfoInATCString;
            }

            set
            {
                m_ShouldIncludeSupplementaryInfoInATCString = value;
                RaisePropertyChanged(() => ShouldIncludeSupplementaryInfoInATCString);
                RaisePropertyChanged(() => ATCFPLPreviewText);
            }
        }

        private bool m_ShouldIncludeSupplementaryInfoInATCString;

        private object m_AddressLockObject = new object();

        /// <summary>
        ///     Gets the preview item that should be used when the slide show view is shown
        /// </summary>
        public ASPreviewItem PreviewItem
        {
            // Created on first read. The preview refreshes through RefreshPreview, so its
            // refreshes go through the PDF coalescing logic, and builds its UI through
            // CreateFlightLogPreviewCOntent.
            get
            {
                return m_FlightlogPreviewItem ??
                       (m_FlightlogPreviewItem =
                           new ASPreviewItem
                           {
                               Header = m_Header,
                               RefreshContent = RefreshPreview,
                               GenerateUIElement = CreateFlightLogPreviewCOntent
                           });
            }
        }

        /// <summary>
        /// The viewer's DataContext is this view model and its PDFFilePath is bound to
        /// PDFFlightLogPath, so publishing a new path in Update changes the displayed PDF. The save
        /// name defaults to the specification's default filename.
        /// </summary>
        private UIElement CreateFlightLogPreviewCOntent()
        {
            Viewer viewer = new Viewer(m_FlightDataController.User, m_Header)
            {
                DataContext = this,
                PDFSaveFileName = FlightSpec.CreateDefaultFilename()
            };

            Binding pdfFilePathBinding = new Binding
            {
                Path = new PropertyPath(nameof(PDFFlightLogPath))
            };

            viewer.SetBinding(Viewer.PDFFilePathProperty, pdfFilePathBinding);

            return viewer;
        }

        /// <summary>
        /// GenerateUIElement targets the view model the preview item was created for, and that view
        /// model's PreviewItem.UIElement is expected to be the Viewer built above. Any failure,
        /// such as the element not yet being generated, is discarded and leaves the name unchanged.
        /// </summary>
        public void RefreshPDFSaveFileName(string fileName)
        {
            try
            {
                var preview = (DispatchViewModel)PreviewItem.GenerateUIElement.Target;
                ((Viewer)preview.PreviewItem.UIElement).PDFSaveFileName = fileName;
            }
            catch (Exception)
            {

            }
        }


        #endregion

        #region ATC Input

        /// <summary>
        /// Returns null without a specification, the same as CreateATCInfoViewModel.
        /// </summary>
        protected ATCInfoViewModel CreateAtcInfoViewModel()
        {
            if (m_FlightDataController == null || m_FlightDataController.FlightSpec == null)
            {
                return null;
            }

            return new ATCInfoViewModel(m_FlightDataController);
        }

        /// <summary>
        /// Null when no specification existed during InitializeSubViewModels. GetATCViewModel
        /// returns the same instance.
        /// </summary>
        public ATCInfoViewModel ATCViewModel => m_ATCViewModel;

        public ATCInfoViewModel GetATCViewModel()
        {
            return m_ATCViewModel;
        }

        #endregion

        #region Adequate Airports

        /// <summary>
        /// Returns null when the controller has no specification loaded.
        /// </summary>
        protected AdequateAirportsSelectorViewModel CreateAdequateAirportsSelectorViewModel()
        {
            if (m_FlightDataController == null || m_FlightDataController.FlightSpec == null)
            {
                return null;
            }

            return new AdequateAirportsSelectorViewModel(m_FlightDataController);
        }

        public AdequateAirportsSelectorViewModel AdequateAirportsSelectorViewModel => m_AdequateAirportsSelectorViewModel;

        public AdequateAirportsSelectorViewModel GetAdequateAirportsSelectorViewModel()
        {
            return m_AdequateAirportsSelectorViewModel;
        }

        #endregion

        #region shortATC

        public string ATCFPLPreviewText
        {
            get
            {
                // Generated from the flight log again on each read.
                return FlightLog.GenerateShortATC(ShouldIncludeSupplementaryInfoInATCString);
            }
        }

        #endregion

        #region GetFlight

        /// <summary>
        ///     Gets the flight log used in this viewmodel.
        /// </summary>
        public EFlightLog FlightLog
        {
            get
            {
                // Reads the controller directly, while FlightSpec below also tolerates a null
                // controller.
                return m_FlightDataController.FlightLog;
            }
        }

        /// <summary>
        ///     Gets the flight specification from the flight data controller.
        /// </summary>
        public EFlightSpecification FlightSpec
        {
            get
            {
                return m_FlightDataController?.FlightSpec;
            }
        }

        #endregion

        #region UploadFMS & SET
        /// <summary>
        /// The FMS and SET setters write through to the specification and raise no change
        /// notification. They do nothing when the specification, or for SET the aircraft, is
        /// missing. ShouldUploadFMS is re-raised from m_controller_FlightSpecificationChanged.
        /// </summary>
        public bool ShouldUploadFMS
        {
            get
            {
                return m_FlightDataController != null
                       && m_FlightDataController.FlightSpec != null
                       && m_FlightDataController.FlightSpec.ShouldUploadFMS;
            }

            set
            {
                if (m_FlightDataController == null || m_FlightDataController.FlightSpec == null)
                {
                    return;
                }

                m_FlightDataController.FlightSpec.ShouldUploadFMS = value;
            }
        }

        public bool ShouldUploadSET
        {
            get
            {
                return m_FlightDataController != null
                       && m_FlightDataController.FlightSpec != null
                       && m_FlightDataController.FlightSpec.Aircraft != null
                       && m_FlightDataController.FlightSpec.ShouldUploadSET;
            }

            set
            {
                if (m_FlightDataController == null || m_FlightDataController.FlightSpec == null || m_FlightDataController.FlightSpec.Aircraft == null)
                {
                    return;
                }

                m_FlightDataController.FlightSpec.ShouldUploadSET = value;
            }
        }

        /// <summary>
        /// True only when the aircraft is set to print the single-engine ops report. It is
        /// re-raised on specification changes.
        /// </summary>
        public bool IsUploadSETEnabled
        {
            get
            {
                return m_FlightDataController != null
                       && m_FlightDataController.FlightSpec != null
                       && m_FlightDataController.FlightSpec.Aircraft != null
                       && m_FlightDataController.FlightSpec.Aircraft.ShouldPrintSingleEngineOpsReport;
            }
        }
        #endregion

        public void OnExceptionoccurred(ASException ex)
        {
        }

        /// <summary>
        /// Used to indicate whether or not the preview should auto refresh.
        /// </summary>
        public bool AutoRefreshPDF { get; set; }

        #region IGuideEnabledViewModel

        /// <summary>
        /// Never rejects a guide change.
        /// </summary>
        public bool CanAcceptGuideChange(GuideItemChange guideChange)
        {
            return true;
        }

        /// <summary>
        /// Gets the dispatch validation state.
        /// </summary>
        /// <returns>Returns a value that represents the dispatch validation state.</returns>
        public ValidationState GetValidationState()
        {
            // Warning
            bool isTlrValid = IsTLRValid();
            bool isMelValid = IsMelValid();
            bool isOatValid = IsOATValid();
            bool isEnrouteTerrainAnalysisValid = IsEnrouteTerrainAnalysisValid();
            bool isUniqueValuesValid = IsUniqueValuesChanged();
            bool isNoETPRequiredAdditionalFuelWarning = ETPRequiredAdditionalFuelNoWarning();
            bool isGridMoraValidation = IsFlightBelowGridMora();

            // Every helper above is evaluated into a local first, so all warning panels are
            // updated on each call instead of stopping at the first failure. A failing,
            // unacknowledged warning, a flight below grid MORA, or unchanged unique values gives
            // Error. IsFlightBelowGridMora returns true for a problem, while the other helpers
            // return false.
            if (!isEnrouteTerrainAnalysisValid || !isTlrValid || !isMelValid || !isOatValid || !isNoETPRequiredAdditionalFuelWarning || isGridMoraValidation
                || !isUniqueValuesValid)
            {
                return ValidationState.Error;
            }

            //Info
            if (FlightLog != null)
            {
                // The result is Ok whether or not a flight log exists, once no warning is active.
                return ValidationState.Ok;
            }

            //Valid
            return ValidationState.Ok;
        }

        /// <summary>
        /// True when TLR is valid otherwise false. TLR is always valid if the ignore - property is true.
        /// This method also handles the visibility of the TLR warning message.
        /// </summary>
        private bool IsTLRValid()
        {
            try
            {
                if (m_FlightDataController.RWAUploadToCBAllowed)
                {
                    TlReportValidationShow = Visibility.Collapsed;
                    return true;
                }

                TlReportValidationShow = Visibility.Visible;
                s_Log.Debug("Show TLR warning i dispatch");

                if (ShouldIgnoreInvalidTlReport)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                s_Log.Debug($"Error in IsTLRValid - {e}");
            }
            // An exception is logged at debug level and treated as valid, and the panel visibility
            // then stays as it was.
            return true;
        }

        /// <summary>
        /// True when Enroute terrain analysis is valid otherwise false. Enroute terrain analysis is always valid if the ignore - property is true.
        /// This method also handles the visibility of the Enroute terrain analysis warning message.
        /// </summary>
        private bool IsEnrouteTerrainAnalysisValid()
        {
            try
            {
                if (m_FlightDataController.EnrouteTerrainAnalysisUploadToCBAllowed)
                {
                    EnrouteTerrainAnalysisReportValidationShow = Visibility.Collapsed;
                    // Clearing the override once the analysis is allowed means the user must
                    // acknowledge the warning again if a later change disallows it. The backing
                    // field is written directly, so no change notification or guide request
                    // follows.
                    _shouldIgnoreInvalidEnrouteTerrainAnalysisReport = false;
                    return true;
                }

                EnrouteTerrainAnalysisReportValidationShow = Visibility.Visible;

                if (ShouldIgnoreInvalidEnrouteTerrainAnalysisReport)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                s_Log.Warning($"Error in IsEnrouteTerrainAnalysisValid - {e}");
            }
            return true;
        }

        /// <summary>
        /// Used to indicate that EU required additional fuel is not an issue.
        /// </summary>
        /// <returns>Returns true when OK otherwise false.</returns>
        private bool ETPRequiredAdditionalFuelNoWarning()
        {
            try
            {
                if (FlightLog != null)
                {
                    // No flight log, or a null FuelPackage, falls through to hiding the warning. A
                    // null TripPackage throws and ends in the catch, which returns true without
                    // touching the visibility.
                    if (FlightLog.TripPackage.FuelPackage != null)
                    {
                        // The missing fuel at some ETP is compared with zero pounds through
                        // ASMass.BiggerThan, and any positive shortfall shows the warning.
                        if (FlightLog.TripPackage.FuelPackage.ETOPSMissingFuelAtSomeETP.BiggerThan(ASMass.Create<Pound>(0), 1))
                        {
                            ETPRequiredAdditionalFuelShowWarning = Visibility.Visible;

                            if (ShouldIgnoreETPRequiredAdditionalFuelWarning)
                            {
                                return true;
                            }

                            return false;
                        }
                    }
                }

                ETPRequiredAdditionalFuelShowWarning = Visibility.Collapsed;
                return true;
            }
            catch (Exception e)
            {
                s_Log.Warning($"Error in ETPRequiredAdditionalFuelNoWarning - {e}");
            }

            return true;
        }

        /// <summary>
        /// True when MEL is valid otherwise false. MEL is always valid if the ignore - property is true. This method also handles the visibility of the MEL warning message.
        /// </summary>
        /// <remarks>MEL state is now checked using FlightSpec.MelSpecification since the flightlog is null until the flight is calculated.</remarks>
        /// <returns>Returns true when MEL is valid otherwise false.</returns>
        private bool IsMelValid()
        {
            try
            {
                // MEL is judged from the specification, so the warning can appear before any
                // flight log exists. Any limitation at all triggers it.
                if (m_FlightDataController.FlightSpec != null && m_FlightDataController.FlightSpec.MelSpecification != null &&
                    m_FlightDataController.FlightSpec.MelSpecification.MelLimitations != null &&
                    m_FlightDataController.FlightSpec.MelSpecification.MelLimitations.Any())
                {
                    MelValidationShow = Visibility.Visible;
                    s_Log.Debug("Show MEL warning in dispatch");
                    if (ShouldIgnoreInvalidMel)
                    {
                        return true;
                    }

                    return false;
                }

                MelValidationShow = Visibility.Collapsed;
                return true;
            }
            catch (Exception e)
            {
                s_Log.Debug($"Error in IsMelValid - {e}");
            }

            return true;
        }

        /// <summary>
        /// True when OAT is valid otherwise false. OAT is always valid if the ignore - property is true. This method also handles the visibility of the OAT warning message.
        /// </summary>
        /// <returns>Returns true when OAT is valid otherwise false.</returns>
        private bool IsOATValid()
        {
            try
            {
                // Without a specification the OAT check is skipped and the panel is hidden.
                if (m_FlightDataController.FlightSpec != null && !m_FlightDataController.IsFlightRouteOATValid)
                {
                    OatValidationShow = Visibility.Visible;
                    s_Log.Debug("Show OAT warning in dispatch");
                    if (ShouldIgnoreInvalidOat)
                    {
                        return true;
                    }

                    return false;
                }

                OatValidationShow = Visibility.Collapsed;
                return true;
            }
            catch (Exception e)
            {
                s_Log.Debug($"Error in IsOATValid - {e}");
            }

            return true;
        }

        /// <summary>
        /// Used to check if the flight has unique values changed.
        /// </summary>
        /// <returns>Returns true when OK otherwise false.</returns>
        private bool IsUniqueValuesChanged()
        {
            // Unchanged unique values give false and show the warning, and there is no override.
            // On an exception the warning is hidden and the check passes.
            try
            {
                if (!UniqueValuesChanged)
                {
                    UniqueValuesNotChangedShowWarning = Visibility.Visible;
                    return false;
                }

                UniqueValuesNotChangedShowWarning = Visibility.Collapsed;
                return true;
            }
            catch (Exception e)
            {
                s_Log.Debug($"Error in IsUniqueValuesChanged - {e}");
            }

            UniqueValuesNotChangedShowWarning = Visibility.Collapsed;
            return true;
        }

        #endregion

        #region InfoPopupWindow states

        private bool m_DispatchShowErrorAsWarning;

        /// <summary>
        /// Gets or sets whether the warning should be shown as an error in dispatch. Used to check if the view should show the warning as an error.
        /// </summary>
        public bool DispatchShowErrorAsWarning
        {
            get
            {
                return m_DispatchShowErrorAsWarning;
            }
            set
            {
                // Assigning the current value does nothing, so bindings see no repeated
                // notification.
                if (m_DispatchShowErrorAsWarning == value)
                {
                    return;
                }

                m_DispatchShowErrorAsWarning = value;
                RaisePropertyChanged(() => DispatchShowErrorAsWarning);
            }
        }

        private ValidationResult m_DispatchValidationState;

        /// <summary>
        /// Gets or sets the Dispatch Validation state for this flight.
        /// </summary>
        public ValidationResult DispatchValidationState
        {
            get
            {
                return m_DispatchValidationState;
            }
            set
            {
                if (m_DispatchValidationState == value)
                {
                    return;
                }

                m_DispatchValidationState = value;
                RaisePropertyChanged(() => DispatchValidationState);
            }
        }

        #endregion

        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {

        }

        #region DriftdownViewModel

        /// <summary>
        /// Exposes the driftdown view model created at the end of InitializeSubViewModels.
        /// </summary>
        public DriftdownViewModel DriftdownViewmodel
        {
            get => m_DriftdownViewModel;
        }

        private RelayCommand m_ShowDefaultDriftdownCommand;
        private RelayCommand m_ShowAdvancedDriftdownCommand;
        private ASPreviewItem m_FlightlogPreviewItem;
        private ATCInfoViewModel m_ATCViewModel;
        private AdequateAirportsSelectorViewModel m_AdequateAirportsSelectorViewModel;
        /// <summary>
        /// Set under m_PDFLock by RefreshPreview when a refresh is requested during a run; Update
        /// reads and clears it when the run completes.
        /// </summary>
        private bool m_ShouldRestartPdfGeneration;

        private RelayCommand m_DispatchFlightToCBAndTelrerexCommand;
        private RelayCommand m_DispatchFlightToCBCommand;
        private RelayCommand m_DispatchFlightToTelrerexCommand;
        private RelayCommand m_ShowAdequateAirportsCommand;
        public FlightPlanningCommonCommands FlightPlanningCommands
        {
            get => m_FlightPlanningCommonCommands;
        }

        #endregion


        #region ShouldShowADAddresses

        /// <summary>
        /// True only when both airports and a route exist, at least one airport counts as a
        /// EUROCONTROL airport for the route's flight level and the two airport latitudes, and the
        /// rules switch between VFR and IFR. Pure VFR or pure IFR flights never show AD addresses.
        /// </summary>
        public bool ShouldShowADAddresses
        {
            get
            {
                if (!(m_FlightDataController?.FlightSpec is EFlightSpecification flightSpecification)
                    || flightSpecification.DepartureAirport == null
                    || flightSpecification.DestinationAirport == null
                    || flightSpecification.FlightRoute == null)
                {
                    return false;
                }

                // A route is required as well as both airports.
                var fl = flightSpecification.FlightRoute.FlightLevel;
                var depLatitude = flightSpecification.DepartureAirport.Position.Latitude;
                var destLatitude = flightSpecification.DestinationAirport.Position.Latitude;

                if (!new List<string> { flightSpecification.DepartureAirport.Identifier, flightSpecification.DestinationAirport.Identifier }
                        .Any(a => a.IsEUROCONTROLAirport(fl, depLatitude, destLatitude)))
                {
                    return false;
                }

                if (flightSpecification.FlightRules is VFRThenIFRFlightRule || flightSpecification.FlightRules is IFRThenVFRFlightRule)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        private FlightViewModel m_FlightViewModel;

        /// <summary>
        /// Must be called before CreateRibbon for the TL report button to be created.
        /// </summary>
        internal void EnableRWA(FlightViewModel flightViewModel)
        {
            m_FlightViewModel = flightViewModel;
        }

        /// <summary>
        /// Returns an empty string after OnClose has cleared the controller.
        /// </summary>
        public string GetSingleEngineOpsCalculationLog()
        {
            if (m_FlightDataController == null)
            {
                return string.Empty;
            }

            return m_FlightDataController.GetSingleEngineOpsCalculationLog();
        }

        /// <summary>
        /// Created in InitializeDispatchViewModel and cleared in OnClose. The chart and route-cost
        /// ribbon items read its commands.
        /// </summary>
        private FlightPlanningCommonCommands m_FlightPlanningCommonCommands;

    }
}
