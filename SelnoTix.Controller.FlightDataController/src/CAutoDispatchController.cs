/*
 * Runs the automatic dispatch cycle for one user. It downloads the scheduled flights, keeps those
 * ready for upload and takes each one through preparation, terrain analysis, calculation, single
 * engine ops and the upload checks, then uploads to BraraFen and, when filing is enabled, to
 * TELREREX. CalculateAndUploadFlights drives the loop and calls PrepareToCalculateFlight,
 * PerformEnrouteTerrainAnalysis, PerformCalculation, PerformSingleEngineOps,
 * PrepareToUploadFlight, ShouldUploadAfterCalculation and UploadFlight in that order. One
 * FlightSpecificationErrorResult per flight travels by ref through these steps; each step writes
 * its code and text before it works, so a handled failure or a thrown exception is reported under
 * the step that was running. Skips and warnings go out through the shared e-mail manager and as
 * progress events, and a stop file checked between flights ends the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ASInterfaces.UserInterfaces;
using ASInterfaces.ManagerInterfaces;
using SelnoTix.Business.Configuration;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.ASDocumentUpload.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Controller.AutoUploadService;
using SelnoTix.Controller.AutoUploadService.Interfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASUploadScheduleFlight.ASEmailHandler;
using SelnoTix.Domain.ASUploadScheduleFlight.ASUser;
using SelnoTix.Domain.ASUploadScheduleFlight.Entity;
using SelnoTix.Domain.ASUploadScheduleFlight.Manager;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Utility.ASUnits.Time;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASMediator.Exceptions;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASFlight.Entity.FlightValidation;
using SelnoTix.Domain.ASRoute.Validation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.Exceptions;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASFlight.Mediator.Validation;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.Entity.SingleEngineOps;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.Domain.Airport;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain.Flight;
using SelnoTix.Domain.Crew;
using SelnoTix.NavigationDatabase.Route;
using System.IO;
using SelnoTix.Controller.FlightDataController.FMSProvider;
using SelnoTix.Controller.FlightDataController.NextLegFlightList;
using SelnoTix.Foundation.WX_NOTAM_Fetcher;
using SelnoTix.Controller.FlightDataController.TelrerexUpload;
using SelnoTix.Controller.FlightDataController.ReducedContingencyFuel;
using SelnoTix.Domain.ASEnrouteTerrainAnalysis;
using SelnoTix.Domain.ASFlight.Entity.EnrouteTerrainAnalysis;
using System.ServiceModel;
using System.Globalization;
using System.Configuration;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>
    /// Runs one unattended pass over the scheduled flights. Each flight is prepared, calculated,
    /// checked and then uploaded to BraraFen and, when enabled, filed with TELREREX. Every
    /// failure ends only that flight.
    /// </summary>
    public class CAutoDispatchController
    {
        #region Definition
        #region Events
        /// <summary>
        /// Raised synchronously by RaiseProgressEvent for every step message. Run-level messages
        /// carry an empty flight string; flight messages carry the flight's magic string or its
        /// MagicStringWithTime.
        /// </summary>
        public event AutoDispatchProgressEventHandler ProgressUpdated;
        #endregion

        #region Constants
        /// <summary>
        /// Day-first pattern with a four-digit year and a 24-hour clock. It is used for every
        /// DOF/STD, ETA and wind-limit time placed in e-mails and reasons, so a departure at 14:05
        /// always shows "14:05" after its date part.
        /// </summary>
        private const string DATETIMEFORMAT = "dd-MM-yyyy HH:mm";
        private const string FLIGHTCALCULATIONERROR = "An exception occurred during Flight Plan calculation.\nThis Flight will be skip.\n\nPlease contact technical support and provide them with the following information:\n\nSYSTEM ERROR:";
        /// <summary>
        /// The texts from here on serve as e-mail subjects, progress messages and notUploadReason
        /// values, so rewording one changes what recipients and logs see. Many are also embedded in
        /// formatted subjects such as "Skip flight - {reason} - {flight}".
        /// </summary>
        private const string NOWIND = "Missing or too old forecast wind data";
        private const string NOPAX = "No pax";
        private const string PAX_AUTO_OFFLOADED = "PAX OFFLOADED due to EXCEEDED MASS LIMIT";
        private const string LOAD_AUTO_OFFLOADED = "CARGO OFFLOADED due to EXCEEDED MASS LIMIT";
        private const string ZFM_AUTO_OFFLOADED = "ZERO FUEL MASS OFFLOADED due to EXCEEDED MASS LIMIT";
        private const string UNDERFUELED = "Underfueled";
        private const string OVERLOADED = "Overloaded";
        private const string NOT_PAX_AUTO_OFFLOADING = "Not possible to offload PAX when using (Male, Female, Child)!";
        private const string NOUPLOAD = "NoUpload condition meet";
        private const string AUTOUPLOAD = "AutoUpload condition not meet";
        private const string NOROUTE = "No route";
        private const string NOALT1 = "NO alternate airport ALT1";
        private const string ALT1ROUTEDIRECT = "DCT for alternate1 route";
        private const string NOALT2 = "NO alternate airport ALT2";
        private const string ALT2ROUTEDIRECT = "DCT for alternate2 route";
        private const string NOERA = "No ERA airport in ERAALT fullfilling the criteria";
        private const string NOTVALIDROUTEDISTANCE = "The route distance is less than the great circle distance";
        private const string NOTVALIDWAYPOINTSDISTANCE = "One of the waypoint distances calculated is shorter than the greatcircle distance between the waypoints";
        /// <summary>
        /// Put in front of the no-change reason at the end of ShouldUploadFlight and of the
        /// too-early filing reason, so it appears even when no filing was attempted.
        /// </summary>
        private const string NOTUPLOADTOAMEXSY = "Not uploading to TELREREX";
        private const string NOTCHEAPESTVALIDROUTE = "Cheapest route NOT valid";
        private const string NONAVVALIDROUTE = "NOT NAV valid";
        private const string NONMVALIDROUTE = "NOT NM valid";
        private const string NOFLIGHTCHANGED = "Flight has not changed";
        private const string EARLYTOATCFILE = "Can not ATC File Prior";
        private const string FIRSTCALCULATIONOFFLIGHT = "First calculation of flight";
        private const string CALCULATIONOFFLIGHT = "Calculation of flight";
        private const string RECALCULATIONOFFLIGHT = "Time for re-calculation of flight";
        private const string AIRCRAFTCHANGED = "Aircraft changed";
        private const string PAXCHANGED = "Number of pax has changed above allowed threshold";
        private const string CREWCHANGED = "Crew has changed";
        /// <summary>
        /// Filled in the load type check of ShouldUploadFlight, with the type last sent as {0} and
        /// the current booked type as {1}.
        /// </summary>
        private const string LOADTYPECHANGED = "Load type of flight changed from {0} to {1}";
        private const string FLIGHTNOTFILED = "Flight has not been filed yet";
        private const string NOTFILEFLIGHT = "Flight not filed via to TELREREX - 'NoFile' set in AFTNADDR.csv";
        private const string FLIGHTLEVELCHANGED = "Flight level has changed";
        private const string ROUTECHANGED = "Route has changed";
        private const string ALTERNATESCHANGED = "Alternate airport(s) changed";
        private const string NOVALIDFLIGHTLOG = "No valid flightlog";
        private const string AMEXSYFILING = "Uploading to TELREREX";
        private const string AMEXSYFILINGDISABLED = "Uploading to TELREREX - Filing disabled";
        private const string CBFILING = "Uploading to BraraFen";
        private const string NOTUPLOADTOCB = "Not uploading to BraraFen";
        private const string FLIGHTSTATUSNOTAUTO = "Flight does not have status AUTO!";
        private const string MELRESTRICTION = "MEL RESTRICTION DETECTED!";
        /// <summary>
        /// Starts with a newline and takes the comma-separated list of affected routes built in
        /// IsFlightReadyToUpload, for example "destination, ALTN1".
        /// </summary>
        private const string MELROUTERESTRICTION = "\nFlightLevel restriction in selected {0} route(s)!";
        /// <summary>
        /// Used only as the e-mail subject; the body repeats the wording and appends the waypoint
        /// temperature that triggered the check and the limit.
        /// </summary>
        private const string LIMITOATEXCEEDED = "The Outside Air Temperature <OAT> is equal to or below the limit <LimitOAT>";
        private const string NOCREWOFTYPEPILOT = "Pilot in Command property is missing";
        private const string MISSINGREG = "'REG/' in item 18 of FPL is missing";
        private const string UPLOADTOAMEXSYNOTPOSSIBLE = "Upload to TELREREX not possible";
        private const string SINGLEENGINEOPS = "Single Engine Ops Error";
        private const string UPLOADPOSSIBLE = "Upload not possible";
        private const string NOTVALIDROUTE = "Route not valid";
        private const string FLIGHTRULEY = "Flight rule: Y";
        private const string YROUTEMISSING = "Missing VFR";
        private const string FLIGHTRULEZ = "Flight rule: Z";
        private const string ZROUTEMISSING = "Missing IFR";
        private const string ENROUTETERRAINANALYSISNOENDPOINT = "EnrouteTerrain analysis failed (No end point found)";
        private const string ENROUTETERRAINANALYSISFAILED = "EnrouteTerrain Analysis failed";
        private const string ENROUTETERRAINANALYSIS_DECREASE_TAKEOFFMASSLIMIT = "EnrouteTerrain Analysis decreased TakeOffMassLimit";
        #endregion
        
        #region Private properties
        /// <summary>
        /// Created once per controller and used in two ways. Its filing type decides whether ATC
        /// filing is enabled for an aircraft ("NONE" disables it), and it also performs the upload,
        /// with CurrentUser set just before each one.
        /// </summary>
        private CTelrerexUploadController m_telrerexUploadController;
        /// <summary>
        /// Copied into ApplicationVersion of every flight specification this controller prepares.
        /// </summary>
        private string m_AppVersion;
        private IUserSettings m_UserSettings;
        /// <summary>
        /// Queried once at the start of each run; the collection it returns is not refreshed
        /// between flights.
        /// </summary>
        private IScheduledFlightSource m_FlightSource;
        private IUser m_User;
        private MRouteManager m_RouteManager;
        private IMRunwaySelectionManager m_RunwaySelectionManager;
        /// <summary>
        /// Used only to build the single engine ops PDF path.
        /// </summary>
        private MFlightDocumentManager m_DocumentMananger;
        private IUserLicense m_UserLicense;
        /// <summary>
        /// Created anew at the start of each run in CalculateAndUploadFlights, so it is null until
        /// the first run. All fill steps of every flight in that run share this one instance.
        /// </summary>
        private FlightDataCompletionEngine m_FlightDataCompleterEngine;
        /// <summary>
        /// Consulted only when the upload filter setting is NoManualUpload; any entry for the
        /// flight stops it before calculation.
        /// </summary>
        private IMFlightNoUploadsManager m_FlightNoUploadManager;
        /// <summary>
        /// Consulted only when the upload filter setting is OnlyAutoUpload; a flight without an
        /// entry stops before calculation.
        /// </summary>
        private IMFlightAutoUploadManager m_FlightAutoUploadManager;
        private MSendEmailManager m_EmailManager;
        /// <summary>
        /// Path of the stop file. Null or empty disables the stop check.
        /// </summary>
        private string m_StopController;
        /// <summary>
        /// Filled once in the constructor by GetDispatcher. It is null when no dispatcher id could
        /// be found or read, and the same object is assigned to every flight.
        /// </summary>
        private ECrewMember m_Dispatcher;
        private ASLog m_log = ASLogManager.Instance.GetLogger(typeof(CAutoDispatchController));
        #endregion

        #region Properties
        private MRouteManager RouteManager
        {
            get
            {
                return m_RouteManager;
            }
        }
        private IMRunwaySelectionManager RunwaySelectionManager
        {
            get
            {
                return m_RunwaySelectionManager;
            }
        }
        private IUserLicense UserLicense
        {
            get
            {
                return m_UserLicense;
            }
        }
        private MSendEmailManager EmailManager
        {
            get 
            { 
                return m_EmailManager; 
            }
        }
        /// <summary>
        /// Configuration is fetched on every access, so settings can change between flights.
        /// </summary>
        private ScheduledFlightPlanningSettings ScheduledFlightPlanningSettings
        {
            get
            {
                return ConfigurationUtilities.ConfigurationHelper.GetConfiguration(m_User).ScheduledFlightPlanning;
            }
        }
        private IUserSettings UserSettings
        {
            get
            {
                return m_UserSettings;
            }
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// The dispatcher is read once per controller and shared by every flight.
        /// </summary>
        public CAutoDispatchController(
            IUser user,
            string appVersion,
            IUserSettings userSettings,
            IScheduledFlightSource source,
            MSendEmailManager emailManager,
            string stopJobName)
        {
            m_AppVersion = appVersion;
            m_FlightSource = source;
            m_User = user;
            // GetDispatcher reads m_User to find the account's shared data directory and the user
            // name fallback, so m_User must be assigned before this call.
            m_Dispatcher = GetDispatcher();
            m_telrerexUploadController = new CTelrerexUploadController(new TELREREXUploader());
            m_FlightNoUploadManager = new MFlightNoUploadsManager(m_User);
            m_FlightAutoUploadManager = new MFlightAutoUploadManager(m_User);
            m_EmailManager = emailManager;
            m_StopController = stopJobName;
            m_UserSettings = userSettings;

            // The as-cast leaves the field null if the user's route manager is of another type.
            // FindRouteForFlight and SetStandardAlternateATCRoute then skip their route searches,
            // and the specification keeps whatever route it had.
            m_RouteManager = ASConfiguration.EApplication.UserInstance(m_User).RouteManager as MRouteManager;
            m_RunwaySelectionManager = ASConfiguration.EApplication.UserInstance(m_User).RunwaySelectionManager;
            m_DocumentMananger = new MFlightDocumentManager(m_User);
            // Read once. FindRouteForFlight checks it for the runway-to-runway module before
            // choosing preferred runways.
            m_UserLicense = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(m_User, false);
            m_log.DebugFormat("CAutoDispatchController: {0}", user.UserName);
        }
        #endregion

        #region Stopping of autodispatchcontroller
        /// <summary>
        /// Stop signal. If the configured stop file exists, it is deleted and an
        /// ApplicationException is thrown from the finally block. The exception escapes the flight
        /// loop, because the loop calls this outside its try. If the delete itself fails, realEvent
        /// stays false, the error is only logged and processing continues.
        /// </summary>
        void StoppingOfAutoDispatchControllerRequested()
        {
            bool realEvent = false;
            try
            {
                // File.Exists returns false for a path it cannot check, so an unreadable or
                // malformed path never stops the run.
                if (!string.IsNullOrEmpty(m_StopController) && File.Exists(m_StopController))
                {
                    File.Delete(m_StopController);
                    m_log.Info("Stopping of service requested.....");
                    // Set only after the delete succeeded, so the stop file is consumed and the
                    // next run is not stopped by the same file.
                    realEvent = true;
                }
            }
            catch (Exception e)
            {
                m_log.FatalError("Error occurred while stopping: {0}\n\r{1}", e);
            }
            finally
            {
                if(realEvent)
                {
                    throw new ApplicationException("Stopping of service requested.....");
                }
            }
        }
        #endregion

        #region Save UserInfo
        /// <summary>
        /// Failure to save user info is logged and the run continues.
        /// </summary>
        void UploadUserInfo()
        {
            try
            {
                // The using block disposes the service proxy even when SaveUserInfo throws; the
                // exception then reaches the catch below.
                using (IPPSToBraraFenService proxy = WebServiceFactoryFacade.GetPPSToBraraFenService())
                {
                    proxy.SaveUserInfo();
                }
            }
            catch (Exception e)
            {
                m_log.Warning("Unable to save user info to tray log.", e);
            }
        }
        #endregion

        #region CalculateAndUploadFlights
        /// <summary>
        /// Flights are processed one at a time. A failure ends only the current flight, except a
        /// stop request, which ends the whole run.
        /// </summary>
        public void CalculateAndUploadFlights()
        {
            // E-mail settings are refreshed at the start of each run, so every e-mail sent during
            // the run uses the current settings.
            EmailManager.UpdateEmailSettings();

            UploadUserInfo();

            // Load Flights
            RaiseProgressEvent("", string.Format("Downloading flights - Account: ({0})  User: ({1})",
                m_User.CurrentAccount.Name, m_User.UserName.UserName));
            // The full collection is kept alongside the filtered list. It is used for the total in
            // the next message and is passed on to PrepareToCalculateFlight.
            CScheduledFlightAutoCollection flightCollections = m_FlightSource.GetScheduledFlights(m_User);

            RaiseProgressEvent("", "Preparing calculation");
            // Only flights ready for upload are calculated; the total count is reported for
            // information.
            CScheduledFlightAutoCollection flights = flightCollections.GetFlightsReadyForUpload();
            // For example, 12 downloaded flights of which 5 are ready gives "Found 12 flights, 5
            // will be calculated".
            RaiseProgressEvent("", string.Format("Found {0} flights, {1} will be calculated", flightCollections.Count(), flights.Count()));

            // The engine is rebuilt for each run and must get its default fillers before any
            // PreFillData, GetAndFillData or PostFillData call made during the flight steps.
            m_FlightDataCompleterEngine = new FlightDataCompletionEngine(m_User);
            m_FlightDataCompleterEngine.SetupDefaultFillers();

            // Used with currentFlight for the "Flight n of m" progress text. It counts only the
            // flights that will be calculated.
            int totalFlights = flights.Count();
            int currentFlight = 0;

            // Flights run strictly one after another in the collection's order. No specification
            // or log is carried from one flight to the next; only the engine, managers and
            // dispatcher are shared.
            foreach (IEScheduledFlightAuto autoFlight in flights.Items)
            {
                // Checked before each flight, so a stop request ends the run between flights,
                // never part-way through one.
                StoppingOfAutoDispatchControllerRequested();

                // A fresh result for every flight, so a code left over from one flight cannot be
                // used to report the next.
                FlightSpecificationErrorResult errorResult = new FlightSpecificationErrorResult
                {
                    ErrorCode = FlightSpecificationErrorCode.Unexpected,
                    ErrorString = string.Empty,
                    ErrorOccurred = false
                };

                try
                {
                    // Incremented as the first statement of the try, so flights that are skipped
                    // later still advance the counter and "Flight n of m" matches the list
                    // position.
                    currentFlight++;
                    double scheduledCargo;
                    AutoDispatchNonValidRoutes nonValidRoutes;
                    // Returns null with errorResult.ErrorOccurred set for a handled failure, or
                    // throws into the handlers below. scheduledCargo and nonValidRoutes are given
                    // values before any early return.
                    EFlightSpecification flightSpec = PrepareToCalculateFlight(autoFlight, flightCollections, currentFlight, totalFlights, out scheduledCargo, out nonValidRoutes, ref errorResult);

                    // With no exception passed, ReportCalculationError takes the message from
                    // errorResult.ErrorString and picks the e-mail title from the code the failing
                    // step set.
                    if (errorResult.ErrorOccurred)
                    {
                        ReportCalculationError(autoFlight, errorResult, null);
                        continue;
                    }

                    // Perform enroute terrain analysis
                    EnrouteTerrainAnalysisResult enrouteTerrainAnalysisReport = PerformEnrouteTerrainAnalysis(autoFlight, flightSpec, ref errorResult);
                    // Checked before the analysis result is read, because the analysis returns
                    // null, or a result with State CalculationError, when it marks an error.
                    if (errorResult.ErrorOccurred)
                    {
                        ReportCalculationError(autoFlight, errorResult, null);
                        continue;
                    }

                    // The reduced take-off mass limit is only reported by e-mail; the flight still
                    // goes on to calculation.
                    if (enrouteTerrainAnalysisReport.State == EnrouteTerrainAnalysisResultStateTypes.ExceededTakeOffMassLimit)
                    {
                        string reportTitle = ENROUTETERRAINANALYSIS_DECREASE_TAKEOFFMASSLIMIT;
                        // Header and conclusion come from the analysis result itself and are
                        // placed below the flight line in the e-mail body.
                        string reportHeader = enrouteTerrainAnalysisReport.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Header);
                        string reportMessage = enrouteTerrainAnalysisReport.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Conclusion);

                        // A flight without a magic string is shown as "???" in every subject and
                        // body built in this loop.
                        string skipMagicString = string.IsNullOrEmpty(autoFlight.MagicString) ? "???" : autoFlight.MagicString;
                        string skipDate = autoFlight.Std.ToString(DATETIMEFORMAT);

                        // The e-mail goes out before the main calculation, so it is sent even if
                        // the flight is skipped at a later step.
                        EmailManager.SendEmail(ASEmailTypes.ExceededTakeOffMassLimit,
                                               string.Format("{0} - {1}", reportTitle, skipMagicString),
                                               string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}\n\n{3}", skipMagicString, skipDate, reportHeader, reportMessage));
                    }

                    // Perform calculation
                    IFlightLog flightLog = PerformCalculation(autoFlight, flightSpec, EFlightCalculationType.DispatchCalculation, ref errorResult);
                    // An ASFlightErrorCalculationException does not pass this check:
                    // PerformCalculation rethrows it, and the ASFlightException handler below
                    // sends the "Calculation error" e-mail for it.
                    if (errorResult.ErrorOccurred)
                    {
                        ReportCalculationError(autoFlight, errorResult, null);
                        continue;
                    }

                    // Single engine ops
                    AutoDispatchSingleEngineOpsResult singleEngineOpsResult = PerformSingleEngineOps(flightSpec, flightLog, ref errorResult);

                    // A single engine ops failure is only reported. The flight still uploads, and
                    // PdfPath then decides whether the report is sent.
                    if (singleEngineOpsResult.State == AutoDispatchSingleEngineOpsState.Error)
                    {
                        string opsReportTitle = SINGLEENGINEOPS;
                        // The generator's message is wrapped in a fixed prefix, so the e-mail says
                        // the error happened during generation.
                        string opsReportMessage = string.Format("An error occured during generation - {0}", singleEngineOpsResult.ErrorMessage);

                        string skipMagicString = string.IsNullOrEmpty(autoFlight.MagicString) ? "???" : autoFlight.MagicString;
                        string skipDate = autoFlight.Std.ToString(DATETIMEFORMAT);

                        // Unlike the skip e-mails, the subject has no "Skip flight" prefix,
                        // because the flight goes on to upload.
                        EmailManager.SendEmail(ASEmailTypes.SingleEngineOps,
                                               string.Format("{0} - {1}", opsReportTitle, skipMagicString),
                                               string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}", skipMagicString, skipDate, opsReportMessage));
                    }

                    // Adds offload warnings and signature/footer data to the calculated log. This
                    // must run before ShouldUploadAfterCalculation, which e-mails those warnings.
                    flightLog = PrepareToUploadFlight(autoFlight, flightSpec, flightLog, scheduledCargo, ref errorResult);

                    if (errorResult.ErrorOccurred)
                    {
                        ReportCalculationError(autoFlight, errorResult, null);
                        continue;
                    }

                    string notUploadReason = "";
                    // notUploadReason is filled only when the result is DoNot, either by the
                    // readiness checks or by the upload decision.
                    ReadyForUploadState uploadTo = ShouldUploadAfterCalculation(autoFlight, flightSpec, flightLog, out notUploadReason);

                    if (uploadTo == ReadyForUploadState.DoNot)
                    {
                        // This code makes ReportCalculationError return early in the general
                        // catch. ErrorOccurred stays false because the skip is a decision, not a
                        // failure.
                        errorResult.ErrorCode = FlightSpecificationErrorCode.FlightNotUploadedToCBOrTelrerex;
                        errorResult.ErrorString = notUploadReason;
                        errorResult.ErrorOccurred = false;

                        // Throwing here sends the flight to the general catch below.
                        // ReportCalculationError returns silently for
                        // UploadFlightAfterCalculation, so no second e-mail goes out.
                        // IsFlightReadyToUpload or ShouldUploadFlight has already reported the
                        // reason.
                        throw new Exception(notUploadReason);
                    }

                    // The return value is not used. TELREREX and BraraFen failures arrive as
                    // ASFlightException in the first handler below. Data access and other errors
                    // are logged inside UploadFlight and end the flight without an e-mail from
                    // this loop.
                    UploadFlight(autoFlight, flightSpec, flightLog, singleEngineOpsResult.PdfPath, uploadTo);
                }
                catch (ASFlightException fe)
                {
                    //Don't stop and continue with next flight.
                    string reportTitle = "System error";
                    // This handler catches upload failures rethrown by UploadFlight and
                    // calculation errors rethrown by PerformCalculation. Only the calculation
                    // errors send an e-mail here, because UploadFlight has already e-mailed its
                    // own failures.
                    string message = reportTitle + " - " + fe.Message;

                    string skipMagicString = string.IsNullOrEmpty(autoFlight.MagicString) ? "???" : autoFlight.MagicString;
                    if (fe is ASFlightErrorCalculationException)
                    {
                        // reportTitle is reassigned after message was built. The progress text
                        // therefore still begins with "System error", while the e-mail subject
                        // says "Calculation error".
                        reportTitle = "Calculation error";
                        string skipDate = autoFlight.Std.ToString(DATETIMEFORMAT);
                        // The body follows the FLIGHTCALCULATIONERROR wording, with the exception
                        // message on its own line after "SYSTEM ERROR:".
                        EmailManager.SendEmail(
                            ASEmailTypes.CalculationError,
                            "Skip flight - " + reportTitle + " - " + skipMagicString, "Flight <" + skipMagicString + "> DOF/STD: " + skipDate +
                            "\n\nAn exception occurred during Flight Plan calculation." +
                            "\nThis Flight will be skip." +
                            "\n\nPlease contact technical support and provide them with the following information:" +
                            "\n\nSYSTEM ERROR:\n" + fe.Message);
                    }
                    else
                    {
                        // Used only in the progress message; the log entry keeps the original
                        // exception.
                        message = message.Replace("TELREREX", "BraraFen and TELREREX");
                    }

                    RaiseProgressEvent(autoFlight.MagicString, "Skip flight: '" + message + "' ");
                    // errorResult still holds the code of the last step that set one, so the
                    // logged ErrorCode shows how far the flight got rather than the exception
                    // type.
                    m_log.Warning(
                        string.Format("{0}Skip flight <{1}>{2}##ErrorCode: {3}{4}##ErrorMessage: {5}",
                        Environment.NewLine, skipMagicString, Environment.NewLine, (int)errorResult.ErrorCode, Environment.NewLine, errorResult.ErrorString), fe);
                }
                catch (Exception ex)
                {
                    // Covers every other exception, including those thrown on purpose in this loop
                    // and in PrepareToCalculateFlight. The exception message then replaces the
                    // stored error text in the report.
                    ReportCalculationError(autoFlight, errorResult, ex);
                    continue;
                }
            }

            if (flights.Items.Count == 0)
            {
                // With no flights to process the loop never runs, so the stop file is still
                // honoured here.
                StoppingOfAutoDispatchControllerRequested();
            }
        }
        #endregion

        #region Report calculation error
        /// <summary>
        /// The exception message wins over the stored error text. The two upload-state codes return
        /// without any e-mail or progress event. Unlisted codes are only logged, with an empty
        /// title prefix and e-mail type None.
        /// </summary>
        private void ReportCalculationError(IEScheduledFlightAuto flight, FlightSpecificationErrorResult errorResult, Exception ex)
        {
            string skipMagicString = string.IsNullOrEmpty(flight.MagicString) ? "???" : flight.MagicString;
            string skipDate = flight.Std.ToString(DATETIMEFORMAT);
            // An exception message takes precedence. For the deliberate throws this is the reason
            // text, for example AUTOUPLOAD for a flight without an auto-upload entry.
            string errorMessage = ex != null ? ex.Message : errorResult.ErrorString;

            string emailTitle = string.Empty;
            switch (errorResult.ErrorCode)
            {
                case FlightSpecificationErrorCode.MissingAirportFIR:
                    emailTitle = "Skip flight - No FIR in User airport";
                    break;

                case FlightSpecificationErrorCode.ErrorUnableToFindAircraftForUser:
                    emailTitle = "Skip flight - No aircraft";
                    break;
                case FlightSpecificationErrorCode.LocalFlightMissingRouteToDestination:
                    emailTitle = "Skip flight - No route";
                    break;
                case FlightSpecificationErrorCode.ErrorFMSProviders:
                    emailTitle = "Skip flight - Invalid FMS Provider settings";
                    break;
                case FlightSpecificationErrorCode.ErrorContinueToPrepareToCalculate:
                    // The title embeds the message itself, so the subject reads, for example,
                    // "Skip flight - AutoUpload condition not meet - <flight>".
                    emailTitle = "Skip flight - " + errorMessage;
                    break;
                case FlightSpecificationErrorCode.InvalidATCItem18Field:
                    // The error text names the step and the exception message names the offending
                    // value; the title keeps only the error text.
                    errorMessage = ex != null ? errorResult.ErrorString + " - Invalid '" + ex.Message + "'" : errorResult.ErrorString;
                    emailTitle = "Skip flight - " + errorResult.ErrorString;
                    break;
                case FlightSpecificationErrorCode.ErrorFiguringOutIfUploadIsPossible:
                // Both codes mark decisions that were already reported elsewhere or are meant to
                // stay silent, such as the 60-minute rule in PrepareToCalculateFlight.
                case FlightSpecificationErrorCode.FlightNotUploadedToCBOrTelrerex:
                    return;

                case FlightSpecificationErrorCode.ErrorPerformingEnrouteTerrainAnalysis:
                    emailTitle = "Skip flight - EnrouteTerrainAnalysis Error";
                    break;

                default:
                    // The log entry is written only for codes not listed above; listed codes are
                    // reported by e-mail and progress event alone.
                    m_log.Warning(
                            string.Format("{0}Skip flight <{1}>{2}##ErrorCode: {3}{4}##ErrorMessage: {5}",
                            Environment.NewLine, skipMagicString, Environment.NewLine, (int)errorResult.ErrorCode, Environment.NewLine, errorResult.ErrorString), ex);
                    break;
            }

            // For an unlisted code emailTitle is still empty, so the subject begins with " - "
            // followed by the flight.
            string email_title = string.Format("{0} - {1}", emailTitle, skipMagicString);
            string email_message = string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}", skipMagicString, skipDate, errorMessage);

            // The null-conditional call skips the e-mail when there is no e-mail manager; the
            // progress event below is raised either way.
            EmailManager?.SendEmail(GetEmailType(errorResult.ErrorCode), email_title, email_message);
            RaiseProgressEvent(skipMagicString, "Skip flight: '" + errorMessage + "'");
        }

        /// <summary>
        /// Codes without their own e-mail type map to None.
        /// </summary>
        private ASEmailTypes GetEmailType(FlightSpecificationErrorCode errorCode)
        {
            // Keep this in step with the switch in ReportCalculationError. A code that gets a
            // title there but is not listed here is e-mailed with type None.
            switch (errorCode) 
            {
                case FlightSpecificationErrorCode.MissingAirportFIR : 
                    return ASEmailTypes.MissingAirportFIR;
                case FlightSpecificationErrorCode.ErrorUnableToFindAircraftForUser :
                    return ASEmailTypes.MissingAircraft;
                case FlightSpecificationErrorCode.LocalFlightMissingRouteToDestination :
                    return ASEmailTypes.MissingRouteAuto;
                case FlightSpecificationErrorCode.ErrorFMSProviders:
                    return ASEmailTypes.InvalidProvider;
                case FlightSpecificationErrorCode.ErrorContinueToPrepareToCalculate:
                    return ASEmailTypes.PreCalculateError;
                case FlightSpecificationErrorCode.InvalidATCItem18Field:
                    return ASEmailTypes.FlightError;
                case FlightSpecificationErrorCode.ErrorPerformingEnrouteTerrainAnalysis:
                    return ASEmailTypes.EnrouteTerrainAnalysisError;
                default:
                    return ASEmailTypes.None;
            }            
        }
        #endregion

        #region Prepare and Upload method
        /// <summary>
        /// Runs after the main calculation. It rebuilds the log's warning list with offload
        /// warnings, post-fills the log, then adds signature and footer data. The returned log is
        /// the same object that was passed in.
        /// </summary>
        private IFlightLog PrepareToUploadFlight(IEScheduledFlightAuto autoFlight, EFlightSpecification flightSpec, IFlightLog flightLog, double scheduledCargo, ref FlightSpecificationErrorResult errorResult)
        {
            // A new list replaces whatever warnings the calculation put on the log, so afterwards
            // the list holds only the offload warnings added here.
            flightLog.WarningMessages = new List<IEWarning>();
            // Infants are not counted against seats. For example, 100 booked with 2 infants is 98,
            // and if the calculation carried 95, an offload warning is added.
            int aircraftPax = autoFlight.TotalPax - autoFlight.Infant;
            // PaxAuto is the pax count the calculation actually carried, so booked seats above it
            // produce the offload warning.
            if (aircraftPax > flightLog.PaxAuto)
            {
                flightLog.WarningMessages.Add(new EFlightLogWarning(EFlightLogWarningTypes.PaxAutoOffloaded, PAX_AUTO_OFFLOADED,
                    string.Format("Booked= {0} Actual= {1}", aircraftPax, flightLog.PaxAuto)));
            }

            // Cargo offload warnings apply only when cargo offload is allowed and the selected
            // load type is Cargo.
            if (flightSpec.AllowCargoOffLoad && flightSpec.SelectedLoadType.TypeId == (int)ELoadTypes.Cargo)
            {
                if (autoFlight.AircraftLoad != null)
                {
                    // The cast to int truncates, so 1234.9 in the aircraft's unit is compared as
                    // 1234 against the calculated payload.
                    int autoFlightAircraftLoad = (int)autoFlight.AircraftLoad.Value.In(flightSpec.Aircraft.Type.WeightUnit, -1);
                    int flightLogCargo = (int)flightLog.CalculatedPayload.In(flightSpec.Aircraft.Type.WeightUnit, 0);
                    if (autoFlightAircraftLoad > flightLogCargo)
                    {
                        flightLog.WarningMessages.Add(new EFlightLogWarning(EFlightLogWarningTypes.LoadAutoOffloaded, LOAD_AUTO_OFFLOADED,
                            string.Format("Booked= {0} {2} Actual= {1} {2}", autoFlightAircraftLoad, flightLogCargo, flightSpec.Aircraft.Type.WeightUnit.Abrevation)));
                    }
                }

                // The -1 sentinel from PrepareToCalculateFlight skips this comparison.
                if (scheduledCargo > -1)
                {
                    // The same payload as above, compared this time with the cargo planned in the
                    // compartments instead of the booked load, so both warnings can appear for one
                    // flight.
                    int calculatedPayload = (int)flightLog.CalculatedPayload.In(flightSpec.Aircraft.Type.WeightUnit, 0);
                    if (scheduledCargo > calculatedPayload)
                    {
                        flightLog.WarningMessages.Add(new EFlightLogWarning(EFlightLogWarningTypes.LoadAutoOffloaded, LOAD_AUTO_OFFLOADED,
                            string.Format("Scheduled= {0} {2} Actual= {1} {2}", scheduledCargo, calculatedPayload, flightSpec.Aircraft.Type.WeightUnit.Abrevation)));                        
                    }
                }
            }

            // PostFill runs here with the log, unlike the spec-only PostFill in
            // PrepareToCalculateFlight.
            m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.PostFill, flightSpec, flightLog);

            // The returned log replaces the local reference; ProcessMainlogData returns the object
            // it was given.
            flightLog = ProcessMainlogData(flightSpec, flightLog, ref errorResult);

            return flightLog;
        }

        /// <summary>
        /// Builds and fills the flight specification in numbered steps. It converts the schedule
        /// entry, checks whether a recalculation is due, applies settings, next-leg fuel, flight
        /// levels and MEL pax limits, searches routes, runs an optimisation pass, then sets ERA
        /// data, standard alternate routes, local times and the upload reason. On a handled failure
        /// it returns null with errorResult.ErrorOccurred set; otherwise a failure throws. Either
        /// way the caller reports the flight under the last code set.
        /// </summary>
        private EFlightSpecification PrepareToCalculateFlight(IEScheduledFlightAuto flight, CScheduledFlightAutoCollection flights, int numberOfFlight, int numberOfFlights, out double scheduledCargo, out AutoDispatchNonValidRoutes nonValidRoutes, ref FlightSpecificationErrorResult errorResult)
        {
            // Both outs get values first, so every early return below leaves them defined.
            nonValidRoutes = null;
            scheduledCargo = -1;

            // A new loader per flight converts the schedule entry; its conversion errors come back
            // through errorResult.
            MFlightScheduleLoader converter = new MFlightScheduleLoader(m_User);
            
            RaiseProgressEvent(flight.MagicString, string.Format("Loading data - Flight {0} of {1}", numberOfFlight, numberOfFlights));
            // An error flagged during conversion returns null before scheduledCargo is computed,
            // which is why it then stays -1.
            EFlightSpecification flightSpec = converter.ToFlightSpec(flight, ref errorResult);
            if (errorResult.ErrorOccurred)
                return null;

            // Cargo as planned in the compartments, in the aircraft's weight unit. It stays -1
            // when the spec could not be built, which PrepareToUploadFlight treats as "no
            // scheduled cargo".
            scheduledCargo = flightSpec.AircraftState.Structure.CargoCompartmentList.TotalCargoLuggageWeight().In(flightSpec.Aircraft.Type.WeightUnit, 0);

            #region Is calculation possible
            // A flight already calculated is skipped without e-mail while its last upload is under
            // 60 minutes old. With TELREREX filing enabled, both the filing and the BraraFen
            // upload must be that recent. For example, filed 30 and uploaded 45 minutes ago means
            // skip, but filed 70 minutes ago means recalculate.
            if (flight.CalculationOfFlight.Equals(CalculationState.Done))
            {
                // "NONE" as the filing type means ATC filing is disabled for this aircraft, so
                // only the BraraFen age counts.
                bool filingToTelrerexEnabled = !m_telrerexUploadController.GetTelrerexFilingType(m_User, flightSpec.Aircraft).Equals("NONE");
                // The strict less-than means an upload exactly 60 minutes old is already due for
                // recalculation.
                if ((filingToTelrerexEnabled && flight.FilingLastTotalMinutes < 60 && flight.CbLastTotalMinutes < 60) ||
                    (filingToTelrerexEnabled == false && flight.CbLastTotalMinutes < 60))
                {
                    errorResult.ErrorOccurred = true;
                    errorResult.ErrorCode = FlightSpecificationErrorCode.FlightNotUploadedToCBOrTelrerex;
                    // With this code the report in the flight loop returns silently, so a recently
                    // calculated flight is skipped without any e-mail or progress message.
                    errorResult.ErrorString = FlightSpecificationErrorTexts.FlightAlreadyCalculatedLast60Minutes;
                    return null;
                }
            }
            #endregion

            #region 1/Begin ContinueToPrepareToCalculate
            // Each step first sets the error code and text it should be reported under. An
            // exception thrown inside the step then reaches ReportCalculationError with that
            // step's code. Keep this set-before-work order when adding steps.
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorContinueToPrepareToCalculate;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorContinueToPrepareToCalculate;
            string notPrepareToCalculateText = "";
            if (!ShouldContinuePrepareToCalculateFlight(flightSpec, out notPrepareToCalculateText))
            {
                // This is reported as ErrorContinueToPrepareToCalculate, so the e-mail title
                // becomes "Skip flight - " followed by this text (AUTOUPLOAD or NOUPLOAD).
                throw new Exception(notPrepareToCalculateText);
            }
            #endregion

            #region 2/Begin UploadType
            // SetUploadReason later starts the upload reason with the numeric value of this same
            // enum member.
            flightSpec.CalcUploadType = PPSCalcUploadType.AutoDispatch;
            #endregion

            #region 3/Begin FMSProvider
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorFMSProviders;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorFMSProviders;
            // Check FMS provider settings
            if (FMSProviderHandler.ValidateFMSProviderSettings(flightSpec, UserSettings) == false)
            {
                // A failed FMS check is reported with the title "Skip flight - Invalid FMS
                // Provider settings" and the e-mail type InvalidProvider.
                errorResult.ErrorOccurred = true;
                return null;
            }
            #endregion

            #region 4/Begin AppVersion
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingApplicationVersion;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingApplicationVersion;
            flightSpec.ApplicationVersion = m_AppVersion;
            #endregion

            #region 5/Begin Dispatcher
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingDispatcher;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingDispatcher;
            //set dispatcher
            flightSpec.Dispatcher = m_Dispatcher;
            #endregion

            #region 6/Begin InsertTOW_PLACEHOLDERInATCRemarks
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingTakeOffWeightInATCRemarks;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingTakeOffWeightInATCRemarks;
            // The flag is only ever switched on here, never reset, and the configuration is read
            // again for each flight.
            if (ConfigurationUtilities.ConfigurationHelper.GetConfiguration(m_User).Features.ShouldIncludeTOWInAtcFplBool)
            {
                flightSpec.InsertTOW_PLACEHOLDERInATCRemarks = true;
            }
            #endregion

            #region 7/Begin Pax - Cargo
            // Copied from the settings for each flight. PrepareToUploadFlight reads
            // AllowCargoOffLoad and IsFlightReadyToUpload reads AllowPaxOffLoad.
            flightSpec.AllowPaxOffLoad = ScheduledFlightPlanningSettings.AllowPaxOffloadBool;
            flightSpec.AllowCargoOffLoad = ScheduledFlightPlanningSettings.AllowCargoOffloadBool;
            #endregion

            #region 8/Begin FlightDataCompletionEngine
            // No error code is set for this step, so an exception here is reported under
            // ErrorSettingTakeOffWeightInATCRemarks, the last code set before it.
            m_FlightDataCompleterEngine.SetUserSettingsData(flightSpec);
            m_FlightDataCompleterEngine.PreFillData(flightSpec);
            #endregion

            #region 9/Begin GetNextLegSpecification
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorBuildingNextLegSpecification;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorBuildingNextLegSpecification;
            // Builds the next-leg data for the flight; the check below acts only when that
            // produced at least one entry.
            NextLegFlightListHandler.BuildNextLegSpecification(m_User, flightSpec);

            // Both next-leg fuel figures at zero means the next leg's fuel need is unknown. A
            // NextLeg policy then falls back to minimum required fuel when the setting forbids
            // tankering; otherwise the policy type becomes NotDefined.
            if (flightSpec.NextLegSpecification != null && flightSpec.NextLegSpecification.NextLegData.Count > 0 && 
                flightSpec.FuelPolicy.NextLegFuelPolicy != NextLegFuelPolicySettings.NotUse &&
                flightSpec.NextLegSpecification.NextLegDestMinReqFuel == ASMass.Create<Pound>(0) &&
                flightSpec.NextLegSpecification.NextLegDestActFuel == ASMass.Create<Pound>(0) && flightSpec.FuelPolicy != null)
            {
                // Only a NextLeg policy type is changed; other policy types keep their settings
                // even when the next leg's fuel is unknown.
                if (flightSpec.FuelPolicy.PolicyType.Equals(FuelLoadPolicyType.NextLeg))
                {
                    if (ScheduledFlightPlanningSettings.NextLegUnknownNoTankeringBool)
                    {
                        // A fresh MinRequired policy with a zero value replaces the whole policy
                        // object, not just its type.
                        flightSpec.FuelPolicy = new EValueFuelPolicy(FuelLoadPolicyType.MinRequired, ASMass.Create<Pound>(0));
                    }
                    else
                    {
                        // The existing policy object is kept and only its type changes, so its
                        // other values remain.
                        flightSpec.FuelPolicy.PolicyType = FuelLoadPolicyType.NotDefined;
                    }
                }
            }
            #endregion

            #region 10/Begin FlightLevel
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingFlightLevelLimit;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingFlightLevelLimit;

            if (flightSpec.DepartureAirport != null && flightSpec.DestinationAirport != null)
            {
                // Each level is recalculated from the pair of airports its leg joins and the level
                // the schedule asked for, then stored with source ScheduledFlightsAuto.
                int finalGetFlightLevel = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DepartureAirport, flightSpec.DestinationAirport, flightSpec.Flightlevel);
                flightSpec.SetFlightLevel(finalGetFlightLevel, EFlightLevelSource.ScheduledFlightsAuto);
            }

            if (flightSpec.DestinationAirport != null && flightSpec.ALT1 != null)
            {
                // The first alternate leg runs from the destination to ALT1.
                int finalGetFlightLevelAlt1 = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DestinationAirport, flightSpec.ALT1, flightSpec.FlightlevelAlt1);
                flightSpec.SetFlightLevelAlt1(finalGetFlightLevelAlt1, EFlightLevelSource.ScheduledFlightsAuto);
            }

            if (flightSpec.DestinationAirport != null && flightSpec.ALT2 != null)
            {
                IAirport currentFlightLevelDestinationAlternate1Airport = flightSpec.DestinationAirport;
                // With NONJAR calculation, ALT2 is reached from ALT1 instead of from the
                // destination. The same rule is used when routing ALT2.
                if (flightSpec.UseNONJARCalculation && flightSpec.ALT1 != null)
                {
                    currentFlightLevelDestinationAlternate1Airport = flightSpec.ALT1;
                }
                int finalGetFlightLevelAlt2 = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, currentFlightLevelDestinationAlternate1Airport, flightSpec.ALT2, flightSpec.FlightlevelAlt2);
                flightSpec.SetFlightLevelAlt2(finalGetFlightLevelAlt2, EFlightLevelSource.ScheduledFlightsAuto);
            }
            #endregion

            #region 10b/Begin MELRestrictions
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingMELRestrictions;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingMELRestrictions;

            if (flightSpec.MelSpecification != null)
            {
                if (flightSpec.MelSpecification.PaxLimit != null)
                {
                    // When the booked pax exceed the MEL limit, pax are removed down to the limit.
                    // A NoPax load type is set straight to the limit; mixed types are reduced in
                    // the order PaxType1, PaxType2, PaxType3.
                    int totalNumberOfPaxAircraftState = flightSpec.AircraftState.Structure.PaxCompartmentList.TotalNumberOfPax();
                    int totalNumberOfPaxMelRestriction = flightSpec.MelSpecification.PaxLimit.Value.Value;

                    // Only a booked count strictly above the limit triggers a reduction; a count
                    // equal to the limit is left alone.
                    if (totalNumberOfPaxAircraftState > totalNumberOfPaxMelRestriction)
                    {
                        IEAircraftState aircraftState = flightSpec.AircraftState;
                        if (aircraftState != null && aircraftState.Structure != null && aircraftState.Structure.PaxCompartmentList != null)
                        {
                            // Does not support for custommix for extra pax
                            if (aircraftState.Structure.PaxCompartmentList.PaxCompartmentLoadType == PaxLoadType.NoPax)
                            {
                                // The compartment is set straight to the limit as commercial
                                // no-pax passengers, without the per-type order used below.
                                aircraftState.Structure.PaxCompartmentList.SetPax(totalNumberOfPaxMelRestriction, PaxTypes.CommercialNoPax, true);
                            }
                            else
                            {
                                // For example, 10 booked against a limit of 8 leaves 2 to remove.
                                // With 1 of type 1, that one goes and 1 is still to remove, which
                                // comes from type 2.
                                int NumberOfPaxToDecrease = totalNumberOfPaxAircraftState - totalNumberOfPaxMelRestriction;

                                // Each call returns the number still to remove; the next type is
                                // touched only while that number is above 0.
                                NumberOfPaxToDecrease = DecreasePax(aircraftState, PaxTypes.PaxType1, NumberOfPaxToDecrease);
                                if (NumberOfPaxToDecrease > 0)
                                {
                                    NumberOfPaxToDecrease = DecreasePax(aircraftState, PaxTypes.PaxType2, NumberOfPaxToDecrease);
                                    if (NumberOfPaxToDecrease > 0)
                                    {
                                        NumberOfPaxToDecrease = DecreasePax(aircraftState, PaxTypes.PaxType3, NumberOfPaxToDecrease);
                                    }
                                }
                            }

                            // Marked after any reduction, which makes the MEL refill below run
                            // even when no flight level adjustment happened.
                            flightSpec.MelSpecification.PaxLimitAdjusted = true;
                        }
                    }
                }

                // If Adjusment has happend then fetch restriction again.
                if ((flightSpec.MelSpecification.MaxFlightLevelAdjusted.HasValue && flightSpec.MelSpecification.MaxFlightLevelAdjusted.Value == true) ||
                    (flightSpec.MelSpecification.PaxLimitAdjusted.HasValue && flightSpec.MelSpecification.PaxLimitAdjusted.Value == true))
                {
                    // fill mel restrictions
                    m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.Mel, flightSpec);
                }
            }
            #endregion

            #region 11/Begin ALTATM
            // With no aircraft the whole step is skipped, and the last code set remains
            // ErrorSettingMELRestrictions.
            IEAircraft aircraft = flightSpec.Aircraft;
            if (aircraft != null)
            {
                errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingApproachFuel;
                errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingApproachFuel;
                // Set approach fuel
                flightSpec.DestinationApproachFuel = aircraft.DestApproachFuel;
                // Both approach fuel figures come straight from the aircraft record; nothing is
                // recalculated here.
                flightSpec.AlternateApproachFuel = aircraft.AlternateApproachFuel;

                errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingAlternateFuel;
                errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingAlternateFuel;
                // Set minimal alternate fuel
                flightSpec.MininimumAlternateFuel = aircraft.MinAlternateFuel;

                errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingFlightLevelOptimization;
                errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingFlightLevelOptimization;
                // The as-cast skips the profile setup for aircraft type objects of any other
                // class.
                EAircraftType aircraftType = aircraft.Type as EAircraftType;
                if (aircraftType != null)
                {
                    // EXTOPS profiles are excluded. The second and third remaining profiles become
                    // the alternatives, and FirstOrDefault leaves null when there are fewer.
                    var cruiseProfiles = aircraftType.CruiseProfileList.Where(p => !p.IsExtops).ToList();
                    // For example, with profiles A (EXTOPS), B, C and D, the list becomes B, C, D,
                    // so the alternative is C and the second alternative is D. B is not assigned
                    // here.
                    flightSpec.FlightLevelOptimizationSpecification.AlternativeProfile = cruiseProfiles.Skip(1).FirstOrDefault();
                    flightSpec.FlightLevelOptimizationSpecification.SecondAlternativeProfile = cruiseProfiles.Skip(2).FirstOrDefault();
                    flightSpec.FlightLevelOptimizationSpecification.LoweredWeight = ASMass.Create<Tonne>(1.0);
                }
            }
            #endregion

            #region 11.1/Begin GetAndFillData
            // Errors in the post-fill below are reported as an invalid ATC item 18.
            // ReportCalculationError adds the exception message to that text.
            errorResult.ErrorCode = FlightSpecificationErrorCode.InvalidATCItem18Field;
            errorResult.ErrorString = FlightSpecificationErrorTexts.InvalidATCItem18Field;
            // Spec-only PostFill; the same filler type runs again with the log in
            // PrepareToUploadFlight.
            m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.PostFill, flightSpec);
            #endregion

            #region 13/Begin BestRoute
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingRouteFlightLevel;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingRouteFlightLevel;

            // With no preset route, a temporary DCT route is calculated only to choose the
            // lowest-cost flight level. The route is cleared again so FindRouteForFlight searches
            // for a real route at that level.
            if (flightSpec.FlightRoute == null)
            {
                RaiseProgressEvent(flightSpec.MagicStringWithTime, "Get flightlevel on behave of lowest cost entry");
                // The temporary route is built with the specification's current flight rules.
                flightSpec.FlightRoute = flightSpec.DestinationFlightRouteController.CreateFlightRoute(flightSpec.FlightRules);

                // This is an optimisation calculation, not the dispatch calculation, and its
                // result is cast to EFlightLog.
                EFlightLog flightLog = (EFlightLog)PerformCalculation(flight, flightSpec, EFlightCalculationType.FlightOptimization, ref errorResult);
                if (errorResult.ErrorOccurred)
                    return null;

                // The lowest valid cost entry is taken across all available levels and any cruise
                // profile.
                OptFlightlevel optFlightLevel = flightLog.FlightLevelOptimizationData.MainData.GetValidLowestCostEntry(OptFLSelection.All_available, OptFLCruise.Any);

                flightSpec.SetFlightLevel(optFlightLevel.FlightLevel, EFlightLevelSource.ScheduledFlightsAuto);

                flightSpec.FlightRoute = null;
            }
            #endregion

            #region 14/Begin SelectedRoute
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingRoute;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingRoute;

            RaiseProgressEvent(flightSpec.MagicStringWithTime, "Finding route");
            // nonValidRoutes lists the destination routes that failed validation even when another
            // route was chosen. It is null when the search returned early on an error.
            nonValidRoutes = FindRouteForFlight(flightSpec, ref errorResult);
            if (errorResult.ErrorOccurred)
                return null;
            #endregion

            #region 15/Begin UploadPossible
            // With this code, the exception thrown below is reported silently.
            // IsFlightRouteDefined has already sent the matching route e-mail.
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorFiguringOutIfUploadIsPossible;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorFiguringOutIfUploadIsPossible;
            string reason = "";
            if (!IsFlightRouteDefined(flightSpec, nonValidRoutes, out reason))
            {
                // The reason is NOROUTE or NOTCHEAPESTVALIDROUTE, which IsFlightRouteDefined has
                // already e-mailed.
                throw new Exception(reason);
            }

            if (nonValidRoutes != null && nonValidRoutes.DestinationRouteValidationResults != null)
            {
                // When a route was still chosen, the rejected candidates are e-mailed with the
                // bare NOTCHEAPESTVALIDROUTE text as subject, with no flight and no "Skip flight"
                // prefix, because the flight continues.
                SendNoValidDestinationRouteEmail(NOTCHEAPESTVALIDROUTE, flightSpec, nonValidRoutes.DestinationRouteValidationResults);
            }
            #endregion

            #region 16/Begin PrecalculateFlight
            // Flight calculation
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorPreCalculateFlight;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorPrecalculateFlight;
            // The optimisation pass also supplies the AFTN addresses. They are used only when none
            // were given by the user.
            if (flightSpec.FlightRoute != null)
            {
                // Runs with the chosen destination route. Its log is used here only for the AFTN
                // addresses.
                EFlightLog flightLog = (EFlightLog)PerformCalculation(flight, flightSpec, EFlightCalculationType.FlightOptimization, ref errorResult);
                if (errorResult.ErrorOccurred)
                    return null;

                if (flightSpec.UserSpecifiedAFTNAdresses == null)
                {
                    // Addresses come from this optimisation log only when the specification has
                    // none. An empty collection counts as given here, while GetAFTNAddresses
                    // treats an empty one as missing at upload.
                    flightSpec.UserSpecifiedAFTNAdresses = flightLog.AFTNAddresses;
                }
            }
            #endregion

            #region 17/Begin GetAndFillDataAfterOptimization
            // No code of its own, so failures here are reported as ErrorPreCalculateFlight.
            m_FlightDataCompleterEngine.PostFillData(flightSpec);
            #endregion

            #region 18/Setting ERA fuel data
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingERAData;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingERAData;
            // A new handler is created for this fill; IsFlightReadyToUpload builds another one for
            // its ERA check.
            ERAHandler currentERAHandler = new ERAHandler(flightSpec, null);
            m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.EnrouteAlternate, flightSpec, null, currentERAHandler);
            #endregion

            #region 19/Begin SetStandardAlternateATCRoute
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingStandardAlternateATCRoutes;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingStandardAlternateATCRoutes;
            // Failures for individual alternates are caught inside the method and only logged, so
            // one bad alternate does not stop the flight.
            SetStandardAlternateATCRoute(flightSpec, ref errorResult);
            if (errorResult.ErrorOccurred)
                return null;
            #endregion

            #region 20/Begin LocalTime
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingLocalTimeForAirports;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingLocalTimeForAirports;
            // Does nothing unless the LocalTime feature is on.
            SetLocalTimeForAirports(flightSpec, ref errorResult);
            if (errorResult.ErrorOccurred)
                return null;
            #endregion

            #region 21/Begin UploadReason
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorSettingUploadReason;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorSettingUploadReason;
            // Copies the flight's last filed route key onto FlightRoute, so it must run after the
            // route search.
            SetUploadReason(flight, flightSpec, ref errorResult);
            if (errorResult.ErrorOccurred)
                return null;
            #endregion

            // Runs last, after every route has been chosen.
            flightSpec.UpdateFlightRules();

            // Returned with routes, levels and the upload reason set; the caller still runs the
            // terrain analysis and the main calculation on it.
            return flightSpec;
        }

        /// <summary>
        /// OnlyAutoUpload needs an auto-upload entry for the flight. NoManualUpload stops the
        /// flight when a no-upload entry exists.
        /// </summary>
        private bool ShouldContinuePrepareToCalculateFlight(EFlightSpecification flightSpec, out string uploadReason)
        {
            uploadReason = "";
            // Read once, so both checks below see the same value; any other filter type lets every
            // flight through.
            TypeOfUploadFilterSettings typeOfUploadFilterSettings = ScheduledFlightPlanningSettings.AutoUploadFilterType;
            if (typeOfUploadFilterSettings == TypeOfUploadFilterSettings.OnlyAutoUpload)
            {
                // An empty result from the auto-upload manager stops the flight with AUTOUPLOAD as
                // the reason.
                if (m_FlightAutoUploadManager.GetFlightAutoUploads(flightSpec).Any() == false)
                {
                    uploadReason = AUTOUPLOAD;
                    return false;
                }
            }
            if (typeOfUploadFilterSettings == TypeOfUploadFilterSettings.NoManualUpload)
            {
                // Any no-upload entry for the flight stops it with NOUPLOAD as the reason.
                if (m_FlightNoUploadManager.GetFlightNoUploads(flightSpec).Any())
                {
                    uploadReason = NOUPLOAD;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes up to decreasePax passengers of one type and returns how many are still to
        /// remove. For example, with 3 of the type and 5 to remove, the type goes to 0 and 2 is
        /// returned.
        /// </summary>
        private static int DecreasePax(IEAircraftState AircraftState, PaxTypes paxType, int decreasePax)
        {
            int numExtOfDecreasePaxType = AircraftState.Structure.PaxCompartmentList.TotalNumberOf(paxType);

            // Strictly greater: when the type has exactly as many as are to remove, for example 3
            // and 3, the else branch sets it to 0 and returns 0.
            if (numExtOfDecreasePaxType > decreasePax)
            {
                AircraftState.Structure.PaxCompartmentList.SetPax(numExtOfDecreasePaxType - decreasePax, paxType, false);
                decreasePax = 0;
            }
            else
            {
                AircraftState.Structure.PaxCompartmentList.SetPax(0, paxType, false);
                decreasePax = decreasePax - numExtOfDecreasePaxType;
            }
            return decreasePax;
        }
        

        /// <summary>
        /// ASFlightErrorCalculationException keeps its type so CalculateAndUploadFlights sends the
        /// "Calculation error" e-mail. All other exceptions become a plain Exception with a generic
        /// message. That message is reported under whatever error code the caller set before this
        /// call.
        /// </summary>
        private IFlightLog PerformCalculation(IEScheduledFlightAuto autoFlight, EFlightSpecification flightSpec, EFlightCalculationType flightCalculationType, ref FlightSpecificationErrorResult errorResult)
        {
            try
            {
                RaiseProgressEvent(flightSpec.MagicStringWithTime, "Calculating flight");
                // errorResult is passed on to CalculateFlight, which does not change it.
                return CalculateFlight(flightSpec, flightCalculationType, ref errorResult);
            }
            catch (ASFlightErrorCalculationException fe)
            {
                // Logged with a logger fetched again for this class, then rethrown with its type
                // and stack intact.
                ASLogManager.Instance.GetLogger(typeof(CAutoDispatchController)).CriticalError("PerformCalculation", fe);
                throw;
            }
            catch (ASDataAccessException da)
            {
                string message = "An error occured while trying to access data. Please check if user data has been succesfully located at correct data paths.";
                m_log.CriticalError(message, da);
                // Only the generic message is passed on; the data access exception itself is kept
                // only in the log.
                throw new Exception(message);
            }
            catch (Exception e)
            {
                string message = string.Format("An error occured during flight recalculation for PPS account: {0}, FLT id: {1} \n \r Recalculation will be aborted",
                    m_User.CurrentAccount.ICAO_ID, flightSpec.FLTNumber);

                m_log.CriticalError(message, e);
                // The account's ICAO_ID and the flight number go into the message, which becomes
                // the skip text in ReportCalculationError.
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Sends to TELREREX and then BraraFen for ReadyForCBAndTELREREX, or to BraraFen alone for
        /// ReadyForCB. A failure of either upload is e-mailed here and thrown as ASFlightException.
        /// Data access and other errors are logged and return null. On success the same log is
        /// returned.
        /// </summary>
        private IFlightLog UploadFlight(IEScheduledFlightAuto autoFlight, EFlightSpecification flightSpec, IFlightLog flightLog, string singleEngineOpsPdfPath, ReadyForUploadState uploadTo)
        {
            string errorMessage = null;

            try
            {
                // TELREREX filing comes first. A filing failure e-mails and throws, so BraraFen
                // gets no upload for a flight that could not be filed.
                if (uploadTo == ReadyForUploadState.ReadyForCBAndTELREREX)
                {
                    // The specification and the log's parent are set to AUTO before the filing is
                    // sent.
                    MarkFlightSpecAsAuto(flightSpec, flightLog);
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, AMEXSYFILING);
                    errorMessage = UploadFlightToTELREREX((EFlightLog)flightLog);
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        string skipMagicString = string.IsNullOrEmpty(autoFlight.MagicString) ? "???" : autoFlight.MagicString;
                        string skipDate = autoFlight.Std.ToString(DATETIMEFORMAT);
                        // Subject and body use NOTUPLOADTOAMEXSY, and the body appends the
                        // step-tagged error text from UploadFlightToTELREREX.
                        EmailManager.SendEmail(ASEmailTypes.TelrerexNotUploaded, string.Format("Skip flight - {0} - {1}", NOTUPLOADTOAMEXSY, skipMagicString),
                            string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}\n{3}", skipMagicString, skipDate, NOTUPLOADTOAMEXSY, errorMessage));
                        // Thrown with critical severity; the catch below passes it on unchanged to
                        // the flight loop.
                        throw new ASFlightException(errorMessage, SeverityLevel.Critical);
                    }
                }

                // Marked again here because the BraraFen-only path skips the block above.
                MarkFlightSpecAsAuto(flightSpec, flightLog);
                RaiseProgressEvent(flightSpec.MagicStringWithTime, CBFILING);
                // Null means success; any text means the upload failed at the step it names.
                errorMessage = UploadFlightToBraraFen(flightLog, flightSpec, singleEngineOpsPdfPath);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    string skipMagicString = string.IsNullOrEmpty(autoFlight.MagicString) ? "???" : autoFlight.MagicString;
                    string skipDate = autoFlight.Std.ToString(DATETIMEFORMAT);

                    // A failure caused by the flight no longer being AUTO on the BraraFen side
                    // is reported with a fixed text. The code match ignores case because the
                    // message is upper-cased first.
                    string errorReason = FLIGHTSTATUSNOTAUTO;
                    // For example, a message containing "ErrorCode: ChangedToMamualError" in any
                    // letter case gives the fixed FLIGHTSTATUSNOTAUTO reason; any other message
                    // becomes the reason itself.
                    if (errorMessage.ToUpper().Contains("ERRORCODE: CHANGEDTOMAMUALERROR") == false)
                    {
                        errorReason = errorMessage;
                    }

                    EmailManager.SendEmail(ASEmailTypes.CBNotUploaded, string.Format("Skip flight - {0} - {1}", NOTUPLOADTOCB, skipMagicString),
                        string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}\n{3}", skipMagicString, skipDate, NOTUPLOADTOCB, errorReason));
                    // The e-mail may carry the short fixed reason, but the thrown exception
                    // carries the full message, which the flight loop shows as progress.
                    throw new ASFlightException(errorMessage, SeverityLevel.Critical);
                }

                return flightLog;
            }
            catch (ASFlightException)
            {
                // Rethrown so the flight loop logs it; that handler sends no second e-mail for
                // this exception type.
                throw;
            }
            catch (ASDataAccessException da)
            {
                string message = "An error occured while trying to access data. Please check if user data has been succesfully located at correct data paths.";
                m_log.CriticalError(message, da);
                // A data access failure ends the flight with a log entry only, because the caller
                // ignores the null.
                return null;
            }
            catch (Exception e)
            {
                string message = string.Format("An error occured during flight recalculation for PPS account: {0}, FLT id: {1} \n \r Recalculation will be aborted",
                    m_User.CurrentAccount.ICAO_ID, flightSpec.FLTNumber);

                m_log.CriticalError(message, e);
                return null;
            }
        }

        /// <summary>
        /// Sets both the spec and the log's parent, since the log may belong to a separate
        /// specification object.
        /// </summary>
        private static void MarkFlightSpecAsAuto(EFlightSpecification flightSpec, IFlightLog flightLog)
        {
            flightSpec.AutoManual = "AUTO";

            // The log's parent is cast; a parent that is not an EFlightSpecification is left
            // unchanged.
            var Fli = flightLog.Parrent as EFlightSpecification;
            if (Fli != null)
            {
                Fli.AutoManual = "AUTO";
            }
        }

        /// <summary>
        /// Without a route and with DCT not allowed, the flight cannot go on. The e-mail names the
        /// invalid routes found, or reports that no route exists at all.
        /// </summary>
        private bool IsFlightRouteDefined(EFlightSpecification flightSpec, AutoDispatchNonValidRoutes nonValidRoutes, out string reason)
        {   
            reason = "";

            // A null route with DCT allowed passes, and so does any route when DCT is not allowed.
            if (ScheduledFlightPlanningSettings.AllowDCTRoutesBool == false && flightSpec.FlightRoute == null)
            {
                if (nonValidRoutes != null && nonValidRoutes.DestinationRouteValidationResults != null && nonValidRoutes.DestinationRouteValidationResults.Count() > 0)
                {

                    reason = NOTCHEAPESTVALIDROUTE;
                    // Unlike the call in PrepareToCalculateFlight, this subject has the "Skip
                    // flight" prefix and the magic string, because the flight stops here.
                    var title = string.Format("Skip flight - {0} - {1}", reason, flightSpec.MagicString);
                    SendNoValidDestinationRouteEmail(title, flightSpec, nonValidRoutes.DestinationRouteValidationResults);
                }
                else
                {
                    reason = NOROUTE;

                    // Uses MissingRouteAuto, the same e-mail type ReportCalculationError uses for
                    // a local flight without a route.
                    EmailManager.SendEmail(ASEmailTypes.MissingRouteAuto, string.Format("Skip flight - {0} - {1}", reason, flightSpec.MagicString),
                        String.Format("Flight <{0}> DOF/STD: {1} - {2}",
                        flightSpec.MagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), reason));
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists each rejected route with its flight level. A NAV result whose IsValid is unset
        /// counts as invalid.
        /// </summary>
        private void SendNoValidDestinationRouteEmail(string subject, EFlightSpecification flightSpec, List<RouteValidationResult> nonValidDestinationRouteResults)
        {
            if (nonValidDestinationRouteResults != null && nonValidDestinationRouteResults.Count() > 0)
            {
                // The allowed upload type is printed near the top of the e-mail, before the list
                // of rejected routes.
                TypeOfRouteUploadSettings routeUploadTypeType = ScheduledFlightPlanningSettings.AllowRouteUploadTypeType;

                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendFormat("Flight <{0}> \r\nDOF/STD: {1}\r\n", flightSpec.MagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT));
                strBuilder.AppendFormat("Allow upload with: {0}\r\n\r\n", routeUploadTypeType.ToString());
                strBuilder.AppendLine("*******************************************************");

                foreach (var nonValidDestinationRouteResult in nonValidDestinationRouteResults)
                {
                    // The ATC route is derived for every result, but only the NM section below
                    // prints it; the NAV section prints the route stored in its own result.
                    var route = nonValidDestinationRouteResult.Route as EFlightRoute;
                    var atcRoute = MNMFlightValidationManager.Instance().GetATCRoute(flightSpec, route, route.UseSpecifiedATCRoutingForFiling);

                    if(nonValidDestinationRouteResult.NAVValidationResult != null)
                    {
                        var isNavValid = nonValidDestinationRouteResult.NAVValidationResult.IsValid.HasValue ?
                            nonValidDestinationRouteResult.NAVValidationResult.IsValid.Value : false;

                        if(!isNavValid)
                        {
                            strBuilder.AppendFormat("FlightLevel: {0}\r\n", nonValidDestinationRouteResult.FlightLevel);
                            strBuilder.AppendFormat("ATC Route: <{0}> -> {1}!\r\n", nonValidDestinationRouteResult.NAVValidationResult.AtcRoute, NONAVVALIDROUTE);
                            strBuilder.AppendFormat("{0}\r\n\r\n", nonValidDestinationRouteResult.NAVValidationResult.ValidationError);
                        }
                    }

                    // NM failures are listed separately, so a route that fails both checks appears
                    // twice, once for each check.
                    if (nonValidDestinationRouteResult.NMValidationResult != null && nonValidDestinationRouteResult.NMValidationResult.IsNMValid == false)
                    {
                        strBuilder.AppendFormat("FlightLevel: {0}\r\n", nonValidDestinationRouteResult.FlightLevel);
                        strBuilder.AppendFormat("ATC Route: <{0}> -> {1}!\r\n", atcRoute, NONMVALIDROUTE);
                        strBuilder.AppendFormat("{0}\r\n\r\n", nonValidDestinationRouteResult.NMValidationResult.NMValidationError);
                    }
                }

                string emailMessage = strBuilder.ToString();
                // The header lines are always appended, so an e-mail goes out even when every
                // listed result passed both checks.
                if (!string.IsNullOrEmpty(emailMessage))
                {
                    EmailManager.SendEmail(ASEmailTypes.RouteCheckFailed, subject, emailMessage);
                }
            }
        }

        /// <summary>
        /// Blocking checks come first and each returns false after its own e-mail. Checks from the
        /// pax count on only send warnings, and reaching the end means the flight may be uploaded.
        /// </summary>
        private bool IsFlightReadyToUpload(IEScheduledFlightAuto flight, EFlightSpecification flightSpec, EFlightLog flightLog, out string notUploadReason)
        {
            // Every early return passes this false value; only the final statement returns true.
            bool uploadFlight = false;
            notUploadReason = "";
            string skipMagicString = string.IsNullOrEmpty(flight.MagicString) ? "???" : flight.MagicString;

            // Flight rule Y must contain a VFR part in the ATC route and rule Z an IFR part;
            // otherwise the flight is not uploaded.
            if (flightLog.Route.FlightRules.ShortName.Equals("Y") && !flightLog.Route.ATCRoute.Contains("VFR"))
            {
                // For example, the subject reads "Skip flight - Route not valid (Missing VFR) -
                // <flight>" and the reason reads "Route not valid (Missing VFR) - Upload not
                // possible".
                string notValidReason = string.Format("{0} ({1})", NOTVALIDROUTE, YROUTEMISSING);
                string flightRuleReason = string.Format("{0} - {1}", FLIGHTRULEY, YROUTEMISSING);
                string routeReason = string.Format("Route: <{0}>", flightLog.Route.ATCRoute);
                string notReadyForUploadReason = string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}\n{3}\n\n{4}",
                               skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), flightRuleReason, routeReason, UPLOADPOSSIBLE);
                EmailManager.SendEmail(ASEmailTypes.RouteCheckFailed, string.Format("Skip flight - {0} - {1}", notValidReason, skipMagicString), notReadyForUploadReason);
                notUploadReason = string.Format("{0} - {1}", notValidReason, UPLOADPOSSIBLE);

                return uploadFlight;
            }
            else if (flightLog.Route.FlightRules.ShortName.Equals("Z") && !flightLog.Route.ATCRoute.Contains("IFR"))
            {
                string notValidReason = string.Format("{0} ({1})", NOTVALIDROUTE, ZROUTEMISSING);
                string flightRuleReason = string.Format("{0} - {1}", FLIGHTRULEZ, ZROUTEMISSING);
                string routeReason = string.Format("Route: <{0}>", flightLog.Route.ATCRoute);
                string notReadyForUploadReason = string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}\n{3}\n\n{4}",
                               skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), flightRuleReason, routeReason, UPLOADPOSSIBLE);
                EmailManager.SendEmail(ASEmailTypes.RouteCheckFailed, string.Format("Skip flight - {0} - {1}", notValidReason, skipMagicString), notReadyForUploadReason);
                notUploadReason = string.Format("{0} - {1}", notValidReason, UPLOADPOSSIBLE);

                return uploadFlight;
            }
            #region Item 18
            else if (false == (flightSpec.ATCOtherInfoItem18 != null && flightSpec.ATCOtherInfoItem18.ToString().ToUpper().Contains("REG/")))
            {
                // A missing item 18, or one without "REG/" in any letter case, blocks the upload
                // even for flights that would go only to BraraFen.
                string missingReasonText = MISSINGREG;
                string forReasonText2 = UPLOADTOAMEXSYNOTPOSSIBLE;
                string skipItem18Reason = string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}\n{3}",
                               skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), missingReasonText, forReasonText2);
                EmailManager.SendEmail(ASEmailTypes.FlightError, string.Format("Skip flight - {0} - {1}", missingReasonText, skipMagicString),
                    skipItem18Reason);
                notUploadReason = string.Format("{0} - {1}", missingReasonText, forReasonText2);

                return uploadFlight;
            }
            #endregion

            else if(flightLog.GetCrewTypePilot() == null)
            {
                // A log without a pilot-in-command crew member stops the flight with a MissingCrew
                // e-mail.
                string noCrewOfPilotType = NOCREWOFTYPEPILOT;
                string skipMandatoryCrewReason = string.Format("Flight <{0}> DOF/STD: {1}\n\n{2}",
                               skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), noCrewOfPilotType);
                EmailManager.SendEmail(ASEmailTypes.MissingCrew, string.Format("Skip flight - {0} - {1}", noCrewOfPilotType, skipMagicString ), skipMandatoryCrewReason);
                notUploadReason = noCrewOfPilotType;
                return uploadFlight;
            }

            #region Check limi OAT
            // A LimitOAT of 0 turns the check off. The first waypoint at or below the limit stops
            // the flight. For example, with a limit of -40, a waypoint at -42 blocks the upload.
            // Temperatures that do not parse are ignored.
            if (flightLog.Aircraft.Type.LimitOAT != 0)
            {
                bool sendLimitOATEmail = false;

                // Both values are shorts, so the comparison is in whole degrees as written in the
                // waypoint data.
                short limitOAT = flightLog.Aircraft.Type.LimitOAT;
                short localIntValue = 0;

                foreach (IMainlogWaypoint wp in flightLog.Route.RouteWaypoints)
                {
                    try
                    {
                        if (short.TryParse(wp.Temperature, out localIntValue) && limitOAT >= localIntValue)
                        {
                            // The loop breaks at the first match, so localIntValue still holds
                            // that waypoint's temperature for the message below.
                            sendLimitOATEmail = true;
                            break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (sendLimitOATEmail)
                {
                    string limitOATExceeded = String.Format("The Outside Air Temperature <OAT> is equal to or below the limit <LimitOAT> - {0} / {1}",
                                localIntValue, limitOAT);
                    EmailManager.SendEmail(ASEmailTypes.LimitOATExceeded, string.Format("Skip flight - {0} - {1}", LIMITOATEXCEEDED, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1} - {2}",
                               skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), limitOATExceeded));
                    notUploadReason = limitOATExceeded;

                    return uploadFlight;
                }
            }
            #endregion

            #region Check windDataAvailability
            // ETA is departure plus trip time. If that lies after the end of the available wind
            // forecast, the flight is skipped unless AcceptNoWind turns the skip into a warning.
            DateTime windDataAvailability = SelnoTix.Legacy.ControlPanelShared.GetLatestGridWindDate();
            ASTime timeToDestination = flightLog.FlightDestinationTime;
            // For example, STD 10:00 with a trip time of 2:30 gives an ETA of 12:30, and wind data
            // ending at 12:00 triggers this check.
            DateTime estimatedTimeOfArrival = flightSpec.DepartureTime.Add(timeToDestination.TimeSpan);

            if (estimatedTimeOfArrival > windDataAvailability)
            {
                string noWindReason = NOWIND;
                string skipFlightReason = string.Format("Flight <{0}>\r\n   - DOF/STD: {1}\r\n   - Estimated time of arrival: {2}\r\n\r\n{3} --> {4}",
                               skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), estimatedTimeOfArrival.ToString(DATETIMEFORMAT), noWindReason, windDataAvailability.ToString(DATETIMEFORMAT));

                if (ScheduledFlightPlanningSettings.AcceptNoWindBool)
                {
                    // Warning subject only; the flight goes on to the remaining checks.
                    EmailManager.SendEmail(ASEmailTypes.WindDataMissing, string.Format("Warning - {0} - {1}", noWindReason, skipMagicString), skipFlightReason);
                }
                else
                {
                    EmailManager.SendEmail(ASEmailTypes.WindDataMissing,
                        string.Format("Skip flight - {0} - {1}", noWindReason, skipMagicString), skipFlightReason);
                    notUploadReason = noWindReason;

                    return uploadFlight;
                }
            }
            #endregion

            #region Check distance
            // The e-mail text states the rule being checked: a route shorter than the great circle
            // distance.
            if (false == flightLog.IsFlightLogDestinationRouteDistanceValid(flightSpec))
            {
                string notValidRouteDistanceReasom = NOTVALIDROUTEDISTANCE;

                EmailManager.SendEmail(ASEmailTypes.NoValidRouteDistance, string.Format("Skip flight - {0} - {1}", notValidRouteDistanceReasom, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1} - {2}",
                           skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), notValidRouteDistanceReasom));
                notUploadReason = notValidRouteDistanceReasom;

                return uploadFlight;
            }
            #endregion

            #region Check waypoint distance
            // Whether the flight is a reclearance flight is passed on as a flag to the waypoint
            // check.
            if (false == flightLog.IsFlightLogDestinationWaypointDistancesValid(flightSpec.IsReclearenceFlight))
            {
                string notValidWaypointDistancesReasom = NOTVALIDWAYPOINTSDISTANCE;

                EmailManager.SendEmail(ASEmailTypes.NoValidWaypointDistances, string.Format("Skip flight - {0} - {1}", notValidWaypointDistancesReasom, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1} - {2}",
                           skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), notValidWaypointDistancesReasom));
                notUploadReason = notValidWaypointDistancesReasom;

                return uploadFlight;
            }
            #endregion

            #region Check infeasible pax and cargo handling
            // Automatic pax offload is not possible with a mixed pax load. A mixed load that
            // exceeds any mass limit is therefore skipped instead of offloaded.
            if (flightSpec.AllowPaxOffLoad)
            {
                // All three must hold: a mixed pax load, at least one passenger, and at least one
                // mass limit exceeded by the specification or the log.
                if (flightSpec.AircraftState.Structure.PaxCompartmentList.PaxCompartmentLoadType.Equals(PaxLoadType.PaxMix) &&
                    flightSpec.AircraftState.Structure.PaxCompartmentList.TotalNumberOfPax() > 0 &&
                    FlightExceedingMassLimits(flightSpec, flightLog))
                {
                    string overloadedMessage = string.Format("Flight {0}", OVERLOADED);
                    string overloadedReasonDetails = string.Format("Flight <{0}> DOF/STD: {1}\n\r{2}",
                                skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), NOT_PAX_AUTO_OFFLOADING);
                    
                    EmailManager.SendEmail(ASEmailTypes.Overloaded, string.Format("Skip flight - {0} - {1}", overloadedMessage, skipMagicString), overloadedReasonDetails);
                    notUploadReason = overloadedMessage;

                    return uploadFlight;
                }
            }
            #endregion

            // Negative extra fuel means the plan is short of fuel. AllowUnderfuel turns the skip
            // into a warning.
            if (flightLog.TripPackage != null && flightLog.TripPackage.FuelPackage != null &&
                flightLog.TripPackage.FuelPackage.ExtraFuel.In<Pound>() < 0)
            {
                // The comparison is made in pounds, but the e-mail shows the extra fuel in the
                // aircraft's own unit.
                string routeCheckHeader = string.Format("Flight {0}", UNDERFUELED);
                var weightUnit = flightLog.Aircraft.Type.WeightUnit;
                double calculatedExtraFuel = flightLog.TripPackage.FuelPackage.ExtraFuel.In(weightUnit, -1);
                string routeCheckDescription = string.Format("Flight <{0}> DOF/STD: {1}\n\rExtra fuel: {2} {3}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), calculatedExtraFuel, weightUnit.Abrevation);
                // With underfuel allowed, the flight goes on to the overload and MEL checks.
                if (ScheduledFlightPlanningSettings.AllowUnderfuelBool)
                {
                    EmailManager.SendEmail(ASEmailTypes.RouteCheckWarning, string.Format("Warning - {0} - {1}", routeCheckHeader, skipMagicString), routeCheckDescription);
                }
                else
                {
                    EmailManager.SendEmail(ASEmailTypes.RouteCheckWarning,
                        string.Format("Skip flight - {0} - {1}", routeCheckHeader, skipMagicString), routeCheckDescription);
                    notUploadReason = routeCheckHeader;

                    return uploadFlight;
                }
            }

            #region Check Overload
            ASMass overloaded = null;
            // UT and UNDER are read as text from the main log. Only UNDER is parsed; UT is printed
            // in angle brackets in the e-mail.
            string UT = flightLog.MainLogContent.MainLog.UT;
            string underloaded = flightLog.MainLogContent.MainLog.UNDER;
            // UNDER is parsed as invariant-culture pounds, and a negative value means overload.
            // For example, -500 is reported as "Overloaded: 500" in the aircraft's unit. The check
            // is skipped when UT or UNDER is empty or UNDER does not parse.
            if (!string.IsNullOrEmpty(UT) && !string.IsNullOrEmpty(underloaded) && ParseToASMassValue(underloaded, out overloaded))
            {
                var weightUnit = flightLog.Aircraft.Type.WeightUnit;

                // The cast truncates toward zero, so an overload smaller than one unit, such as
                // -0.6, becomes 0 and does not block.
                int overloadedInt = (int)overloaded.In(weightUnit, 0);
                if (overloadedInt < 0)
                {
                    string overloadedMessage = string.Format("Flight {0}", OVERLOADED);
                    string overloadedSkipMessage = string.Format("Flight <{0}> DOF/STD: {1}\n\rOverloaded: {2} {3} <{4}>",
                                skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), -overloadedInt, weightUnit.Abrevation, UT);
                    EmailManager.SendEmail(ASEmailTypes.Overloaded, string.Format("Skip flight - {0} - {1}", overloadedMessage, skipMagicString), overloadedSkipMessage);
                    notUploadReason = overloadedMessage;

                    return uploadFlight;
                }
            }
            #endregion

            #region MELRestrictions
            // MEL limitations are always e-mailed. Only a flight-level restriction that leaves a
            // route invalid blocks the upload.
            if(flightSpec.MelSpecification != null && flightSpec.MelSpecification.MelLimitations != null && flightSpec.MelSpecification.MelLimitations.Any())
            {
                string MELRestrictionHeader = MELRESTRICTION;
                // For example, remarks "APU" with an empty limitation become "APU: None".
                List<string> melLimitations = flightSpec.MelSpecification.MelLimitations
                    .Select(x => string.Format("{0}: {1}", x.Remarks, string.IsNullOrEmpty(x.Limitation) ? "None" : x.Limitation)).ToList();

                string limitDescription = "";
                // Set only when a MEL flight-level restriction leaves at least one route invalid.
                bool isAirspaceRestrictionLimitation = false;
                if(melLimitations.Any())
                {
                    foreach (string melLimitation in melLimitations)
                    {
                        // Joins the limitations with two-space indents, the second and later ones
                        // each on a new line.
                        limitDescription = string.Format("{0}  {1}",
                            limitDescription,
                            limitDescription.Length > 0 ? string.Format("\n  {0}", melLimitation) : melLimitation);
                    }

                    if (flightSpec.MelSpecification.MaxFlightLevel != null)
                    {
                        // The MEL data is filled again before the per-route results below are
                        // read.
                        m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.Mel, flightSpec);

                        string addMelLimitDescription = "";
                        if (flightSpec.MelSpecification.MaxDestRouteFlightLevel != null &&
                            flightSpec.MelSpecification.MaxDestRouteFlightLevel.Valid == false)
                        {
                            addMelLimitDescription = "destination";
                        }
                        if (flightSpec.MelSpecification.MaxAlt1RouteFlightLevel != null &&
                            flightSpec.MelSpecification.MaxAlt1RouteFlightLevel.Valid == false)
                        {
                            // The list grows in the order destination, ALTN1, ALTN2, T/O ALTN,
                            // separated by commas.
                            addMelLimitDescription = string.IsNullOrEmpty(addMelLimitDescription) ? "ALTN1" : string.Format("{0}, ALTN1", addMelLimitDescription);
                        }
                        if (flightSpec.MelSpecification.MaxAlt2RouteFlightLevel != null &&
                            flightSpec.MelSpecification.MaxAlt2RouteFlightLevel.Valid == false)
                        {
                            addMelLimitDescription = string.IsNullOrEmpty(addMelLimitDescription) ? "ALTN2" : string.Format("{0}, ALTN2", addMelLimitDescription);
                        }
                        if (flightSpec.MelSpecification.MaxDAltRouteFlightLevel != null &&
                            flightSpec.MelSpecification.MaxDAltRouteFlightLevel.Valid == false)
                        {
                            addMelLimitDescription = string.IsNullOrEmpty(addMelLimitDescription) ? "T/O ALTN" : string.Format("{0}, T/O ALTN", addMelLimitDescription);
                        }
                        if(!string.IsNullOrEmpty(addMelLimitDescription))
                        {
                            // For a route restriction, the e-mail carries only the affected
                            // routes, for example "destination, ALTN1", in place of the list of
                            // limitations.
                            limitDescription = string.Format(MELROUTERESTRICTION, addMelLimitDescription);
                            isAirspaceRestrictionLimitation = true;
                        }
                    }
                }
                string MELRestrictionDescription = string.Format("Flight <{0}> DOF/STD: {1}\r\n{2}",
                    skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), limitDescription);

                // Only a route restriction blocks the flight, and only its subject gets the "Skip
                // flight" prefix.
                if (isAirspaceRestrictionLimitation)
                {
                    EmailManager.SendEmail(ASEmailTypes.MelRestrictions,
                        string.Format("Skip flight - {0} - {1}", MELRestrictionHeader, skipMagicString), MELRestrictionDescription);
                    notUploadReason = MELRestrictionHeader;
                    return uploadFlight;
                }
                else
                {
                    EmailManager.SendEmail(ASEmailTypes.MelRestrictions, string.Format("{0} - {1}", MELRestrictionHeader, skipMagicString), MELRestrictionDescription);
                }
            }
            #endregion

            #region Check pax
            // Zero pax is only a warning, not a reason to skip.
            if (flight.TotalPax == 0)
            {
                string reasonText = string.Format("Flight with {0}", NOPAX);
                // The body holds only the flight line. The count checked is the schedule's
                // TotalPax, not the calculated pax.
                EmailManager.SendEmail(ASEmailTypes.FlightWithNoPax, string.Format("{0} - {1}", reasonText, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}\r\n",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT)));
            }
            #endregion

            #region Warnings
            var WarningMessages = flightLog.WarningMessages;

            // The list was rebuilt in PrepareToUploadFlight, so only its two offload warning types
            // can appear here, and each one gets its own e-mail.
            foreach (var warning in WarningMessages)
            {
                EFlightLogWarning w = warning as EFlightLogWarning;

                if (w != null && w.Type == EFlightLogWarningTypes.LoadAutoOffloaded)
                {
                    EmailManager.SendEmail(ASEmailTypes.FlightWarnings, string.Format("Flight with {0} - {1}", w.Text, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}\r\n  {2}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), w.Details));

                }

                if (w != null && w.Type == EFlightLogWarningTypes.PaxAutoOffloaded)
                {
                    EmailManager.SendEmail(ASEmailTypes.FlightWarnings, string.Format("Flight with {0} - {1}", w.Text, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}\r\n  {2}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), w.Details));
                }
            }

            // All four must hold: ZFM selected as the load type, a selected ZFM above zero, a
            // booked load, and that booked load above the selected ZFM.
            if(flightSpec.SelectedLoadType.TypeId == (int)ELoadTypes.ZeroFuelMass &&
                flightSpec.SelectedZeroFuelMass > ASMass.Create<Pound>(0) &&
                flight.AircraftLoad != null &&
                flight.AircraftLoad.Value > flightSpec.SelectedZeroFuelMass)
            {
                string overloadedMessage = string.Format("Flight {0}", ZFM_AUTO_OFFLOADED);
                string unitAbbrevation = flightSpec.Aircraft.Type.WeightUnit.Abrevation;
                string bookedZFTValue = flight.AircraftLoad.Value.In(flightSpec.Aircraft.Type.WeightUnit, -1).ToString();
                string actualZFTValue = flightSpec.SelectedZeroFuelMass.In(flightSpec.Aircraft.Type.WeightUnit, -1).ToString();
                // The limit comes from the aircraft type through the aircraft state; the booked
                // and actual values come from the schedule and the specification.
                string limitZFTValue = flightSpec.AircraftState.Aircraft.Type.MaxZeroFuelMass.In(flightSpec.Aircraft.Type.WeightUnit, -1).ToString();

                // The format puts no space between the limit or actual value and the unit.
                EmailManager.SendEmail(ASEmailTypes.FlightWarnings, string.Format("{0} - {1}", overloadedMessage, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}\r\n  Booked: {2} {3}  Limit: {5}{3}  Actual: {4}{3}",
                        skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), bookedZFTValue, unitAbbrevation, actualZFTValue, limitZFTValue));
            }

            // Missing alternates and direct alternate routes only warn; none of these checks
            // returns false.
            if (flightSpec.ALT1 == null)
            {
                string reasonText = string.Format("Flight with {0}", NOALT1);
                EmailManager.SendEmail(ASEmailTypes.FlightWithoutAlternate1, string.Format("{0} - {1}", reasonText, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT)));
            }

            if (flightSpec.ALT1 != null && flightSpec.ALT1Route.IsDirectRoute)
            {
                string reasonText = string.Format("Flight with {0}", ALT1ROUTEDIRECT);
                EmailManager.SendEmail(ASEmailTypes.Alternate1RouteIsDirect, string.Format("{0} - {1}", reasonText, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT)));
            }

            if (flightSpec.ALT2 == null)
            {
                string reasonText = string.Format("Flight with {0}", NOALT2);
                EmailManager.SendEmail(ASEmailTypes.FlightWithoutAlternate2, string.Format("{0} - {1}", reasonText, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT)));
            }

            if (flightSpec.ALT2 != null && flightSpec.ALT2Route.IsDirectRoute)
            {
                string reasonText = string.Format("Flight with {0}", ALT2ROUTEDIRECT);
                EmailManager.SendEmail(ASEmailTypes.Alternate2RouteIsDirect, string.Format("{0} - {1}", reasonText, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT)));
            }

            // A new handler is built for this check instead of reusing the one from
            // PrepareToCalculateFlight.
            ERAHandler eraHandler = new ERAHandler(flightSpec, null);
            // A result above 0 means no en-route alternate met the criteria; the flight still
            // uploads.
            if (ASConfiguration.EApplication.UserInstance(m_User).EnRouteAlternateManager.IsEnRouteAlternateValid(flightSpec, eraHandler) > 0)
            {
                string reasonText = string.Format("Flight with {0}", NOERA);
                // The body shows both the user's ERA setting and the aircraft's own ERA flag.
                EmailManager.SendEmail(ASEmailTypes.NoEnRouteAlternate, string.Format("{0} - {1}", reasonText, skipMagicString), string.Format("Flight <{0}> DOF/STD: {1}\r\n\r\nSetting\r\n  UseEnrouteAlternate: {2}\r\n  Aircraft 4.2 code (ERA): {3}",
                            skipMagicString, flightSpec.DepartureTime.ToString(DATETIMEFORMAT), UserSettings.UseEnRouteAlternate, flightSpec.Aircraft.UseEnRouteAlternate));
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Returns DoNot with a reason when the log is not an EFlightLog, when a readiness check
        /// fails, or when nothing requires an upload.
        /// </summary>
        private ReadyForUploadState ShouldUploadAfterCalculation(IEScheduledFlightAuto flight, EFlightSpecification flightSpec, IFlightLog iFlightLog, out string notUploadReason)
        {
            ReadyForUploadState uploadReady = ReadyForUploadState.DoNot;
            notUploadReason = "";

            // A log of any other type skips all checks and returns DoNot with NOVALIDFLIGHTLOG.
            EFlightLog flightLog = iFlightLog as EFlightLog;

            if (flightLog != null)
            {
                #region Check if flight is ready to upload
                if (IsFlightReadyToUpload(flight, flightSpec, flightLog, out notUploadReason))
                {
                    // The filing type is read here for the log's aircraft; the check in
                    // PrepareToCalculateFlight used the specification's aircraft.
                    bool filingToTelrerexEnabled = !m_telrerexUploadController.GetTelrerexFilingType(m_User, flightLog.Aircraft).Equals("NONE");

                    #region Detect UploadRequest settings

                    // Get Upload Request
                    string uploadRequestReasons = string.Empty;
                    string uploadRequestTelrerexReasons = string.Empty;

                    uploadReady = ShouldUploadFlight(flight, flightLog, filingToTelrerexEnabled, out uploadRequestReasons, out uploadRequestTelrerexReasons);
                    if (uploadReady.Equals(ReadyForUploadState.DoNot))
                    {
                        // Joins NOTUPLOADTOCB with the decision's reason; "??" stands for a null
                        // reason.
                        notUploadReason = string.Format("{0} - {1}", NOTUPLOADTOCB, uploadRequestReasons ?? "??");
                    }
                    else
                    {
                        // A positive decision is only logged here; the progress message comes
                        // later from UploadFlight.
                        m_log.InfoFormat("Flight: {0} - {1} - {2}", flight.MagicString, CBFILING, uploadRequestReasons);
                    }

                    // The TELREREX reason is only informational when the result is
                    // BraraFen-only, and logged as a warning when filing still goes ahead.
                    if (!string.IsNullOrEmpty(uploadRequestTelrerexReasons))
                    {
                        if (uploadReady == ReadyForUploadState.ReadyForCB)
                        {
                            m_log.InfoFormat("Flight: {0} - {1}", flight.MagicString, uploadRequestTelrerexReasons);
                        }

                        if (uploadReady == ReadyForUploadState.ReadyForCBAndTELREREX)
                        {
                            m_log.WarningFormat("Flight: {0} - {1}", flight.MagicString, uploadRequestTelrerexReasons);
                        }
                    }
                    #endregion
                }
                #endregion
            }
            else
            {
                notUploadReason = NOVALIDFLIGHTLOG;
            }

            return uploadReady;
        }

        /// <summary>
        /// Filing is added only when TELREREX filing is enabled.
        /// </summary>
        private ReadyForUploadState GetReadyForUploadState(bool filingToTelrerexEnabled)
        {
            if (filingToTelrerexEnabled)
            {
                return ReadyForUploadState.ReadyForCBAndTELREREX;
            }

            return ReadyForUploadState.ReadyForCB;
        }

        /// <summary>
        /// Runs the change checks in a fixed order and returns at the first one that fires.
        /// uploadReason holds the BraraFen reason, and telrerexUploadReason explains why filing was
        /// skipped or left out; both start empty. Returns DoNot only when no check fired.
        /// </summary>
        private ReadyForUploadState ShouldUploadFlight(IEScheduledFlightAuto autoFlight, IFlightLog iFlightLog, bool iFilingToTelrerexEnabled, out string uploadReason, out string telrerexUploadReason)
        {
            uploadReason = string.Empty;
            telrerexUploadReason = string.Empty;

            EFlightLog flightLog = iFlightLog as EFlightLog;
            // The specification is taken from the log's parent; ShouldUploadAfterCalculation
            // passes only logs that passed its EFlightLog cast.
            EFlightSpecification flightSpec = flightLog.Parrent as EFlightSpecification;

            #region Detect UploadRequest settings
            // Get Upload Request
            DateTime nowDateTime = DateTime.UtcNow;
            // Read again from the settings on every call.
            TimeSpan ATCFilingHoursPriorSTDTimeSpan = ScheduledFlightPlanningSettings.ATCFilingHoursPriorSTDTimeSpan;
            DateTime earlyFilingDateTime = (flightSpec.DepartureTime - ATCFilingHoursPriorSTDTimeSpan);
            
            if (iFilingToTelrerexEnabled)
            {
                // A zero lead time turns off the too-early check. Otherwise, with STD 12:00 and 3
                // hours, filing is allowed from 09:00. A run at 08:30 uploads to BraraFen
                // only. DepartureTime is compared with UtcNow, so it must be UTC.
                bool needEETCheck = ATCFilingHoursPriorSTDTimeSpan.TotalMinutes != 0;
                if (nowDateTime < earlyFilingDateTime && needEETCheck)
                {
                    telrerexUploadReason = string.Format("{0} - {1} {2}", NOTUPLOADTOAMEXSY, EARLYTOATCFILE, earlyFilingDateTime.ToString(DATETIMEFORMAT));
                    // This returns before any change check, so such a flight is re-uploaded to
                    // BraraFen on every run until the filing window opens.
                    return ReadyForUploadState.ReadyForCB;
                }
            }
            else
            {
                // Disabled filing does not return; the checks below still run, and
                // GetReadyForUploadState then gives ReadyForCB.
                telrerexUploadReason = AMEXSYFILINGDISABLED;
            }

            // A flight marked NoFile always goes to BraraFen only. This returns before any
            // change detection, so such a flight is re-uploaded on every run that gets this far.
            if (flightLog.NotFileFlight == true)
            {
                telrerexUploadReason = NOTFILEFLIGHT;
                return ReadyForUploadState.ReadyForCB;
            }

            // Order matters below. Changes that affect the filed plan return
            // GetReadyForUploadState, which refiles when filing is enabled. Pax, load, cargo and
            // ZFM changes return ReadyForCB only, because they do not alter the ATC plan.
            if (!autoFlight.UploadedToCBBefore)
            {
                uploadReason = FIRSTCALCULATIONOFFLIGHT;
                // A first upload is also filed when filing is enabled.
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }

            // When FilingEETThreshold is 0, a flight due for recalculation is refiled as well as
            // re-uploaded. When it is above 0, recalculation alone only re-uploads to BraraFen
            // (see below), and the EET difference check decides refiling.
            if (autoFlight.ReadyForRecalculation && FilingEETThreshold == 0)
            {
                uploadReason = RECALCULATIONOFFLIGHT;
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }

            if (autoFlight.HasAircraftChanged())
            {
                uploadReason = AIRCRAFTCHANGED;
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }

            if (iFilingToTelrerexEnabled)
            {
                // An unset or "UNDEFINED" filing status means ATC has never received this flight.
                if (string.IsNullOrEmpty(autoFlight.FilingStatus) ||
                    (!string.IsNullOrEmpty(autoFlight.FilingStatus) && autoFlight.FilingStatus.Equals("UNDEFINED")))
                {
                    uploadReason = FLIGHTNOTFILED;
                    return GetReadyForUploadState(iFilingToTelrerexEnabled);
                }
            }

            if (iFilingToTelrerexEnabled)
            {
                // The filed level is stored as text, so the new level is compared in its string
                // form.
                if (autoFlight.FilingFlightLevel != flightLog.ATCFlightLevel.Level.ToString())
                {
                    uploadReason = FLIGHTLEVELCHANGED;
                    return GetReadyForUploadState(iFilingToTelrerexEnabled);
                }
            }

            // Route keys are compared as strings. With filing disabled, a changed route key falls
            // through to the later checks.
            if (iFilingToTelrerexEnabled && autoFlight.FilingRouteKey != flightLog.RouteKey)
            {
                uploadReason = ROUTECHANGED;
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }

            // Null and empty identifiers count as the same, so a flight with no ALT2 before and
            // none now is unchanged.
            bool isAlternate1Changed = IsAlternatesAirportChanged(autoFlight.FilingAlt1, flightSpec.ALT1?.Identifier);
            // Both identifiers are compared even with filing disabled, though the result is only
            // used when filing is enabled.
            bool isAlternate2Changed = IsAlternatesAirportChanged(autoFlight.FilingAlt2, flightSpec.ALT2?.Identifier); 

            if (iFilingToTelrerexEnabled && (isAlternate1Changed || isAlternate2Changed))
            {
                uploadReason = ALTERNATESCHANGED;
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }
            
            // Absolute difference in whole minutes between the EET last sent to BraraFen and
            // the new one. For example, 95 against 97 gives 2, which is above the default
            // threshold of 1 and triggers refiling.
            int totalEETDiff = Math.Abs(autoFlight.CbDestMin - (int)flightLog.TripPackage.TimePackage.DestinationTime.AsTimeSpan().TotalMinutes);
            // For example, with the default threshold of 1, a difference of exactly 1 minute does
            // not refile.
            if(iFilingToTelrerexEnabled && totalEETDiff > FilingEETThreshold)
            {
                uploadReason = string.Format("Total EET has changed more than allowed threshold ({0} minutes)", totalEETDiff);
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }

            // Crew changes are handled like plan changes and refile when filing is enabled, unlike
            // the pax and load checks after this one.
            if (autoFlight.HasCrewChanged())
            {
                uploadReason = CREWCHANGED;
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }

            // The threshold is handed to HasPaxChanged, which decides how it applies.
            if (autoFlight.HasPaxChanged(flightLog.PaxAuto, ScheduledFlightPlanningSettings.PaxDifferenceInt))
            {
                uploadReason = PAXCHANGED;
                return ReadyForUploadState.ReadyForCB;
            }

            if (autoFlight.HasAircraftLoadTypeChanged)
            {
                uploadReason = string.Format(LOADTYPECHANGED, autoFlight.CbAircraftLoad.Type.ToString(), autoFlight.AircraftLoad.Type.ToString());
                return ReadyForUploadState.ReadyForCB;
            }

            // Compared only when both the new load and the one last sent are cargo. A switch of
            // load type is caught by the check above.
            if(autoFlight.IsAircraftLoadOfType(ELoadTypes.Cargo) && autoFlight.IsCbAircraftLoadOfType(ELoadTypes.Cargo))
            {
                // The new cargo is the calculated payload, not the booked load; both sides are
                // truncated to whole units.
                int newCargo = (int)flightLog.CalculatedPayload.In(flightSpec.Aircraft.Type.WeightUnit, 0);
                int oldCargo = (int)autoFlight.CbAircraftLoad.Value.In(flightSpec.Aircraft.Type.WeightUnit, 0);
                
                // For example, with a threshold of 200, cargo of 3000 before and 3250 now differs
                // by 250 and triggers a BraraFen-only upload.
                if (Math.Abs(newCargo - oldCargo) > ScheduledFlightPlanningSettings.CargoDifferenceInt)
                {
                    string weightUnitAbrevation = flightSpec.Aircraft.Type.WeightUnit.Abrevation;
                    uploadReason = string.Format("Cargo has changed more than {2} (Current: {0} {3} - New: {1} {3})", oldCargo, newCargo, ScheduledFlightPlanningSettings.CargoDifferenceInt, weightUnitAbrevation);
                    return ReadyForUploadState.ReadyForCB;
                }
            }

            if (autoFlight.IsAircraftLoadOfType(ELoadTypes.ZeroFuelMass) && autoFlight.IsCbAircraftLoadOfType(ELoadTypes.ZeroFuelMass))
            {
                // Mirrors the cargo check but takes the new value from the specification's
                // selected ZFM. For example, with a threshold of 100, 20000 last sent and 20150
                // now differ by 150 and trigger a BraraFen-only upload.
                int newZfm = (int)flightSpec.SelectedZeroFuelMass.In(flightSpec.Aircraft.Type.WeightUnit, 0);
                int oldZfm = (int)autoFlight.CbAircraftLoad.Value.In(flightSpec.Aircraft.Type.WeightUnit, 0);

                if (Math.Abs(newZfm - oldZfm) > ScheduledFlightPlanningSettings.ZeroFuelMassDifferenceInt)
                {
                    string weightUnitAbrevation = flightSpec.Aircraft.Type.WeightUnit.Abrevation;
                    uploadReason = string.Format("Zero Fuel Mass has changed more than {2} (Current: {0} {3} - New: {1} {3})", oldZfm, newZfm, ScheduledFlightPlanningSettings.ZeroFuelMassDifferenceInt, weightUnitAbrevation);
                    return ReadyForUploadState.ReadyForCB;
                }
            }

            // Counterpart of the threshold 0 case above: with a positive threshold, recalculation
            // on its own never refiles with ATC.
            if (autoFlight.ReadyForRecalculation && FilingEETThreshold > 0)
            {
                uploadReason = RECALCULATIONOFFLIGHT;
                return ReadyForUploadState.ReadyForCB;
            }

            // ReadyForCalculation is checked last, so any more specific reason above wins.
            if (autoFlight.ReadyForCalculation)
            {
                uploadReason = CALCULATIONOFFLIGHT;
                return GetReadyForUploadState(iFilingToTelrerexEnabled);
            }
            #endregion

            // Nothing relevant changed, so the flight is neither uploaded nor filed.
            uploadReason = string.Format("{0} - {1}", NOTUPLOADTOAMEXSY, NOFLIGHTCHANGED);
            return ReadyForUploadState.DoNot;
        }

        /// <summary>
        /// Treats null and empty as "no airport". Changed when exactly one side is set, or both are
        /// set and differ by ordinal comparison.
        /// </summary>
        private bool IsAlternatesAirportChanged(string prevAirportIdentifier, string nextAirportIdentifier)
        {
            // Scenario: PrevAlt1 ='' NextAlt1=XXXX >> Changed
            // Scenario: PrevAlt1 ='XXXX' NextAlt1='' >> Changed
            // Scenario: PrevAlt1 ='XXXX' NextAlt1='XXXX' AND PrevAlt1 <> NextAlt1 >> Changed
            if ((string.IsNullOrEmpty(prevAirportIdentifier) && !string.IsNullOrEmpty(nextAirportIdentifier)) ||
                (!string.IsNullOrEmpty(prevAirportIdentifier) && string.IsNullOrEmpty(nextAirportIdentifier)) ||
                (!string.IsNullOrEmpty(prevAirportIdentifier) && !string.IsNullOrEmpty(nextAirportIdentifier) && !prevAirportIdentifier.Equals(nextAirportIdentifier))
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the upload reason code and the footer placeholder on the specification.
        /// errorResult is not touched, so a failure here surfaces as an exception under
        /// ErrorSettingUploadReason.
        /// </summary>
        private void SetUploadReason(IEScheduledFlightAuto iflight, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
        {
            #region Detect UploadRequest settings
            // The reason starts with the numeric value of PPSCalcUploadType.AutoDispatch. Single-letter
            // flags for each detected change are appended to it, for example "<AUTO value>TAP" for
            // a time-out, aircraft change and pax change.
            Type T = typeof(PPSCalcUploadType);
            // Parsing the member's own name returns that member, so ind is just its integer value.
            int ind = (int)Enum.Parse(T, PPSCalcUploadType.AutoDispatch.ToString());
            string reason = ind.ToString();
            EScheduledFlightAuto eFlight = iflight as EScheduledFlightAuto;
            DateTime nowDateTime = DateTime.UtcNow;
            // "T" is added when the last BraraFen upload is more than an hour old.
            DateTime lastServerSyncDateTime = nowDateTime.AddHours(-1);

            if (eFlight.UploadedToCBBefore)
            {
                // For example, at 12:00 UTC an upload at 10:30 is before the 11:00 cut-off, so "T"
                // is added; an upload at 11:15 adds nothing.
                nowDateTime = lastServerSyncDateTime;
                if (nowDateTime > eFlight.CbUploadTime)
                {
                    reason = string.Format("{0}T", reason);
                }
            }

            if (eFlight.HasAircraftChanged())
            {
                reason = string.Format("{0}A", reason);
            }

            // Each pair from here compares a current value with its Cb counterpart and appends one
            // flag when they differ.
            if (eFlight.Cmd != eFlight.CbCmd)
            {
                reason = string.Format("{0}C", reason);
            }

            if (eFlight.Cop != eFlight.CbCop)
            {
                reason = string.Format("{0}F", reason);
            }

            if (eFlight.Acm != eFlight.CbAcm)
            {
                reason = string.Format("{0}A1", reason);
            }

            if (eFlight.Acm != eFlight.CbAcm2)
            {
                reason = string.Format("{0}A2", reason);
            }

            if (eFlight.Ca1 != eFlight.CbCa1)
            {
                reason = string.Format("{0}C1", reason);
            }

            // For example, 120 pax now against 118 last sent appends "P".
            if (eFlight.TotalPax != eFlight.TotalCbPax)
            {
                reason = string.Format("{0}P", reason);
            }

            if (!string.IsNullOrEmpty(eFlight.FilingRouteKey))
            {
                // The last filed route key is stored on the chosen destination route.
                flightSpec.FlightRoute.OldTelrerexRouteKey = eFlight.FilingRouteKey;
            }

            // The footer holds a placeholder that is later filled with UploadReason.
            flightSpec.FooterTextPart = "%PPS_UREASON%";
            flightSpec.UploadReason = reason;
            #endregion
        }
        #endregion

        #region SidStar route
        /// <summary>
        /// Chooses and stores the routes for destination, ALT1, ALT2 and the take-off alternate.
        /// Destination routes that failed validation are returned so they can be reported.
        /// </summary>
        private AutoDispatchNonValidRoutes FindRouteForFlight(EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
        {
            var autoDispatchNonValidRoutes = new AutoDispatchNonValidRoutes();

            // Set before any work, so an exception before the first route search is reported under
            // this code.
            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorFindingNonValidRoutes;
            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorFindingNonValidRoutes;

            // Request and create route manager if not existing
            if (RouteManager != null && RouteManager.GetCompanyRouteRepository(m_User) != null)
            {
                // Preferred runways are chosen only when the runway-to-runway module is licensed.
                if (UserLicense != null && UserLicense.LicensedModules != null && UserLicense.LicensedModules.RunwayToRunway)
                {
                    // Runs before the SID/STAR availability lookups and before the runway
                    // identifiers are read below.
                    RunwaySelectionManager.GetPreferredRunways(flightSpec, true);
                }

                // Each call below adds availability data for one airport to the specification:
                // SIDs only for departure, both for destination and ALT1, and STARs only for DALT
                // and ALT2.
                SidStarAvailabilityHelper sidStarAvailabilityHelper = new SidStarAvailabilityHelper();
                if (flightSpec.DepartureAirport != null)
                {
                    // Get SID availability for departure airport
                    sidStarAvailabilityHelper.AddSidAvailabilitiesForAirport(m_User, flightSpec.DepartureAirport, flightSpec);
                }
                if (flightSpec.DestinationAirport != null)
                {
                    // Get SID and STAR availability for destination airport
                    sidStarAvailabilityHelper.AddSidStarAvailabilitiesForAirport(m_User, flightSpec.DestinationAirport, flightSpec);
                }
                if (flightSpec.DALT != null)
                {
                    // Get STAR availability for departure alternate airport
                    sidStarAvailabilityHelper.AddStarAvailabilitiesForAirport(m_User, flightSpec.DALT, flightSpec);
                }
                if (flightSpec.ALT1 != null)
                {
                    // Get SID and STAR availability for alternate1 airport
                    sidStarAvailabilityHelper.AddSidStarAvailabilitiesForAirport(m_User, flightSpec.ALT1, flightSpec);
                }
                if (flightSpec.ALT2 != null)
                {
                    // Get STAR availability for alternate2 airport
                    sidStarAvailabilityHelper.AddStarAvailabilitiesForAirport(m_User, flightSpec.ALT2, flightSpec);
                }

                // The alternates below may switch off flight-level optimisation. The finally block
                // restores the original value even when a step fails.
                bool OPTFLOrigValue = flightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization;
                
                // The destination search uses the user's OPTFL setting; the alternate searches
                // below may switch it off.
                flightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization = UserSettings.IsOPTFL;

                try
                {
                    // Cleared before the search and copied back from the chosen destination route
                    // at the end.
                    flightSpec.UseSpecifiedATCRoutingForFiling = false;

                    if (flightSpec.FlightRoute == null)
                    {
                        TypeOfUseRouteFromSettings routeFromType = ScheduledFlightPlanningSettings.UseRouteFromTypeType;
                        // Only the destination search filters candidates by the route upload
                        // setting; the alternate searches pass AllRouteAllowUpload.
                        TypeOfRouteUploadSettings routeUploadType = ScheduledFlightPlanningSettings.AllowRouteUploadTypeType;

                        // An unset runway becomes an empty identifier in the SID/STAR
                        // specification.
                        string departureRunway = (flightSpec.DepartureRunway == null) ? string.Empty : flightSpec.DepartureRunway.Identifier;
                        string destinationRunway = (flightSpec.DestinationRunway == null) ? string.Empty : flightSpec.DestinationRunway.Identifier;
                        IESIDSTARCalculationSpecification sidStarCalculationSpecification = flightSpec.GetSidStarCalculationSpecification(departureRunway, destinationRunway);

                        // An empty RouteToDestination defaults to "Y".
                        string routeToDestination = string.IsNullOrEmpty(flightSpec.RouteToDestination) ? "Y" : flightSpec.RouteToDestination;

                        errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorFindingCheapestRouteToDestination;
                        errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorFindingCheapestRouteToDestination;

                        CheapestRouteResult cheapestRouteResult = GetCheapestRoute(SpecificRouteType.DestinationAirport, routeFromType, false, flightSpec,
                                                                        routeToDestination, flightSpec.DepartureAirport, flightSpec.DestinationAirport,
                                                                        sidStarCalculationSpecification, ref errorResult, routeUploadType);
                        if (errorResult.ErrorOccurred)
                            return null;

                        // A local flight with no route found stops here with its own message
                        // instead of falling back to DCT.
                        if (flightSpec.IsLocalFlight)
                        {
                            if (cheapestRouteResult.CheapestRoute == null)
                            {
                                errorResult.ErrorCode = FlightSpecificationErrorCode.LocalFlightMissingRouteToDestination;
                                errorResult.ErrorString = flightSpec.ValidateLocalFlightMissingRoute();
                                errorResult.ErrorOccurred = true;

                                return null;
                            }
                        }

                        // Stored even when a route was found, so the rejected candidates can still
                        // be e-mailed later.
                        autoDispatchNonValidRoutes.DestinationRouteValidationResults = cheapestRouteResult.NonValidRouteValidationResults;

                        if (cheapestRouteResult.CheapestRoute != null)
                        {
                            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorCalculatingFlightLevelForCheapestRouteToDestination;
                            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorCalculatingFlightLevelForCheapestRouteToDestination;
                            // Update route and flight level
                            flightSpec.FlightRoute = cheapestRouteResult.CheapestRoute;
                            // The level is recalculated for departure and destination from the
                            // route's level and replaces the specification's level.
                            int calculatedFlightLevel = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DepartureAirport, flightSpec.DestinationAirport, flightSpec.FlightRoute.FlightLevel);
                            flightSpec.SetFlightLevel(calculatedFlightLevel, EFlightLevelSource.ScheduledFlightsAuto);

                            // UTC time of the last optimised route choice.
                            flightSpec.LastOptimizedRouteTime = DateTime.UtcNow;
                        }
                    }
                    else
                    {
                        // Validate before Upload
                        if (!ScheduledFlightPlanningSettings.AllowRouteUploadType.Equals(RouteUploadTypeSettings.AllRouteAllowUpload))
                        {
                            // Inside this branch the last argument evaluates to false, because the
                            // branch is entered only when the setting is not AllRouteAllowUpload.
                            RouteValidationResult validationResult = flightSpec.FlightRoute.ValidateRoute(flightSpec.FlightRoute.UseSpecifiedATCRoutingForFiling, flightSpec,
                                                                            flightSpec.DepartureAirport, flightSpec.DestinationAirport, ScheduledFlightPlanningSettings.AllowRouteUploadType.Equals(RouteUploadTypeSettings.AllRouteAllowUpload));
                            if (validationResult.IsValid == false)
                            {
                                List<RouteValidationResult> nonValidDestinationRouteResults = new List<RouteValidationResult>();
                                nonValidDestinationRouteResults.Add(validationResult);

                                autoDispatchNonValidRoutes.DestinationRouteValidationResults = nonValidDestinationRouteResults;

                                // A rejected preset route is dropped, so the DCT fallback below or
                                // IsFlightRouteDefined decides what happens next.
                                flightSpec.FlightRoute = null;
                            }
                        }
                    }

                    // A DCT route is created only when the settings allow it. Otherwise a null
                    // route leads to a skip in IsFlightRouteDefined.
                    if (flightSpec.FlightRoute == null && ScheduledFlightPlanningSettings.AllowDCTRoutesBool)
                    {
                        // The DCT route uses the current flight rules, like the temporary route
                        // built for the flight level search.
                        flightSpec.FlightRoute = flightSpec.DestinationFlightRouteController.CreateFlightRoute(flightSpec.FlightRules);
                    }

                    errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorUpdatingRunwaysForCheapestRouteToDestination;
                    errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorUpdatingRunwaysForCheapestRouteToDestination;

                    if (flightSpec.FlightRoute != null)
                    {
                        flightSpec.FlightRoute.SpecificRuteType = SpecificRouteType.DestinationAirport;
                        // Runways are updated from the chosen route before the alternates, which
                        // read the destination runway next.
                        flightSpec.UpdateRunwaysFromFlightRoute(flightSpec.FlightRoute);
                        ShowRoute(SpecificRouteType.DestinationAirport, flightSpec, flightSpec.FlightRoute, ref errorResult);
                        if (errorResult.ErrorOccurred)
                            return null;
                    }

                    if (flightSpec.ALT1 != null)
                    {
                        TypeOfUseRouteFromSettings routeFromType = ScheduledFlightPlanningSettings.UseAlternateRouteFromTypeType;
                        // The ALT1 leg starts at the destination, so the destination runway serves
                        // as its departure runway.
                        string departureRunway = (flightSpec.DestinationRunway == null) ? string.Empty : flightSpec.DestinationRunway.Identifier;
                        string destinationRunway = (flightSpec.ALT1Runway == null) ? string.Empty : flightSpec.ALT1Runway.Identifier;

                        // Once switched off here, optimisation stays off for ALT2 and DALT as
                        // well, until the finally block restores it.
                        if (!ScheduledFlightPlanningSettings.EnableOptimumFLAlternatesBool)
                        {
                            flightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization = false;
                        }

                        IESIDSTARCalculationSpecification sidStarCalculationSpecification = flightSpec.GetSidStarCalculationSpecification(departureRunway, destinationRunway);

                        errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorFindingCheapestRouteToAlternate1;
                        errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorFindingCheapestRouteToAlternate1;

                        // The alternate searches accept any route, whatever the upload validation
                        // setting.
                        CheapestRouteResult cheapestRouteResult = GetCheapestRoute(SpecificRouteType.Alternate1, routeFromType, false, flightSpec, flightSpec.RouteToALT1, flightSpec.DestinationAirport,
                            flightSpec.ALT1, sidStarCalculationSpecification, ref errorResult, TypeOfRouteUploadSettings.AllRouteAllowUpload);
                        if (errorResult.ErrorOccurred)
                            return null;

                        autoDispatchNonValidRoutes.Alternate1RouteValidationResults = cheapestRouteResult.NonValidRouteValidationResults;

                        if (cheapestRouteResult.CheapestRoute != null)
                        {
                            flightSpec.ALT1Route = cheapestRouteResult.CheapestRoute;

                            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorCalculatingFlightLevelForCheapestRouteToAlternate1;
                            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorCalculatingFlightLevelForCheapestRouteToAlternate1;
                            // Update route and flight level
                            var FlightLevel = MFlightLevelCalculator.GetLegalFlightLevelInAccordanceWithEvenOdd(MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DestinationAirport, flightSpec.ALT1, flightSpec.ALT1Route.FlightLevel), flightSpec.Aircraft, flightSpec.DestinationAirport, flightSpec.ALT1, true);

                            flightSpec.SetFlightLevelAlt1(FlightLevel, EFlightLevelSource.ScheduledFlightsAuto);
                        }

                        // When no route was found, a direct route is created for the alternate so
                        // its calculation still has a route.
                        if (flightSpec.ALT1Route == null)
                        {
                            // The direct route uses the flight rules determined for the ALT1 leg.
                            flightSpec.ALT1Route = flightSpec.ALT1FlightRouteController.CreateFlightRoute(EFlightRule.GetFlightRules(SpecificRouteType.Alternate1, flightSpec));
                        }

                        // A route level above 0 wins; otherwise the level just set is kept. The
                        // source is then recorded as BestFlightRoute.
                        int HelpAlt1FlightLevel = UpdateFlightlevelFromFlightRoute(flightSpec.ShouldFlightlevelAlt1ChangeDueToRouteChange, flightSpec.FlightlevelAlt1, flightSpec.ALT1Route);
                        flightSpec.SetFlightLevelAlt1(HelpAlt1FlightLevel, EFlightLevelSource.BestFlightRoute);

                        if (flightSpec.ALT1Route != null)
                        {
                            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorUpdatingRunwaysForCheapestRouteToAlternate1;
                            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorUpdatingRunwaysForCheapestRouteToAlternate1;
                            flightSpec.ALT1Route.SpecificRuteType = SpecificRouteType.Alternate1;
                            flightSpec.UpdateRunwaysFromFlightRoute(flightSpec.ALT1Route);

                            ShowRoute(SpecificRouteType.Alternate1, flightSpec, flightSpec.ALT1Route, ref errorResult);
                            if (errorResult.ErrorOccurred)
                                return null;
                        }
                    }

                    if (flightSpec.ALT2 != null)
                    {
                        TypeOfUseRouteFromSettings routeFromType = ScheduledFlightPlanningSettings.UseAlternateRouteFromTypeType;
                        // Defaults to the destination; NONJAR calculation moves it to ALT1
                        // together with ALT1's runway.
                        IAirport departureAirport = flightSpec.DestinationAirport;

                        string departureRunway = (flightSpec.DestinationRunway == null) ? string.Empty : flightSpec.DestinationRunway.Identifier;
                        string destinationRunway = (flightSpec.ALT2Runway == null) ? string.Empty : flightSpec.ALT2Runway.Identifier;

                        if (flightSpec.UseNONJARCalculation && flightSpec.ALT1 != null)
                        {
                            departureAirport = flightSpec.ALT1;
                            departureRunway = (flightSpec.ALT1Runway == null) ? string.Empty : flightSpec.ALT1Runway.Identifier;
                        }

                        if (!ScheduledFlightPlanningSettings.EnableOptimumFLAlternatesBool)
                        {
                            flightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization = false;
                        }

                        IESIDSTARCalculationSpecification sidStarCalculationSpecification = flightSpec.GetSidStarCalculationSpecification(departureRunway, destinationRunway);

                        errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorFindingCheapestRouteToAlternate2;
                        errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorFindingCheapestRouteToAlternate2;

                        CheapestRouteResult cheapestRouteResult = GetCheapestRoute(SpecificRouteType.Alternate2, routeFromType, false, flightSpec, flightSpec.RouteToALT2,
                            departureAirport, flightSpec.ALT2, sidStarCalculationSpecification, ref errorResult, TypeOfRouteUploadSettings.AllRouteAllowUpload);
                        if (errorResult.ErrorOccurred)
                            return null;

                        autoDispatchNonValidRoutes.Alternate2RouteValidationResults = cheapestRouteResult.NonValidRouteValidationResults;

                        if (cheapestRouteResult.CheapestRoute != null)
                        {
                            flightSpec.ALT2Route = cheapestRouteResult.CheapestRoute;

                            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorCalculatingFlightLevelForCheapestRouteToAlternate2;
                            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorCalculatingFlightLevelForCheapestRouteToAlternate2;
                            // Update route and flight level
                            var FlightLevel = MFlightLevelCalculator.GetLegalFlightLevelInAccordanceWithEvenOdd(MFlightLevelCalculator.CalculateFlightLevel(flightSpec, departureAirport, flightSpec.ALT2, flightSpec.ALT2Route.FlightLevel), flightSpec.Aircraft, departureAirport, flightSpec.ALT2, true);
                            flightSpec.SetFlightLevelAlt2(FlightLevel, EFlightLevelSource.ScheduledFlightsAuto);
                        }

                        if (flightSpec.ALT2Route == null)
                        {
                            flightSpec.ALT2Route = flightSpec.ALT2FlightRouteController.CreateFlightRoute(EFlightRule.GetFlightRules(SpecificRouteType.Alternate2, flightSpec));
                        }
                        int HelpAlt2FlightLevel = UpdateFlightlevelFromFlightRoute(flightSpec.ShouldFlightlevelAlt2ChangeDueToRouteChange, flightSpec.FlightlevelAlt2, flightSpec.ALT2Route);
                        flightSpec.SetFlightLevelAlt2(HelpAlt2FlightLevel, EFlightLevelSource.BestFlightRoute);

                        if (flightSpec.ALT2Route != null)
                        {
                            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorUpdatingRunwaysForCheapestRouteToAlternate2;
                            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorUpdatingRunwaysForCheapestRouteToAlternate2;
                            flightSpec.ALT2Route.SpecificRuteType = SpecificRouteType.Alternate2;
                            flightSpec.UpdateRunwaysFromFlightRoute(flightSpec.ALT2Route);

                            ShowRoute(SpecificRouteType.Alternate2, flightSpec, flightSpec.ALT2Route, ref errorResult);
                            if (errorResult.ErrorOccurred)
                                return null;
                        }
                    }

                    if (flightSpec.DALT != null)
                    {
                        string departureRunway = (flightSpec.DepartureRunway == null) ? string.Empty : flightSpec.DepartureRunway.Identifier;
                        string destinationRunway = (flightSpec.DALTRunway == null) ? string.Empty : flightSpec.DALTRunway.Identifier;


                        if (!ScheduledFlightPlanningSettings.EnableOptimumFLAlternatesBool)
                        {
                            flightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization = false;
                        }

                        IESIDSTARCalculationSpecification sidStarCalculationSpecification = flightSpec.GetSidStarCalculationSpecification(departureRunway, destinationRunway);

                        errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorFindingCheapestRouteToTakeOffAlternate;
                        errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorFindingCheapestRouteToTakeOffAlternate;

                        // Take-off alternate routes come only from filed routes, with "Y" as
                        // route-to, whatever the route source setting.
                        CheapestRouteResult cheapestRouteResult = GetCheapestRoute(SpecificRouteType.TakeOffAlternate, TypeOfUseRouteFromSettings.NoDynamicOnlyFiled, false, flightSpec, "Y", flightSpec.DepartureAirport,
                            flightSpec.DALT, sidStarCalculationSpecification, ref errorResult, TypeOfRouteUploadSettings.AllRouteAllowUpload);

                        if (cheapestRouteResult.CheapestRoute != null)
                        {
                            // Update route and flight level
                            flightSpec.DALTRoute = cheapestRouteResult.CheapestRoute;

                            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorCalculatingFlightLevelForCheapestRouteToTakeOffAlternate;
                            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorCalculatingFlightLevelForCheapestRouteToTakeOffAlternate;
                            // The level comes from the stored take-off alternate level, not from
                            // the route's own level as for ALT1 and ALT2.
                            var FlightLevel = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DepartureAirport, flightSpec.DALT, flightSpec.FlightlevelDAlt);
                            flightSpec.SetFlightLevelDAlt(FlightLevel, EFlightLevelSource.ScheduledFlightsAuto);
                        }

                        if (flightSpec.DALTRoute == null)
                        {
                            flightSpec.DALTRoute = flightSpec.DALTFlightRouteController.CreateFlightRoute(EFlightRule.GetFlightRules(SpecificRouteType.TakeOffAlternate, flightSpec));
                        }

                        int HelpdLTFlightLevel = UpdateFlightlevelFromFlightRoute(flightSpec.ShouldFlightlevelDAltChangeDueToRouteChange, flightSpec.FlightlevelDAlt, flightSpec.DALTRoute);
                        flightSpec.SetFlightLevelDAlt(HelpdLTFlightLevel, EFlightLevelSource.BestFlightRoute);

                        if (flightSpec.DALTRoute != null)
                        {
                            errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorUpdatingRunwaysForCheapestRouteToTakeOffAlternate;
                            errorResult.ErrorString = FlightSpecificationErrorTexts.ErrorUpdatingRunwaysForCheapestRouteToTakeOffAlternate;
                            flightSpec.DALTRoute.SpecificRuteType = SpecificRouteType.TakeOffAlternate;
                            flightSpec.UpdateRunwaysFromFlightRoute(flightSpec.DALTRoute);

                            ShowRoute(SpecificRouteType.Alternate2, flightSpec, flightSpec.DALTRoute, ref errorResult);
                            if (errorResult.ErrorOccurred)
                                return null;
                        }
                    }

                    if (flightSpec.FlightRoute != null)
                    {
                        // Filing follows the chosen destination route's routing setting; it was
                        // forced off at the start of this search.
                        flightSpec.UseSpecifiedATCRoutingForFiling = flightSpec.FlightRoute.UseSpecifiedATCRoutingForFiling;
                    }

                }
                finally
                {
                    flightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization = OPTFLOrigValue;
                }
            }

            // On normal completion the result is never null. Rejected alternate routes are stored
            // in it too, but the caller e-mails only the destination ones.
            return autoDispatchNonValidRoutes;
        }

        /// <summary>
        /// Only logs the chosen route and procedures. The first format argument is not used by the
        /// pattern.
        /// </summary>
        private void ShowRoute(SpecificRouteType specificRouteType, EFlightSpecification flightSpec, EFlightRoute flightRoute, ref FlightSpecificationErrorResult errorResult)
        {
            ERunway depRunway = FlightRouteExtensionMethods.DepartureRunway(flightSpec, specificRouteType);
            string depRunwayIdentifier = (depRunway == null) ? string.Empty : depRunway.Identifier;

            ERunway destRunway = FlightRouteExtensionMethods.DestinationRunway(flightSpec, specificRouteType);
            string destRunwayIdentifier = (destRunway == null) ? string.Empty : destRunway.Identifier;

            var sidIdentifier = "";
            if (flightRoute.SID != null)
                sidIdentifier = flightRoute.SID.Identifier;

            var starIdentifier = "";
            if (flightRoute.STAR != null)
                starIdentifier = flightRoute.STAR.Identifier;

            var approachIdentifier = "";
            if (flightRoute.Approach != null)
                approachIdentifier = flightRoute.Approach.Identifier;

            // "??" appears in the log when the route has no source.
            var routeSource = "??";
            if (flightRoute.RouteSource != null)
                routeSource = flightRoute.RouteSource.ShortName;

            m_log.InfoFormat("{1} - Source='{8}' ATCRoute='{2}' SIDId='{3}' DepRunway='{4}' STARId='{5}' DestRunway='{6}' ApproachId='{7}'", "", specificRouteType.ToString(), flightRoute.ATCRoute, sidIdentifier, depRunwayIdentifier, starIdentifier, destRunwayIdentifier, approachIdentifier, routeSource);
        }

        /// <summary>
        /// Finds the cheapest route between two airports, honouring the feature flags, the excluded
        /// SIDs/STARs and the standard via/not-via points. Calculation errors are rethrown with the
        /// route type added. Other exceptions are logged at debug level and rethrown.
        /// </summary>
        private CheapestRouteResult GetCheapestRoute(SpecificRouteType iRouteTypeFor, TypeOfUseRouteFromSettings iRouteFromType, bool iUseSpecifiedATCRoutingForFilingFromRouteSetting, EFlightSpecification iFlightSpec,
            string iRouteTo, IAirport iDepartureAirport, IAirport iDestinationAirport,
            IESIDSTARCalculationSpecification sidStarCalculationSpecification, ref FlightSpecificationErrorResult errorResult, TypeOfRouteUploadSettings iRouteUploadType = TypeOfRouteUploadSettings.AllRouteAllowUpload)
        {
            CheapestRouteResult cheapestRouteResult = null;

            try
            {
                // The progress message shows the leg type and the route source setting in use.
                RaiseProgressEvent(iFlightSpec.MagicStringWithTime, string.Format("{0} route - Source: {1}", iRouteTypeFor.ToString(), iRouteFromType.ToString()));
                FeaturesSettings Features = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(m_User).Features;

                // The three feature flags are copied onto the SID/STAR specification on each call,
                // so a configuration change between legs is picked up.
                sidStarCalculationSpecification.ShouldAlwaysConnectApproachesToStars = Features.ShouldAlwaysConnectApproachesToStarsBool;
                sidStarCalculationSpecification.ShouldAddApproachEnrouteTransitionsToSTARList = Features.AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;
                sidStarCalculationSpecification.ShouldUseMissedApproachForAlternateRoutes = Features.ShouldUseMissedApproachForAlternateRoutesBool;

                // Excluded SIDs are looked up for the leg's departure airport and excluded STARs
                // for its arrival airport.
                Dictionary<string, List<string>> noUseSids = iFlightSpec.GetNoUseSids(iDepartureAirport);
                Dictionary<string, List<string>> noUseStars = iFlightSpec.GetNoUseStars(iDestinationAirport);

                List<IEViaNotVia> viaNotViaDataCollection = GetViaNotViaData(iFlightSpec).ToList();
                // Via and not-via points are resolved against navigation data valid at the
                // flight's departure time.
                NavigationManager navigationManager = NavigationDataManagerAccessor.Instance(iFlightSpec.DepartureTime, true);
                List<IPoint> viaPoints = viaNotViaDataCollection.GetViaPoints(navigationManager);
                List<IPoint> notViaPoints = viaNotViaDataCollection.GetNotViaPoints(navigationManager);

                cheapestRouteResult = FlightRouteExtensionMethods.GetCheapestRoute(iRouteTypeFor, iRouteFromType, iUseSpecifiedATCRoutingForFilingFromRouteSetting, iFlightSpec, iRouteTo, iDepartureAirport, iDestinationAirport,
                    RouteManager, UserSettings, GetFlightCalculator(iFlightSpec), iRouteUploadType, sidStarCalculationSpecification, noUseSids, noUseStars, viaPoints, notViaPoints);

                if (cheapestRouteResult != null && cheapestRouteResult.CheapestRoute != null)
                {
                    // Extra procedure distance is added only to the chosen route, not to rejected
                    // candidates.
                    FlightRouteExtensionMethods.UpdateAdditionalProcedureDistance(m_User, cheapestRouteResult.CheapestRoute);
                }
            }
            catch (ASFlightErrorCalculationException fe)
            {
                // The wrapper keeps the inner exception and puts the leg type in front of its
                // message.
                throw new ASFlightErrorCalculationException("GetCheapestRoute: Type='" + iRouteTypeFor.ToString() + "'\n" + fe.Message, fe);
            }
            catch (Exception e)
            {
                m_log.Debug("GetCheapestRoute: ", e);
                throw;
            }

            // A failed dynamic route generation is logged but not treated as an error; the result
            // is still returned.
            if (!iRouteFromType.Equals(TypeOfUseRouteFromSettings.NoDynamicOnlyFiled) && cheapestRouteResult.DynamicRouteGenerationResult != null && cheapestRouteResult.DynamicRouteGenerationResult.Success == false)
            {
                string errorMessage = string.Format("Error generating dynamic route: Setting: <{2}> - ErrorCode: <{0}> - {1}",
                                                     cheapestRouteResult.DynamicRouteGenerationResult.ErrorCode,
                                                     cheapestRouteResult.DynamicRouteGenerationResult.ErrorText,
                                                     iRouteFromType.ToString());
                // Logged as critical, but the result is still returned with whatever route it
                // holds.
                m_log.CriticalError(errorMessage);
            }

            return cheapestRouteResult;
        }

        /// <summary>
        /// A route level above 0 replaces the current one; otherwise the current level is kept.
        /// </summary>
        private int UpdateFlightlevelFromFlightRoute(bool ShouldFlightlevelChangeDueToRouteChange, int oldFlightLevel, EFlightRoute newRoute)
        {
            int flightLevel = oldFlightLevel;
            if (newRoute != null && newRoute.FlightLevel > 0)
            {
                flightLevel = newRoute.FlightLevel;
            }
            return flightLevel;
        }
        #endregion

        #region Via/NotVia        
        /// <summary>
        /// After the first failure to load standard via/not-via data, the data is no longer
        /// requested for the rest of this controller's life.
        /// </summary>
        public IEnumerable<IEViaNotVia> GetViaNotViaData(EFlightSpecification flightSpec)
        {
            try
            {
                if (m_ViaNotViaAvailable)
                {
                    // Loaded on every call while available; nothing is cached between calls.
                    return MStandardViaNotViaManager.StaticGetStandardViaNotVia(flightSpec);
                }
                return new List<IEViaNotVia>();
            }
            catch (Exception ex)
            {
                m_log.Warning("Exception while loading standard Via/NotVia data", ex);
                // The flag is an instance field, so a new controller tries loading the data again.
                m_ViaNotViaAvailable = false;
                return new List<IEViaNotVia>();
            }
        }

        /// <summary>
        /// Starts true; only the catch in GetViaNotViaData sets it to false.
        /// </summary>
        private bool m_ViaNotViaAvailable = true;
        #endregion

        #region Alternate StandardATCRoute
        /// <summary>
        /// Routes to each standard alternate are searched one by one. A failure for one alternate
        /// is logged at debug level and that alternate is left out of the list.
        /// </summary>
        private void SetStandardAlternateATCRoute(EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
        {
            // With no standard alternates or no route repository, the existing
            // StandardAlternateATCRouteList is left unchanged.
            if (flightSpec.StandardAlternateAirportList.Any() && RouteManager != null && RouteManager.GetCompanyRouteRepository(m_User) != null)
            {
                var atcRouteList = new List<EFlightRoute>();
                foreach (var standardAlternateAirportItem in flightSpec.StandardAlternateAirportList)
                {
                    try
                    {
                        // Empty runway identifiers: no runway is preset for these searches.
                        IESIDSTARCalculationSpecification sidStarCalculationSpecification = flightSpec.GetSidStarCalculationSpecification(string.Empty, string.Empty);

                        Dictionary<string, List<string>> noUseSids = flightSpec.GetNoUseSids(flightSpec.DestinationAirport);
                        Dictionary<string, List<string>> noUseStars = flightSpec.GetNoUseStars(standardAlternateAirportItem.AlternateAirport);

                        List<IEViaNotVia> viaNotViaDataCollection = GetViaNotViaData(flightSpec).ToList();
                        NavigationManager navigationManager = NavigationDataManagerAccessor.Instance(flightSpec.DepartureTime, true);
                        List<IPoint> viaPoints = viaNotViaDataCollection.GetViaPoints(navigationManager);
                        List<IPoint> notViaPoints = viaNotViaDataCollection.GetNotViaPoints(navigationManager);

                        FeaturesSettings Features = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(m_User).Features;

                        sidStarCalculationSpecification.ShouldAlwaysConnectApproachesToStars = Features.ShouldAlwaysConnectApproachesToStarsBool;
                        sidStarCalculationSpecification.ShouldAddApproachEnrouteTransitionsToSTARList = Features.AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;
                        sidStarCalculationSpecification.ShouldUseMissedApproachForAlternateRoutes = Features.ShouldUseMissedApproachForAlternateRoutesBool;

                        // Each route starts at the destination with route-to fixed as "Y".
                        EFlightRoute bestRouteToStandardAlternateAirport = FlightRouteExtensionMethods.GetFirstStandardAlternateRoute(SpecificRouteType.AlternateAirport, false, flightSpec, "Y", flightSpec.DestinationAirport, 
                            standardAlternateAirportItem.AlternateAirport, RouteManager, UserSettings, GetFlightCalculator(flightSpec), sidStarCalculationSpecification, noUseSids, noUseStars, viaPoints, notViaPoints);

                        // Routes without ATC route text are left out of the list.
                        if (bestRouteToStandardAlternateAirport != null && string.IsNullOrEmpty(bestRouteToStandardAlternateAirport.ATCRoute) == false)
                        {
                            atcRouteList.Add(bestRouteToStandardAlternateAirport);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_log.DebugFormat("StandardAlternateATCRouteList: {0}", ex.Message);
                    }
                }

                // Replaces the whole list, so alternates that failed this time are removed from
                // it.
                flightSpec.StandardAlternateATCRouteList = atcRouteList;
            }
        }
        #endregion

        #region Local time for airports
        /// <summary>
        /// Local airport times are created only when the LocalTime feature is on.
        /// </summary>
        private void SetLocalTimeForAirports(EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
        {
            bool gFeaturesLocalTimeOn = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(m_User).Features.LocalTimeOnBool;
            if (flightSpec != null && gFeaturesLocalTimeOn)
            {
                new ASLocalTimeAdapter().CreateLocalTimeForAirports(flightSpec);
            }
        }
        #endregion

        #region Calculate flight
        /// <summary>
        /// Retries the calculation once after an ASFlightLogCalculationException and rethrows on
        /// the second failure. Other exception types are rethrown at once.
        /// ASFlightErrorCalculationException is passed through untouched so that the caller can
        /// e-mail it as a calculation error.
        /// </summary>
        private IFlightLog CalculateFlight(EFlightSpecification flightSpec, EFlightCalculationType iFlightCalculationType, ref FlightSpecificationErrorResult errorResult)
        {
            bool wasRestarted = false;

            // The loop runs at most twice: either a result is returned or an exception ends it.
            while (true)
            {
                try
                {
                    // Execute Flight calculation
                    return GetFlightCalculator(flightSpec).CalculateFlightLog(flightSpec, flightSpec.FlightRoute, iFlightCalculationType);
                }
                catch (ASFlightErrorCalculationException)
                {
                    throw;
                }
                catch (ASFlightLogCalculationException fle)
                {
                    // The retry repeats the identical call with a calculator fetched anew from the
                    // factory; the specification is not changed between the two attempts.
                    if (wasRestarted == false)
                    {
                        wasRestarted = true;
                        m_log.Info("Flight calculation error occoured, trying to restart PPS exe", fle);
                    }
                    else
                    {
                        m_log.Info("Flight calculation error occoured", fle);
                        throw;
                    }
                }
                catch (ASFlightParserException pe)
                {
                    // Parser errors are not retried.
                    m_log.CriticalError("Error during parsing of flightlog result", pe);
                    throw;
                }
                catch (Exception e)
                {
                    m_log.CriticalError("Flight calculation error occoured", e);
                    throw;
                }
            }
        }

        private IFlightCalculator GetFlightCalculator(EFlightSpecification flightSpec)
        {
            // A calculator is requested from the factory for every calculation and every route
            // search.
            return MFlightCalculatorFactory.Instance.CreateCalculator(FlightCalculatorType.DefaultFlightCalculator, flightSpec);
        }
        #endregion

        #region Raise event
        /// <summary>
        /// Copies nothing; with no subscriber, progress is dropped.
        /// </summary>
        private void RaiseProgressEvent(string flight, string message)
        {
            if (ProgressUpdated != null)
            {
                // Handlers run synchronously on the calling thread, so an exception from a handler
                // propagates into the step that raised the message.
                ProgressUpdated(this, new AutoDispatchProgressEventArgs(flight, message));
            }
        }
        #endregion

        #region Upload log
        /// <summary>
        /// Returns null on success, or an error text naming the step reached. Only a failed main
        /// upload produces a message; report and traylog failures are only logged.
        /// </summary>
        private string UploadFlightToBraraFen(IFlightLog log, EFlightSpecification flightSpec, string singleEngineOpsPdfPath)
        {
            string message = null;

            // currentStep records the last step started and goes into any error text, for example
            // "Step=3" for a failed upload call.
            string currentStep = "0";
            try
            {
                currentStep = "1";
                // The FMS placeholder in the main log is replaced by a unique counter from the
                // service before upload.
                if (log.Parrent.Aircraft.FMS != null && (log.Parrent as EFlightSpecification).ShouldUploadFMS)
                {
                    m_log.Info("Fixing FMS upload ident");

                    using (IPPSToBraraFenService appDataProxy = WebServiceFactoryFacade.GetPPSToBraraFenService())
                    {
                        // A counter is fetched from the service for each upload that carries FMS
                        // data.
                        short fmsUploadUniqueId = appDataProxy.GetUniqueFspUploadNumberCounter(m_User);

                        // Every occurrence of "$UniqueFMSId$" in the main log text is replaced.
                        log.MainLogContent.MainlogFileContent = log.MainLogContent.MainlogFileContent.Replace("$UniqueFMSId$", fmsUploadUniqueId.ToString());
                    }
                }

                currentStep = "2";
                PPS8CBFlightlogUploader uploader = new PPS8CBFlightlogUploader();
                uploader.CurrentUser = m_User;
                // Same condition as in step 1, so FMS upload is enabled exactly when the
                // identifier was replaced.
                if (log.Parrent.Aircraft.FMS != null && (log.Parrent as EFlightSpecification).ShouldUploadFMS)
                {
                    m_log.Debug("Enabling FMS upload");
                    uploader.IsFMSUploadEnabled = true;
                }
                else
                {
                    m_log.Debug("Disabling FMS upload");
                    uploader.IsFMSUploadEnabled = false;
                }

                currentStep = "3";
                CBUploadFlightlogResult uploadResult = uploader.UploadFlightlog(log as EFlightLog);
                if (uploadResult.Result == CBUploadResult.Failure)
                {
                    message = string.Format("Failed to upload flight to BraraFen (Step={0}).", currentStep);
                    if (!string.IsNullOrEmpty(uploadResult.ResultMessage))
                    {
                        message += string.Format("\r\n{0}", uploadResult.ResultMessage);
                    }
                    if (!string.IsNullOrEmpty(uploadResult.ErrorDescription))
                    {
                        message += string.Format("\r\n{0}", uploadResult.ErrorDescription);
                    }
                    m_log.Warning(message);
                }
                else
                {
                    m_log.Info("Succesfully uploaded flight to BraraFen");
                    // The single engine report is linked to the log through the id BraraFen
                    // just returned, so it is sent only after a successful upload.
                    if (flightSpec.ShouldUploadSET && !string.IsNullOrEmpty(singleEngineOpsPdfPath))
                    {
                        // The log id returned by BraraFen is stored on the specification before
                        // the report upload.
                        flightSpec.BraraFenId = uploadResult.FlightlogIdInt;
                        UploadSingleEngineReportToBraraFen(flightSpec, singleEngineOpsPdfPath);
                    }

                    // A traylog failure does not fail the upload.
                    try
                    {
                        // Runs only after a successful main upload.
                        uploader.UploadTraylog(log as EFlightLog, true);
                    }
                    catch (Exception e)
                    {
                        m_log.Warning(string.Format("An error occurred during Traylog upload\r\n{0}", e.ToString()));
                    }
                }
            }
            catch (CBAddFlightException ex)
            {
                // An empty error code is shown as "???".
                message = string.Format("An error occurred during upload to BraraFen (Step={0}).\r\nErrorCode: {1}\r\n{2}", currentStep, (string.IsNullOrEmpty(ex.ErrorCode) ? "???" : ex.ErrorCode), ex.Message);                
                m_log.Warning(string.Format("{0}\r\n{1}", message, ex.ToString()));
            }
            catch (Exception e)
            {
                message = string.Format("An error occurred during upload to BraraFen (Step={0}).\r\n{1}", currentStep, e.Message);
                m_log.Warning(string.Format("{0}\r\n{1}", message, e.ToString()));
            }

            return message;
        }

        /// <summary>
        /// User-specified AFTN addresses win; null or empty falls back to the addresses from the
        /// calculated log.
        /// </summary>
        private AFTNAddressesCollection GetAFTNAddresses(EFlightLog flightLog)
        {
            AFTNAddressesCollection aftnAddresses = null;
            // The as-cast treats a collection of another type as missing.
            aftnAddresses = flightLog.Parrent.UserSpecifiedAFTNAdresses as AFTNAddressesCollection;
            if (aftnAddresses == null || aftnAddresses.AllItems.Count == 0)
            {
                aftnAddresses = flightLog.AFTNAddresses;
            }

            return aftnAddresses;
        }

        /// <summary>
        /// Returns null on success, otherwise an error text with the step reached.
        /// </summary>
        private string UploadFlightToTELREREX(EFlightLog log)
        {
            string errorMessage = null;
            string currentStep = "0";
            try
            {
                currentStep = "1";
                AFTNAddressesCollection aftnAddresses = GetAFTNAddresses(log);
                currentStep = "2";
                // The test setting replaces all real addresses with the test collection.
                if (UserSettings.UseTESTCFMU)
                {
                    aftnAddresses = TELREREXFlightUploaderBase.CreateTestAdressCollection();
                }

                currentStep = "3";
                // Set on the shared controller before every upload.
                m_telrerexUploadController.CurrentUser = m_User;
                TELREREXUploadFlightResult uploadResult = m_telrerexUploadController.UploadToTelrerex(log, aftnAddresses);
                currentStep = "4";

                // "None" appears in the message when no addresses were used.
                string aftnAddressesString = "None";
                if (aftnAddresses != null && aftnAddresses.AllItems.Count > 0)
                {
                    aftnAddressesString = aftnAddresses.ToString();
                }

                string telrerexFilingType = m_telrerexUploadController.GetTelrerexFilingType(m_User, log.Aircraft);
                // Any result other than Success counts as a failure.
                if (uploadResult.Result != CBUploadResult.Success)
                {
                    errorMessage = "An error occurred during upload to TELREREX (" + telrerexFilingType +
                                        ") with AFTNAdresses (" + aftnAddressesString + ") for User (" + m_User.UserName.UserName + ") - (Step=" + currentStep + ")." +
                                                               "\r\n" + uploadResult.ResultMessage + "\r\n" + uploadResult.ErrorDescription;

                    m_log.Warning(errorMessage);
                }
                else
                {
                    string filingMessage = "Succesfully uploaded flight to TELREREX (" + telrerexFilingType +
                                        ") with AFTNAdresses (" + aftnAddressesString + ")";

                    m_log.Info(filingMessage);
                }
            }
            catch (Exception e)
            {
                // An exception becomes an error text with the step reached and is logged with the
                // exception attached.
                errorMessage = string.Format("An error occurred during upload to TELREREX (Step={1}).\r\n{0}", e.Message, currentStep);
                m_log.Warning(errorMessage, e);
            }

            return errorMessage;
        }

        /// <summary>
        /// A signature is required unless the signature setting is None; signature and footer data
        /// are then filled into the log.
        /// </summary>
        private IFlightLog ProcessMainlogData(EFlightSpecification flightSpec, IFlightLog flightLog, ref FlightSpecificationErrorResult errorResult)
        {
            // Only ever sets the method to Signature; with the setting None, the specification
            // keeps the method it had.
            if (!ConfigurationUtilities.ConfigurationHelper.GetConfiguration(m_User).Features.SignatureSetting.Equals(SignatureSettings.None))
            {
                flightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.Signature;
            }

            // Signature data is filled before the standard footer.
            m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.SignatureData, flightSpec, flightLog);
            m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.StandardFooter, flightSpec, flightLog);

            return flightLog;
        }
        #endregion

        #region helpers

        private static string GetLastDispatcherPath()
        {
            // Lives in the user temp directory and does not depend on the account.
            return Path.Combine(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetUserTempDir().Path, "lastdispatcher.txt");
        }

        /// <summary>
        /// The dispatcher is taken from the first field of the first line of autodisp.csv, with
        /// quotes removed. If that file is missing, lastdispatcher.txt is used, then the user name.
        /// Any read error is logged and leaves the dispatcher null. An empty csv makes ReadLine
        /// return null, which also ends up in the general catch.
        /// </summary>
        private ECrewMember GetDispatcher()
        {
            ECrewMember dispatcher = null;
            string dispatcherId = null;
            try
            {
                ASDirectory dataDir = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(m_User.CurrentAccount);
                string dispatcherFile = "autodisp.csv";

                // The path is built with a backslash separator under the account's shared data
                // directory.
                FileInfo fileInfo = new FileInfo(dataDir.Path + "\\" + dispatcherFile);
                if (fileInfo.Exists)
                {
                    using (StreamReader sr = new StreamReader(fileInfo.FullName))
                    {
                        // Only the first line is read; for example, a first line "D123",1 gives
                        // the id D123.
                        string[] strArray = sr.ReadLine().Split(',');

                        if (!string.IsNullOrWhiteSpace(strArray[0]))
                        {
                            dispatcherId = strArray[0].Replace("\"", "");
                        }
                    }
                }
                else if (File.Exists(GetLastDispatcherPath()))
                {
                    // The whole file text becomes the id, including any trailing line break.
                    dispatcherId = File.ReadAllText(GetLastDispatcherPath(), Encoding.UTF8);
                }

                // The user name is the last fallback.
                if (string.IsNullOrEmpty(dispatcherId) && !string.IsNullOrEmpty(m_User.UserName.UserName))
                {
                    dispatcherId = m_User.UserName.UserName;
                }

                if (!string.IsNullOrEmpty(dispatcherId))
                {
                    // Only the crew member id is set on the new object.
                    dispatcher = new ECustomCrewMember() { CrewMemberID = dispatcherId };
                }
            }
            catch (IOException ioe)
            {
                m_log.Warning("IO Exeption when reading disp.csv file", ioe);
            }
            catch (Exception e)
            {
                m_log.Warning("Exception during load of dispatcher", e);
            }

            return dispatcher;
        }

        /// <summary>
        /// Parses with the invariant culture, so "1234.5" is read the same on every locale. The
        /// value is taken as pounds.
        /// </summary>
        private bool ParseToASMassValue(string valueString, out ASMass mass)
        {
            double massDouble;
            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // spaces, but no thousands separators, so "1,500" fails and the overload check is
            // skipped.
            if (!double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out massDouble))
            {
                mass = null;
                return false;
            }

            mass = ASMass.Create<Pound>(massDouble);
            return true;
        }


        /// <summary>
        /// True when any one of zero-fuel, ramp, take-off or landing mass exceeds the aircraft type
        /// limit. Without a log, only zero-fuel mass is checked.
        /// </summary>
        private bool FlightExceedingMassLimits(EFlightSpecification flightSpec, EFlightLog flightlog)
        {
            // Zero fuel mass comes from the specification and the other three masses from the log;
            // the checks stop at the first limit exceeded.
            ASMass maxZeroFuelMass = flightSpec.AircraftState.Aircraft.Type.MaxZeroFuelMass;
            if (flightSpec.ZeroFuelMass.BiggerThan(maxZeroFuelMass, 1))
            {
                return true;
            }

            ASMass maxRampMass = flightSpec.AircraftState.Aircraft.Type.MaxRampMass;
            if ((flightlog != null) && flightlog.RampMass.BiggerThan(maxRampMass, 1))
            {
                return true;
            }

            ASMass maxTakeoffMass = flightSpec.AircraftState.Aircraft.Type.MaxTakeOffMass;
            if ((flightlog != null) && flightlog.TakeOffMass.BiggerThan(maxTakeoffMass, 1))
            {
                return true;
            }

            ASMass maxLandingMass = flightSpec.AircraftState.Aircraft.Type.MaxLandingMass;
            if ((flightlog != null) && flightlog.LandingMass.BiggerThan(maxLandingMass, 1))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// DoNot skips the flight, ReadyForCB uploads to BraraFen only, and ReadyForCBAndTELREREX
        /// also files with ATC.
        /// </summary>
        enum ReadyForUploadState
        {
            DoNot,
            ReadyForCBAndTELREREX, // Ready for TELREREX and CB
            ReadyForCB // Ready for CB
        }

        #region Single Engine Ops
        /// <summary>
        /// Report generation runs only when the calculation returned Ok. SET data replaces the main
        /// log only if its start marker appears after the first character; otherwise the result
        /// becomes an error. Exceptions become an Error result instead of propagating.
        /// </summary>
        private AutoDispatchSingleEngineOpsResult PerformSingleEngineOps(EFlightSpecification flightSpec, IFlightLog flightLog, ref FlightSpecificationErrorResult errorResult)
        {
            AutoDispatchSingleEngineOpsResult singleEngineOpsResult = null;
            
            try
            {
                singleEngineOpsResult = PerformSingleEngineOpsCalculation(flightSpec, flightLog);
                if (singleEngineOpsResult.State == AutoDispatchSingleEngineOpsState.Ok)
                {
                    singleEngineOpsResult = GenerateSingleEngineOpsReport(flightSpec, flightLog);
                    if(singleEngineOpsResult.State == AutoDispatchSingleEngineOpsState.Ok)
                    {
                        // With no main log text the result stays Ok and the log is left unchanged.
                        if (flightLog.MainLogContent != null && flightLog.MainLogContent.MainlogFileContent != null)
                        {
                            RaiseProgressEvent(flightSpec.MagicStringWithTime, "Generating Single Engine Ops SETData");
                            string complementedMainlogWithSetData = MSingleEngineOpsReportGenerator.GenerateSETData(flightSpec, flightLog.MainLogContent.MainlogFileContent);
                            // Ordinal search; a missing marker, or one at position 0, counts as
                            // missing SET data.
                            if (string.IsNullOrEmpty(complementedMainlogWithSetData) == false && complementedMainlogWithSetData.IndexOf("@@STARTSEOPSAPTS", StringComparison.Ordinal) > 0)
                            {
                                flightLog.MainLogContent.MainlogFileContent = complementedMainlogWithSetData;
                            }
                            else
                            {
                                var skipMessage = string.Format("PerformSingleEngineOps - Missing SETData for PPS account: {0}, FLT id: {1}", m_User.CurrentAccount.ICAO_ID, flightSpec.FLTNumber);
                                m_log.CriticalError(skipMessage);

                                // The report path from generation stays on the result, so the
                                // caller still gets a PdfPath along with the error.
                                singleEngineOpsResult.State = AutoDispatchSingleEngineOpsState.Error;
                                singleEngineOpsResult.ErrorMessage = skipMessage;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                var skipMessage = string.Format("PerformSingleEngineOps - Unknown error for PPS account: {0}, FLT id: {1}", m_User.CurrentAccount.ICAO_ID, flightSpec.FLTNumber);

                m_log.CriticalError(skipMessage, e);
                singleEngineOpsResult = new AutoDispatchSingleEngineOpsResult();
                singleEngineOpsResult.State = AutoDispatchSingleEngineOpsState.Error;
                // The exception message is appended after the account and flight line.
                singleEngineOpsResult.ErrorMessage = string.Format("{0}\n\r{1}", skipMessage, e.Message);
            }


            return singleEngineOpsResult;
        }

        /// <summary>
        /// When the aircraft does not print the report, a new default result is returned and
        /// nothing is calculated. A route that cannot be resolved becomes an Error carrying the
        /// resolver's message.
        /// </summary>
        private AutoDispatchSingleEngineOpsResult PerformSingleEngineOpsCalculation(EFlightSpecification flightSpec, IFlightLog flightLog)
        {
            AutoDispatchSingleEngineOpsResult singleEngineOpsResult = new AutoDispatchSingleEngineOpsResult();
            try
            {
                if(flightSpec.Aircraft.ShouldPrintSingleEngineOpsReport == false)
                {
                    return singleEngineOpsResult;
                }

                IATCRouteResolverResult result = new ATCRouteResolverResult();
                // SetResolvedRoute is called on the departure time; a false return leaves the
                // resolver's ATCRouteError as the message.
                if (flightSpec.DepartureTime.SetResolvedRoute(flightSpec.User, flightSpec.FlightRoute, ref result) == false)
                {
                    singleEngineOpsResult.State = AutoDispatchSingleEngineOpsState.Error;
                    singleEngineOpsResult.ErrorMessage = result.ATCRouteError;
                }
                else
                {
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, "Calculating Single Engine Ops");
                    string errorMessage = MSingleEngineOpsCalculator.Instance(flightSpec, flightLog).Calculate();

                    // An empty error message from the calculator means Ok.
                    singleEngineOpsResult.State = (string.IsNullOrEmpty(errorMessage) ? AutoDispatchSingleEngineOpsState.Ok : AutoDispatchSingleEngineOpsState.Error);
                    singleEngineOpsResult.ErrorMessage = errorMessage;
                }
            }
            catch (Exception e)
            {
                var skipMessage = string.Format("An error occured during flight Single Engine Ops calculation for PPS account: {0}, FLT id: {1} \n \r Calculation will be aborted", m_User.CurrentAccount.ICAO_ID, flightSpec.FLTNumber);
                m_log.CriticalError(skipMessage, e);

                singleEngineOpsResult.State = AutoDispatchSingleEngineOpsState.Error;
                singleEngineOpsResult.ErrorMessage = skipMessage;
            }

            return singleEngineOpsResult;
        }

        /// <summary>
        /// Produces the report PDF path. State is set to Ok before the path is generated, so an
        /// exception turns the result into Error and leaves PdfPath unassigned.
        /// </summary>
        public AutoDispatchSingleEngineOpsResult GenerateSingleEngineOpsReport(EFlightSpecification flightSpec, IFlightLog flightLog)
        {
            AutoDispatchSingleEngineOpsResult singleEngineOpsResult = new AutoDispatchSingleEngineOpsResult();
            try
            {
                RaiseProgressEvent(flightSpec.MagicStringWithTime, "Generating Single Engine Ops Report");
                singleEngineOpsResult.State = AutoDispatchSingleEngineOpsState.Ok;
                singleEngineOpsResult.PdfPath = m_DocumentMananger.GenerateSingleEngineOpsPdfPath(flightSpec, flightLog, flightSpec.User);
            }
            catch (Exception e)
            {
                var skipMessage = string.Format("An error occured during flight Single Engine Ops generation of report for PPS account: {0}, FLT id: {1}\n\r{2}", 
                    m_User.CurrentAccount.ICAO_ID, flightSpec.FLTNumber, e.Message);
                m_log.CriticalError(skipMessage, e);

                singleEngineOpsResult.State = AutoDispatchSingleEngineOpsState.Error;
                singleEngineOpsResult.ErrorMessage = skipMessage;
            }

            return singleEngineOpsResult;
        }

        /// <summary>
        /// Failures are only logged; they never affect the flight or the main upload result.
        /// </summary>
        private void UploadSingleEngineReportToBraraFen(EFlightSpecification flightSpec, string path)
        {
            var reportName = "Single Engine Ops Report";
            try
            {
                RaiseProgressEvent(flightSpec.MagicStringWithTime, "Upload Single Engine Ops report");
                // A false return from the document upload is logged as a warning, with no progress
                // message.
                if (MPPSDocumentUploadManager.UploadSingleEngineOpsDocument(flightSpec, path))
                {
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, string.Format("Succesfully uploaded {0} to BraraFen", reportName));
                }
                else
                {
                    m_log.WarningFormat("Upload of {0} to BraraFen failed", reportName);
                }
            }
            catch (Exception e)
            {
                var message = string.Format("Single Engine Ops - Upload of {0} to BraraFen failed", reportName);
                m_log.CriticalError(message, e);
            }
        }
        #endregion

        #endregion

        #region PPS-7104 - EnrouteTerrainAnalysis

        /// <summary>
        /// Read from the application config on every access. If the key is missing or empty the
        /// value is 1. A non-numeric value makes Int32.TryParse write 0, which switches the
        /// recalculation rules above to the threshold 0 behaviour.
        /// </summary>
        private int FilingEETThreshold
        {
            get
            {
                int thresholdValue = 1;
                try
                {
                    string thresholdString = ConfigurationManager.AppSettings["FilingEETThreshold"];
                    if (!string.IsNullOrEmpty(thresholdString))
                    {
                        // For example, "5" gives 5 and "abc" gives 0.
                        Int32.TryParse(thresholdString, out thresholdValue);
                    }
                }
                catch(Exception)
                {
                }
                
                return thresholdValue;
            }
        }

        /// <summary>
        /// When terrain analysis is disabled, an empty result is returned. Otherwise an extra
        /// optimisation calculation runs first. A calculation error, an unreachable service or any
        /// other exception sets ErrorEnrouteTerrainAnalysis so the caller skips the flight.
        /// </summary>
        private EnrouteTerrainAnalysisResult PerformEnrouteTerrainAnalysis(IEScheduledFlightAuto flight, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
        {            
            EnrouteTerrainAnalysisResult entr = new EnrouteTerrainAnalysisResult();

            try
            {
                // The feature flag is read from the configuration for each flight.
                if (!ConfigurationUtilities.ConfigurationHelper.GetConfiguration(m_User).Features.PerformTerrainAnalysisCheckBool)
                {
                    return entr;
                }

                // This optimisation pass runs before the main dispatch calculation and uses the
                // route chosen during preparation.
                EFlightLog flightLog = (EFlightLog) PerformCalculation(flight, flightSpec, EFlightCalculationType.FlightOptimization, ref errorResult);
                if (errorResult.ErrorOccurred)
                    return null;

                RaiseProgressEvent(flightSpec.MagicStringWithTime, "Generating EnrouteTerrain Analysis Report");
                entr = new EnrouteTerrainAnalysisHandler().CalculateEnrouteTerrainAnalysis(flightSpec, flightLog);
                flightSpec.EnrouteTerrainAnalysisReport = entr;

                // The conclusion, if any, is appended to the error text for the skip e-mail, for
                // example "<error>.\n<conclusion>.".
                if (entr.State.Equals(EnrouteTerrainAnalysisResultStateTypes.CalculationError))
                {
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, ENROUTETERRAINANALYSISFAILED);
                    errorResult.ErrorOccurred = true;
                    errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorPerformingEnrouteTerrainAnalysis;
                    errorResult.ErrorString = entr.Error;

                    string errorConclusion = entr.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Conclusion);
                    if (!string.IsNullOrEmpty(errorConclusion))
                    {
                        errorResult.ErrorString = string.Format("{0}.\n{1}.", errorResult.ErrorString, errorConclusion);
                    }
                    return entr;
                }

                // On success the report header becomes the progress message.
                RaiseProgressEvent(flightSpec.MagicStringWithTime, entr.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Header));                
            }
            catch (EndpointNotFoundException entf)
            {
                // Thrown by WCF when the analysis service endpoint cannot be reached; the flight
                // is skipped with a fixed text.
                RaiseProgressEvent(flightSpec.MagicStringWithTime, ENROUTETERRAINANALYSISNOENDPOINT);
                m_log.CriticalError(ENROUTETERRAINANALYSISNOENDPOINT, entf);
                errorResult.ErrorOccurred = true;
                errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorPerformingEnrouteTerrainAnalysis;
                errorResult.ErrorString = ENROUTETERRAINANALYSISNOENDPOINT;
            }
            catch (Exception e)
            {
                RaiseProgressEvent(flightSpec.MagicStringWithTime, ENROUTETERRAINANALYSISFAILED);
                m_log.CriticalError(ENROUTETERRAINANALYSISFAILED, e);
                errorResult.ErrorOccurred = true;
                errorResult.ErrorCode = FlightSpecificationErrorCode.ErrorPerformingEnrouteTerrainAnalysis;
                errorResult.ErrorString = ENROUTETERRAINANALYSISFAILED;            
            }

            return entr;
        }

        #endregion
    }
}
