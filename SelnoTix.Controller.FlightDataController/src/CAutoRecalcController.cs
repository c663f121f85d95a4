/*
 * Recalculates a queued list of flights one at a time and uploads each result, reporting how every
 * job ended through two events. For each flight, CalculateAndUploadFlights checks for a
 * stop-request file, rebuilds a flight specification from the stored FLT text, adds alternate
 * routes where they are missing, runs the flight calculator, fills in preparation data, rejects
 * overloaded results and uploads the flight log. A failure in any step for one flight is caught
 * and reported as a failed job, and the loop moves on to the next flight. A stop request instead
 * ends the whole run by throwing. The completion engine is created at the start of each run, and
 * the later per-flight steps use it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Controller.FlightDataController.FMSProvider;
using SelnoTix.Controller.FlightDataController.NextLegFlightList;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.Exceptions;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASMediator.Exceptions;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.Domain.ASUploadScheduleFlight.AdditionalCalculations;
using SelnoTix.Domain.Users;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Utility.ASUnits.ASMass;
using ASInterfaces.UserInterfaces;
using ConfigurationUtilities;

namespace SelnoTix.Controller.FlightDataController
{
    public class CAutoRecalcController : IDisposable
    {
        /// <summary>
        /// Raised with a flight label and a text message for each step of a flight. When no handler
        /// is attached, nothing is raised.
        /// </summary>
        public event AutoRecalcProgressEventHandler ProgressUpdated;
        /// <summary>
        /// Raised once per flight with the job id and its final status. CompleteRecalculationJob is
        /// sent only when the upload succeeds; every other outcome sends FailRecalculationJob.
        /// </summary>
        public event AutoRecalcUpdateJobStatusEventHandler ProgressUpdateJobStatus;

        private ASLog m_log = ASLogManager.Instance.GetLogger(typeof(CAutoRecalcController));

        private IUserSettings m_UserSettings;
        private IUser m_User;

        private string m_AppVersion;

        /// <summary>
        /// Taken from the user's application instance with an "as" cast, so it is null when that
        /// manager is not an MRouteManager. FindRouteForFlight checks for null before it uses it.
        /// </summary>
        private MRouteManager m_RouteManager;

        /// <summary>
        /// Created anew at the start of each CalculateAndUploadFlights call. PrepareToUploadFlight
        /// depends on it, so that method can only run inside a run.
        /// </summary>
        private FlightDataCompletionEngine m_FlightDataCompleterEngine;

        private BackgroundWorker m_additionalCalculationsWorker;

        /// <summary>
        /// Jobs waiting for the background worker. DoWork runs them until the queue is empty.
        /// </summary>
        private ConcurrentQueue<IAdditionalCalculation> m_additionalJobs;

        /// <summary>
        /// Path of a file whose presence asks the run to stop. Null or empty turns the check off.
        /// </summary>
        private string m_StopController;

        private List<IERecalcFlightSpecification> m_ListOfFlights;
        /// <summary>
        /// Upload refusal reason used when the calculated log is not an EFlightLog.
        /// </summary>
        const string NOVALIDFLIGHTLOG = "No valid flightlog";
        /// <summary>
        /// Upload refusal format: {0} is the overload as a positive whole number, {1} is the unit
        /// abbreviation and {2} is the UT value from the main log.
        /// </summary>
        const string FLIGHTOVERLOADED = "No valid flight - overloaded with {0} {1} <{2}>";

        /// <summary>
        /// Stores the inputs, wires the additional-calculations worker so it reports progress, and
        /// looks up the user's route manager. No flight work starts until CalculateAndUploadFlights
        /// is called.
        /// </summary>
        public CAutoRecalcController(IUser user, string appVersion, IUserSettings userSettings, string stopJobName, List<IERecalcFlightSpecification> listOfRecalcFlight)
        {
            m_User = user;
            m_AppVersion = appVersion;
            m_StopController = stopJobName;
            m_UserSettings = userSettings;
            m_ListOfFlights = listOfRecalcFlight;
            m_additionalCalculationsWorker = new BackgroundWorker();
            m_additionalCalculationsWorker.DoWork += AdditionalCalculationsWorker_DoWork;
            m_additionalCalculationsWorker.ProgressChanged += AdditionalCalculationsWorker_ProgressChanged;
            m_additionalCalculationsWorker.WorkerReportsProgress = true;
            m_additionalJobs = new ConcurrentQueue<IAdditionalCalculation>();

            m_RouteManager = ASConfiguration.EApplication.UserInstance(m_User).RouteManager as MRouteManager;

            m_log.DebugFormat("CAutoRecalcController: {0}", m_User.UserName);
        }

        public MRouteManager RouteManager { get { return m_RouteManager; } }
        public IUserSettings UserSettings { get { return m_UserSettings; } }

        /// <summary>
        /// If the stop file exists, deletes it and throws an ApplicationException from the finally
        /// block, so the request is used up once it is seen. If checking or deleting the file
        /// fails, the error is only logged. In that case stop is still false and the run goes on.
        /// </summary>
        private void StoppingOfAutoRecalcControllerRequested()
        {
            bool stop = false;
            try
            {
                if (!string.IsNullOrEmpty(m_StopController) && File.Exists(m_StopController))
                {
                    File.Delete(m_StopController);
                    m_log.Info("Stopping of service requested.....");
                    stop = true;
                }
            }
            catch (Exception ex)
            {
                m_log.FatalError("Error occurred while stopping:", ex);
            }
            finally
            {
                // Thrown from finally so it escapes the catch above. Callers call this outside
                // their own try, so the exception ends the whole loop instead of just skipping one
                // flight.
                if (stop) throw new ApplicationException("Stopping of service requested.....");
            }
        }

        /// <summary>
        /// Processes every queued flight in order, counting from 1 for the "Flight n of total"
        /// progress text. Each flight's exceptions are turned into a FailRecalculationJob event
        /// plus a "Skip flight" progress message, so one bad flight never stops the rest.
        /// </summary>
        public void CalculateAndUploadFlights()
        {
            int totalNumberOfFlights = m_ListOfFlights.Count();
            int currNumberOfFlight = 0;
            m_FlightDataCompleterEngine = new FlightDataCompletionEngine(m_User);

            foreach (var recalcFlight in m_ListOfFlights)
            {
                // Checked before the try on purpose, so a stop request leaves the method instead
                // of being treated as one failed flight.
                StoppingOfAutoRecalcControllerRequested();
                string flight = "???";
                EFlightSpecification flightSpec = null;
                try
                {
                    currNumberOfFlight++;
                    flightSpec = PrepareToRecalculateFlight(recalcFlight, currNumberOfFlight, totalNumberOfFlights);
                    if (flightSpec != null)
                    {
                        // The label stays "???" until a specification exists and has a non-empty
                        // MagicStringWithTime. Failures during preparation are therefore reported
                        // under "???".
                        flight = string.IsNullOrEmpty(flightSpec.MagicStringWithTime) ? "???" : flightSpec.MagicStringWithTime;
                    }
                    // Order matters: the calculation needs the prepared specification, preparation
                    // data is filled into the computed log, and only a filled log is checked and
                    // uploaded.
                    IFlightLog iFlightLog = PerformCalculation(flightSpec);
                    iFlightLog = PrepareToUploadFlight(flightSpec, iFlightLog);

                    string uploadReason = "";
                    if (!ShouldUploadAfterCalculation(flightSpec, iFlightLog, out uploadReason))
                    {
                        // A refused upload, such as an overloaded flight, is raised as a plain
                        // Exception. The general catch then reports the job as failed with the
                        // reason as its message, and nothing is uploaded.
                        throw new Exception(uploadReason);
                    }

                    // UploadFlight catches its own errors and returns false, so a failed upload
                    // lands here and not in the catch blocks below.
                    if (UploadFlight(flightSpec, iFlightLog))
                    {
                        RaiseUpdateJobStatusEvent(UpdateJobStatusType.CompleteRecalculationJob, recalcFlight.JobId, string.Format("Flight: {0} -  Recalculated and uploaded to BraraFen", flight), recalcFlight.SW);
                    }
                    else
                    {
                        RaiseUpdateJobStatusEvent(UpdateJobStatusType.FailRecalculationJob, recalcFlight.JobId, string.Format("Flight: {0} - See ASAutoRecalcService log", flight), recalcFlight.SW);
                    }
                }
                catch (ASFlightException fEx)
                {
                    RaiseUpdateJobStatusEvent(UpdateJobStatusType.FailRecalculationJob, recalcFlight.JobId, string.Format("Flight: {0} - Throw an ASFlightException - see ASAutoRecalcService log", flight), recalcFlight.SW);

                    RaiseProgressEvent(flight, string.Format("Skip flight: '{0}' ", fEx.Message));
                }
                catch (Exception ex)
                {
                    RaiseUpdateJobStatusEvent(UpdateJobStatusType.FailRecalculationJob, recalcFlight.JobId, string.Format("Flight: {0} - {1}", flight, ex.Message), recalcFlight.SW);
                    RaiseProgressEvent(flight, string.Format("Skip flight: '{0}' ", ex.Message));
                }
            }
            // With an empty list the loop never runs the stop check, so it is done once here. A
            // pending stop request still ends the call.
            if (m_ListOfFlights.Count() == 0)
            {
                StoppingOfAutoRecalcControllerRequested();
            }
        }

        /// <summary>
        /// Switches the signoff method to DefaultSignature when the account's SignatureSetting is
        /// nonzero. Then the completion engine fills PreparationDoc data into the specification and
        /// log. The same log instance is returned.
        /// </summary>
        private IFlightLog PrepareToUploadFlight(EFlightSpecification flightSpec, IFlightLog flightLog)
        {
            if (ConfigurationHelper.GetConfiguration(m_User).Features.SignatureSetting != 0)
            {
                flightSpec.SignatureSignoffMethod = ESignatureSignoffMethodType.DefaultSignature;
            }
            m_FlightDataCompleterEngine.GetAndFillData(FillerDataTypes.PreparationDoc, flightSpec, flightLog, null);
            return flightLog;
        }

        /// <summary>
        /// Builds the specification from the flight's stored FLT text. An empty FLT string throws.
        /// The steps run in this order: convert and validate, set the application version, build
        /// the next-leg specification, fill alternate routes, then set the footer text.
        /// </summary>
        private EFlightSpecification PrepareToRecalculateFlight(IERecalcFlightSpecification recalcFlight, int numberOfFlight, int numberOfFlights)
        {
            RaiseProgressEvent("???", string.Format("Prepare to recalculate - Flight {0} of {1}", numberOfFlight, numberOfFlights));
            EFlightSpecification flightSpec = null;

            if (!string.IsNullOrEmpty(recalcFlight.OldFlightFLT))
            {
                FLTFile FLTFile = new FLTFileReader().GetFLTFileFromString(recalcFlight.OldFlightFLT);
                flightSpec = ConvertToFlightSpec(FLTFile, m_User, recalcFlight);
                flightSpec.ApplicationVersion = m_AppVersion;
                NextLegFlightListHandler.BuildNextLegSpecification(m_User, flightSpec);

                FindRouteForFlight(flightSpec, recalcFlight);
            }
            else
            {
                throw new Exception("Unknown error occurred receiving flight (FLTstring is null)!");
            }
            
            if (flightSpec != null)
            {
                // Parsing the enum's own name gives back BraraFen, so the footer text is that
                // member's numeric value written as a string.
                var pPSCalcUploadType = ((int)Enum.Parse(typeof(PPSCalcUploadType), PPSCalcUploadType.BraraFen.ToString())).ToString();
                flightSpec.FooterTextPart = pPSCalcUploadType;
            }
            else
            {
                throw new Exception("Unknown error while converting to FlightSpecification!");
            }
            return flightSpec;
        }

        /// <summary>
        /// Runs the calculation and wraps any failure in a plain Exception whose message names the
        /// flight and account; the original is logged. Data-access failures get a fixed message
        /// about data paths.
        /// </summary>
        private IFlightLog PerformCalculation(EFlightSpecification flightSpec)
        {
            try
            {
                RaiseProgressEvent(flightSpec.MagicStringWithTime, "Recalculating flight");
                return CalculateFlight(flightSpec);
            }
            catch (ASDataAccessException ex)
            {
                string message = "An error occured while trying to access data. Please check if user data has been succesfully located at correct data paths.";
                m_log.CriticalError(message, ex);
                throw new Exception(message);
            }
            catch (Exception ex)
            {
                string message = string.Format("FLight: {1} - An error occured during flight recalculation for account: {0} \n \r", m_User.CurrentAccount.Name, flightSpec.MagicStringWithTime);
                m_log.CriticalError(message, ex);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// An ASFlightLogCalculationException is retried once, with a new calculator taken from the
        /// factory. A second one is rethrown. Parser errors and all other exceptions are logged and
        /// rethrown on the first try, so at most two attempts are made.
        /// </summary>
        private IFlightLog CalculateFlight(EFlightSpecification flightSpec)
        {
            bool hasRetried = false;
            while (true)
            {
                try
                {
                    IFlightCalculator calc = GetFlightCalculator(flightSpec);
                    //PPS sometimes has memory problems and needs to be restarted
                    return calc.CalculateFlightLog(flightSpec, flightSpec.FlightRoute, EFlightCalculationType.Recalculate);
                }
                catch (ASFlightLogCalculationException ex)
                {
                    // The first failure only sets the flag, so the while loop goes around and
                    // tries again.
                    if (!hasRetried)
                    {
                        hasRetried = true;
                        m_log.Info("Flight calculation error occoured, trying to restart PPS exe", ex);
                    }
                    else
                    {
                        m_log.Info("Flight calculation error occoured", ex);
                        throw;
                    }
                }
                catch (ASFlightParserException asparserEx)
                {
                    m_log.CriticalError("Error during parsing of flightlog result", asparserEx);
                    throw;
                }
                catch (Exception ex)
                {
                    m_log.CriticalError("Flight calculation error occoured", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Always asks the factory for the default calculator type, built for this specification.
        /// </summary>
        private IFlightCalculator GetFlightCalculator(EFlightSpecification flightSpec)
        {
            IUser user = flightSpec.User;
            return MFlightCalculatorFactory.Instance.CreateCalculator(FlightCalculatorType.DefaultFlightCalculator, flightSpec);
        }

        private void RaiseProgressEvent(string flight, string message)
        {
            if (ProgressUpdated != null)
            {
                ProgressUpdated(this, new AutoRecalcProgressEventArgs(flight, message));
            }
        }

        private void RaiseUpdateJobStatusEvent(UpdateJobStatusType jobStatusType, Guid jobId, string statusMessage, Stopwatch sw)
        {
            if (ProgressUpdateJobStatus != null)
            {
                ProgressUpdateJobStatus(this, new AutoRecalcUpdateJobStatusEventArgs(jobStatusType, jobId, statusMessage, sw));
            }
        }

        /// <summary>
        /// When the aircraft has an FMS and the specification asks for an FMS upload, a unique
        /// counter is fetched from the web service first. It replaces every "$UniqueFMSId$"
        /// placeholder in the main log text. The same condition then sets the uploader's FMS flag.
        /// Only CBUploadResult.Failure counts as failure; any other result returns true.
        /// </summary>
        private bool UploadFlightToBraraFen(IFlightLog log, EFlightSpecification flightSpec)
        {
            if (log.Parrent.Aircraft.FMS != null && ((EFlightSpecification)log.Parrent).ShouldUploadFMS)
            {
                m_log.Info("Fixing FMS upload ident");
                using (IPPSToBraraFenService cwcbSvc = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetPPSToBraraFenService())
                {
                    short uniqueFMSId = cwcbSvc.GetUniqueFspUploadNumberCounter(m_User);
                    // The service is disposed by the using block as soon as the counter is read;
                    // the text replacement works only on the log held in memory.
                    log.MainLogContent.MainlogFileContent = log.MainLogContent.MainlogFileContent.Replace("$UniqueFMSId$", uniqueFMSId.ToString());
                }
            }
            
            var uploader = new PPS8CBFlightlogUploader();
            uploader.CurrentUser = m_User;
            if (log.Parrent.Aircraft.FMS != null && ((EFlightSpecification)log.Parrent).ShouldUploadFMS)
            {
                m_log.Debug("Enabling FMS upload");
                uploader.IsFMSUploadEnabled = true;
            }
            else
            {
                m_log.Debug("Disabling FMS upload");
                uploader.IsFMSUploadEnabled = false;
            }
            // The "as" cast gives null for any log that is not an EFlightLog.
            var result = uploader.UploadFlightlog(log as EFlightLog);
            if (result.Result == CBUploadResult.Failure)
            {
                m_log.CriticalError("Failed to upload flight to CB");
                return false;
            }

            m_log.Info("Succesfully uploaded flight to CB");
            return true;
        }

        /// <summary>
        /// Runs queued jobs in FIFO order until TryDequeue finds the queue empty. Jobs added while
        /// it runs are picked up in the same pass.
        /// </summary>
        private void AdditionalCalculationsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (m_additionalJobs.TryDequeue(out IAdditionalCalculation job))
            {
                job.Execute();
            }
        }

        /// <summary>
        /// UserState must be a CAdditionalCalculationJobState; any other object makes the cast
        /// throw. Its flight label and message are passed on as a normal progress event.
        /// </summary>
        private void AdditionalCalculationsWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var state = (CAdditionalCalculationJobState)e.UserState;
            RaiseProgressEvent(state.MagicString, state.Message);
        }

        /// <summary>
        /// Writes the current local short date and time to the signal file, replacing any earlier
        /// content, and returns true when the write does not throw.
        /// </summary>
        protected bool createSignalWin()
        {
            File.WriteAllText(getSignalWinFileName(), string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
            return true;
        }

        protected string getSignalWinFileName()
        {
            // The signal file is always named Signal.win, inside the application's temp
            // communications folder.
            return Path.Combine(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.TempCommunicationsFolder.Path, "Signal.win");
        }

        /// <summary>
        /// Builds an account with id 1 whose path starts as "." and is then replaced by the shared
        /// data directory for that account. The user name is "ASAutoUploadUser_" followed by the
        /// given name.
        /// </summary>
        protected virtual IUser CreateUserFromPPSName(string ppsName, string icaoId)
        {
            EAccount uAccount = new EAccount(1, icaoId, ppsName, new ASDirectory("."), false);
            ASDirectory ids = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(uAccount);
            uAccount.Path = ids;

            return new EUser(1, new SelnoTix.Domain.Configurations.Entity.Users.EUserName("ASAutoUploadUser_" + ppsName), "####", uAccount);
        }

        /// <summary>
        /// Order matters here. The FLT file is validated into a spec first, then taxi values are
        /// recalculated on that spec, and only then is the spec validated. Any error code other
        /// than NotSet aborts the job with the code and text in the message.
        /// </summary>
        private EFlightSpecification ConvertToFlightSpec(FLTFile FLTFile, IUser user, IERecalcFlightSpecification recalcFlight)
        {
            EFlightSpecification flightSpec = null;
            MFlightFLTLoader loader = new MFlightFLTLoader(user);
            RaiseProgressEvent(FLTFile.MagicStringWithTime(), "Convert to flightspecification...");
            // Logs the route as received, before validation, so the incoming values are on record
            // even when conversion fails.
            ShowReceivedRoute(FLTFile);

            FlightSpecificationErrorResult result = loader.ValidateFLTFile(FLTFile, "BraraFen", out flightSpec, recalcFlight);
            if (result.ErrorCode != FlightSpecificationErrorCode.NotSet)
            {
                throw new Exception(string.Format("Error converting FLT to flightspecification. ErrorCode: {0} - ErrorString: {1}", result.ErrorCode, result.ErrorString));
            }
            ASConfiguration.EApplication.UserInstance(user).TaxiManager.Recalculate(flightSpec);
            ValidateFlightSpec(flightSpec);
            return flightSpec;
        }

        /// <summary>
        /// An invalid flight level is not an error: it is replaced by the system-calculated initial
        /// level, and the flag is set so the level is initialized again later. A failed FMS
        /// provider check, or a specification that is invalid or has an invalid local flight,
        /// throws with the error code and text in the message.
        /// </summary>
        private void ValidateFlightSpec(EFlightSpecification flightSpec)
        {
            if (flightSpec != null && !flightSpec.IsValidFlightLevel(flightSpec.Flightlevel))
            {
                m_log.WarningFormat("Flightlevel {0} is not valid - setting flightlevel to calculated initial flightlevel", flightSpec?.Flightlevel);
                int initialFlightLevel = global::SelnoTix.Domain.ASFlight.FlightSpecification.MFlightLevelCalculator.GetInitialFlightlevel(flightSpec, flightSpec.DepartureAirport, flightSpec.DestinationAirport, false);
                flightSpec.SetFlightLevel(initialFlightLevel, EFlightLevelSource.System);

                m_log.Debug("Setting ShouldInitializeFlightlevel to true");
                flightSpec.ShouldInitializeFlightlevel = true;
            }
            if (!FMSProviderHandler.ValidateFMSProviderSettings(flightSpec, this.UserSettings))
            {
                throw new Exception(string.Format("FlightSpecification is not valid. ErrorCode: {0} - ErrorString: {1}",
                                                        FlightSpecificationErrorCode.ErrorFMSProviders, FlightSpecificationErrorTexts.ErrorFMSProviders));
            }
            if (!flightSpec.IsValid || !flightSpec.IsLocalFlightValid)
            {
                var valiadionError = flightSpec.GetValidationError();
                // The general validity failure always reports the fixed code 10000 together with
                // the specification's own validation text.
                throw new Exception(string.Format("FlightSpecification is not valid. ErrorCode: {0} - ErrorString: {1}",
                                                        10000, valiadionError));
            }
        }

        /// <summary>
        /// Logs the route before and after calculation, then uploads. Every exception is caught and
        /// logged here, so the method returns false on any failure and never throws to the run
        /// loop.
        /// </summary>
        private bool UploadFlight(EFlightSpecification flightSpec, IFlightLog flightLog)
        {
            bool result = false;
            try
            {
                RaiseProgressEvent(flightSpec.MagicStringWithTime, "Uploading to Crew Briefing");
                ShowRouteAfterCalc(flightSpec.MagicStringWithTime, flightLog);
                result = UploadFlightToBraraFen(flightLog, flightSpec);
            }
            catch (CBAddFlightException cbEx)
            {
                // An empty error code from the upload exception is shown as "???" so the message
                // layout stays the same.
                string message = string.Format("FLight: {0} - An error occured during uploading to BraraFen for account: {1}\n\rErrorCode: {2}\n\r{3} \n\r",
                    flightSpec.MagicStringWithTime, m_User.CurrentAccount.Name, string.IsNullOrEmpty(cbEx.ErrorCode) ? "???" : cbEx.ErrorCode, cbEx.Message);
                m_log.CriticalError(message, cbEx);
            }
            catch (ASDataAccessException ex)
            {
                string message = "An error occured while trying to access data. Please check if user data has been succesfully located at correct data paths.";
                m_log.CriticalError(message, ex);
            }
            catch (Exception ex)
            {
                string message = string.Format("FLight: {1} - An error occured during uploading to BraraFen for account: {0} \n \r", m_User.CurrentAccount.Name, flightSpec.MagicStringWithTime);
                m_log.CriticalError(message, ex);
            }
            return result;
        }

        /// <summary>
        /// Allows the upload unless the log is not an EFlightLog, or its UNDER value shows an
        /// overload. If UT or UNDER is missing, or UNDER cannot be parsed, the weight check is
        /// skipped and the upload is allowed. Example with a pound aircraft: UNDER "-1500" gives
        /// -1500, so the result is false and the reason reads "overloaded with 1500" followed by
        /// the unit abbreviation and the UT value.
        /// </summary>
        private bool ShouldUploadAfterCalculation(EFlightSpecification flightSpec, IFlightLog iFlightLog, out string uploadReason)
        {
            bool ret = false;
            uploadReason = "";
            EFlightLog flightlog = iFlightLog as EFlightLog;
            if (flightlog != null)
            {
                ASMass takeOffWeight = null;
                var unit = flightlog.Aircraft.Type.WeightUnit;
                string utNo = flightlog.MainLogContent.MainLog.UT;
                string underValue = flightlog.MainLogContent.MainLog.UNDER;
                if (!string.IsNullOrEmpty(utNo) && !string.IsNullOrEmpty(underValue) && ParseToASMassValue(underValue, out takeOffWeight))
                {
                    // The parsed mass is converted to the aircraft type's weight unit and
                    // truncated to int. A negative number means the take-off weight is over the
                    // limit.
                    int takeOffOverweight = (int)takeOffWeight.In(unit, 0);
                    if (takeOffOverweight < 0)
                    {
                        uploadReason = string.Format(FLIGHTOVERLOADED, -takeOffOverweight, unit.Abrevation, utNo);
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = true;
                }
            }
            else
            {
                uploadReason = NOVALIDFLIGHTLOG;
            }

            return ret;
        }

        /// <summary>
        /// Parses with the invariant culture, so "1234.5" is read with a dot decimal separator
        /// whatever the machine's locale. The value is always created as a pound mass. A string
        /// that cannot be parsed returns false and a null mass.
        /// </summary>
        private bool ParseToASMassValue(string valueString, out ASMass mass)
        {
            double result;

            if (!double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                mass = null;
                return false;
            }

            mass = ASMass.Create<Pound>(result);
            return true;
        }

        /// <summary>
        /// Fills ALT1 and ALT2 routes only when a route manager and a company route repository
        /// exist. An alternate is handled only if the recalc request names it and the specification
        /// has no route for it yet. A found company route also sets that alternate's flight level.
        /// When no company route is found, a route is built from that alternate's own flight rules.
        /// </summary>
        private void FindRouteForFlight(EFlightSpecification flightSpec, IERecalcFlightSpecification recalcFlight)
        {
            if(RouteManager != null && RouteManager.GetCompanyRouteRepository(m_User) != null)
            {
                if (!string.IsNullOrEmpty(recalcFlight.Alt1) && flightSpec.ALT1Route == null)
                {
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, string.Format("Finding Alternate1 route - '{0}'", recalcFlight.Alt1));
                    // A missing runway becomes an empty identifier, so the SID/STAR specification
                    // is still built.
                    string arrRwy = flightSpec.DestinationRunway == null ? string.Empty : flightSpec.DestinationRunway.Identifier;
                    string alt1Rwy = flightSpec.ALT1Runway == null ? string.Empty : flightSpec.ALT1Runway.Identifier;
                    IESIDSTARCalculationSpecification sidStarCalcSpec = flightSpec.GetSidStarCalculationSpecification(arrRwy, alt1Rwy);
                    Dictionary<string, List<string>> noUseSids = flightSpec.GetNoUseSids(flightSpec.DestinationAirport);
                    Dictionary<string, List<string>> noUseStars = flightSpec.GetNoUseStars(flightSpec.ALT1);
                    FeaturesSettings features = ConfigurationHelper.GetConfiguration(flightSpec.User).Features;
                    sidStarCalcSpec.ShouldAlwaysConnectApproachesToStars = features.ShouldAlwaysConnectApproachesToStarsBool;
                    sidStarCalcSpec.ShouldAddApproachEnrouteTransitionsToSTARList = features.AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;
                    sidStarCalcSpec.ShouldUseMissedApproachForAlternateRoutes = features.ShouldUseMissedApproachForAlternateRoutesBool;
                    EFlightRoute route = GetRoute(flightSpec, "Y", flightSpec.DestinationAirport, flightSpec.ALT1, EFlightRule.GetFlightRules(SpecificRouteType.Alternate1, flightSpec), sidStarCalcSpec, noUseSids, noUseStars);
                    if (route != null)
                    {
                        flightSpec.ALT1Route = route;
                        // The calculated level is made legal for the even/odd rule and then stored
                        // both on the specification and on the route, so the two agree.
                        int newALT1FL = MFlightLevelCalculator.GetLegalFlightLevelInAccordanceWithEvenOdd(MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DestinationAirport, flightSpec.ALT1, flightSpec.ALT1Route.FlightLevel), flightSpec.Aircraft, flightSpec.DestinationAirport, flightSpec.ALT1, true);
                        flightSpec.SetFlightLevelAlt1(newALT1FL, EFlightLevelSource.System);
                        flightSpec.ALT1Route.FlightLevel = newALT1FL;
                    }

                    // The progress text shows the DCT string when no company route was found, or
                    // the FMS id and ATC route when one was.
                    string alt1AddStr = flightSpec.ALT1Route == null ? EFlightRoute.DCTString : string.Format("{0} - {1}", flightSpec.ALT1Route.FMSId, flightSpec.ALT1Route.ATCRoute);
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, string.Format("Finding Alternate1 route - '{0}'", alt1AddStr));

                    if (flightSpec.ALT1Route == null)
                    {
                        flightSpec.ALT1Route = flightSpec.ALT1FlightRouteController.CreateFlightRoute(EFlightRule.GetFlightRules(SpecificRouteType.Alternate1, flightSpec));
                    }
                }

                if (!string.IsNullOrEmpty(recalcFlight.Alt2) && flightSpec.ALT2Route == null)
                {
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, string.Format("Finding Alternate2 route - '{0}'", recalcFlight.Alt2));
                    IAirport altRouteFrom = flightSpec.DestinationAirport;
                    string arrRwy = flightSpec.DestinationRunway == null ? string.Empty : flightSpec.DestinationRunway.Identifier;
                    // In NON-JAR calculation the second alternate is planned from ALT1 and its
                    // runway, not from the destination.
                    if (flightSpec.UseNONJARCalculation)
                    {
                        altRouteFrom = flightSpec.ALT1;
                        arrRwy = flightSpec.ALT1Runway == null ? string.Empty : flightSpec.ALT1Runway.Identifier;
                    }
                    string alt2Rwy = flightSpec.ALT2Runway == null ? string.Empty : flightSpec.ALT2Runway.Identifier;
                    IESIDSTARCalculationSpecification sidStarCalcSpec = flightSpec.GetSidStarCalculationSpecification(arrRwy, alt2Rwy);
                    Dictionary<string, List<string>> noUseSids = flightSpec.GetNoUseSids(altRouteFrom);
                    Dictionary<string, List<string>> noUseStars = flightSpec.GetNoUseStars(flightSpec.ALT2);
                    FeaturesSettings features = ConfigurationHelper.GetConfiguration(flightSpec.User).Features;
                    sidStarCalcSpec.ShouldAlwaysConnectApproachesToStars = features.ShouldAlwaysConnectApproachesToStarsBool;
                    sidStarCalcSpec.ShouldAddApproachEnrouteTransitionsToSTARList = features.AllowUsingEnrouteTransitionApproachesInsteadOfSTARsBool;
                    // Both alternate lookups set the missed-approach option from the account
                    // features.
                    sidStarCalcSpec.ShouldUseMissedApproachForAlternateRoutes = features.ShouldUseMissedApproachForAlternateRoutesBool;
                    EFlightRoute route = GetRoute(flightSpec, "Y", altRouteFrom, flightSpec.ALT2, EFlightRule.GetFlightRules(SpecificRouteType.Alternate2, flightSpec), sidStarCalcSpec, noUseSids, noUseStars);
                    if (route != null)
                    {
                        flightSpec.ALT2Route = route;
                        int newALT2FL = MFlightLevelCalculator.GetLegalFlightLevelInAccordanceWithEvenOdd(MFlightLevelCalculator.CalculateFlightLevel(flightSpec, altRouteFrom, flightSpec.ALT2, flightSpec.ALT2Route.FlightLevel), flightSpec.Aircraft, altRouteFrom, flightSpec.ALT2, true);
                        flightSpec.SetFlightLevelAlt2(newALT2FL, EFlightLevelSource.System);
                        flightSpec.ALT2Route.FlightLevel = newALT2FL;
                    }

                    string alt2AddStr = flightSpec.ALT2Route == null ? EFlightRoute.DCTString : string.Format("{0} - {1}", flightSpec.ALT2Route.FMSId, flightSpec.ALT2Route.ATCRoute);
                    RaiseProgressEvent(flightSpec.MagicStringWithTime, string.Format("Finding Alternate2 route - '{0}'", alt2AddStr));

                    if (flightSpec.ALT2Route == null)
                    {
                        flightSpec.ALT2Route = flightSpec.ALT2FlightRouteController.CreateFlightRoute(EFlightRule.GetFlightRules(SpecificRouteType.Alternate2, flightSpec));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first non-null company route and sets its flight rules' speed to the
        /// aircraft's cruise speed at that route's level. An empty list or any exception gives
        /// null; exceptions are logged only at debug level.
        /// </summary>
        private EFlightRoute GetRoute(EFlightSpecification flightSpec, string iRouteTo, IAirport departureAirport, IAirport destinationAirport, IEFlightRules flightRules, IESIDSTARCalculationSpecification sidStarCalculationSpecification, Dictionary<string, List<string>> noUseSids, Dictionary<string, List<string>> noUseStars)
        {
            EFlightRoute eFlightRoute = null;
            try
            {
                List<EFlightRoute> routes = RouteManager.GetCompanyRoutes(flightSpec.Aircraft, flightSpec.DepartureTime, departureAirport, destinationAirport, flightRules, iRouteTo, sidStarCalculationSpecification, noUseSids, noUseStars, m_log);
                if (routes.Count > 0)
                {
                    foreach (EFlightRoute route in routes)
                    {
                        if (route != null)
                        {
                            if(route.FlightRules != null)
                            {
                                route.FlightRules.Speed = flightSpec.Aircraft.GetCruiseSpeed(route.FlightLevel);
                            }
                            eFlightRoute = route;
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                m_log.DebugFormat("GetRoute: {0}", exception.Message);
            }
            return eFlightRoute;
        }

        /// <summary>
        /// Missing ATC route, SID or STAR values are written as "??". The format indexes 5 and 6
        /// place the SID and STAR ids before the include flags in the log line.
        /// </summary>
        private void ShowReceivedRoute(FLTFile FLTFile)
        {
            string atcRoute = string.IsNullOrEmpty(FLTFile.ATCRoute) ? "??" : FLTFile.ATCRoute;
            string sidStr = string.IsNullOrEmpty(FLTFile.SIDId) ? "??" : FLTFile.SIDId;
            string starStr = string.IsNullOrEmpty(FLTFile.STARId) ? "??" : FLTFile.STARId;
            m_log.InfoFormat("Flight: {0} - ATCRoute='{1}' SIDId='{5}' STARId='{6}' SIDInATCRoute={2} SIDSTARInATCRoute={3} STARInATCRoute={4}", FLTFile.MagicStringWithTime(), 
                atcRoute, FLTFile.IncludeSIDInATCRoute, FLTFile.IncludeSIDSTARInATCRoute, FLTFile.IncludeSTARInATCRoute, sidStr, starStr);
        }

        /// <summary>
        /// Logs the planned ATC route beside the calculated one. The log must be an EFlightLog,
        /// since the cast result is used without a check.
        /// </summary>
        private void ShowRouteAfterCalc(string magicStringWithTime, IFlightLog iFlightLog)
        {
            EFlightLog flightlog = iFlightLog as EFlightLog;
            m_log.InfoFormat("Flight: {0} - ATCRoute='{1}' CalculatedATCRoute='{2}'", magicStringWithTime, 
                flightlog.Route.ATCRoute, flightlog.CalculatedATCRoute);
        }

        /// <summary>
        /// Only the background worker is disposed, and only when called from Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_additionalCalculationsWorker?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
