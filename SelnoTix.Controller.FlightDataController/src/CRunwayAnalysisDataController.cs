/*
 * Holds the inputs and results of a runway analysis for one flight phase at one airfield, on
 * behalf of a parent flight data controller. When the parent's flight specification changes to a
 * different aircraft object, it re-checks on a background thread whether that aircraft is
 * supported. Weight properties fall back from explicit values to the parent's masses and then to
 * the aircraft type's limits. Calls into the runway analysis manager for airport availability,
 * runways, current conditions and analysis generation go through one mutex with a 60-second wait,
 * and return null or false when the wait times out. Callers preload contamination options and
 * runways before RequestRunwayAnalysis builds a request from the stored temperature, pressure,
 * wind string and weights.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SelnoTix.Controller.DataController;
using SelnoTix.Domain;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASRWAnalysis.Entity;
using SelnoTix.Domain.ASRWAnalysis.Entity.Aircraft_Extension;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry;
using SelnoTix.Utility.ASGeometry.Primitives.Angles;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Pressure;

#endregion //Using Directives

namespace SelnoTix.Controller.FlightDataController
{
    using System;

    using ASInterfaces.ManagerInterfaces;
    using ASInterfaces.UserInterfaces;
    using SelnoTix.Domain;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
    using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
    using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
    using SelnoTix.Domain.ASRWAnalysis.Entity;
    using SelnoTix.Domain.ASRWAnalysis.Entity.Aircraft_Extension;
    using SelnoTix.NavigationDatabase.Interfaces;
    using SelnoTix.Utility.ASAviationCodes.ICAO;
    using SelnoTix.Utility.ASGeometry;
    using SelnoTix.Utility.ASGeometry.Primitives.Angles;
    using SelnoTix.Utility.ASUnits.ASMass;
    using SelnoTix.Utility.ASUnits.Pressure;

    public class CRunwayAnalysisDataController : CDataController, IDisposable
    {
        /// <summary>
        /// Class-wide logger, used by InitializeAircraft and the background thread; r_Log is the
        /// per-instance logger used for failed manager calls.
        /// </summary>
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof (CRunwayAnalysisDataController));

        /// <summary>
        /// Aircraft object for which OnFlightChanged last started a re-check; it is compared by
        /// reference, not by value.
        /// </summary>
        private IEAircraft lastAircraft;

        private readonly ASLog r_Log;

        /// <summary>
        /// Created unowned and shared by every manager call that takes the lock. A Mutex belongs to
        /// the thread that acquired it, so it must be released on that same thread. The owning
        /// thread can acquire it again, and each WaitOne needs its own ReleaseMutex.
        /// </summary>
        private readonly Mutex r_RWAnalysisManagerMutex = new Mutex(false);

        private CFlightDataController r_Parent;

        /// <summary>
        /// Kept in a field so that CleanUp can remove this exact delegate instance from the
        /// parent's event.
        /// </summary>
        private readonly EventHandler r_FlightSpecificationChangedHandler;

        private readonly IMRWAnalysisManager r_rwAnalysisManager;

        /// <summary>
        /// Decides which contamination options PreloadAircraftData keeps and whether LoadRunways
        /// asks for takeoff runways, landing runways or both.
        /// </summary>
        private readonly RunwayAnalysisFlightPhase r_FlightPhase;

        private readonly ICAOAirport r_FlightAirfieldCode;

        private bool m_AirportIsSupported;

        private IAirport m_Airport;

        private IList<IEAnalysisEnabledRunway> m_Runways;

        private ASMass m_TakeoffWeight;

        private ASMass m_LandingWeight;

        /// <summary>
        /// Milliseconds, so every mutex wait gives up after 60 seconds.
        /// </summary>
        private static readonly int s_MutexWaitTime = 60000;

        private ASMass m_AnalysedTakeoffWeight;

        private ASMass m_AnalysedLandingWeight;

        /// <summary>
        /// Item1 is the aircraft object the options were loaded for. PreloadAircraftData compares
        /// it by reference with the current aircraft to decide whether to reload.
        /// </summary>
        private Tuple<IEAircraft, Dictionary<int, EAircraftContaminationOption>> m_TakeoffAircraftContaminationOptions;
        private Tuple<IEAircraft, Dictionary<int, EAircraftContaminationOption>> m_LandingAircraftContaminationOptions;

        private double m_Temperature;

        private ASPressure m_Pressure;

        private string m_WindString;

        private List<IERunwayAnalysisResult> m_RunwayAnalysisResult;

        private byte[] m_pdfOutput;

        private bool m_IsCalculating;

        private bool m_AircraftIsSupported;

        #region Constructor

        /// <summary>
        /// Subscribes to the parent's flight changes, resolves the manager through the parent's
        /// user instance, then runs initialiseData. The "as" cast leaves the manager null if the
        /// resolved object is not an IMRWAnalysisManager.
        /// </summary>
        public CRunwayAnalysisDataController(CFlightDataController parent, RunwayAnalysisFlightPhase phase,
            string flightAirfieldCode)
            : base(parent.User, false)
        {
            r_Parent = parent;
            r_FlightSpecificationChangedHandler = (o, e) => OnFlightChanged();
            r_Parent.FlightSpecificationChanged += r_FlightSpecificationChangedHandler;

            r_Log = ASLogManager.Instance.GetLogger(typeof (CRunwayAnalysisDataController));
            r_FlightPhase = phase;
            r_FlightAirfieldCode = new ICAOAirport(flightAirfieldCode);
            r_rwAnalysisManager =
                ASConfiguration.EApplication.UserInstance(parent.User).ResolveManager(typeof (IMRWAnalysisManager)) as
                    IMRWAnalysisManager;
            // Must come last because InitializeAircraft uses r_rwAnalysisManager, which is
            // assigned just above.
            initialiseData();
        }

        /// <summary>
        /// Resets airport support, which raises AirportSupportedChanged, clears both analysed
        /// weights, and returns whether the current aircraft is supported.
        /// </summary>
        protected override bool initialiseData()
        {
            AirportIsSupported = false;
            m_AnalysedTakeoffWeight = null;
            m_AnalysedLandingWeight = null;
            return InitializeAircraft();
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits. With no aircraft the manager is never asked.
        /// Otherwise the account must be licensed, TryGetIsRegistered must succeed, and its out
        /// value must be true. An exception is logged at debug level and counts as unsupported.
        /// Every path assigns AircraftIsSupported, so AircraftSupportedChanged fires on each call
        /// even when the value does not change.
        /// </summary>
        public bool InitializeAircraft()
        {
            try
            {
                var newSupported = false;
                AircraftIsSupported = Aircraft != null && r_rwAnalysisManager.IsAccountLicensedByProvider
                                      && r_rwAnalysisManager.TryGetIsRegistered(Aircraft, out newSupported)
                                      && newSupported;
            }
            catch (Exception ex)
            {
                s_Log.Debug("Error initializing Aircraft" + Environment.NewLine + ex.ToString());
                AircraftIsSupported = false;
            }
            if (!AircraftIsSupported) return false;
            return true;
        }

        #endregion //Constructor

        #region Subscription

        /// <summary>
        /// Only reacts when the parent now holds a different aircraft object. In that case it
        /// records that object and runs InitializeAircraft on a new background thread.
        /// AircraftSupportedChanged is therefore raised on that thread, and UI subscribers must
        /// marshal back to their own thread.
        /// </summary>
        private void OnFlightChanged()
        {
            if (!ReferenceEquals(Aircraft, lastAircraft))
            {
                lastAircraft = r_Parent.Aircraft;
                new Thread(() =>
                {
                    try
                    {
                        InitializeAircraft();
                    }
                    catch (Exception ex)
                    {
                        // Catches whatever escapes InitializeAircraft, such as an exception thrown
                        // by an AircraftSupportedChanged handler called from its catch block.
                        // Without this, an unhandled exception on the thread would end the
                        // process.
                        s_Log.CriticalError("Unknown error while initializing RWA", ex);
                    }
                })
                {
                    // The new GUID keeps each thread's name distinct. IsBackground keeps these
                    // threads from holding the process open at shutdown.
                    Name = nameof(CRunwayAnalysisDataController) + "." + nameof(OnFlightChanged) + Guid.NewGuid().ToString(),
                    IsBackground = true
                }.Start();
            }
        }

        #endregion //Subscription

        #region CleanUp

        /// <summary>
        /// Detaches the stored flight-change handler so the parent stops calling OnFlightChanged on
        /// this instance. Dispose does not call this method.
        /// </summary>
        public void CleanUp()
        {
            r_Parent.FlightSpecificationChanged -= r_FlightSpecificationChangedHandler;
            Unsubscribe(r_Parent, null);
        }

        #endregion //CleanUp

        public string FlightAirfieldCode
        {
            // Returns the code of the airfield given to the constructor, or an empty string if
            // that field is null.
            get { return r_FlightAirfieldCode != null ? r_FlightAirfieldCode.Code : ""; }
        }

        public Tuple<IEAircraft, Dictionary<int, EAircraftContaminationOption>> TakeoffAircraftContaminationOptions
        {
            get { return m_TakeoffAircraftContaminationOptions; }
        }

        public Tuple<IEAircraft, Dictionary<int, EAircraftContaminationOption>> LandingAircraftContaminationOptions
        {
            get { return m_LandingAircraftContaminationOptions; }
        }

        #region Events
        public event EventHandler AircraftSupportedChanged;
        public event EventHandler AirportSupportedChanged;

        private void RaiseAirportSupportedChanged()
        {
            // Raises the event only when at least one handler is attached.
            if (AirportSupportedChanged != null) AirportSupportedChanged(this, EventArgs.Empty);
        }

        private void RaiseAircraftSupportedChanged()
        {
            if (AircraftSupportedChanged != null) AircraftSupportedChanged(this, EventArgs.Empty);
        }
        #endregion //Events

        /// <summary>
        /// The setter raises AircraftSupportedChanged on every assignment, including assignments of
        /// the same value.
        /// </summary>
        public bool AircraftIsSupported
        {
            set
            {
                m_AircraftIsSupported = value;
                RaiseAircraftSupportedChanged();
            }
            get
            {
                return m_AircraftIsSupported;
            }
        }

        /// <summary>
        /// Like AircraftIsSupported, every assignment raises AirportSupportedChanged whether or not
        /// the value changed.
        /// </summary>
        public bool AirportIsSupported
        {
            set
            {
                m_AirportIsSupported = value;
                RaiseAirportSupportedChanged();
            }
            get
            {
                return m_AirportIsSupported;
            }
        }

        public ASMass MinimumTakeoffWeight
        {
            get { return minimumTakeoffWeight; }
        }

        public ASMass MaximumTakeoffWeight
        {
            get { return maximumTakeoffWeight; }
        }

        public ASMass MinimumLandingWeight
        {
            get { return minimumLandingWeight; }
        }

        public ASMass MaximumLandingWeight
        {
            get { return maximumLandingWeight; }
        }

        /// <summary>
        /// An explicitly set weight wins. Otherwise it uses the parent's takeoff mass, then the
        /// aircraft type's maximum takeoff mass, then 0 lb, so the getter never returns null.
        /// Assigning null restores this fallback chain.
        /// </summary>
        public ASMass TakeoffWeight
        {
            get
            {
                if (m_TakeoffWeight == null)
                {
                    if (Parent.AircraftTakeOffMass != null)
                        return Parent.AircraftTakeOffMass;
                    if ((Aircraft != null) && (Aircraft.Type != null) && (Aircraft.Type.MaxTakeOffMass != null))
                        return Aircraft.Type.MaxTakeOffMass;

                    return ASMass.Create<Pound>(0.0);
                }

                return m_TakeoffWeight;
            }
            set { m_TakeoffWeight = value; }
        }

        public bool UseMaxLandingWeight { get; set; }

        /// <summary>
        /// Same chain as TakeoffWeight, except that UseMaxLandingWeight set to true skips the
        /// parent's landing mass. For example, with a parent landing mass of 48,000 lb and a type
        /// maximum of 55,000 lb, the getter returns 48,000 lb normally and 55,000 lb when the flag
        /// is set.
        /// </summary>
        public ASMass LandingWeight
        {
            get
            {
                if (m_LandingWeight == null)
                {
                    if (Parent.AircraftLandingMass != null && UseMaxLandingWeight == false)
                        return Parent.AircraftLandingMass;
                    if ((Aircraft != null) && (Aircraft.Type != null) && (Aircraft.Type.MaxLandingMass != null))
                        return Aircraft.Type.MaxLandingMass;

                    return ASMass.Create<Pound>(0.0);
                }

                return m_LandingWeight;
            }
            set { m_LandingWeight = value; }
        }

        /// <summary>
        /// initialiseData resets this to null; otherwise it holds whatever callers store here.
        /// </summary>
        public ASMass AnalysedTakeoffWeight
        {
            get { return m_AnalysedTakeoffWeight; }
            set { m_AnalysedTakeoffWeight = value; }
        }

        public ASMass AnalysedLandingWeight
        {
            get { return m_AnalysedLandingWeight; }
            set { m_AnalysedLandingWeight = value; }
        }

        public IAirport Airport
        {
            get { return m_Airport; }
            set { m_Airport = value; }
        }

        public IList<IEAnalysisEnabledRunway> Runways
        {
            get { return m_Runways; }
            set { m_Runways = value; }
        }

        public double Temperature
        {
            get { return m_Temperature; }
            set { m_Temperature = value; }
        }

        public ASPressure Pressure
        {
            get { return m_Pressure; }
            set { m_Pressure = value; }
        }

        public string WindString
        {
            get { return m_WindString; }
            set { m_WindString = value; }
        }

        public List<IERunwayAnalysisResult> RunwayAnalysisResult
        {
            get { return m_RunwayAnalysisResult; }
            set { m_RunwayAnalysisResult = value; }
        }

        public byte[] PdfOutput
        {
            get { return m_pdfOutput; }
            set { m_pdfOutput = value; }
        }

        public event EventHandler IsCalculatingChanged;

        /// <summary>
        /// Every assignment raises IsCalculatingChanged. RequestRunwayAnalysis sets it to false
        /// when a locked analysis call ends.
        /// </summary>
        public bool IsCalculating
        {
            get { return m_IsCalculating; }
            set
            {
                m_IsCalculating = value;
                if (IsCalculatingChanged != null)
                    IsCalculatingChanged(this, EventArgs.Empty);
            }
        }

        #region Protected Properties

        protected CFlightDataController Parent
        {
            get { return r_Parent; }
        }

        /// <summary>
        /// Read live from the parent on each access, so it follows the parent's current aircraft.
        /// It is null only when there is no parent or the parent has no aircraft.
        /// </summary>
        protected IEAircraft Aircraft
        {
            get
            {
                if (Parent == null)
                    return null;
                return Parent.Aircraft;
            }
        }

        #endregion //Protected Properties

        #region Private Properties

        /// <summary>
        /// When the parent has a takeoff mass, this returns the parent's dry operating mass.
        /// Otherwise it uses the aircraft type's empty wet mass, and null when neither is
        /// available.
        /// </summary>
        private ASMass minimumTakeoffWeight
        {
            get
            {
                if (Parent != null && Parent.AircraftTakeOffMass != null)
                    return Parent.DryOperatingMass;
                if (Aircraft != null && Aircraft.Type != null && Aircraft.Type.EmptyWetMass != null)
                    return Aircraft.Type.EmptyWetMass;

                return null;
            }
        }

        /// <summary>
        /// Prefers the parent's takeoff mass limit, then the aircraft type's maximum takeoff mass,
        /// otherwise null.
        /// </summary>
        private ASMass maximumTakeoffWeight
        {
            get
            {
                if (Parent != null && Parent.TakeOffMassLimit != null)
                    return Parent.TakeOffMassLimit;
                if (Aircraft != null && Aircraft.Type != null && Aircraft.Type.MaxTakeOffMass != null)
                    return Aircraft.Type.MaxTakeOffMass;

                return null;
            }
        }

        /// <summary>
        /// Prefers the parent's dry operating mass, then the aircraft type's empty wet mass,
        /// otherwise null.
        /// </summary>
        private ASMass minimumLandingWeight
        {
            get
            {
                if (Parent != null && Parent.DryOperatingMass != null)
                    return Parent.DryOperatingMass;
                if (Aircraft != null && Aircraft.Type != null && Aircraft.Type.EmptyWetMass != null)
                    return Aircraft.Type.EmptyWetMass;

                return null;
            }
        }

        /// <summary>
        /// Prefers the parent's landing mass limit. Without it, the result is the lower of
        /// TakeoffWeight and the type's maximum landing mass. A takeoff weight of 50,000 lb against
        /// a 55,000 lb maximum gives 50,000 lb, while 60,000 lb gives 55,000 lb. TakeoffWeight
        /// never returns null, so its null check always passes.
        /// </summary>
        private ASMass maximumLandingWeight
        {
            get
            {
                if (Parent != null && Parent.LandingMassLimit != null)
                    return Parent.LandingMassLimit;
                if (TakeoffWeight != null && Aircraft != null && Aircraft.Type != null &&
                    Aircraft.Type.MaxLandingMass != null && TakeoffWeight < Aircraft.Type.MaxLandingMass)
                    return TakeoffWeight;
                if (Aircraft != null && Aircraft.Type != null && Aircraft.Type.MaxLandingMass != null)
                    return Aircraft.Type.MaxLandingMass;

                return null;
            }
        }

        #endregion //Private Properties

        #region Public Methods

        /// <summary>
        /// Returns true when the cached options already belong to the current aircraft object, or
        /// after loading them now. Options are reloaded if either tuple is missing or was built for
        /// another aircraft. When there is no aircraft, it is not registered, or its options cannot
        /// be read, both caches are cleared and false is returned. Exceptions are swallowed, false
        /// is returned, and the caches are left as they were.
        /// </summary>
        public bool PreloadAircraftData()
        {
            try
            {
                //confirm data controller has aircraft and is registered for RW analysis.
                if (Aircraft != null && r_rwAnalysisManager.IsRegistered(Aircraft))
                {
                    //preload aircraft contamination options
                    if (m_TakeoffAircraftContaminationOptions == null || (!ReferenceEquals(m_TakeoffAircraftContaminationOptions.Item1, Aircraft)) ||
                        m_LandingAircraftContaminationOptions == null || (!ReferenceEquals(m_LandingAircraftContaminationOptions.Item1, Aircraft)))
                    {
                        Dictionary<int, EAircraftContaminationOption> aircraftContaminationOptions;
                        if (EAircraftFlapsExtension.TryGetContaminationOptions(Aircraft, r_rwAnalysisManager.User,
                            out aircraftContaminationOptions))
                        {
                            Dictionary<int, EAircraftContaminationOption> takeoffContaminationOptions =
                                new Dictionary<int, EAircraftContaminationOption>();
                            Dictionary<int, EAircraftContaminationOption> landingContaminationOptions =
                                new Dictionary<int, EAircraftContaminationOption>();
                            foreach (KeyValuePair<int, EAircraftContaminationOption> keyValuePair in aircraftContaminationOptions)
                            {
                                // Splits options by phase according to r_FlightPhase. With a
                                // Takeoff controller the landing options are skipped, so the
                                // landing dictionary ends up empty. TakeoffAndLanding fills both.
                                // Options with any other phase are dropped. Add cannot meet a
                                // duplicate key here because the source is itself a dictionary.
                                if (keyValuePair.Value.Phase == RunwayAnalysisFlightPhase.Takeoff &&
                                    r_FlightPhase != RunwayAnalysisFlightPhase.Landing)
                                {
                                    takeoffContaminationOptions.Add(keyValuePair.Key, keyValuePair.Value);
                                }
                                else if (keyValuePair.Value.Phase == RunwayAnalysisFlightPhase.Landing &&
                                         r_FlightPhase != RunwayAnalysisFlightPhase.Takeoff)
                                {
                                    landingContaminationOptions.Add(keyValuePair.Key, keyValuePair.Value);
                                }
                                else
                                    continue;
                            }

                            m_TakeoffAircraftContaminationOptions = new Tuple<IEAircraft, Dictionary<int, EAircraftContaminationOption>>(Aircraft,
                                takeoffContaminationOptions);
                            m_LandingAircraftContaminationOptions = new Tuple<IEAircraft, Dictionary<int, EAircraftContaminationOption>>(Aircraft,
                                landingContaminationOptions);
                            return true;
                        }

                        m_TakeoffAircraftContaminationOptions = null;
                        m_LandingAircraftContaminationOptions = null;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    m_TakeoffAircraftContaminationOptions = null;
                    m_LandingAircraftContaminationOptions = null;
                }
            }
            catch
            {
                // ignored
            }
            return false;
        }

        /// <summary>
        /// A null airport clears Runways and returns true without touching AirportIsSupported. A
        /// mutex timeout returns false with nothing changed.
        /// </summary>
        public bool PreloadAirportData(IAirport airport)
        {
            if (airport == null)
            {
                Runways = null;
                return true;
            }

            if (!r_RWAnalysisManagerMutex.WaitOne(s_MutexWaitTime))
            {
                return false;
            }

            try
            {
                AirportIsSupported = r_rwAnalysisManager.IsAirportAvailable(airport);
                // Runs while this thread holds the mutex. Because a Mutex can be re-entered by its
                // owner, LoadRunways' own WaitOne succeeds at once, and its ReleaseMutex balances
                // that wait. Runways are loaded even when the airport is reported as unavailable.
                LoadRunways(airport);
                return AirportIsSupported;
            }
            catch (Exception ex)
            {
                r_Log.CriticalError("An exception occurred while preloading airport data. " +
                                    ex.Message);
                AirportIsSupported = false;
                // LoadRunways handles its own exceptions, so this path covers IsAirportAvailable
                // and any AirportSupportedChanged handler. The finally block still releases the
                // mutex before the exception is rethrown.
                throw;
            }
            finally
            {
                r_RWAnalysisManagerMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Runways is cleared before the wait, so a timeout or failure leaves it null. Only runways
        /// that implement IEAnalysisEnabledRunway are kept. Returns the manager's port list, or
        /// null for a null airport, a timeout or an exception.
        /// </summary>
        public IELandingportList LoadRunways(IAirport airport)
        {
            if (airport != null)
            {
                Runways = null;

                // TakeoffAndLanding sets both flags; Takeoff or Landing sets only its own flag.
                bool includeTakeoff = r_FlightPhase == RunwayAnalysisFlightPhase.TakeoffAndLanding ||
                                      r_FlightPhase == RunwayAnalysisFlightPhase.Takeoff;
                bool includeLanding = r_FlightPhase == RunwayAnalysisFlightPhase.TakeoffAndLanding ||
                                      r_FlightPhase == RunwayAnalysisFlightPhase.Landing;

                if (!r_RWAnalysisManagerMutex.WaitOne(s_MutexWaitTime))
                {
                    return null;
                }

                try
                {
                    IELandingportList ports = r_rwAnalysisManager.GetLandingPorts(airport, includeTakeoff,
                        includeLanding);
                    if (ports != null) Runways = ports.GetRunways().OfType<IEAnalysisEnabledRunway>().ToList();
                    return ports;
                }
                catch (Exception ex)
                {
                    r_Log.CriticalError("An exception occurred while invoking GetLandingPorts function " +
                                        ex.Message);
                    Runways = null;
                }
                finally
                {
                    r_RWAnalysisManagerMutex.ReleaseMutex();
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null on a timeout or when the manager reports no current conditions. Exceptions
        /// are logged and rethrown after the mutex is released. The airport is passed on without a
        /// null check.
        /// </summary>
        public IEAirportMetCondition LoadConditions(IAirport airport)
        {
            if (!r_RWAnalysisManagerMutex.WaitOne(s_MutexWaitTime))
            {
                return null;
            }

            try
            {
                IEAirportMetCondition retVal;
                if (!r_rwAnalysisManager.TryGetCurrentConditions(airport, out retVal))
                {
                    return null;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                r_Log.CriticalError("An exception occurred while invoking TryGetCurrentConditions method " +
                                    ex.Message);
                throw;
            }
            finally
            {
                r_RWAnalysisManagerMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Weights, temperature, pressure and wind are read before the lock is taken, so the
        /// request reflects the values at call time. Missing pressure defaults to standard
        /// pressure. Each runway and flaps pair becomes one analysis specification on the request.
        /// </summary>
        public IERunwayAnalysisResult RequestRunwayAnalysis(IEAircraft aircraft,
                                                              int[] contaminationOptions,
                                                              List<KeyValuePair<IERunway, IEAircraftFlapsConfiguration>>
                                                                  runwayAnalysisSelections)
        {
            ASMass takeoffWeight = TakeoffWeight;
            ASMass landingWeight = LandingWeight;
            ERunwayAnalysisRequest request = null;
            double temperature = Temperature;
            ASPressure pressure = Pressure != null ? Pressure : ASPressure.StandardPressure;
            ASAngle windDirection;
            double windSpeedInKnots;
            parseWindString(out windDirection, out windSpeedInKnots);

            request = new ERunwayAnalysisRequest(Airport, aircraft, r_FlightPhase, temperature, pressure, windDirection, windSpeedInKnots, contaminationOptions)
                                                 {Aircraft = aircraft, TakeOffMass = takeoffWeight, LandingMass = landingWeight };

            foreach (KeyValuePair<IERunway, IEAircraftFlapsConfiguration> runway_specification_pair in
                runwayAnalysisSelections)
            {
                request.AddAnalysisSpecification(runway_specification_pair.Key, runway_specification_pair.Value);
            }

            // A timeout returns null before the try block, so IsCalculating is not reset on this
            // path and no release is attempted.
            if (!r_RWAnalysisManagerMutex.WaitOne(s_MutexWaitTime))
            {
                return null;
            }

            try
            {
                return r_rwAnalysisManager.GenerateRunwayAnalysis(request);
            }
            catch (Exception ex)
            {
                r_Log.CriticalError("An exception occurred while generating Runway Analysis  " + ex.Message);
                // Clears any previously stored PDF output before rethrowing. The finally block
                // then resets IsCalculating and releases the mutex.
                PdfOutput = null;
                throw;
            }
            finally
            {
                IsCalculating = false;
                r_RWAnalysisManagerMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Passes straight through to the manager without taking the mutex.
        /// </summary>
        public byte[] FetchReport(IUser user, Guid gufi, RunwayAnalysisReportType reportType)
        {
            return r_rwAnalysisManager.FetchReport(user, gufi, reportType);
        }

        /// <summary>
        /// Expects "direction/speed" in whole numbers, and splits only at the first slash. For
        /// example, "270/15" gives an azimuth of 270 and 15 knots. "/15" gives direction 0 and 15
        /// knots, "270/" gives 270 and 0 knots, and "270/15/20" gives 270 and 0 knots because
        /// "15/20" does not parse. A blank string or one without a slash returns zero speed, with
        /// an angle built without the azimuth system argument.
        /// </summary>
        private void parseWindString(out ASAngle windDirection, out double windSpeedInKnots)
        {
            string windString = WindString;
            if (String.IsNullOrWhiteSpace(windString))
            {
                windDirection = new ASAngle(0);
                windSpeedInKnots = 0;
                return;
            }

            int slashIndex = windString.IndexOf("/");
            if (slashIndex < 0)
            {
                windDirection = new ASAngle(0);
                windSpeedInKnots = 0;
                return;
            }

            int directionAsInt;
            if (slashIndex == 0 || false == int.TryParse(windString.Substring(0, slashIndex), out directionAsInt))
            {
                directionAsInt = 0;
            }
            windDirection = new ASAngle(directionAsInt, AngleSystemType.Azimuth);

            int speedAsInt;
            if (slashIndex == windString.Length - 1 ||
                false == int.TryParse(windString.Substring(slashIndex + 1), out speedAsInt))
            {
                speedAsInt = 0;
            }
            windSpeedInKnots = speedAsInt;
        }

        #endregion //Public Methods

        #region IDisposable Members

        /// <summary>
        /// When disposing, this also disposes the parent controller passed to the constructor, as
        /// well as the mutex.
        /// </summary>
        virtual protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                r_Parent?.Dispose();
                r_RWAnalysisManagerMutex?.Dispose();
            }
        }

        /// <summary>
        /// Runs the disposing path and tells the garbage collector not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion //IDisposable Members
    }
}
