/*
 * Runs flight calculations by exchanging files with an external PPS process. Flight, airport and
 * route-compare data go into the process's input directory. An action file names the task and the
 * result files, and a signal starts the work. Results land in an output directory named by a fresh
 * Guid, and are parsed back into a flight log with its sequences or into updated routes. The
 * process instance is shared state: calculations, restarts, the periodic timer and Close all take
 * m_processLock so they never overlap. Readiness is gated by a semaphore that initialiseAdapter
 * releases once, and a failed calculation may restart the process and retry once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.Exceptions;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Domain.ASFlight.Mediator.Adapters;
using SelnoTix.Domain.ASFlight.Ressources;
using SelnoTix.NavigationDatabase;
using System.Configuration;
using System.Diagnostics;
using SelnoTix.Domain.ASRoute;
using System.Threading;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling;
using SelnoTix.Domain.ASFlight.MainLogDataHelper;
using SelnoTix.Domain.Aircraft.Entity;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using ConfigurationUtilities;
using System.Timers;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using ProgressEventHandler = SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.ProgressEventHandler;
using ASObserverPattern = SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    public partial class PPSFlightCalculatorAdapter : ASObserverPattern.ASSubject, IFlightCalculatorAdapter
    {
        #region Static/Private members

        /// <summary>
        /// Interval of the periodic restart timer: 10800 seconds is three hours, which
        /// initRestartTimer converts to 10,800,000 milliseconds.
        /// </summary>
        private static readonly int  RESTART_TIME_IN_SECONDS = 10800;
        
        /// <summary>
        /// Installation folder of the engine; set from the initialisation parameters in
        /// initialiseAdapter and checked for existence there.
        /// </summary>
        private ASDirectory m_PPSPath;
        /// <summary>
        /// The running engine process that every calculation step talks to. It is null before the
        /// first start and after stopProcess, so most helpers guard access with checkInitialization
        /// or validatePPSProcess.
        /// </summary>
        private FPPSProcess m_PPSProcessInstance;
        /// <summary>
        /// Created only when the constructor is asked to restart periodically; otherwise it stays
        /// null, which Dispose tolerates through the null-conditional call.
        /// </summary>
        private System.Timers.Timer m_restartTimer;

        private static ASLog m_logger = ASLogManager.Instance.GetLogger(typeof(PPSFlightCalculatorAdapter));

        /// <summary>
        /// Created with count 0 and maximum 1, so waiters block until initialiseAdapter releases it
        /// once; after that, isFinishedInitialising takes and immediately returns the single count,
        /// keeping the gate open.
        /// </summary>
        private readonly System.Threading.Semaphore m_InitialisationSemaphore;
        /// <summary>
        /// Result of the most recent initialiseAdapter run: true only when the process launched and
        /// reports IsRunning. It is reset to false at the start of every initialisation.
        /// </summary>
        private bool m_IsProperlyInitialised;
        /// <summary>
        /// How long isInitialised waits for the first initialisation before reporting false: 15
        /// seconds, used as 15000 milliseconds.
        /// </summary>
        private static readonly TimeSpan s_DefaultSemaphoreTimeout = new TimeSpan(0,0,15);
        private int m_DefaultTimeOut = 30;
        /// <summary>
        /// Ensures the semaphore is released exactly once; a second Release on a semaphore with
        /// maximum 1 would throw SemaphoreFullException.
        /// </summary>
        private bool m_IsFirstTimeInitialisation;
        /// <summary>
        /// Calculation type fixed at construction and reused for every restart, whether from
        /// CheckData, validatePPSProcess, RestartPPSProcess or the timer.
        /// </summary>
        private readonly EFlightCalculationType m_FlightCalculationType;

        #endregion

        #region Implemented members

        /// <summary>
        /// Raised by RaiseProgressEvent with percentages 10, 30, 40 and 80 as a calculation moves
        /// from process check to FLT writing, signalling and parsing.
        /// </summary>
        public event ProgressEventHandler ProgressEvent;
        /// <summary>
        /// Raised by createFLTBackup with the full path of each timestamped FLT backup copy.
        /// </summary>
        public event FltFileEventHandler FltFileSavedEvent;
        /// <summary>
        /// Guards the process instance and the shared input and output files. Monitor locks are
        /// re-entrant, so nested calls such as finalizeFlightLog into DoPPSCalculation from the
        /// same thread do not deadlock.
        /// </summary>
        protected object m_processLock = new object();

        public FPPSProcess Process => m_PPSProcessInstance;

        /// <summary>
        /// Main calculation path: checks NAV and weather data, ensures the engine is running,
        /// writes and runs the FLT calculation, then parses the results. The whole retry loop runs
        /// under the process lock, so concurrent callers are served one at a time.
        /// </summary>
        public virtual IFlightLog CalculateFinalizedFlightLog(EFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType flightCalculationType)
        {
            lock (m_processLock)
            {
                // Becomes true after the first failure has triggered a restart, so the loop
                // retries at most once: a first ASFlightException restarts and loops, and a second
                // one is rethrown.
                bool reTryOnException = false;
                var magicIdentifier = "???";
                // Leaves only by return or throw; exceptions that are not ASFlightException types
                // are not caught and end the loop at once.
                while (true)
                {
                    try
                    {
                        // Label used in log lines to tie warnings to one flight and calculation
                        // type; it stays "???" if building it fails before the first assignment.
                        magicIdentifier = $"{flightSpec.MagicStringWithTime}-{flightSpec.Gufi}-{flightCalculationType}";

                        // Picks the newest valid NAV data set for the departure time without
                        // backup data. CheckData compares it by reference with the set the process
                        // was started with.
                        INAVDataSet navDataSet = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data()
                            .GetMostRecentValidNAVDataSet(flightSpec.DepartureTime, useBackupData: false);

                        string wxDataPath = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.WXDataPath.Path;

                        // May stop and restart the process when the NAV set or weather path
                        // changed, so a long-running engine never calculates with stale data.
                        CheckData(navDataSet, wxDataPath);

                        // Each attempt gets a new Guid, which names the output directory the
                        // engine writes into; a retry therefore never reads results from the
                        // failed attempt.
                        Guid instanceIdentifier = Guid.NewGuid();

                        // validatePPSProcess restarts a dead process; this throw enters the catch
                        // below and can trigger one more restart and retry.
                        if (!validatePPSProcess())
                            throw new ASFlightLogCalculationException("The calculation engine could not be started.");

                        // First progress mark, reported once the engine is known to be usable.
                        RaiseProgressEvent(10);

                        // A false result covers a failed FLT data build, a failed signal and a
                        // dead engine after restart; timeouts and engine error files arrive as
                        // exceptions instead.
                        if (!finalizeFlightLog(flightSpec, route, instanceIdentifier, flightCalculationType))
                            throw new ASFlightLogCalculationException(Strings.ERR_PPS_CALC);

                        RaiseProgressEvent(80);

                        // Parsing and main-log edits run only after a successful calculation,
                        // reading from the directory named by instanceIdentifier.
                        return GetCalculatedFlightLog(flightSpec, route, instanceIdentifier, flightCalculationType);
                    }
                    catch (ASFlightException ex)
                    {
                        // Throw exception
                        if (!EnablePPSRestartOnFailure)
                        {
                            // With restarts disabled, the first failure is passed to the caller.
                            // DoPPSCalculation turns restarts off itself on timeout or engine
                            // error, so from then on this branch is taken unless a caller sets the
                            // property back to true.
                            m_logger.Warning($"Flight: {magicIdentifier} -> Error during calculation, restarts disabled, throwing", ex);
                            throw;
                        }

                        // First exception: restart PPS and calculate again
                        if (!reTryOnException)
                        {
                            // First failure with restarts allowed: log, restart the engine in
                            // normal (non-fast) mode, mark the retry as used, and let the while
                            // loop run the whole calculation again.
                            m_logger.Warning($"Flight: {magicIdentifier} -> Error during calculation, trying to restart..", ex);
                            RestartPPSProcess(false);
                            reTryOnException = true;
                        }
                        else
                        {
                            // The single retry has already been spent, so the second failure
                            // reaches the caller unchanged.
                            m_logger.Warning($"Flight: {magicIdentifier} -> Error during calculation, PPS restart has been tried, re-throwing exception", ex);
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the running engine in step with the current data. A NAV set that is a different
        /// object, or a weather path that differs ignoring case under the current culture, stops
        /// the process; a missing or stopped process is then started with the given NAV set.
        /// </summary>
        protected virtual void CheckData(INAVDataSet navSet, string WxPath)
        {
            // Check for updated NAV data
            if (m_PPSProcessInstance != null && !ReferenceEquals(m_PPSProcessInstance.NavDataSet, navSet))
            {
                // Reference comparison: an equal but separately loaded NAV set still forces a
                // restart.
                stopProcess();
            }
            // Check for wx data folder change
            else if (m_PPSProcessInstance != null && !WxPath.Equals(m_PPSProcessInstance.InitWxDataPath, StringComparison.CurrentCultureIgnoreCase))
            {
                // Checked only when the NAV set matched, since a NAV change already stopped the
                // process and clears the instance.
                stopProcess();
            }

            // Runs after either stop as well, because stopProcess sets the instance to null.
            if (m_PPSProcessInstance == null || !m_PPSProcessInstance.IsRunning)
            {
                startProcess(false, m_FlightCalculationType, navSet);
            }
        }

        /// <summary>
        /// Draft and finalized logs share one path; the calculation type passed through is the only
        /// difference.
        /// </summary>
        public virtual IFlightLog CalculateDraftFlightLog(EFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType flightCalculationType)
        {
            return CalculateFinalizedFlightLog(flightSpec, route, flightCalculationType);
        }

        ///<summary>
        /// Calculates a list of routes 'against' a route. 
        /// Used to recalculate routes obtained from an OFP in case we can't calculate the routes directly.
        /// </summary>
        public bool CompareRoutes(EFlightSpecification flightSpec, List<EFlightRoute> routes)
        {
            // Route comparison: write the route-compare input, run the compare action, then parse
            // the engine's answer back into the given route list. It returns false when the engine
            // cannot be validated or run, and throws when a file cannot be written or parsed.
            lock (m_processLock)
            {
                // Names the output directory for this comparison, the same way as in flight
                // calculations.
                Guid instanceIdentifier = Guid.NewGuid();

                if (!validatePPSProcess())
                    return false;

                // isInitialised can wait up to 15 seconds for the first initialisation before it
                // reports false.
                if (!isInitialised)
                    throw new ASFlightAdapterException("The calculation engine could not be started.");;

                // WritePPSRouteCalcFile signals a failed save by returning an empty string, not
                // null.
                if (this.WritePPSRouteCalcFile(flightSpec, routes, instanceIdentifier) == "")
                    throw new PPSFlightCalculatorAdapterException(Strings.ERR_PPS_CALC_FLT_FILE_SAVE_ERROR);

                // Also returns false when signalling fails; timeouts and engine error files throw
                // from inside.
                if (!this.DoPPSRouteCompareCalculation(flightSpec, instanceIdentifier))
                    return false;

                // parseRoutes fills the passed route objects in place, so the results reach the
                // caller through the routes list, not through the return value.
                if (!this.GetCalculatedRoutes(flightSpec, routes, instanceIdentifier))
                    return false;
                
                return true;
            }
        }

        /// <summary>
        /// Stops and starts again under the lock with a null NAV set, unlike CheckData, which
        /// passes the current set.
        /// </summary>
        protected virtual void RestartPPSProcess(bool bFastStart)
        {
            lock (m_processLock)
            {
                stopProcess();
                startProcess(bFastStart, m_FlightCalculationType, null);
            }
        }

        #endregion

        #region Implemented interface members

        /// <summary>
        /// Controls whether CalculateFinalizedFlightLog restarts and retries after an
        /// ASFlightException; DoPPSCalculation and DoPPSRouteCompareCalculation set it to false
        /// when the engine times out or writes an error file.
        /// </summary>
        public bool EnablePPSRestartOnFailure { get; set; } = true;

        #endregion

        #region Constructor
        /// <summary>
        /// Adapter for talking to the legacy PPS system.
        /// </summary>
        /// <param name="flightCalculationType">The type of calculation the PPS process is started for.</param>
        /// <param name="bFastStart">Whether the PPS process is started in fast start mode.</param>
        /// <param name="restartPeriodically">Whether the PPS process is restarted periodically.</param>
        public PPSFlightCalculatorAdapter(EFlightCalculationType flightCalculationType, bool bFastStart = false, bool restartPeriodically = true)
        {
            // All fields are reset before the timer and semaphore are set up; the semaphore must
            // exist before startProcess, because isInitialised reads it.
            m_PPSPath = null;
            m_PPSProcessInstance = null;
            m_IsProperlyInitialised = false;
            m_IsFirstTimeInitialisation = true;
            m_FlightCalculationType = flightCalculationType;

            // The first tick comes only after three hours, so the timer can be armed before the
            // process exists.
            if (restartPeriodically)
            {
                initRestartTimer();
            }

            // Semaphore that is 0 full, when initialisation is complete
            m_InitialisationSemaphore = new Semaphore(0, 1);

            // Construction fails with an exception instead of leaving an adapter without a usable
            // engine.
            if (!startProcess(bFastStart, m_FlightCalculationType, null))
            {
                throw new ASFlightAdapterException("Unable to start PPS calculation engine.");
            }

            // Old output folders are cleaned up once per construction, and only when a process
            // instance exists to supply the communication base directory.
            if (m_PPSProcessInstance != null)
            {
                // Make cleanup of previous calculations
                MakeCleanupOfPreviousResults();
            }
        }

        #endregion

        /// <summary>
        /// Writes the airport table for the flight into the engine's input directory before each
        /// calculation. A failure is logged as critical but swallowed, so the calculation still
        /// runs without fresh airport data.
        /// </summary>
        protected virtual void BeforeCalculation(EFlightSpecification spec)
        {
            try
            {
                // File.WriteAllText overwrites the file each time, so the table always matches the
                // current specification only.
                File.WriteAllText(Path.Combine(m_PPSProcessInstance.GetInputDataDir().Path, "sesion_apt.csv"), GenerateAirportData(spec));
            }
            catch (Exception ex)
            {
                m_logger.CriticalError("Error while creating PPS airport data", ex);
            }
        }

        /// <summary>
        /// Builds the semicolon-separated airport table, one line per airport involved in the
        /// flight. Nulls are dropped and duplicates are kept, so a flight whose departure is also
        /// an alternate yields two identical lines.
        /// </summary>
        private string GenerateAirportData(EFlightSpecification spec)
        {
            // Up to seven roles are collected in a fixed order: departure, destination, the two
            // alternates, departure alternate, RCF airport and ERA airport.
            List<IAirport> airports = new List<IAirport>
                {
                    spec.DepartureAirport,
                    spec.DestinationAirport,
                    spec.ALT1,
                    spec.ALT2,
                    spec.DALT,
                    spec.RCFAirport,
                    spec.ERAAirport
                }
                .Where(a => a != null)
                .ToList();

            StringBuilder SB = new StringBuilder();
            string lineFormat = "{0};{1};{2};{3};{4};{5};{6};{7};{8}";

            // Only EAirport instances are written; other IAirport implementations are skipped
            // silently.
            foreach (EAirport airport in airports.OfType<EAirport>())
            {
                string identifier = airport.Identifier;
                string name = airport.Name;
                // Invariant culture keeps the decimal point a dot whatever the machine locale; a
                // missing position writes 0 for both coordinates.
                string longitude = (airport.Position != null ? airport.Position.Longitude : 0d).ToString(CultureInfo.InvariantCulture);
                string latitude = (airport.Position != null ? airport.Position.Latitude : 0d).ToString(CultureInfo.InvariantCulture);
                // The int cast truncates toward zero, so a variation of -2.7 is written as -2.
                int magneticVariation = (int)airport.MagneticVariation;
                int elevation = airport.AirportElevation;
                // With no runway list the length is 0; otherwise the longest runway is converted
                // to feet and truncated, so 3000.9 ft becomes 3000.
                int longestRunwayInFeet = airport.Runways != null
                    ? (int)airport.LongestRunwayLength().In(new Feet())
                    : 0;
                string faaIdent = airport.FAAIdent ?? "";
                // Any value other than false yields 1, so on a nullable flag a null also counts as
                // 1.
                int hasPseudoIcaoCode = airport.HasPseduoICAOCode != false ? 1 : 0;

                // Latitude is written before longitude; a position of 47.5 north and 8.25 east
                // gives the fields ...;47.5;8.25;... in the third and fourth columns.
                SB.AppendLine(string.Format(lineFormat, identifier, name, latitude, longitude, magneticVariation, elevation, longestRunwayInFeet, faaIdent, hasPseudoIcaoCode));
            }

            return SB.ToString();
        }

        /// <summary>
        /// Prepares and runs one calculation: validate the engine, write the FLT file, write
        /// airport data, then start and wait. It returns false for a dead engine, a failed FLT data
        /// build or a failed run, and throws when the FLT file could not be saved.
        /// </summary>
        protected bool finalizeFlightLog(EFlightSpecification flightSpec, EFlightRoute route, Guid calcGuid, EFlightCalculationType flightCalculationType)
        {
            lock (m_processLock)
            {
                if (!validatePPSProcess())
                    return false;

                if (!isInitialised)
                    throw new ASFlightLogCalculationException("The calculation engine could not be started.");

                // WriteFLTFile returns null when the data helper failed, an empty string when
                // saving failed, and the full path on success.
                string fltFileName = WriteFLTFile(flightSpec, route, flightCalculationType, calcGuid);
                if (fltFileName == null)
                    return false;

                // Runs before the empty-name check below, so the airport table is written even for
                // a calculation that then fails.
                BeforeCalculation(flightSpec);

                RaiseProgressEvent(30);

                // An empty name means the FLT file was not saved, so the engine would have no
                // valid input.
                if (fltFileName == "")
                    throw new ASFlightLogCalculationException(Strings.ERR_PPS_CALC_FLT_FILE_SAVE_ERROR);

                // Logger for the concrete runtime type, so derived adapters log under their own
                // name.
                ASLog logger = ASLogManager.Instance.GetLogger(GetType());

                logger.Debug(string.Format("PPS-4310 Request --> PPS.EXE calcGuid: {0} - dep: {1} - dest: {2} - calculation type: {3}",
                    calcGuid,
                    route?.DepartureAirport?.Airport?.Identifier,
                    route?.DestinationAirport?.Airport?.Identifier,
                    flightCalculationType));

                // The request and response log lines share the calcGuid, letting a reader pair
                // them in the log.
                bool result = DoPPSCalculation(flightSpec, calcGuid, flightCalculationType);

                logger.Debug(string.Format("PPS-4310 Response <- PPS.EXE calcGuid: {0} - dep: {1} - dest: {2} - calculation type: {3} - response: {4}",
                    calcGuid,
                    route?.DepartureAirport?.Airport?.Identifier,
                    route?.DestinationAirport?.Airport?.Identifier,
                    flightCalculationType,
                    result.ToString()));

                return result;
            }
        }

        #region Virtual Methods

        /// <summary>
        /// When the calculation engine is done, close the process so that exe files 
        /// isn't saved when closing the PFT.
        /// </summary>
        public virtual void Close()
        {
            // Stops the engine under the lock so it cannot overlap a running calculation; it does
            // nothing when no process exists.
            lock (m_processLock)
            {
                if(m_PPSProcessInstance != null)
                    stopProcess();
            }
        }

        #endregion

        /// <summary>
        /// Turns the engine's output into a flight log. It parses the main log, applies main-log
        /// edits, then parses the destination sequence and each optional sequence whose route needs
        /// one, and attaches them. It throws when the main log or the destination sequence cannot
        /// be parsed.
        /// </summary>
        protected IFlightLog GetCalculatedFlightLog(EFlightSpecification flightSpec, EFlightRoute route, Guid calculationInstanceIdentifier, EFlightCalculationType flightCalculationType)
        {
            lock (m_processLock)
            {
                if (!validatePPSProcess())
                    throw new ASFlightLogCalculationException("The calculation engine could not be started.");

                // Reads from the output directory named by the calculation's Guid; parseFlightLog
                // throws rather than returning null in its own failure paths.
                IFlightLog retVal = parseFlightLog(flightSpec, route, calculationInstanceIdentifier);
                if (retVal == null)
                    throw new ASFlightParserException("Unable to parse flight log file.");

                EFlightLog legacy = retVal as EFlightLog;

                // Edits run before any sequence is parsed; they rewrite the stored main log text
                // and swallow their own errors.
                PerformMainLogEdits(retVal, flightSpec, calculationInstanceIdentifier, flightCalculationType);

                // The destination sequence uses the default throwOnNotFound of true, so a missing
                // file throws, while the optional sequences below pass false.
                EFlightSequence dest = parseFlightSequence(flightSpec,
                                                           retVal,
                                                           PPSCalcFlightLogType.Destination,
                                                           calculationInstanceIdentifier);

                // An alternate sequence is parsed only for a real airway route: the airport and
                // route must exist, the ATC route must not be blank, and it must not be a direct
                // route. ALT2, DALT and PDP follow the same rule.
                if (flightSpec.ALT1 != null
                    && flightSpec.ALT1Route != null
                    && !String.IsNullOrWhiteSpace(flightSpec.ALT1Route.ATCRoute)
                    && !flightSpec.ALT1Route.IsDirectRoute)
                {
                    EFlightSequence alt1 = parseFlightSequence(flightSpec,
                                                               retVal,
                                                               PPSCalcFlightLogType.Alternate1,
                                                               calculationInstanceIdentifier,
                                                               false);
                    retVal.Alternate1Sequence = alt1;
                }

                if (flightSpec.ALT2 != null
                    && flightSpec.ALT2Route != null
                    && !String.IsNullOrWhiteSpace(flightSpec.ALT2Route.ATCRoute)
                    && !flightSpec.ALT2Route.IsDirectRoute)
                {
                    EFlightSequence alt2 = parseFlightSequence(flightSpec,
                                                               retVal,
                                                               PPSCalcFlightLogType.Alternate2,
                                                               calculationInstanceIdentifier,
                                                               false);
                    retVal.Alternate2Sequence = alt2;
                }


                if (flightSpec.DALT != null
                    && flightSpec.DALTRoute != null
                    && !String.IsNullOrWhiteSpace(flightSpec.DALTRoute.ATCRoute)
                    && !flightSpec.DALTRoute.IsDirectRoute)
                {
                    EFlightSequence dalt = parseFlightSequence(flightSpec,
                                                               retVal,
                                                               PPSCalcFlightLogType.DepartureAlternate,
                                                               calculationInstanceIdentifier,
                                                               false);
                    retVal.DepartureAlternateSequence = dalt;
                }

                if (flightSpec.IsPDPPlanningFlight
                    && flightSpec.PDPEnrouteAlternateAirport != null
                    && flightSpec.PDPRoute != null
                    && !String.IsNullOrWhiteSpace(flightSpec.PDPRoute.ATCRoute)
                    && !flightSpec.PDPRoute.IsDirectRoute)
                {
                    EFlightSequence pdp = parseFlightSequence(flightSpec,
                                                               retVal,
                                                               PPSCalcFlightLogType.PDP,
                                                               calculationInstanceIdentifier,
                                                               false);
                    retVal.PDPSequence = pdp;
                }


                // The DPP sequence needs reduced contingency fuel plus an RCF airport and route.
                // It is attached only when parsing returned content, so an existing DPPSequence is
                // not cleared by a missing file.
                if (flightSpec.IsReducedContingencyFuel
                    && flightSpec.RCFAirport != null
                    && flightSpec.RCFRoute != null
                    && !String.IsNullOrWhiteSpace(flightSpec.RCFRoute.ATCRoute)
                    && !flightSpec.RCFRoute.IsDirectRoute)
                {
                    EFlightSequence dpp = parseFlightSequence(flightSpec,
                                                               retVal,
                                                               PPSCalcFlightLogType.DPP,
                                                               calculationInstanceIdentifier,
                                                               false);
                    if (dpp != null)
                    {
                        retVal.DPPSequence = dpp;
                    }
                }

                // The DPP alternate depends only on an RCF alternate being set, without the route
                // checks used above.
                if (flightSpec.RCFAlternate != null)
                {
                    EFlightSequence dpp = parseFlightSequence(flightSpec,
                                               retVal,
                                               PPSCalcFlightLogType.DPPAlternate,
                                               calculationInstanceIdentifier,
                                               false);
                    if (dpp != null)
                    {
                        retVal.DPPAlternateSequence = dpp;
                    }
                }


                // Checked after the optional sequences, so an error from one of those is reported
                // before a missing destination sequence.
                if (dest == null)
                    throw new ASFlightParserException("Unable to parse flight log file.");

                // For the legacy log type the destination sequence is set with the trip time
                // package, and the calculation Guid is stored explicitly, since that log does not
                // carry it.
                if (legacy != null)
                {
                    try
                    {
                        legacy.SetFlightSequence(dest as EBasicFlightSequence, legacy.TripPackage.TimePackage);
                    }
                    catch (Exception ex)
                    {
                        throw new ASFlightParserException("Error setting flight sequence", ex);
                    }
                    // SPECIAL HANDLING ON LEGACY VERSION - IT DOES NOT PROVIDE CALCID IN FLIGHTLOG, SO WE SET IT EXPLICIT
                    legacy.CalcGuid = calculationInstanceIdentifier;
                }

                // Stores the landing mass from this calculation back on the specification, so
                // later steps can read the latest value.
                flightSpec.LastCalculatedLandingMass = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper.GetAircraftLandingMass(legacy);

                return legacy;
            }
        }

        /// <summary>
        /// Route-compare counterpart of GetCalculatedFlightLog: it validates the engine, then
        /// parses the result into the given routes; parseRoutes throws on its own failures, so
        /// reaching the return means success.
        /// </summary>
        protected bool GetCalculatedRoutes(EFlightSpecification flightSpec, List<EFlightRoute> routes, Guid calcGuid)
        {
            lock (m_processLock)
            {
                if (!validatePPSProcess())
                    throw new PPSFlightCalculatorAdapterException("The calculation engine could not be started.");

                // parseRoutes returns true or throws, so this throw only guards against a future
                // false result.
                if (!parseRoutes(flightSpec, routes, calcGuid))
                    throw new PPSFlightCalculatorAdapterException("Unable to parse route calculation file.");

                return true;
            }
        }

        /// <summary>
        /// Reads the route-compare result file from the calculation's output directory. A missing
        /// file throws, while a file that stays locked returns an empty string, which parseRoutes
        /// then rejects as empty.
        /// </summary>
        protected string GetRouteCalculationFileContent(EFlightSpecification flightSpec, Guid calcGuid)
        {
            lock (m_processLock)
            {
                checkInitialization();

                string retVal = "";

                // The directory's Name value is used as the path base here, as in the other
                // result-file helpers.
                string fileName = m_PPSProcessInstance.GetOutputDataDirName(calcGuid.ToString()).Name;
                string RouteCompareFile = Strings.PPSRouteCompareFileName;

                fileName = Path.Combine(fileName, RouteCompareFile);

                // The file must exist before any read is tried; the retries below cover only
                // IOException, such as the engine still holding the file open.
                if (File.Exists(fileName))
                {
                    // Up to three reads: attempts 1, 2 and 3 run, and after a third IOException
                    // the counter reaches 4 and the loop ends with retVal still empty. Other
                    // exception types are not caught.
                    int nNumTries = 1;
                    while (nNumTries <= 3)
                    {
                        try
                        {
                            retVal = File.ReadAllText(fileName);
                            break;
                        }
                        catch (IOException)
                        {
                            nNumTries += 1;
                        }
                    }
                }
                else
                {
                    // The missing-file case is wrapped in an ApplicationException inside the
                    // adapter exception, so the resource message travels as the inner exception.
                    throw new PPSFlightCalculatorAdapterException(new ApplicationException(Strings.ERR_PPS_CALC_RESULT_FILE_NOT_FOUND));
                }

                return retVal;
            }
        }

        /// <summary>
        /// Maps a sequence type to its result file name and reads that file from the calculation's
        /// output directory. A missing file either throws or returns an empty string, depending on
        /// throwOnNotFound.
        /// </summary>
        protected string GetPPSFlightLogFileContent(PPSCalcFlightLogType type, Guid calcGuid, bool throwOnNotFound)
        {
            lock (m_processLock)
            {
                checkInitialization();

                string retVal = "";
                string fileName = m_PPSProcessInstance.GetOutputDataDirName(calcGuid.ToString()).Name;

                string outputFileName;
                // Eight types have a file name; any other value throws at once, whatever
                // throwOnNotFound says.
                switch (type)
                {
                    case PPSCalcFlightLogType.Destination:
                        outputFileName = Strings.PPSDestinationFlightlogFileName;
                        break;
                    case PPSCalcFlightLogType.Alternate1:
                        outputFileName = Strings.PPSAlternate1FlightlogFileName;
                        break;
                    case PPSCalcFlightLogType.Alternate2:
                        outputFileName = Strings.PPSAlternate2FlightlogFileName;
                        break;
                    case PPSCalcFlightLogType.DepartureAlternate:
                        outputFileName = Strings.PPSDepartureAlternateFlightlogFileName;
                        break;
                    case PPSCalcFlightLogType.DPP:
                        outputFileName = Strings.PPSDPPFlightlogFileName;
                        break;
                    case PPSCalcFlightLogType.RIF:
                        outputFileName = Strings.PPSRIFFlightlogFileName;
                        break;
                    case PPSCalcFlightLogType.DPPAlternate:
                        outputFileName = Strings.PPSDPPAlternateFlightlogFileName;
                        break;
                    case PPSCalcFlightLogType.PDP:
                        outputFileName = Strings.PPSPDPFlightlogFileName;
                        break;
                    default:
                        throw new PPSFlightCalculatorAdapterException($"The PPSCalcFlightlogType: {type} is not implemented");
                }

                fileName = Path.Combine(fileName, outputFileName);

                // The file is read once, without the retry loop used for route-compare results.
                if (File.Exists(fileName))
                {
                    retVal = File.ReadAllText(fileName);
                }
                else if (throwOnNotFound)
                {
                    throw new PPSFlightCalculatorAdapterException(new ApplicationException(Strings.ERR_PPS_CALC_RESULT_FILE_NOT_FOUND));
                }

                return retVal;
            }
        }

        public int DefaultTimeOut
        {
            get { return m_DefaultTimeOut; }
            set { m_DefaultTimeOut = value; }
        }


        /// <summary>
        /// Runs a flight calculation on the already written FLT file. It checks the engine, writes
        /// the action file, signals, and waits up to the user's configured timeout. It returns true
        /// on a result and false when signalling failed, and throws on timeout or when the engine
        /// wrote an error file.
        /// </summary>
        protected bool DoPPSCalculation(EFlightSpecification flightSpec, Guid calcGuid, EFlightCalculationType flightCalculationType)
        {
            lock (m_processLock)
            {
                if (!isInitialised || Process == null || !Process.IsRunning)
                    throw new PPSFlightCalculatorAdapterException("The calculation engine could not be started.");

                // The timeout comes from the user's configuration, so different users can wait
                // different lengths of time.
                var config = ConfigurationHelper.GetConfiguration(flightSpec.User);
                int nPPSConsoleTimeoutSeconds = config.Features.PPSConsoleTimeoutSecondsVer2;

                // An engine that does not answer within the timeout is restarted once; if it is
                // still silent, the calculation gives up with false instead of an exception.
                if (!m_PPSProcessInstance.IsPPSAlive(nPPSConsoleTimeoutSeconds))
                {
                    RestartPPSProcess(false);

                    if (!m_PPSProcessInstance.IsPPSAlive(flightSpec.UniqueId,nPPSConsoleTimeoutSeconds))
                        return false;
                }

                // The action file must be written before the signal, since the engine reads it as
                // soon as it is signalled; CreateActionWin either returns true or throws.
                if (CreateFlightCalculationActionWin(flightSpec.User.CurrentAccount,
                                                        calcGuid,
                                                        flightCalculationType)
                    && CreateSignalWin(flightSpec))
                {
                    // Progress 40 is reported once the engine has been told to start.
                    RaiseProgressEvent(40);

                    // WaitForSignal ties the wait to this calcGuid, so a result meant for another
                    // calculation does not end the wait.
                    if (WaitForResult(nPPSConsoleTimeoutSeconds, calcGuid))
                        return true;

                    // The error file sits in the engine's temp directory; its presence after a
                    // failed wait means the engine reported an error instead of simply running out
                    // of time.
                    string ppsProgramErrorFileName = GetPPSProgramErrorFileName();

                    // Restarts are switched off before throwing, so CalculateFinalizedFlightLog
                    // rethrows this error directly instead of restarting and repeating the same
                    // calculation.
                    if (File.Exists(ppsProgramErrorFileName))
                    {
                        // DISABLE DIRTY IN PPS FIX
                        EnablePPSRestartOnFailure = false;

                        // An empty error file still yields a message, with "Unknown error!" taking
                        // the place of the text.
                        string ppsErrorResult = File.ReadAllText(ppsProgramErrorFileName);

                        string exceptionMessage =
                            $"FlightCalculationType: {flightCalculationType} -> {(string.IsNullOrEmpty(ppsErrorResult) ? "Unknown error!" : ppsErrorResult)}";

                        // For RouteCompareSimple the engine error is reported as a timeout
                        // exception that asks the user to contact support; every other type gets
                        // an error-calculation exception.
                        if (!flightCalculationType.Equals(EFlightCalculationType.RouteCompareSimple))
                        {
                            throw new ASFlightErrorCalculationException(exceptionMessage);

                        }
                        else
                        {
                            throw new ASFlightTimeoutCalculationException(
                                $"Please contact technical support and provide them with the following information: {exceptionMessage}");
                        }
                    }

                    // DISABLE DIRTY IN PPS FIX
                    EnablePPSRestartOnFailure = false;

                    // Without an error file the failed wait counts as a timeout, logged as
                    // critical before the exception is thrown.
                    ASLogManager.Instance.GetLogger(typeof(PPSFlightCalculatorAdapter)).CriticalError("PPSConsole timeout (PPS.EXE) reached: " + nPPSConsoleTimeoutSeconds + " seconds!");
                    throw new ASFlightTimeoutCalculationException($"PPSCalculation timed out after {nPPSConsoleTimeoutSeconds} seconds");
                }

                return false;
            }
        }

        /// <summary>
        /// Route-compare version of DoPPSCalculation: the same liveness check and single restart,
        /// an action file for the routes task, a signal, and a wait. An engine error always throws
        /// an error-calculation exception, and a timeout throws a timeout exception.
        /// </summary>
        protected bool DoPPSRouteCompareCalculation(EFlightSpecification flightSpec, Guid calcGuid)
        {
            lock (m_processLock)
            {
                if (!isInitialised || Process == null || !Process.IsRunning)
                    throw new ASFlightAdapterException("The calculation engine could not be started.");

                var config = ConfigurationHelper.GetConfiguration(flightSpec.User);
                int nPPSConsoleTimeoutSeconds = config.Features.PPSConsoleTimeoutSecondsVer2;

                // The liveness checks here pass the flight's UniqueId on the first check and not
                // on the second, the reverse of DoPPSCalculation.
                if (!m_PPSProcessInstance.IsPPSAlive(flightSpec.UniqueId,nPPSConsoleTimeoutSeconds))
                {
                    RestartPPSProcess(false);

                    if (!m_PPSProcessInstance.IsPPSAlive(nPPSConsoleTimeoutSeconds))
                        return false;
                }

                // There is no progress event on this path, unlike the flight calculation.
                if (CreateRoutesCalculationActionWin(flightSpec.User.CurrentAccount, calcGuid)
                        && CreateSignalWin( flightSpec))
                {
                    if (WaitForResult(nPPSConsoleTimeoutSeconds, calcGuid))
                        return true;

                    string ppsProgramErrorFileName = GetPPSProgramErrorFileName();

                    if (File.Exists(ppsProgramErrorFileName))
                    {
                        // DISABLE DIRTY IN PPS FIX
                        EnablePPSRestartOnFailure = false;

                        string ppsErrorResult = File.ReadAllText(ppsProgramErrorFileName);
                        throw new ASFlightErrorCalculationException($"FlightCalculationType: RouteCompare -> {(string.IsNullOrEmpty(ppsErrorResult) ? "Unknown error!" : ppsErrorResult)}");
                    }

                    // DISABLE DIRTY IN PPS FIX
                    EnablePPSRestartOnFailure = false;

                    // Reached when the wait expired and no error file exists; restarts were
                    // already switched off just above.
                    throw new ASFlightTimeoutCalculationException($"PPSCalculation timed out after {nPPSConsoleTimeoutSeconds} seconds");
                }

                return false;
            }

        }

        /// <summary>
        /// Blocks while holding the process lock, so a restart from the timer waits until the
        /// calculation has finished or timed out.
        /// </summary>
        protected bool WaitForResult(int timeOutSeconds, Guid calcGuid)
        {
            lock (m_processLock)
            {
                checkInitialization();
                return m_PPSProcessInstance.WaitForSignal( timeOutSeconds, calcGuid);
            }
        }

        /// <summary>
        /// Writes the engine's action file; it returns true or throws, so callers never see false
        /// from here.
        /// </summary>
        protected bool CreateActionWin(string path, string content)
        {
            lock (m_processLock)
            {
                checkInitialization();
                // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, and any
                // earlier action file is overwritten.
                File.WriteAllText(path, content, Encoding.Unicode);
                return true;
            }
        }

        private static void throwInitException()
        {
            throw new PPSFlightCalculatorAdapterException("The calculation engine could not be started.");
        }

        /// <summary>
        /// The specification argument is not used; the signal goes through the process instance
        /// alone.
        /// </summary>
        protected bool CreateSignalWin( EFlightSpecification flightSpec)
        {
            lock (m_processLock)
            {
                return m_PPSProcessInstance.SendSignal();
            }
        }
        /// <summary>
        /// Builds the action file for a flight calculation as "prefix;value" lines: action, FLT
        /// input path, output directory, the result file name list, the account ICAO ID and the
        /// account name. Derived classes may then add lines before the file is written.
        /// </summary>
        protected bool CreateFlightCalculationActionWin(IAccount account,Guid calcGuid, EFlightCalculationType flightCalculationType)
        {
            lock (m_processLock)
            {
                checkInitialization();

                var SB = new StringBuilder();

                // Recalculate requests use the recalculation action name; every other type uses
                // the normal calculation action, and both names can be overridden.
                if(flightCalculationType.Equals(EFlightCalculationType.Recalculate))
                    SB.AppendLine(string.Format("{0};{1}", Strings.ActionPrefix, GetFlightRecalculationAction()));
                else
                SB.AppendLine(string.Format("{0};{1}", Strings.ActionPrefix, GetFlightCalculationAction()));

                // Points the engine at the FLT path that WriteFLTFile saved to, because both use
                // GetFLTFileName.
                SB.AppendLine(string.Format("{0};{1}", Strings.InputDataFilePrefix, GetFLTFileName()));
                SB.AppendLine(string.Format("{0};{1}", Strings.OutputDataDirPrefix, m_PPSProcessInstance.GetOutputDataDirName(calcGuid.ToString()).Name));
                SB.Append(GetResultFileNames());
                //PPS Abgleich
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSNameICAOIdPrefix, account.ICAO_ID));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSNameFull, account.Name));
                //PPS Abgleich ENDE

                // allow derived classes to add own handling
                OnWriteActionFile(SB);

                // The hook has already run, so lines added by a derived class end up in the
                // written file.
                return CreateActionWin(GetActionWinFileName(), SB.ToString());
            }
        }

        /// <summary>
        /// Override point for the action name sent for normal calculations.
        /// </summary>
        protected virtual string GetFlightCalculationAction()
        {
            return Strings.PPSActionCalculateFlight;
        }

        protected virtual string GetFlightRecalculationAction()
        {
            return Strings.PPSActionRecalculateFlight;
        }


        /// <summary>
        /// Empty by default; overrides may append extra "prefix;value" lines to the action file
        /// before it is written.
        /// </summary>
        protected virtual void OnWriteActionFile(StringBuilder SB)
        {
        }

        /// <summary>
        /// Builds the action file for the route-compare task, pointing the engine at the
        /// route-compare input file and this calculation's output directory.
        /// </summary>
        protected bool CreateRoutesCalculationActionWin(IAccount account,Guid calcGuid)
        {
            lock (m_processLock)
            {
                checkInitialization();

                var SB = new StringBuilder();

                SB.AppendLine(string.Format("{0};{1}", Strings.ActionPrefix, Strings.PPSActionCalculateRoutes));
                SB.AppendLine(string.Format("{0};{1}", Strings.InputDataFilePrefix, GetPPSRouteCompareFileName()));
                SB.AppendLine(string.Format("{0};{1}", Strings.OutputDataDirPrefix, m_PPSProcessInstance.GetOutputDataDirName(calcGuid.ToString()).Name));
                // GetResultFileNames already ends each pair with a line break, and AppendLine adds
                // one more after the block.
                SB.AppendLine(GetResultFileNames());
                //PPS Abgleich
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSNameICAOIdPrefix, account.ICAO_ID));
                //PPS Abgleich ENDE
                return CreateActionWin(GetActionWinFileName(), SB.ToString());
            }
        }

        ///<summary>
        /// Gets the string describing the result file names.
        ///</summary>
        protected string GetResultFileNames()
        {
            // Produces ten "prefix;file name" lines telling the engine what to call each result
            // file it writes. The names match the ones the readers in this class look for in the
            // output directory.
            lock (m_processLock)
            {
                checkInitialization();

                StringBuilder SB = new StringBuilder();
                SB.AppendLine(string.Format("{0};{1}", Strings.MainLogFileNamePrefix, Strings.MainLogFilename));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSDestinationFlightlogPrefix, Strings.PPSDestinationFlightlogFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSAlternate1FlightlogPrefix, Strings.PPSAlternate1FlightlogFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSAlternate2FlightlogPrefix, Strings.PPSAlternate2FlightlogFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSDepartureAlternateFlightlogPrefix, Strings.PPSDepartureAlternateFlightlogFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSDPPFlightlogPrefix, Strings.PPSDPPFlightlogFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSRIFFlightlogPrefix, Strings.PPSRIFFlightlogFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSRouteComparePrefix, Strings.PPSRouteCompareFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSDPPAlternateFlightlogPrefix, Strings.PPSDPPAlternateFlightlogFileName));
                SB.AppendLine(string.Format("{0};{1}", Strings.PPSOverflightCostsFileNamePrefix, Strings.PPSOverflightCostsFileName));
                return SB.ToString();
            }
        }



        /// <summary>
        /// Needs an initialised engine, because the path comes from the process instance's temp
        /// directory.
        /// </summary>
        protected string GetPPSProgramErrorFileName() // gets the PPS_ERR.txt file
        {
            checkInitialization();
            return Path.Combine(m_PPSProcessInstance.GetPPSTempDataDir().Name, Strings.PPSProgramErrorFileName);
        }

        /// <summary>
        /// Both the action and the signal file names live in the engine's input directory, resolved
        /// through the current process instance.
        /// </summary>
        protected string GetActionWinFileName()
        {
            checkInitialization();
            return Path.Combine(m_PPSProcessInstance.GetInputDataDir().Name, Strings.ActionWinFileName);
        }

        protected string GetSignalWinFileName()
        {
            checkInitialization();
            return Path.Combine(m_PPSProcessInstance.GetInputDataDir().Name, Strings.SignalWinFileName);
        }
        /// <summary>
        /// Logs the route about to be recalculated, with "??" standing in for an empty ATC route,
        /// SID or STAR. The format places SID and STAR at indices 5 and 6, after the three include
        /// flags.
        /// </summary>
        private void ShowRouteToCalc(FLTFile FLTFile)
        {
            var atcRoute = string.IsNullOrEmpty(FLTFile.ATCRoute) ? "??" : FLTFile.ATCRoute;
            var sidId = string.IsNullOrEmpty(FLTFile.SIDId) ? "??" : FLTFile.SIDId;
            var starId = string.IsNullOrEmpty(FLTFile.STARId) ? "??" : FLTFile.STARId;

            m_logger.InfoFormat(
                "Flight: {0} - ATCRoute='{1}' SIDId='{5}' STARId='{6}' SIDInATCRoute={2} SIDSTARInATCRoute={3} STARInATCRoute={4}",
                FLTFile.MagicStringWithTime(),
                atcRoute,
                FLTFile.IncludeSIDInATCRoute,
                FLTFile.IncludeSIDSTARInATCRoute,
                FLTFile.IncludeSTARInATCRoute,
                sidId,
                starId);

        }


        /// <summary>
        /// Builds FLT data through the calculation data helper and saves it to the fixed FLT path.
        /// It returns null when the data could not be built (the exception is logged as fatal), an
        /// empty string when saving failed, and the path on success. A saved file is also backed
        /// up.
        /// </summary>
        protected string WriteFLTFile(EFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType flightCalculationType, Guid calculationId)
        {
            checkInitialization();
            string retVal = "";

            FLTFileSaver fileSaver = new FLTFileSaver();

            PPSEXECalculationDataHelper helper = new PPSEXECalculationDataHelper();

            FLTFile fltFile = null;

            try
            {
                // Any exception from the helper is logged and becomes null, so finalizeFlightLog
                // returns false instead of throwing.
                fltFile = helper.GetFLTFileData(flightSpec, route, flightCalculationType, calculationId);
            }
            catch (System.Exception ex)
            {
                m_logger.FatalError(ex.Message);
                fltFile = null;
            }

            if (fltFile == null)
                return null;

            // The route is logged only for recalculations.
            if (flightCalculationType == EFlightCalculationType.Recalculate)
            {
                ShowRouteToCalc(fltFile);
            }

            var filename = GetFLTFileName();

            // Only an OK save result counts; every other result leaves retVal empty.
            if (fileSaver.SaveFLTFile(filename, fltFile) == SaveFileResult.OK)
            {
                    retVal = filename;
            }

            // The backup is made only after a successful save, so the copy always matches what the
            // engine will read.
            if (!string.IsNullOrEmpty(retVal))
                createFLTBackup(retVal);

            return retVal;
        }

        /// <summary>
        /// Copies the saved FLT file into a "PPS Input backups" subfolder, creating it when needed,
        /// and reports the copy through FltFileSavedEvent.
        /// </summary>
        private void createFLTBackup(string pathToFlt)
        {
            lock (m_processLock)
            {
                // The backup folder sits under the current process's input directory.
                var directory = m_PPSProcessInstance.GetInputDataDir().Path + "\\PPS Input backups";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Takes the FLT file name up to its first dot; FLTFileName must contain a dot,
                // because IndexOf returns -1 otherwise and Substring throws.
                var fileNameWithoutExtension =
                    Strings.FLTFileName.Substring(0, Strings.FLTFileName.IndexOf("."));

                //Add debug timestap to filename, so we can retrieve it
                var backupFlt =
                    directory + "\\" + fileNameWithoutExtension + DateTime.Now.ToString("dd-MM-yyyy'T'HH-mm-ss-ff") +
                    ".flt";
                // Names carry a local timestamp to hundredths of a second; File.Copy without
                // overwrite throws if two backups would share a name.
                File.Copy(pathToFlt, backupFlt);

                // Subscribers receive the backup path, not the live FLT path that the next
                // calculation overwrites.
                if (FltFileSavedEvent != null)
                {
                    FltFileSavedEvent(this, backupFlt);
                }
            }
        }

        /// <summary>
        /// Throws the standard "could not be started" adapter exception; because it goes through
        /// isInitialised, it may first wait up to 15 seconds for the first initialisation.
        /// </summary>
        private void checkInitialization()
        {
            if (!isInitialised)
                throwInitException();
        }


        /// <summary>
        /// Saves the route-compare input built from the specification and routes, and returns its
        /// path, or an empty string when the save did not succeed.
        /// </summary>
        protected string WritePPSRouteCalcFile(EFlightSpecification flightSpec, List<EFlightRoute> routes,Guid calcGuid)
        {
            checkInitialization();

            string retVal = "";

            RouteCompareFileSaver fileSaver = new RouteCompareFileSaver();
            // Building the file throws when routes is empty, since it reads routes.First().
            RouteCompareFile file = GetPPSRouteCompareFile(flightSpec, routes);

            string theFileName = GetPPSRouteCompareFileName();

            // Only an OK result counts as saved.
            if (fileSaver.SaveRouteCompareFile(theFileName, file) == SaveFileResult.OK)
                retVal = theFileName;

            return retVal;
        }



        /// <summary>
        /// Creates and launches the engine from a PPSInitilizationParameters argument. Any other
        /// argument, including null, leaves the adapter marked as not initialised. The finally
        /// block still releases the first-time semaphore, so threads waiting in
        /// isFinishedInitialising are freed even when the launch fails or throws.
        /// </summary>
        protected void initialiseAdapter(object arg)
        {
            try
            {
                // The flag is cleared first, so a failed re-initialisation reports false instead
                // of the previous run's success.
                m_IsProperlyInitialised = false;

                PPSInitilizationParameters param = arg as PPSInitilizationParameters;

                if (param != null)
                {
                    // The engine path is stored even when it turns out not to exist, and that case
                    // throws on the next line.
                    m_PPSPath = param.Path;

                    // This throw still passes through the finally block below, so waiters are
                    // released.
                    if (!m_PPSPath.Exists)
                        throw new PPSFlightCalculatorAdapterException(string.Format("The specified path {0} does not exist.", m_PPSPath.Name));

                    // Create the process instance
                    m_PPSProcessInstance = CreatePPSProcess(param);

                    // Launch process
                    m_IsProperlyInitialised = m_PPSProcessInstance.Launch(m_PPSPath.Name) && m_PPSProcessInstance.IsRunning;

                    // Success needs both a successful Launch call and a running process
                    // afterwards.
                    if (m_IsProperlyInitialised)
                    {
                        // A below-normal priority keeps the engine from crowding out the host
                        // application while it calculates.
                        m_PPSProcessInstance.PriorityClass = ProcessPriorityClass.BelowNormal;
                    }
                }
            }
            finally
            {
                // Only the first initialisation releases; later restarts leave the count alone,
                // because it already stays at one once opened.
                if (m_IsFirstTimeInitialisation)
                {
                    m_IsFirstTimeInitialisation = false;
                    // Opens the gate that isFinishedInitialising waits on; after this every check
                    // returns at once with the current m_IsProperlyInitialised.
                    m_InitialisationSemaphore.Release();
                }
            }
        }

        /// <summary>
        /// Override point for the process type; both branches create the same semaphore-based
        /// process with the requested calculation type and NAV set.
        /// </summary>
        protected virtual FPPSProcess CreatePPSProcess(PPSInitilizationParameters param)
        {
            switch (param.CalculationType)
            {
                case EFlightCalculationType.RouteCompareSimple:
                    return new PPSSemaphoreEnabledProcess(param.CalculationType, param.NavDataSet);
                default:
                    return new PPSSemaphoreEnabledProcess(param.CalculationType, param.NavDataSet);
            }

        }

        /// <summary>
        /// Ends the current engine process and drops the instance; a later call to startProcess
        /// creates a new one. It does nothing when there is no instance.
        /// </summary>
        protected virtual void stopProcess(int timeoutInSeconds = 30)
        {
            if (m_PPSProcessInstance == null)
                return;

            // Refresh updates the cached process state, so HasExited reflects the current state of
            // the process.
            Process.Refresh();

            // A process that is still alive is killed and waited for, so its files are released
            // before a new instance starts.
            if (!Process.HasExited)
            {
                m_PPSProcessInstance.Kill();
                m_PPSProcessInstance.WaitForExit();
            }

            m_PPSProcessInstance.Close();

            // Clearing the field is what lets CheckData and validatePPSProcess see that a start is
            // needed.
            m_PPSProcessInstance = null;
        }

        /// <summary>
        /// Returns the full path to the route calculation file. The file does not yet exist.
        /// This method will throw a PPSFlightCalculatorAdapterException if the PPS input data
        /// directory doesn't exist
        /// </summary>
        private string GetPPSRouteCompareFileName()
        {
            checkInitialization();
            string filename = Strings.PPSRoutesCalculationFileName;
            string path = m_PPSProcessInstance.GetInputDataDir().Name;

            if (!Directory.Exists(path))
                throw new PPSFlightCalculatorAdapterException(string.Format("The directory: {0} doesn't exist", path));

            return Path.Combine(path, filename);
        }

        /// <summary>
        /// Returns the full path to the FLT file. The file does not yet exist.
        /// This method will throw a PPSFlightCalculatorAdapterException if the PPS input data
        /// directory doesn't exist
        /// </summary>
        private string GetFLTFileName()
        {
            checkInitialization();
            string filename = Strings.FLTFileName;
            string path = m_PPSProcessInstance.GetInputDataDir().Name;

            if (!Directory.Exists(path))
                throw new PPSFlightCalculatorAdapterException(string.Format("The directory: {0} doesn't exist", path));

            return Path.Combine(path, filename);
        }


        /// <summary>
        /// Builds the route-compare input: departure time, departure and destination identifiers,
        /// aircraft name, and one numbered line per route. It needs at least one route, because the
        /// first route supplies the airports.
        /// </summary>
        private RouteCompareFile GetPPSRouteCompareFile(EFlightSpecification flightSpec, List<EFlightRoute> routes)
        {
            if (!isInitialised)
                throw new ASFlightAdapterException("The calculation engine could not be started.");;

            RouteCompareFile retval = new RouteCompareFile();

            // The departure time becomes twelve digits: four for the year, then two each for
            // month, day, hour and minute.
            retval.DOFSTD = flightSpec.DepartureTime.ToString("yyyyMMddHHmm");

            // The first route's airports are used only when both are present; otherwise both
            // identifiers come from the flight specification, so DEP and DEST always come from the
            // same source.
            if(routes.First().DepartureAirport.Airport != null && routes.First().DestinationAirport.Airport != null)
            {
            retval.DEP = routes.First().DepartureAirport.Airport.Identifier;
            retval.DEST = routes.First().DestinationAirport.Airport.Identifier;
            }
            //18896 Fix DEP/DEST Airports in CompareRoute
            else 
            {
                retval.DEP = flightSpec.DepartureAirport.Identifier;
                retval.DEST = flightSpec.DestinationAirport.Identifier;
            }

            retval.ACFT = flightSpec.Aircraft.Name;
            StringBuilder SB = new StringBuilder();

            // Lines are numbered from 1 in list order, which is the order parseRoutes uses to
            // match answers back to the same list.
            for (int i = 0; i < routes.Count; i++)
            {
                EFlightRoute route = routes[i];
                // Each line is "index;flight level;ATC route without SID and STAR", for example
                // "1;350;..." for the first route.
                SB.AppendLine(string.Format("{0};{1};{2}",(i + 1).ToString(), route.FlightLevel.ToString(),route.ATCRouteWithoutSIDSTAR));
            }

            retval.ROUTES = SB.ToString();
	        return retval;
        }

        /// <summary>
        /// Makes sure an engine is running: a live process returns true at once. Otherwise it is
        /// stopped and started again, and the adapter's initialisation state decides the result.
        /// The process instance must exist, because Refresh is called on it directly.
        /// </summary>
        protected bool validatePPSProcess(uint nNumTries = 1)
        {
            // Refresh updates the cached process state, so IsRunning reflects the current state of
            // the process.
            m_PPSProcessInstance.Refresh();

            if (m_PPSProcessInstance.IsRunning)
                return true;

            // The dead instance is cleared before restarting, so no stale handle remains.
            stopProcess();

            int i = 0;
            // startProcess runs before the counter test, so with nNumTries = 1 there can be two
            // attempts: the first fails, i goes to 1, the second runs, and the loop then stops
            // whatever the result.
            while (!startProcess(false, m_FlightCalculationType, null) && i < nNumTries)
            {
                m_logger.Warning("Failed to start PPS - trying again..");
                i++;
            }

            // The result comes from the initialisation state, not from the last startProcess
            // return value.
            return isInitialised;
        }

        /// <summary>
        /// Waits up to the default 15 seconds for the first initialisation, then reports whether
        /// the last launch succeeded.
        /// </summary>
        protected bool isInitialised => isFinishedInitialising(-1);

        /// <summary>
        /// Takes the semaphore for up to nTimeOut milliseconds; a negative value means the
        /// 15-second default. It returns false when there is no semaphore or the wait times out,
        /// and otherwise returns the current initialisation flag.
        /// </summary>
        protected bool isFinishedInitialising(int nTimeOut)
        {
            if (m_InitialisationSemaphore == null)
                return false;

            // Any negative value maps to 15000 milliseconds; 0 turns the call into a non-blocking
            // check.
            if (nTimeOut < 0)
                nTimeOut = (int) s_DefaultSemaphoreTimeout.TotalMilliseconds;

            bool retVal = false;

            // A successful wait takes the single count, which is handed straight back below so
            // that other callers are not blocked.
            if (m_InitialisationSemaphore.WaitOne(nTimeOut))
            {
                retVal = m_IsProperlyInitialised;

                // Releasing here restores the count to one, so the gate stays open for every later
                // caller.
                m_InitialisationSemaphore.Release();
            }

            return retVal;
        }

        /// <summary>
        /// Reads the route-compare result and lets the route parser update the given routes. An
        /// empty result or a parse failure throws, so the method only ever returns true.
        /// </summary>
        protected bool parseRoutes(EFlightSpecification flightSpec, List<EFlightRoute> routes, Guid calcGuid)
        {
            string contents = this.GetRouteCalculationFileContent( flightSpec, calcGuid);

            if (String.IsNullOrEmpty(contents))
                throw new PPSFlightCalculatorAdapterException(Strings.ERR_PPS_CALC_RESULT_FILE_IS_EMPTY);

            // The parser writes its results into the route objects in the passed list.
            bool res = MRouteCalculationParser.Instance.DoParse(contents, flightSpec,  routes);
            if (!res)
            {
                throw new PPSFlightCalculatorAdapterException(Strings.ERR_FLIGHT_LOG_PARSE_ERROR);
            }

            return res;
        }

        /// <summary>
        /// Parses the main log of the calculation into a flight log.
        /// </summary>
        /// <param name="flightSpec">flight specification</param>
        /// <param name="route">flight route</param>
        /// <param name="calcGuid">unique identity of PPS process</param>
        protected virtual IFlightLog parseFlightLog(EFlightSpecification flightSpec, EFlightRoute route, Guid calcGuid)
        {
            // Loads the engine's output files for this calculation, parses the main log, and
            // attaches the PDF specification, the output folder and the raw contents to the new
            // log.
            MFlightFileContentLoader loader = new MFlightFileContentLoader();

            // The folder name comes from the calculation Guid, so only this calculation's results
            // are read.
            ASDirectory dir = m_PPSProcessInstance.GetOutputDataDirName(calcGuid.ToString());

            var contents = loader.GetFlightFileContent(dir);

            if (contents == null)
                throw new PPSFlightCalculatorAdapterException(Strings.ERR_PPS_CALC_RESULT_FILE_CONTAINS_INVALID_DATA);

            IFlightLog retVal = null;

            try
            {
                // The parser is created through CreateParser, which derived adapters can override.
                var success = CreateParser().DoParse(contents.MainlogFileContent, flightSpec, route, out retVal);
                if (!success)
                {
                    throw new PPSFlightCalculatorAdapterException(Strings.ERR_FLIGHT_LOG_PARSE_ERROR);
                }

                // The full contents are kept on the log, so later steps such as
                // PerformMainLogEdits can rewrite the main log text in place.
                retVal.PDFSpecficiation = new ELegacyPDFFlightLogSpecification(contents);
                retVal.MainLogPath = m_PPSProcessInstance.GetOutputDataDirName(calcGuid.ToString()).DirectoryInfo;
                retVal.MainLogContent = contents;
                return retVal;
            }
            catch (Exception ex)
            {
                // Every failure here, including the adapter's own parse-error exception, is
                // wrapped as an ASFlightParserException.
                throw new ASFlightParserException("Error parsing flightlog", ex);
            }
        }

        /// <summary>
        /// Post-processes the engine's main log text. It fills star codes inside the PDF section,
        /// adds signature, adequate-limit and map sections, replaces single @@ codes, adds route
        /// analysis and FIR cost sections, and appends a log of the changes. The edited text
        /// replaces the stored content only near the end, so an earlier failure leaves the original
        /// text in place; any exception is logged and the log is returned.
        /// </summary>
        internal IFlightLog PerformMainLogEdits(IFlightLog flightLog, EFlightSpecification flightSpec, Guid calculationInstanceIdentifier, EFlightCalculationType flightCalculationType)
        {
            try
            {
                //5414 - enabling additional information in the mail text
                if (flightCalculationType.Equals(EFlightCalculationType.DispatchCalculation))
                {
                    // Only dispatch calculations get extra data filled into the log, for the email
                    // text.
                    var flightDataCompletionEngine = new FlightDataCompletionEngine(flightSpec.User);
                    flightDataCompletionEngine.GetAndFillData(FillerDataTypes.Email, flightSpec, flightLog);
                }
                



                // All edits work on this copy; the flight log keeps the unedited text until the
                // final assignment.
                string resultFileContent = string.Copy(flightLog.MainLogContent.MainlogFileContent);

                IMainLogDataHelper dataHelper = MainLogDataHelperLocator.MainLogDataHelper;
                List<MainLogDataHelperWorkLog> workLog = new List<MainLogDataHelperWorkLog>();

                #region ATATCODE Handling

                List<MainLogDataHelperWorkLog> sectionAtAtCodeWorkLog;
                // Splits out the part between @@STARTPDF and @@ENDPDF as an array; its element at
                // index 1 is where the star-code replacements below are made, and the array is
                // written back later by AddOrReplaceAtAtCodeSection.
                string[] sectionAtAtCode = dataHelper.GetAtAtCodeSectionContent(ref resultFileContent, "@@STARTPDF", "@@ENDPDF", out sectionAtAtCodeWorkLog);
                workLog.AddRange(sectionAtAtCodeWorkLog);

                // Built from the specification and the parsed log, and written into the *FMTR star
                // code below.
                string fmtrValue =
                    MainLogDataSectionBuilder.GenerateStarCodeFMTRValue(flightSpec, flightLog as EFlightLog);

                Dictionary<string, string> additionalSection =
                    MainLogDataSectionBuilder.GenerateStarCodeAdditionalAirportInfoValues(flightSpec);


                Dictionary<string, string>.KeyCollection additionalSectionKeys = additionalSection.Keys;

                string countryValue =
                    MainLogDataSectionBuilder.GenerateStarCodeCountryValue(flightSpec != null
                        ? flightSpec.FlightRoute?.RouteOverflightCosts
                        : null);

                // Each item replaces a *CODE star code, padded to the width the helper expects;
                // cost values are right-aligned and text values left-aligned. Missing costs become
                // empty strings, not null.
                List<CodeReplacementItem> codeReplacementItems = new List<CodeReplacementItem>
                {
                    //Show session total costs
                    new CodeReplacementItem
                    {
                        Code = "COST",
                        Value = flightSpec?.FlightRoute?.RouteTotalCost?.ToTextAbbreviatedString(flightSpec.FlightRoute
                                    .RouteTotalCost.Unit)
                                ?? string.Empty,
                        ValueAlignRight = true
                    },
                    new CodeReplacementItem
                    {
                        Code = "OVERFLT",
                        Value = flightSpec?.FlightRoute?.RouteSummedOverflightCost?.ToTextAbbreviatedString(
                                    flightSpec.FlightRoute
                                        .RouteSummedOverflightCost.Unit)
                                ?? string.Empty,
                        ValueAlignRight = true
                    },
                    new CodeReplacementItem
                    {
                        Code = "COUNTRY",
                        Value = countryValue ?? string.Empty,
                        ValueAlignRight = false
                    },
                    new CodeReplacementItem
                    {
                        Code = "FMTR",
                        Value = fmtrValue,
                        ValueAlignRight = false
                    }
                };


                // Additional airport values are added with their dictionary keys as codes, after
                // the four fixed ones.
                foreach (string key in additionalSectionKeys)
                {
                    codeReplacementItems.Add(new CodeReplacementItem
                    {
                        Code = key,
                        Value = additionalSection[key],
                        ValueAlignRight = false
                    });
                }

                // The width comes from the helper for each code and value, so a replacement keeps
                // the fixed layout of the PDF section.
                foreach (CodeReplacementItem replacementItem in codeReplacementItems)
                {
                    // The code is passed with a leading asterisk, so the key "COST" becomes
                    // "*COST".
                    int fixedLength = dataHelper.GetExpectedFixedLengthOfStarCodeValueString($"*{replacementItem.Code}", replacementItem.Value);

                    sectionAtAtCode[1] = dataHelper.ReplaceStarCodeWithValue(sectionAtAtCode[1], $"*{replacementItem.Code}",
                        replacementItem.Value, fixedLength, replacementItem.ValueAlignRight, out MainLogDataHelperWorkLog sectionSignatureAddOrReplaceWorkLog);
                    workLog.Add(sectionSignatureAddOrReplaceWorkLog);
                }

                #endregion

                #region SIGNATURE SECTION AND ADEQUAT LIMITS HANDLING AND PDF MAP

                // 1.) Handle signature

                if (flightSpec.SignatureSignoffMethod != ESignatureSignoffMethodType.None)
                {
                    // Signature data is added or replaced only when a sign-off method is set; with
                    // None, the *SIGNOFFDAYTIME code is left as it is.
                    resultFileContent = dataHelper.AddOrReplaceSignatureSection(resultFileContent, flightSpec.SignatureAsBase64, out List<MainLogDataHelperWorkLog> sectionSignatureWorkLog);
                    workLog.AddRange(sectionSignatureWorkLog);

                    if (flightSpec.SignatureSignoffMethod == ESignatureSignoffMethodType.Signature)
                    {
                        // "yyyyMMdd - HHmm" gives 8 + 3 + 4 = 15 characters, which matches the
                        // fixed width of 15 passed to the replacement.
                        string now = DateTime.Now.ToString("yyyyMMdd - HHmm");
                        sectionAtAtCode[1] = dataHelper.ReplaceStarCodeWithValue(sectionAtAtCode[1],
                            "*SIGNOFFDAYTIME",
                            now,
                            15,
                            false,
                            out MainLogDataHelperWorkLog topExpStarSignatureAddReplaceWorkLog);
                        workLog.Add(topExpStarSignatureAddReplaceWorkLog);
                    }
                    else
                    {
                        // Sign-off methods other than a signature blank the field with 15 spaces,
                        // keeping the layout while showing no time.
                        sectionAtAtCode[1] = dataHelper.ReplaceStarCodeWithValue(sectionAtAtCode[1],
                            "*SIGNOFFDAYTIME",
                            "               ",
                            15,
                            false,
                            out MainLogDataHelperWorkLog topExpStarSignatureAddReplaceWorkLog);
                        workLog.Add(topExpStarSignatureAddReplaceWorkLog);
                    }
                }

                // 2.) Handle adequat limits

                EAircraftAdequateCertification relevantAircraftCertification = (flightSpec.Aircraft as EAircraft).AircraftCertifications.OfType<EAircraftAdequateCertification>().FirstOrDefault();

                // Without an adequate certification both limits stay empty strings; with one, a
                // missing distance or time is written as "0".
                string adequateLimitsFlightDistanceInNm = string.Empty;
                string adequateLimitsFlightTimeInMin = string.Empty;

                // Only the first adequate certification on the aircraft is used.
                if (relevantAircraftCertification != null)
                {
                    adequateLimitsFlightDistanceInNm = relevantAircraftCertification.EmergencyFlightDistance != null
                        ? ((int)relevantAircraftCertification.EmergencyFlightDistance.In(new NauticalMile()))
                            .ToString(CultureInfo.InvariantCulture)
                        : "0";
                    // Minutes are truncated, so a limit of 2 hours 30 minutes gives 150, and 150.9
                    // minutes would also give "150".
                    adequateLimitsFlightTimeInMin = relevantAircraftCertification.EmergencyFlightTime != null
                        ? ((int)relevantAircraftCertification.EmergencyFlightTime.TimeSpan.TotalMinutes)
                        .ToString(CultureInfo.InvariantCulture)
                        : "0";
                }

                // The limits section is always added or replaced, even when both values are empty.
                resultFileContent = dataHelper.AddOrReplaceAdequateLimitsSection(resultFileContent,
                    adequateLimitsFlightDistanceInNm, adequateLimitsFlightTimeInMin, out List<MainLogDataHelperWorkLog> sectionAdequateLimitsWorkLog);
                workLog.AddRange(sectionAdequateLimitsWorkLog);

                //// 3.) Handle adequate map creation
                resultFileContent = dataHelper.AddOrReplaceAdequateMapSection(resultFileContent,
                    flightSpec.AdequateAirportList, out List<MainLogDataHelperWorkLog> sectionAdequateAirportsMapWorkLog);
                workLog.AddRange(sectionAdequateAirportsMapWorkLog);

                #endregion

                // Writes the edited PDF star-code section back into the text, after the signature,
                // limits and map sections were handled.
                resultFileContent = dataHelper.AddOrReplaceAtAtCodeSection(resultFileContent, sectionAtAtCode, out List<MainLogDataHelperWorkLog> sectionAddOrReplaceAtAtCodeWorkLog);
                workLog.AddRange(sectionAddOrReplaceAtAtCodeWorkLog);

                #region ATATCODE separate replacement

                // These values are replaced as whole @@CODE entries in one go, rather than through
                // the fixed-width star codes used in the PDF section.
                List<CodeReplacementItem> sectionCodesNotSplitInMultipleStarCodes = new List<CodeReplacementItem>();

                sectionCodesNotSplitInMultipleStarCodes.AddRange(new List<CodeReplacementItem>
            {
                //Show subtotal cost
                new CodeReplacementItem
                {
                    Code = "OVERFLIGHT",
                    Value = flightSpec?.FlightRoute?.RouteTotalFlightCost?.ToTextAbbreviatedString(
                                flightSpec.FlightRoute
                                    .RouteTotalFlightCost.Unit)
                            ?? string.Empty
                },
                //Overflight totalcosts on main page of mainlog (segment departure)
                new CodeReplacementItem
                {
                    Code = "OFCDEP",
                    Value = flightSpec?.FlightRoute?.DepartureAirport?.Airport?.Identifier
                            ?? string.Empty
                },
                //Overflight totalcosts on main page of mainlog (segment destination)
                new CodeReplacementItem
                {
                    Code = "OFCDEST",
                    Value = flightSpec?.FlightRoute?.DestinationAirport?.Airport?.Identifier
                            ?? string.Empty
                },
                //Overflight totalcosts on main page of mainlog (max takeoff mass)
                new CodeReplacementItem
                {
                    Code = "OFCMAXTAKEOFFMASS",
                    Value = flightSpec?.Aircraft?.Type?.MaxTakeOffMass?.ToStringWithoutUnit(flightSpec.TakeOffMassLimit.Unit) ?? string.Empty
                },
                //Overflight totalcosts on main page of mainlog (currency)
                new CodeReplacementItem
                {
                    Code = "OFCCURRENCY",
                    Value = flightSpec?.FlightRoute?.RouteTotalFlightCost?.CurrencyTextAbbreviation()
                            ?? string.Empty
                },
                //Overflight totalcosts on main page of mainlog (price total)
                new CodeReplacementItem
                {
                    Code = "OFCPRICETOTAL",
                    Value = flightSpec?.FlightRoute?.RouteSummedOverflightCost?.ToStringWithoutUnit(flightSpec.FlightRoute.RouteSummedOverflightCost.Unit)
                            ?? string.Empty
                },
                //Overflight totalcosts on main page of mainlog (price terminal)
                new CodeReplacementItem
                {
                    Code = "OFCPRICETERMINAL",
                    Value = flightSpec?.FlightRoute?.RouteTerminalChargeCost?.ToStringWithoutUnit(flightSpec.FlightRoute.RouteTerminalChargeCost.Unit)
                            ?? string.Empty
                }
            });


                foreach (CodeReplacementItem codeReplacementItem in sectionCodesNotSplitInMultipleStarCodes)
                {

                    // The code is prefixed with "@@", so "OFCDEP" targets "@@OFCDEP"; each
                    // replacement adds its own work-log entry.
                    resultFileContent = dataHelper.AddOrReplaceSingleAtAtCodeValue(
                        resultFileContent,
                        "@@" + codeReplacementItem.Code, codeReplacementItem.Value,
                        out MainLogDataHelperWorkLog sectionSingleAtAtCodeAddOrReplaceWorkLog);
                    workLog.Add(sectionSingleAtAtCodeAddOrReplaceWorkLog);
                }

                #endregion

                #region ATATCODE section replacement

                List<SectionReplacementItem> sectionCodesReplacementItems = new List<SectionReplacementItem>();



                // Whole generated sections, route analysis and overflight costs per FIR, are added
                // or replaced through the same @@ section mechanism.
                string[] sectionRouteAnalysis = MainLogDataSectionBuilder.GenerateRouteAnalysisSection(flightLog as EFlightLog, flightSpec);


                sectionCodesReplacementItems.Add(new SectionReplacementItem
                {
                    SectionData = sectionRouteAnalysis
                });

                string[] sectionOverflightCostsFir = MainLogDataSectionBuilder.GenerateOverflightCostFIRSection(flightSpec);

                sectionCodesReplacementItems.Add(new SectionReplacementItem
                {
                    SectionData = sectionOverflightCostsFir
                });

                // The sections are applied in list order, route analysis first, each one adding to
                // the work log.
                foreach (SectionReplacementItem sectionReplacementItem in sectionCodesReplacementItems)
                {
                    resultFileContent = dataHelper.AddOrReplaceAtAtCodeSection(
                        resultFileContent,
                        sectionReplacementItem.SectionData,
                        out List<MainLogDataHelperWorkLog> mainLogDataHelperSectionAddOrReplaceWorkLog);
                    workLog.AddRange(mainLogDataHelperSectionAddOrReplaceWorkLog);
                }

                #endregion

                // 4.) Add workLog if needed
                resultFileContent =
                    dataHelper.AddOrAppendWorkLogSection(resultFileContent, workLog,
                        out List<MainLogDataHelperWorkLog> sectionWorkLogWorkLog);

                // Set complete result file content ok
                flightLog.MainLogContent.MainlogFileContent = resultFileContent;

                // Save a debug and backup copy of main log
                dataHelper.SaveCopyOfMainLog(flightLog);

                return flightLog;
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof(PPSFlightCalculatorAdapter)).CriticalError(ex.Message, ex);
                // On any failure the log is still returned; its main-log text stays as parsed
                // unless the failure came after the final assignment.
                return flightLog;
            }
        }

        /// <summary>
        /// Override point for the main-log parser used by parseFlightLog.
        /// </summary>
        protected virtual IMFlightLogParser CreateParser()
        {
            return new MFlightLogParser();
        }

        /// <summary>
        /// Gets the text for one flight sequence and parses it. Alternate, second alternate and
        /// departure alternate prefer waypoints already carried by the parsed main log and fall
        /// back to the result file without throwing. Other types read the file with the caller's
        /// throwOnNotFound. Empty content gives null when throwOnNotFound is false, and an
        /// exception otherwise.
        /// </summary>
        protected EFlightSequence parseFlightSequence(EFlightSpecification flightSpec, IFlightLog retVal, PPSCalcFlightLogType type, Guid calcGuid, bool throwOnNotFound = true)
        {
            string contents = null;

            try
            {
                // For the three alternate kinds the waypoint text from the main log takes priority
                // over a separate result file.
                if (type.Equals(PPSCalcFlightLogType.Alternate1)
                    || type.Equals(PPSCalcFlightLogType.Alternate2)
                    || type.Equals(PPSCalcFlightLogType.DepartureAlternate))
                {
                    // add support for alternate flight logs from flightlog parser
                    if (type.Equals(PPSCalcFlightLogType.Alternate1))
                    {
                        contents = retVal.Alternate1Waypoints;
                    }

                    if (type.Equals(PPSCalcFlightLogType.Alternate2))
                    {
                        contents = retVal.Alternate2Waypoints;
                    }

                    if (type.Equals(PPSCalcFlightLogType.DepartureAlternate))
                    {
                        contents = retVal.DepartureAlternateWaypoints;
                    }



                    // The file fallback never throws when the file is missing; an empty result is
                    // then handled by the checks below.
                    if (String.IsNullOrEmpty(contents))
                        contents = GetPPSFlightLogFileContent(type, calcGuid, false);
                }
                else
                {
                    // Destination, DPP, DPP alternate, PDP and RIF always come from their own
                    // result files.
                    contents = GetPPSFlightLogFileContent(type, calcGuid, throwOnNotFound);
                }



                // Optional sequences end here with null, which callers treat as "not present".
                if (String.IsNullOrEmpty(contents) && throwOnNotFound == false)
                    return null;

                if (String.IsNullOrEmpty(contents))
                    throw new PPSFlightCalculatorAdapterException(Strings.ERR_PPS_CALC_RESULT_FILE_IS_EMPTY);
            }
            catch (Exception ex)
            {
                // Failures while loading, including the empty-content exception just above, are
                // wrapped as a calculation exception, separately from parse errors.
                throw new ASFlightLogCalculationException("Error during calculation", ex);
            }



            try
            {
                // The sequence parser works only on the legacy log type; anything else is
                // rejected.
                EFlightLog legacyFlightlog = retVal as EFlightLog;

                if (legacyFlightlog == null)
                    throw new PPSFlightCalculatorAdapterException("Null reference specified for flightsequence parser.");

                // The factory picks a parser from the content, the specification and the log.
                IFlightSequenceParser parser = MFlightSequenceParserFactory.Instance.CreateParser(contents, flightSpec,
                    legacyFlightlog);


                EFlightSequence sequence = null;

                // The type is passed to the parser, so the same text format can be read as
                // different sequence kinds.
                if (!parser.DoParse(contents, out sequence, type))
                {
                    throw new PPSFlightCalculatorAdapterException(Strings.ERR_FLIGHT_LOG_PARSE_ERROR);
                }

                return sequence;
            }
            catch (Exception ex)
            {
                // Every parse-stage failure is wrapped as an ASFlightParserException.
                throw new ASFlightParserException("Error parsing flight sequence", ex);
            }
        }

        #region RestartTimer Stuff

        /// <summary>
        /// Arms a repeating timer that restarts the engine every three hours; Elapsed runs on a
        /// thread-pool thread.
        /// </summary>
        protected void initRestartTimer()
        {
            m_restartTimer = new System.Timers.Timer();
            m_restartTimer.Elapsed += restartTime_Elapsed;
            // 10800 seconds times 1000 gives 10,800,000 milliseconds.
            m_restartTimer.Interval = RESTART_TIME_IN_SECONDS * 1000;
            // AutoReset keeps the timer firing every interval, not just once.
            m_restartTimer.AutoReset = true;
            m_restartTimer.Enabled = true;
        }

        /// <summary>
        /// Periodic restart of the engine; it ignores EnablePPSRestartOnFailure, and a null NAV set
        /// is passed to startProcess.
        /// </summary>
        protected void restartTime_Elapsed(Object sender, ElapsedEventArgs e)
        {
            // Taking the process lock makes the restart wait for any running calculation, so the
            // engine is not killed in the middle of one.
            lock (m_processLock)
            {
                stopProcess();
                startProcess(false, m_FlightCalculationType, null);
            }

            return;
        }

        #endregion
        
        #region Cleanup stuff
        /// <summary>
        /// Deletes old calculation folders under the engine's communication directory, oldest
        /// first. It keeps the last few days (3 by default) and removes at most a set number of
        /// folders per run (50 by default), both configurable through app settings. Any error is
        /// logged as a warning and stops the cleanup.
        /// </summary>
        private void MakeCleanupOfPreviousResults()
        {
            // Defaults used when the settings are missing or not integers.
            int nDaysToMaintain = 3;
            int nNumFoldersToCleanup = 50;

            try
            {
                // 4227 - legacy PPS calculator should remove old data at application start
                ASDirectory ppsDirectory = m_PPSProcessInstance.GetPPSCommunicationBaseDir(false);
                // Nothing is cleaned when the communication directory does not exist.
                if (ppsDirectory.Exists)
                {
                    string pathOfPpsDirectory = ppsDirectory.Path;

                    // 4818 - set to last three days local calculation results
                    // 8063 - AppSettings to replace DaysToMaintain and make TotalCleanup possible
                    int resDaysToMaintain;
                    // A valid integer setting replaces the default number of days to keep.
                    if (int.TryParse(ConfigurationManager.AppSettings["CleanupOfLogData_MaxDaysToMaintain"],
                        out resDaysToMaintain))
                    {
                        nDaysToMaintain = resDaysToMaintain;
                    }

                    // The raw setting is kept, because "ALL" and a missing value both mean no
                    // folder limit, as tested below.
                    string nFolderToCleanup = ConfigurationManager.AppSettings["CleanupOfLogData_MaxCleanupPrTime"];

                    int resFolderCleanup;
                    if (int.TryParse(nFolderToCleanup, out resFolderCleanup))
                    {
                        nNumFoldersToCleanup = resFolderCleanup;
                    }

                    // Zero or a negative number of days turns cleanup off entirely.
                    if (nDaysToMaintain > 0)
                    {
                        // With 3 days, folders created more than 72 hours before the current UTC
                        // time are candidates.
                        DateTime creationUtcTimeOld = DateTime.UtcNow // all timestamps in PPS directory are in UTC
                                                               .AddDays(-nDaysToMaintain);

                        DirectoryInfo directoryInfo = new DirectoryInfo(pathOfPpsDirectory);

                        // Oldest first, so a limited run removes the oldest folders; with 120
                        // candidates and the default limit of 50, the 50 oldest go.
                        List<string> foldersToDelete = directoryInfo.EnumerateDirectories()
                                                                    .Where(d => d.CreationTimeUtc < creationUtcTimeOld)
                                                                    .OrderBy(d => d.CreationTimeUtc)
                                                                    .Select(d => d.FullName)
                                                                    .ToList();

                        int numToDelete = foldersToDelete.Count;
                        // A missing setting or "ALL", in any letter case, lifts the limit to every
                        // candidate; any other non-numeric text keeps the default of 50.
                        if (nFolderToCleanup == null || (nFolderToCleanup != null && nFolderToCleanup.ToUpper().Equals("ALL")))
                        {
                            nNumFoldersToCleanup = numToDelete;
                        }

                        // some local pft or users still has data
                        if (numToDelete > 0)
                        {
                            foreach (string folder in foldersToDelete)
                            {
                                m_logger.WarningFormat("Delete folder: {0}", folder);

                                // Recursive delete removes each folder with all its contents.
                                Directory.Delete(folder, recursive: true);
                                nNumFoldersToCleanup--;
                                // The loop stops once the limit has been counted down to zero.
                                if (nNumFoldersToCleanup == 0)
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed delete ends the run; later folders are left for the next construction.
                m_logger.WarningFormat("Error during cleanup of log data: \n\r{0}", ex.Message);
            }
        }
        #endregion

        #region Progress Event

        /// <summary>
        /// Notifies progress subscribers with a percentage; nothing happens when there are none.
        /// </summary>
        private void RaiseProgressEvent(int progress)
        {
            if (ProgressEvent != null)
            {
                ProgressEvent(this, new ASProgressEventArgs(progress));
            }
        }

        #endregion

        #region Dirty in PPS bug fix

        /// <summary>
        /// Disposes the timer, process instance and semaphore, and suppresses finalization, because
        /// there is nothing left for the finalizer to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path disposes no managed objects, since they may already have been
        /// finalized.
        /// </summary>
        ~PPSFlightCalculatorAdapter()
        {
            Dispose(false);
        }

        private void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// Only the disposing path releases the timer, process and semaphore; null-conditional
        /// calls cover a timer that was never created and a process that was already stopped.
        /// </summary>
        private void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();
            // Disposing the timer first stops further periodic restarts before the process
            // instance is disposed.
            if (disposing)
            {
                m_restartTimer?.Dispose();
                m_PPSProcessInstance?.Dispose();
                m_InitialisationSemaphore?.Dispose();
            }
        }
        
        #endregion



    }
}
