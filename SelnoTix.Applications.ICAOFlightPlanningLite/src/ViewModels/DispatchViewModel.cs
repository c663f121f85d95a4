/*
 * Drives the dispatch panel for a single flight log. It checks whether the flight is complete
 * enough to dispatch, collects the AFTN addresses to file to, and uploads the flight with those
 * addresses through an upload controller. The flight log given to the constructor is shared by
 * validation, flight-rule selection and upload. SendToTelrerexCommand opens the panel, the user
 * types addresses into CustomAFTN and adds them with AddAFTNAddressCommand, and
 * DispatchFlightToTelrerexCommand is enabled only while at least one address is marked
 * ShouldFileTo. Addresses added here or through the AFTNAddresses setter get a PropertyChanged
 * handler, so toggling an address re-evaluates dispatch. A preview item shows the PDF found at
 * PDFFlightLogPath.
 */
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Controller.FlightDataController.TelrerexUpload;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.PDFViewer.TelerikPdfViewer;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASErrorHandling;
using CErrorController;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels
{
    /// <summary>
    /// The view model for the DispatchView
    /// </summary>
    public class DispatchViewModel : ASViewModelBase, IPreviewEnabledViewModel
    {
        private RelayCommand m_AddAFTNAddressCommand;
        private RelayCommand m_SendToTestCommand;
        private RelayCommand m_SendToTelrerexCommand;
        private RelayCommand m_CancelTelrerexUploadCommand;
        private bool m_ShowTelrerexDispatch;
        private FlightRulesType m_FlightRuleType;
        private RelayCommand m_DispatchFlightToTelrerexCommand;
        private AFTNAddressesCollection m_AFTNAddresses;
        /// <summary>
        /// Static, so one logger is shared by every instance.
        /// </summary>
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(DispatchViewModel));
        private string m_PDFFlightLogPath;
        /// <summary>
        /// Never null after construction, because the constructor throws on a null log.
        /// </summary>
        private readonly EDTOFlightLog m_FlightLog;
        private string m_CustomAFTN;
        private ASPreviewItem m_FlightlogPreviewItem;

        /// <summary>
        /// Starts with an empty address collection. Reading DispatchFlightToTelrerexCommand here
        /// also creates that command lazily before it raises CanExecuteChanged.
        /// </summary>
        public DispatchViewModel(EDTOFlightLog flightLog)
        {
            if (flightLog == null)
            {
                throw new ArgumentNullException();
            }
            m_AFTNAddresses = new AFTNAddressesCollection();
            m_FlightLog = flightLog;
            DispatchFlightToTelrerexCommand.RaiseCanExecuteChanged();
        }

        public RelayCommand SendToTelrerexCommand
        {
            get
            {
                if (m_SendToTelrerexCommand == null)
                {
                    // Execute opens the panel and, only when the appSetting "ppsDebug" is exactly
                    // "true" (a case-sensitive match), also inserts the fixed address. CanExecute
                    // delegates to CanDispatch.
                    m_SendToTelrerexCommand = new RelayCommand(() =>
                    {
                        ShowTelrerexDispatch = true;
                        if (ConfigurationManager.AppSettings["ppsDebug"] == "true")
                            InsertTestAddresses();
                    }, () => CanDispatch());
                }
                return m_SendToTelrerexCommand;
            }
        }

        public RelayCommand SendToTestCommand
        {
            get
            {
                if (m_SendToTestCommand == null)
                {
                    m_SendToTestCommand = new RelayCommand(InsertTestAddresses, () => CanAddTestAddress());
                }
                return m_SendToTestCommand;
            }
        }

        /// <summary>
        /// Unchecks ShouldFileTo on every EAFTNAddress in the list, then adds "EUCHZMFV" marked for
        /// filing if no entry has that Code. If the address was already present, it stays unchecked
        /// after this call.
        /// </summary>
        private void InsertTestAddresses()
        {
            foreach (EAFTNAddress eftnAddress in AFTNAddresses.OfType<EAFTNAddress>())
            {
                eftnAddress.ShouldFileTo = false;
            }
            if (AFTNAddresses.Any(a => a.Code == "EUCHZMFV") == false)
            {
                EAFTNAddress address = new EAFTNAddress("EUCHZMFV");
                address.ShouldFileTo = true;
                address.PropertyChanged += aftnAddress_PropertyChanged;
                AFTNAddresses.Add(address);
            }
            // Both the list and the selection may have changed, so both commands must re-query
            // CanExecute.
            SendToTestCommand.RaiseCanExecuteChanged();
            DispatchFlightToTelrerexCommand.RaiseCanExecuteChanged();
          
        }

        /// <summary>
        /// Uses Contains with a fresh instance, so the result depends on how EAFTNAddress defines
        /// equality. The command is disabled once the address is in the list.
        /// </summary>
        private bool CanAddTestAddress()
        {
            return AFTNAddresses != null && AFTNAddresses.Contains(new EAFTNAddress("EUCHZMFV")) == false;
        }

        public RelayCommand AddAFTNAddressCommand
        {
            get
            {
                if(m_AddAFTNAddressCommand == null)
                {
                    // Both delegates read CustomAFTN at call time, so they always see the current
                    // input.
                    m_AddAFTNAddressCommand = new RelayCommand(() => AddAFTNAddresses(CustomAFTN), () => IsAFTNInputValid(CustomAFTN));
                }
                return m_AddAFTNAddressCommand;
            }
        }

        /// <summary>
        /// Splits on single spaces, and every piece must pass VerifyICAOAFTNAddress. For example,
        /// "AAAA BBBB" yields two pieces. Two spaces in a row yield an empty piece, which is
        /// checked as well.
        /// </summary>
        private bool IsAFTNInputValid(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }
            return str.Split(new char[] { ' ' }).All(aftn => ICAOAFTNAddress.VerifyICAOAFTNAddress(aftn));
        }

        public string CustomAFTN
        {
            get { return m_CustomAFTN; }
            set
            {
                m_CustomAFTN = value;
                RaisePropertyChanged(() => CustomAFTN);
                // Re-evaluates the add command on every change, so its enabled state follows the
                // input as it is typed.
                AddAFTNAddressCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Uses the same split as IsAFTNInputValid, so input that enabled the command is added
        /// piece by piece.
        /// </summary>
        private void AddAFTNAddresses(string aftnAddresses)
        {
            foreach(string aftn in aftnAddresses.Split(new char[] { ' ' }))
            {
                AddAFTNAddress(aftn);
            }
            DispatchFlightToTelrerexCommand.RaiseCanExecuteChanged();
        }

        private void AddAFTNAddress(string aftnAddress)
        {
            if (ICAOAFTNAddress.VerifyICAOAFTNAddress(aftnAddress))
            {
                EAFTNAddress newAddress = new EAFTNAddress(aftnAddress);
                newAddress.PropertyChanged += aftnAddress_PropertyChanged;
                AFTNAddresses.Add(newAddress);
                // The split array is already held by the caller's loop, so clearing the input does
                // not affect the remaining pieces. Through the setter, it also disables the add
                // command.
                CustomAFTN = "";
            }
            else
            {
                // Pieces added before an invalid one stay in the collection, and the exception
                // propagates out of the command.
                throw new InvalidOperationException("Not valid AFTN address");
            }
        }


        /// <summary>
        /// Any property change on an address re-evaluates dispatch, which is how toggling
        /// ShouldFileTo enables or disables it.
        /// </summary>
        private void aftnAddress_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DispatchFlightToTelrerexCommand.RaiseCanExecuteChanged();
        }
        
        public RelayCommand CancelTelrerexUploadCommand
        {
            get
            {
                if (m_CancelTelrerexUploadCommand == null)
                {
                    m_CancelTelrerexUploadCommand = new RelayCommand(() =>
                    {
                        // Only hides the panel; the address list and selections are kept.
                        ShowTelrerexDispatch = false;
                    });
                }
                return m_CancelTelrerexUploadCommand;
            }
        }

        public RelayCommand DispatchFlightToTelrerexCommand
        {
            get
            {
                if (m_DispatchFlightToTelrerexCommand == null)
                {
                    m_DispatchFlightToTelrerexCommand = new RelayCommand(() =>
                    {
                        DispatchFlightToTelrerex();
                    }, () => CanSendToTELREREX());
                }
                return m_DispatchFlightToTelrerexCommand;
            }
        }

        public bool ShowTelrerexDispatch
        {
            get { return m_ShowTelrerexDispatch; }
            set
            {
                m_ShowTelrerexDispatch = value;
                RaisePropertyChanged(() => ShowTelrerexDispatch);
            }
        }

        /// <summary>
        /// The setter subscribes the handler on each address in the new collection. It does not
        /// raise CanExecuteChanged itself.
        /// </summary>
        public AFTNAddressesCollection AFTNAddresses
        {
            get { return m_AFTNAddresses; }
            set
            {
                m_AFTNAddresses = value;
                if (m_AFTNAddresses != null)
                {
                    foreach (EAFTNAddress address in m_AFTNAddresses)
                    {
                        address.PropertyChanged += aftnAddress_PropertyChanged;
                    }
                }
                RaisePropertyChanged(() => AFTNAddresses);
            }
        }

        public string PDFFlightLogPath
        {
            get { return m_PDFFlightLogPath; }
            set
            {
                m_PDFFlightLogPath = value;
                RaisePropertyChanged(() => PDFFlightLogPath);
            }
        }

        public FlightRulesType SelectedFlightRules
        {
            get { return m_FlightRuleType; }
            set 
            {
                m_FlightRuleType = value;
                // The rule is written into the flight log only when the spec, aircraft, ATC info
                // and ATCData are all present; otherwise only the local field changes.
                if (m_FlightLog != null && m_FlightLog.FlightSpecification != null && m_FlightLog.FlightSpecification.Aircraft != null && m_FlightLog.FlightSpecification.Aircraft.AircraftATCInfo != null
                    && m_FlightLog.FlightSpecification.ATCData != null)
                {
                    m_FlightLog.FlightSpecification.ATCData.FlightRules = ToATCFlightRules(value);
                }
                RaisePropertyChanged(() => SelectedFlightRules);
            }
        }

        /// <summary>
        /// Maps the UI rule type to the ATC enum, and any unmatched value falls back to visual.
        /// </summary>
        private EDTOATCFlightRules ToATCFlightRules(FlightRulesType flightRules)
        {
            if (flightRules == FlightRulesType.VFR)
            {
                return EDTOATCFlightRules.EDTOATCFlightRules_Visual;
            }
            else if (flightRules == FlightRulesType.IFR)
            {
                return EDTOATCFlightRules.EDTOATCFlightRules_Instrumental;
            }
            else if (flightRules == FlightRulesType.YFlight)
            {
                return EDTOATCFlightRules.EDTOATCFlightRules_Y;
            }
            else if(flightRules == FlightRulesType.ZFlight)
            {
                return EDTOATCFlightRules.EDTOATCFlightRules_Z;
            }
            return EDTOATCFlightRules.EDTOATCFlightRules_Visual;
        }

        /// <summary>
        /// Inverse of ToATCFlightRules; an unmatched value falls back to VFR.
        /// </summary>
        private FlightRulesType FromATCFlightRules(EDTOATCFlightRules flightRules)
        {
            if (flightRules == EDTOATCFlightRules.EDTOATCFlightRules_Visual)
            {
                return FlightRulesType.VFR;
            }
            else if (flightRules == EDTOATCFlightRules.EDTOATCFlightRules_Instrumental)
            {
                return FlightRulesType.IFR;
            }
            else if (flightRules == EDTOATCFlightRules.EDTOATCFlightRules_Y)
            {
                return FlightRulesType.YFlight;
            }
            else if(flightRules == EDTOATCFlightRules.EDTOATCFlightRules_Z)
            {
                return FlightRulesType.ZFlight;
            }
            return FlightRulesType.VFR;
        }

        /// <summary>
        /// Checks run in order: flight number, aircraft, departure, destination, then flight level.
        /// The first failing check returns false.
        /// </summary>
        private bool IsFlightValid()
        {
            if (m_FlightLog == null || m_FlightLog.FlightSpecification == null)
            {
                return false;
            }
            // The flight number must be non-blank, at most 7 characters, and contain only letters
            // and digits.
            if (String.IsNullOrWhiteSpace(m_FlightLog.FlightSpecification.FLTNumber) ||
                m_FlightLog.FlightSpecification.FLTNumber.Length > 7 ||
                !ValidateFLTNumberCharacters(m_FlightLog.FlightSpecification.FLTNumber))
            {
                return false;
            }
            // Requires a tail number, an ICAO aircraft type and a true airspeed above zero.
            if (m_FlightLog.FlightSpecification.Aircraft == null ||
                String.IsNullOrWhiteSpace(m_FlightLog.FlightSpecification.Aircraft.AircraftTailNumber) ||
                String.IsNullOrWhiteSpace(m_FlightLog.FlightSpecification.Aircraft.AircraftTypeSpecification.AircraftType.AircraftICAOId) ||
                m_FlightLog.FlightSpecification.Aircraft.TrueAirSpeed == null ||
                m_FlightLog.FlightSpecification.Aircraft.TrueAirSpeed.Value <= 0)
            {
                return false;
            }
            if (m_FlightLog.FlightSpecification.DepartureAirport == null ||
                String.IsNullOrWhiteSpace(m_FlightLog.FlightSpecification.DepartureAirport.Identifier))
            {
                return false;
            }
            if (m_FlightLog.FlightSpecification.DestinationAirport == null ||
                String.IsNullOrWhiteSpace(m_FlightLog.FlightSpecification.DestinationAirport.Identifier))
            {
                return false;
            }
            if (!IsValidFlightLevel(m_FlightLog.FlightSpecification))
            {
                return false;
            }
            return true;
        }

        private bool IsValidFlightLevel(EDTOFlightSpecification flightSpecification)
        {
            // The ceiling is 2000 when filing in tens of metres and 999 otherwise. For example,
            // level 1200 passes only with the tens-of-metres unit, while 350 passes with either
            // unit.
            int maxLevel = flightSpecification.FilingFlightLevelUnit == EDTOFlightLevelUnit.EDTOFlightLevelUnitTensMetres ? 2000 : 999;
            return flightSpecification.Flightlevel > 0 && flightSpecification.Flightlevel <= maxLevel;

        }

        private bool ValidateFLTNumberCharacters(string fltNumber)
        {
            // Upper-casing first lets lowercase letters pass.
            char[] chars = fltNumber.ToUpper().ToCharArray();
            foreach (char c in chars)
            {
                // Accepts only '0' to '9' and 'A' to 'Z'. For example, "ab12" becomes "AB12" and
                // passes, while "AB-12" fails because '-' sorts below '0'.
                if(c < '0' || c > 'Z' || (c > '9' && c < 'A'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Public because it is the CanExecute of SendToTelrerexCommand. It requires the ATC
        /// supplementary info to exist, a valid flight, a non-blank ATC route and a pilot in
        /// command.
        /// </summary>
        public bool CanDispatch()
        {
            if (m_FlightLog == null ||
                m_FlightLog.FlightSpecification == null ||
                m_FlightLog.FlightSpecification.ATCData == null ||
                m_FlightLog.FlightSpecification.ATCData.ATCSupplementaryInfo == null)
            {
                return false;
            }
            bool flightIsValid = IsFlightValid();
            bool routeIsValid = m_FlightLog.FlightSpecification.FlightRoute != null && !string.IsNullOrWhiteSpace(m_FlightLog.FlightSpecification.FlightRoute.ATCRoute);
            bool pilotInCommandIsEntered = !string.IsNullOrWhiteSpace(m_FlightLog.FlightSpecification.ATCData.ATCSupplementaryInfo.PilotInComand);
            return flightIsValid && pilotInCommandIsEntered && routeIsValid;
        }

        /// <summary>
        /// At least one address must be marked ShouldFileTo.
        /// </summary>
        private bool CanSendToTELREREX()
        {
            return AFTNAddresses != null && AFTNAddresses.Count() > 0
                && AFTNAddresses.Where(e => (e as EAFTNAddress).ShouldFileTo).Count() > 0;
        }

        /// <summary>
        /// The wait cursor lasts for the whole using block. UploadFlightToTELREREX reports its own
        /// upload failures without throwing, so the panel closes after a failed result too. This
        /// catch only sees exceptions raised outside its try, such as while building the
        /// controller.
        /// </summary>
        private void DispatchFlightToTelrerex()
        {
            using (new WindowWaitCursor())
            {
                try
                {
                    UploadFlightToTELREREX();
                    ShowTelrerexDispatch = false;
                }
                catch (Exception ex)
                {
                    string errorMessage = string.Format("Could not upload the flight to TELREREX due to an unknown error");
                    s_Log.CriticalError(errorMessage, ex);
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ERROR, errorMessage);
                }
            }
        }

        /// <summary>
        /// Passes the path to Process.Start. A failure is logged and shown as an alert instead of
        /// being thrown.
        /// </summary>
        public void OpenFlightLogInExternalPDFReader()
        {
            try
            {
                Process.Start(PDFFlightLogPath);
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format("Unable to open external PDF reader");
                s_Log.CriticalError(errorMessage, ex);
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ALERT, errorMessage);
            }
        }

        /// <summary>
        /// Builds a new controller and uploader for each upload. It passes the whole address
        /// collection, selection flags included.
        /// </summary>
        private void UploadFlightToTELREREX()
        {
            SelnoTix.Controller.FlightDataController.TelrerexUpload.CTelrerexUploadController uploadController =
                new Controller.FlightDataController.TelrerexUpload.CTelrerexUploadController(new Controller.FlightDataController.TelrerexUpload.TELREREXUploader());
            try
            {
                TELREREXUploadFlightResult uploadResult = uploadController.UploadToTelrerex(m_FlightLog, AFTNAddresses);
                // A non-success result shows its ResultMessage to the user. A thrown exception
                // shows a generic message, and its text goes only to the log.
                if (uploadResult.Result == CBUploadResult.Success)
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.INFO, "The flight has successfully been uploaded to TELREREX.");
                }
                else
                {
                    string errorMessage = $"An error occurred during upload to TELREREX.\r\n{uploadResult.ResultMessage}";
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ERROR, errorMessage);
                    s_Log.Warning(errorMessage);
                }
            }
            catch (Exception ex)
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ERROR, "An error occurred during upload to TELREREX.");
                s_Log.Warning($"An error occurred during upload to TELREREX.\r\n{ex.Message}");
            }
        }

        public bool AutoRefreshPDF { get; set; }

        /// <summary>
        /// Created once on first access. The UI element is built later, through the
        /// GenerateUIElement callback.
        /// </summary>
        public ASPreviewItem PreviewItem
        {
            get
            {
                if (m_FlightlogPreviewItem == null)
                {
                    m_FlightlogPreviewItem = new ASPreviewItem()
                    {
                        Header = "Flightlog",
                        GenerateUIElement = createFlightLogPreviewCOntent
                    };
                }
                return m_FlightlogPreviewItem;
            }
        }

        /// <summary>
        /// The binding has no Source, so it resolves PDFFlightLogPath against the viewer's
        /// DataContext, which is this view model. A path change then updates the viewer.
        /// </summary>
        private UIElement createFlightLogPreviewCOntent()
        {
            Viewer pdfViewer = new Viewer()
            {
                DataContext = this
            };
            Binding binding = new Binding()
            {
                Path = new PropertyPath(nameof(PDFFlightLogPath))
            };
            pdfViewer.SetBinding(Viewer.PDFFilePathProperty, binding);
            return pdfViewer;
        }

        public void OnExceptionoccurred(ASException ex)
        {
        }
    }
}
