using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using ASInterfaces.UserInterfaces;
using SelnoTix.Controller.DataController;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.Crew;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>
    /// Holds one flight specification and its calculated flight log for the views of a flight.
    /// Changes of the flight go through the controller's state (idle, applying defaults, awaiting
    /// the result); the controller announces them to its observers (the ASEvents below) and to the
    /// .NET event handlers.
    /// </summary>
    public partial class CFlightDataController : CDataController, IFlightDataController, INotifyPropertyChanged
    {
        public static readonly IEvent FlightSpecificationChangedEvent = new ASEvent(nameof(FlightSpecificationChangedEvent));
        public static readonly IEvent FlightLogChangedEvent = new ASEvent(nameof(FlightLogChangedEvent));
        public static readonly IEvent RequestGuideItemValidation = new ASEvent(nameof(RequestGuideItemValidation));
        public static readonly IEvent PDFPathChangedEvent = new ASEvent(nameof(PDFPathChangedEvent));
        public static readonly IEvent PDFGenerationFailed = new ASEvent(nameof(PDFGenerationFailed));
        public static readonly IEvent FlightLogReadyForPrint = new ASEvent(nameof(FlightLogReadyForPrint));

        protected static readonly ASLog m_log = ASLogManager.Instance.GetLogger(typeof(CFlightDataController));

        private readonly IFlightControllerStateFacotry m_StateFactory;
        private EFlightSpecification m_FlightSpec;
        private EFlightLog m_FlightLog;
        private string m_LoadSheetFilePath;
        private string m_PDFFlightLogPath;

        public event EventHandler FlightSpecificationChanged;
        public event EventHandler FlightLogChanged;
        public event EventHandler CalculationStarted;
        public event EventHandler CalculationEnded;
        public event EventHandler CalculationError;
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SingleEngineOpsCalculationStarted;
        public event EventHandler SingleEngineOpsCalculationEnded;
        public event EventHandler GridMoraCalculationStarted;
        public event EventHandler GridMoraCalculationEnded;
        public event EventHandler PDPPointCalculationStarted;
        public event EventHandler PDPPointCalculationEnded;
        public event EventHandler AlternateAirportChanged;
        public event EventHandler AlternateRouteChanged;
        public event EventHandler LaunchAirportInformationAsChildWindow;
        public event EventHandler OnShowPopupChangeFlightLevel;

        private readonly List<KeyValuePair<Type, Action<Exception>>> m_ExceptionHandlers = new List<KeyValuePair<Type, Action<Exception>>>();

        /// <summary>A controller of a new flight of the user, made by the given program version.</summary>
        public CFlightDataController(IUser user, string ppsProgramVersion, bool initialise)
            : this(new EFlightSpecification(user, Guid.Empty) { ApplicationVersion = ppsProgramVersion }, initialise)
        {
        }

        /// <summary>A controller of an existing flight; its user is the flight's.</summary>
        public CFlightDataController(EFlightSpecification flightSpec, bool initialise) : base(flightSpec.User, false)
        {
            foreach (IEvent raisedEvent in new[] { FlightSpecificationChangedEvent, FlightLogChangedEvent, RequestGuideItemValidation,
                                                   PDFPathChangedEvent, PDFGenerationFailed, FlightLogReadyForPrint })
            {
                RegisterEvent(raisedEvent);
            }
            PPS8ProgramVersion = flightSpec.ApplicationVersion;
            m_StateFactory = new DefaultFlightDataControllerStateFactory(this);
            State = m_StateFactory.GetIdleState();
            FlightSpec = flightSpec;
            if (initialise)
            {
                initialiseData();
            }
        }

        public string PPS8ProgramVersion { get; }

        public FlightDataControllerState State { get; set; }

        /// <summary>True from a change of a complete flight until its new flight log has come.</summary>
        public bool IsAwaitingFlightCalculation => !(State is FlightDataControllerIdleState);

        /// <summary>
        /// The flight of the controller; a new one is followed for changes instead of the old one,
        /// and the observers are told.
        /// </summary>
        public EFlightSpecification FlightSpec
        {
            get { return m_FlightSpec; }
            set
            {
                if (ReferenceEquals(m_FlightSpec, value))
                {
                    return;
                }
                DeattachFlightSpecChanged();
                m_FlightSpec = value;
                if (m_FlightSpec != null)
                {
                    m_FlightSpec.PropertyChanged += FlightSpec_PropertyChanged;
                }
                OnPropertyChanged(nameof(FlightSpec));
                RaiseFlightSpecChangedEvent();
            }
        }

        /// <summary>The last calculated flight log of the flight, null before the first calculation.</summary>
        public EFlightLog FlightLog
        {
            get { return m_FlightLog; }
            set
            {
                m_FlightLog = value;
                OnPropertyChanged(nameof(FlightLog));
                State.HandleFlightLogChanged();
            }
        }

        /// <summary>Stops following the changes of the flight (before it is handed on or closed).</summary>
        public void DeattachFlightSpecChanged()
        {
            if (m_FlightSpec != null)
            {
                m_FlightSpec.PropertyChanged -= FlightSpec_PropertyChanged;
            }
        }

        private void FlightSpec_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            State.HandleFlightSpecificationChanged(e);
        }

        public void RaiseFlightSpecChangedEvent()
        {
            NotifyObservers(FlightSpecificationChangedEvent, EventArgs.Empty);
            FlightSpecificationChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseFlightLogChangedEvent()
        {
            NotifyObservers(FlightLogChangedEvent, EventArgs.Empty);
            FlightLogChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called in the applying state after a change of a complete flight: (re)starts the delay
        /// after which the flight is calculated, so that a run of changes gives one calculation.
        /// </summary>
        public void ApplyDefaultValues()
        {
            m_StateFactory.ResetTimedAction();
        }

        /// <summary>
        /// Asks for a calculation of a complete flight now: the flight goes through the applying
        /// state as after a change.
        /// </summary>
        public void ConsiderCalculation()
        {
            if (FlightSpec != null && FlightSpec.IsValid && State is FlightDataControllerIdleState)
            {
                State = m_StateFactory.GetNextState();
                ApplyDefaultValues();
            }
        }

        /// <summary>
        /// Calculates the flight log of the flight on a worker thread; the new log ends the
        /// awaiting state. A failed calculation is logged, reported by CalculationError and
        /// returns the controller to idle.
        /// </summary>
        public void PerformCalculation()
        {
            EFlightSpecification flightSpec = FlightSpec;
            OnCalculationStarted();
            Task.Run(() =>
            {
                try
                {
                    calculateFlightLog(flightSpec);
                }
                catch (Exception ex)
                {
                    m_log.CriticalError("Calculation of flight " + flightSpec.Gufi + " failed", ex);
                    State = m_StateFactory.GetIdleState();
                    notifyException(ex);
                    OnCalculationError();
                }
                finally
                {
                    OnCalculationEnded();
                }
            });
        }

        /// <summary>Calculates and sets the flight log (CFlightDataController.Calculation.cs).</summary>
        partial void calculateFlightLog(EFlightSpecification flightSpec);

        /// <summary>The handler is called with each exception of type T that a job of the controller ends in.</summary>
        public void RegisterForExceptionNotification<T>(Action<T> handler) where T : Exception
        {
            lock (m_ExceptionHandlers)
            {
                m_ExceptionHandlers.Add(new KeyValuePair<Type, Action<Exception>>(typeof(T), ex => handler((T)ex)));
            }
        }

        /// <summary>Hands the exception to the handlers registered for its type; false when there are none.</summary>
        protected bool notifyException(Exception ex)
        {
            List<Action<Exception>> handlers = new List<Action<Exception>>();
            lock (m_ExceptionHandlers)
            {
                foreach (var entry in m_ExceptionHandlers)
                {
                    if (entry.Key.IsInstanceOfType(ex))
                    {
                        handlers.Add(entry.Value);
                    }
                }
            }
            handlers.ForEach(h => h(ex));
            return handlers.Count > 0;
        }

        protected void OnSingleEngineOpsCalculationStarted() => SingleEngineOpsCalculationStarted?.Invoke(this, EventArgs.Empty);
        protected void OnSingleEngineOpsCalculationEnded() => SingleEngineOpsCalculationEnded?.Invoke(this, EventArgs.Empty);
        protected void OnGridMoraCalculationStarted() => GridMoraCalculationStarted?.Invoke(this, EventArgs.Empty);
        protected void OnGridMoraCalculationEnded() => GridMoraCalculationEnded?.Invoke(this, EventArgs.Empty);
        protected void OnPDPPointCalculationStarted() => PDPPointCalculationStarted?.Invoke(this, EventArgs.Empty);
        protected void OnPDPPointCalculationEnded() => PDPPointCalculationEnded?.Invoke(this, EventArgs.Empty);
        public void RaiseLaunchAirportInformationAsChildWindow(IUser user, string icao, DateTime time) =>
            LaunchAirportInformationAsChildWindow?.Invoke(this, new LaunchAirportInformationAsChildWindowEventArgs { User = user, ICAO = icao, Time = time });
        protected void OnShowPopupChangeFlightLevelRequested() => OnShowPopupChangeFlightLevel?.Invoke(this, EventArgs.Empty);

        protected void OnCalculationStarted() => CalculationStarted?.Invoke(this, EventArgs.Empty);

        protected void OnCalculationEnded() => CalculationEnded?.Invoke(this, EventArgs.Empty);

        protected void OnCalculationError() => CalculationError?.Invoke(this, EventArgs.Empty);

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected override bool initialiseData()
        {
            return FlightSpec != null;
        }

        #region Flight values

        public DateTime DepartureTime
        {
            get { return FlightSpec.DepartureTime; }
            set { FlightSpec.DepartureTime = value; }
        }

        public EAircraftState AircraftState => FlightSpec?.AircraftState;

        /// <summary>The flight's aircraft; a new one is flown in a new state of that aircraft.</summary>
        public EAircraft Aircraft
        {
            get { return FlightSpec?.Aircraft as EAircraft; }
            set { FlightSpec.AircraftState = value == null ? null : (EAircraftState)value.CreateStateObject(); }
        }

        public EAircraftType AircraftType => Aircraft?.Type as EAircraftType;

        /// <summary>Set when the user chose the aircraft configuration instead of the aircraft's default one.</summary>
        public bool HasUserOverridenDefaultAircraftConfiguration { get; set; }

        public IAirport DepartureAirport
        {
            get { return FlightSpec.DepartureAirport; }
            set { FlightSpec.DepartureAirport = value; }
        }

        public IAirport DestinationAirport
        {
            get { return FlightSpec.DestinationAirport; }
            set { FlightSpec.DestinationAirport = value; }
        }

        public IAirport ALT1
        {
            get { return FlightSpec.ALT1; }
            set
            {
                FlightSpec.ALT1 = value;
                AlternateAirportChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IRunway DepartureRunway
        {
            get { return FlightSpec.DepartureRunway; }
            set { FlightSpec.DepartureRunway = value; }
        }

        public IRunway DestinationRunway
        {
            get { return FlightSpec.DestinationRunway; }
            set { FlightSpec.DestinationRunway = value; }
        }

        public int Flightlevel
        {
            get { return FlightSpec.Flightlevel; }
            set { FlightSpec.Flightlevel = value; }
        }

        /// <summary>The pilot in command and first officer chosen for the flight.</summary>
        public ECrewMember PIC { get; set; }

        public ECrewMember FO { get; set; }

        /// <summary>The full name of the flight's dispatcher.</summary>
        public string DispatcherName
        {
            get { return FlightSpec?.Dispatcher?.FullName; }
            set
            {
                FlightSpec.Dispatcher = string.IsNullOrEmpty(value) ? null : new ECrewMember { FullName = value, Role = "Dispatcher" };
                OnPropertyChanged(nameof(DispatcherName));
            }
        }

        /// <summary>Where the last load sheet of the flight was written.</summary>
        public string LoadSheetFilePath
        {
            get { return m_LoadSheetFilePath; }
            set
            {
                m_LoadSheetFilePath = value;
                OnPropertyChanged(nameof(LoadSheetFilePath));
            }
        }

        public ASMass DryOperatingMass => FlightSpec?.DryOperatingMass;
        public ASMass AircraftZeroFuelMass => FlightSpec?.ZeroFuelMass;
        public ASMass AircraftZeroFuelMassLimit => FlightSpec?.Aircraft?.Type?.MaxZeroFuelMass;
        public ASMass AircraftActualFuel { get { return FlightSpec?.ActualFuel; } set { FlightSpec.ActualFuel = value; } }
        public ASMass AircraftTotalBallastFuel => FlightSpec?.BallastFuel;
        public ASMass AircraftRampMass => FlightLog?.RampMass;
        public ASMass AircraftTakeOffMass => FlightLog?.TakeOffMass;
        public ASMass AircraftLandingMass => FlightLog?.LandingMass;
        public ASMass AircraftTripFuel => FlightLog?.TripPackage?.FuelPackage?.TripFuel;
        public ASMass AircraftTaxiFuel => FlightLog?.TripPackage?.FuelPackage?.TaxiFuel;
        public ASMass AircraftRampMassLimit => FlightSpec?.Aircraft?.Type?.MaxRampMass;
        public ASMass AircraftTrafficLoad => FlightLog?.CalculatedPayload;
        public ASMass TakeOffMassLimit => FlightSpec?.TakeOffMassLimit;
        public ASMass LandingMassLimit => FlightSpec?.LandingMassLimit;

        /// <summary>
        /// False when the calculated take-off or landing mass, or the zero fuel mass, is above its
        /// limit; a mass or limit not known yet is not held against the flight.
        /// </summary>
        public bool AreAircraftMassesWithinLimits()
        {
            return isWithin(AircraftTakeOffMass, TakeOffMassLimit)
                   && isWithin(AircraftLandingMass, LandingMassLimit)
                   && isWithin(AircraftZeroFuelMass, AircraftZeroFuelMassLimit);
        }

        public bool IsFlightValid() => FlightSpec != null && FlightSpec.IsValid;

        /// <summary>False without a flight log, or when its route is shorter than the great circle.</summary>
        public bool IsFlightLogDestinationRouteDistanceValid() => FlightLog != null && FlightLog.IsFlightLogDestinationRouteDistanceValid(FlightSpec);

        /// <summary>Whether the user's licence holds the AeroData driftdown module.</summary>
        public bool IsAeroDataDriftdownLicenseEnabled()
        {
            var license = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(User, false);
            return license?.LicensedModules != null && license.LicensedModules.AeroDataDriftdown;
        }

        /// <summary>True while a grid MORA or PDP point calculation of the flight runs.</summary>
        public bool IsAwaitingGridMoraCalculation { get; protected set; }

        public bool IsAwaitingPDPPointCalculation { get; protected set; }

        /// <summary>The warnings of the guide that are shown once per flight.</summary>
        public bool ShowValidateLocalFlightMissingRouteWarning { get; set; }

        public bool CompulsaryAltWarningDisplayed { get; set; }

        public bool CompulsaryAltRouteWarningDisplayed { get; set; }

        /// <summary>The PDF flight log of the flight; observers are told when it changes.</summary>
        public string PDFFlightLogPath
        {
            get { return m_PDFFlightLogPath; }
            set
            {
                m_PDFFlightLogPath = value;
                NotifyObservers(PDFPathChangedEvent, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The standard via/not-via rules that apply to the flight; none once loading them has
        /// failed (logged), so a faulty rule set does not fail every route generation.
        /// </summary>
        public IEnumerable<IEViaNotVia> GetViaNotViaData(EFlightSpecification flightSpec)
        {
            try
            {
                if (m_ViaNotViaAvailable)
                {
                    return MStandardViaNotViaManager.StaticGetStandardViaNotVia(flightSpec);
                }
            }
            catch (Exception ex)
            {
                m_log.Warning("Exception while loading standard Via/NotVia data", ex);
                m_ViaNotViaAvailable = false;
            }
            return new List<IEViaNotVia>();
        }

        private bool m_ViaNotViaAvailable = true;

        private static bool isWithin(ASMass mass, ASMass limit) => mass == null || limit == null || mass <= limit;

        #endregion
    }
}
