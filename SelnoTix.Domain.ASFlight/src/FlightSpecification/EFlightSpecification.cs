/*
 * Holds the editable state of one flight plan: airports, routes, per-leg flight levels, fuel and
 * mass settings, ETOPS, PDP and RCF options, and ATC filing flags. The constructor stores the user
 * and a GUFI, then initialiseToDefaultValues fills the defaults, reading the user's configuration
 * for the SID/STAR and currency/fuel-scheme flags. The Create...FlightRouteController methods
 * build one route controller per leg from the factory locator, using User and DepartureTime.
 * GetFlightRouteController then picks one of those controllers by matching airport identifiers.
 * initialiseDefaultValuesFromAircraft copies aircraft limits, FMS flags and certifications into
 * the specification inside one auto transaction, then refreshes the flight rules before
 * committing.
 */
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.Entity_Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.Domain.ASRoute.Route_entities;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using ASInterfaces.ManagerInterfaces;
using ConfigurationUtilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using SelnoTix.Domain.ASInterfaces.ClimbDataAdjustments;
using Selnotix.Domain.Item18;
using SelnoTix.Domain.ASEnrouteTerrainAnalysis;
using SelnoTix.Domain.Aircraft;
using System.Linq;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain.Aircraft.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightLoad;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.GoogleLocalTime;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Utility.ASUnits.Time;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits;
using System.Globalization;
using ASConfiguration;
using SelnoTix.Domain.Crew;
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification :
        IEFlightSpecification,
        INotifyPropertyTransactionEnabledObject,
        IEquatable<EFlightSpecification>,
        Identifiable<Guid>
    {
        #region Fields

        /// <summary>
        /// Backing field for FlightPlanningUseCase; assign through the property so that each change
        /// is written to the log.
        /// </summary>
        private EFlightPlanningUseCase _flightPlanningUseCase;

        /// <summary>
        /// Main-leg controller. GetFlightRouteController returns it only when both the departure
        /// and the destination identifiers match; it is null after
        /// CreateDestinationFlightRouteController receives a null airport.
        /// </summary>
        public IFlightRouteController DestinationFlightRouteController { get; private set; }

        /// <summary>
        /// Controller for the ALT1 leg, chosen in GetFlightRouteController when the requested
        /// destination identifier equals ALT1's.
        /// </summary>
        public IFlightRouteController ALT1FlightRouteController { get; private set; }

        /// <summary>
        /// Controller for the ALT2 leg, matched by destination identifier after ALT1 has been
        /// checked.
        /// </summary>
        public IFlightRouteController ALT2FlightRouteController { get; private set; }

        /// <summary>
        /// Controller for the DALT leg, matched after ALT1 and ALT2.
        /// </summary>
        public IFlightRouteController DALTFlightRouteController { get; private set; }

        /// <summary>
        /// Controller for the PDP enroute alternate leg; it is the last candidate that
        /// GetFlightRouteController checks.
        /// </summary>
        public IFlightRouteController PDPFlightRouteController { get; private set; }

        /// <summary>
        /// RCF-leg controller; GetFlightRouteController never returns this one, so callers must
        /// read the property directly.
        /// </summary>
        public IFlightRouteController RCFFlightRouteController { get; private set; }
        /// <summary>
        /// RCF alternate controller, matched in GetFlightRouteController after DALT and before the
        /// PDP alternate.
        /// </summary>
        public IFlightRouteController RCFAlternateFlightRouteController { get; private set; }
        ECrewMember m_Dispatcher;

        private ASMass m_DryOperatingMassUserSpecified;

        /// <summary>
        /// Auto-property defaulting to false; the clone flag below keeps its own backing field,
        /// m_WasCloneOfUploadedToBrarafen.
        /// </summary>
        public bool WasUploadedToBrarafen { get; set; } = false;

        private INAVDataSet _navData;
        /// <summary>
        /// User given to the constructor; initialiseToDefaultValues reads this user's
        /// configuration, so it must be assigned before that call.
        /// </summary>
        private global::ASInterfaces.UserInterfaces.IUser m_user;
        private RcfSettings m_RcfSettings;

        /// <summary>
        /// Any assignment, true or false, also copies the current flight number and ATC callsign
        /// into m_OldFLTNumber and m_OldATCCallsign, keeping the values as they were at that
        /// moment.
        /// </summary>
        public bool WasCloneOfUploadedToBrarafen { get => m_WasCloneOfUploadedToBrarafen; set { m_WasCloneOfUploadedToBrarafen = value; m_OldFLTNumber = m_FLTNumber; m_OldATCCallsign = m_ATCCallsign; } }

        public bool IsCreatedAsNextLegFlight { get; set; } = false;

        /// <summary>
        /// Specifies the current use case for this flight specification.
        /// </summary>
        public EFlightPlanningUseCase FlightPlanningUseCase
        {
            get { return _flightPlanningUseCase; }
            // The value is logged even when it equals the current one, so repeated assignments
            // appear repeatedly in the log.
            set
            {
                _flightPlanningUseCase = value;
                ASLogManager.Instance.GetLogger(GetType()).Info($"{nameof(FlightPlanningUseCase)} set to {value}");
            }
        }

        private EFlightSpecificationState m_State;

        /// <summary>
        /// Main-route level. initialiseDefaultValuesFromAircraft zeroes it, together with the ALT1,
        /// ALT2 and RCF alternate levels, when no aircraft state is set; the DALT and PDP levels
        /// are left untouched.
        /// </summary>
        int _flightLevel;
        int _flightlevelAlt1;
        int _flightlevelAlt2;
        int _flightlevelDAlt;
        int _flightlevelPDP;

        int _flightlevelRcfAlt;

        /// <summary>
        /// A flight starts with one aircraft, and initialiseDefaultValuesFromAircraft restores this
        /// value when the aircraft state is null.
        /// </summary>
        int m_NumberOfAircrafts = 1;
        String m_ATCDispatcherOtherInfoItem18 = "";
        Item18Container m_ATCOtherInfoItem18 = new Item18Container();
        String m_ATCItem18AircraftTakeoffMass = "";
        /// <summary>
        /// The string "MAN" is the starting value.
        /// </summary>
        String m_AutoManual = "MAN";

        private LocalTime m_departureLocalTime = new LocalTime();
        private LocalTime m_destintationLocalTime = new LocalTime();
        private LocalTime m_alt1LocalTime = new LocalTime();
        private LocalTime m_alt2LocalTime = new LocalTime();

        /// <summary>
        /// Starts at zero, in pounds.
        /// </summary>
        ASMass m_TotalFuel = ASMass.Create<Pound>(0.0);
        /// <summary>
        /// Starts at -1; initialiseToDefaultValues writes -1 here again.
        /// </summary>
        int m_CustomContingencyFuelPercentage = -1;
        Boolean m_AllowPaxOffLoad;
        IEETOPSCircle m_ETOPSCircleCustom;
        Dictionary<Int32, IEETOPSCircle> m_ETOPSCirclesStructual;
        /// <summary>
        /// Starts true.
        /// </summary>
        private bool m_IsFMSProviderValid = true;
        /// <summary>
        /// The user-specified mass limits start at zero pounds.
        /// </summary>
        private ASMass m_TakeOffMassLimitUserSpecified = ASMass.Create<Pound>(0.0);
        private ASMass m_LandingMassLimitUserSpecified = ASMass.Create<Pound>(0.0);

        /// <summary>
        /// When this is null, initialiseDefaultValuesFromAircraft takes its reset branch instead of
        /// reading aircraft data.
        /// </summary>
        private EAircraftState m_AircraftState = null;

        /// <summary>
        /// Set by initialiseToDefaultValues to a whole UTC hour about two hours ahead.
        /// </summary>
        private DateTime m_DepartureTime;

        private IEATCTypeOfFlight m_ATCTypeOfFlight;
        private EAirport m_ADEP;
        private EAirport m_DEST;
        private EAirport m_ALT1;
        private EAirport m_ALT2;
        private EAirport m_DALT;
        private EAirport m_PDPEnrouteAlternateAirport;
        private EFlightRoute m_Route;
        private EFlightRoute m_ALT1Route;
        private EFlightRoute m_ALT2Route;
        private EFlightRoute m_DALTRoute;
        private EPDPRoute m_PDPRoute;
        private string m_CommercialFlightNumber;
        private string m_FLTNumber;
        /// <summary>
        /// Snapshot written by the WasCloneOfUploadedToBrarafen setter; m_OldATCCallsign below is
        /// captured the same way.
        /// </summary>
        private string m_OldFLTNumber;
        private String m_ATCCallsign;
        private String m_OldATCCallsign;
        /// <summary>
        /// Replaced with a fresh Guid each time initialiseToDefaultValues runs.
        /// </summary>
        private Guid m_UniqueId;
        private Guid m_SchGuid;

        /// <summary>
        /// Defaults to a value policy of zero pounds. initialiseDefaultValuesFromAircraft sets
        /// FuelPolicy to null when no aircraft is chosen.
        /// </summary>
        private EFuelPolicy m_FuelPolicy;
        private EFuelPolicy m_OldFuelPolicy;

        //Reduced Contingency fuel
        private bool m_IsReducedContingencyFuel;
        private EAirport m_RCFAirport;
        private string m_RCFWaypoint;
        private ERCFRoute m_RCFRoute;
        private EAirport m_RCFAlternate;
        private EFlightRoute m_RCFALTRoute;

        //Extended range app
        private bool m_IsERAFlight;
        private EAirport m_ERAAirport;

        private bool m_IsExOPSFlight;
        private List<IAirport> m_ExOPSAirportList;

        //PDP Enroute alternate
        private IEnumerable<IEStandardAlternateAirport> m_StandardAlternateAirportList = new List<IEStandardAlternateAirport>();
        private IEnumerable<IEFlightRoute> m_StandardAlternateATCRouteList;
        private IEnumerable<IAirport> m_AdequateAirportList;
        private IEnumerable<IAirport> m_AvailableAdequateAirportList;
        private IEnumerable<IAirport> m_UserDefinedAdequateAirportList;
        private IEnumerable<IAirport> m_DriftdownAirportList;

        // PDP
        private bool m_IsPDPPlanningFlight;
        private bool m_NeedPDPPlanningReCalc;
        private bool m_NeedPDPPlanningReset;
        private bool m_NeedPDPPlanningCalculationStopped;



        // FMS
        private bool m_ShouldUploadFMS;
        private bool m_IsUploadFMSEnabled;
        private bool m_ShouldUploadSET;

        //Performance correction report setttings
        private IEWindType m_SelectedWindType;
        private int m_SelectedWindTypeValue = 0;
        private IELoadType m_SelectedLoadType;
        private ASMass m_SelectedZeroFuelMass;
        private ASMass m_Payload;
        private int m_TotalPax;
        Boolean m_IncludeEETInATCRemarks;

        private ASMass m_TakeOffMassLimitRunwayAnalysis;
        private ASMass m_LandingMassLimitRunwayAnalysis;
        private ITransactionController m_subject;

        //Performance correction report
        private IRADFLLimit m_RADFlightLevelLimit;
        private IRADFLLimit m_Alt1RADFlightLevelLimit;
        private IRADFLLimit m_Alt2RADFlightLevelLimit;
        private bool m_ShouldCarryMaxCargo;
        private bool m_AllowCargoOffLoad;

        /// <summary>
        /// Both ZZZZ designator flags start false.
        /// </summary>
        private bool m_ShouldZZZZBeUsedAsDepartureAirportDesignator = false;
        private bool m_ShouldZZZZBeUsedAsDestinationAirportDesignator = false;


        private ESIDSTARCalculationSpecification m_SIDSTARCalculationOptions;
        private ESIDSTARCollapseOptions m_SIDSTARCollapseOptions;

        //FuelCheck
        private bool m_DisableFuelChecks;
        private String m_FuelCheckAtLeastEvery;

        bool m_UseNONJARCalculation;
        private IEFlightRules m_FlightRules;
        private bool m_WasUploadedToBrarafen;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        private int m_BraraFenId = 0;

        bool m_ShouldUseIsolatedAerodromeProcedure;
        bool m_UseSpecifiedATCRoutingForFiling;
        bool m_DisableETOPS_E_ENT_E_EXT;

        bool m_DisableETPPoints;

        bool m_ShouldAlternate2BeUsedAsInfoOnly;

        private DateTime m_ScheduledTimeOfArrival;

        private DateTime m_EstimatedArrivalTime;

        private TimeSpan m_EtopsFlightTime;

        private ASLength m_EtopsFlightDistance;

        private TimeSpan m_AdequateFlightTime;

        private ASLength m_AdequateFlightDistance;

        private string m_OfpFreetext1;

        private string m_OfpFreetext2;

        private string m_OfpFreetext3;

        /// <summary>
        /// Mass and balance warnings are shown on the flight log unless this is cleared.
        /// </summary>
        private bool m_ShowMassAndBalanceWarningsOnFlightlog = true;

        private IEReserveFuelSpecification m_FuelReserveSpecification;
        private EHoldingFuelSpecification m_HoldingFuelSpecification;

        /// <summary>
        /// Starts as an empty result object rather than null.
        /// </summary>
        private EnrouteTerrainAnalysisResult m_EnrouteTerrainAnalysisReport = new EnrouteTerrainAnalysisResult();

        private bool m_IsReclearenceFlight;
        private bool m_ForceTOCTOD;

        int m_ReclearanceInFlightFlightlevel;
        ASMass m_ReclearanceInFlightRemainingFuel;
        IERoutePoint m_ReclearanceInFlightSelectedDecisionPoint;
        /// <summary>
        /// Fixed ten-minute taxi time, created once per instance.
        /// </summary>
        private readonly ASTime c_StandardTaxiTime = ASTime.Create<Minute>(10);
        private PDPPoint m_PdpPoint;
        private ERunway m_DepartureRunway;
        private ERunway m_DestinationRunway;
        private ERunway m_ALT1Runway;
        private ERunway m_ALT2Runway;
        private ERunway m_DALTRunway;

        /// <summary>
        /// Filled from the ClimbDataAdjustments app setting during initialiseToDefaultValues.
        /// </summary>
        public ClimbDataAdjustments ClimbDataAdjustments { get; set; }
        private IETaxiSpecification taxiSpecification;

        bool m_InsertTOW_PLACEHOLDERInATCRemarks;
        string m_URFMilitaryId;

        private string m_URFId;

        #endregion
        #region Public Methods

        /// <summary>
        /// CreatedDateTime is taken in UTC. An empty gufi is replaced with a new Guid, so Gufi is
        /// never Guid.Empty after construction. m_user is assigned before initialiseToDefaultValues
        /// because the defaults read that user's configuration.
        /// </summary>
        public EFlightSpecification(global::ASInterfaces.UserInterfaces.IUser user, Guid gufi)
        {
            m_user = user;
            CreatedDateTime = DateTime.UtcNow;
            Gufi = gufi == Guid.Empty ? Guid.NewGuid() : gufi;
            initialiseToDefaultValues();
        }

        /// <summary>
        /// Maps an airport pair to one of the stored controllers. The main route needs both
        /// identifiers to match. The alternates are matched on the destination identifier only, so
        /// the departure argument is ignored for them. The first match wins, in the order ALT1,
        /// ALT2, DALT, RCF alternate, PDP alternate. For example, if ALT1 and DALT share an
        /// identifier, the ALT1 controller is returned. A match can still yield null if that
        /// controller was never created.
        /// </summary>
        public IFlightRouteController GetFlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            // Either argument being null ends the lookup with null.
            if (departureAirport == null || destinationAirport == null)
            {
                return null;
            }

            // Without both of this flight's own airports, no leg can be identified.
            if (DepartureAirport == null || DestinationAirport == null)
            {
                return null;
            }

            // We are still on main route
            if (DepartureAirport.Identifier == departureAirport.Identifier && DestinationAirport.Identifier == destinationAirport.Identifier)
            {
                return DestinationFlightRouteController;
            }

            // ALT1
            if(ALT1 != null)
            {
                if (ALT1.Identifier == destinationAirport.Identifier)
                {
                    return ALT1FlightRouteController;
                }
            }
            
            // ALT2
            if(ALT2 != null)
            {
                if (ALT2.Identifier == destinationAirport.Identifier)
                {
                    return ALT2FlightRouteController;
                }
            }
            

            // DALT
            if(DALT != null)
            {
                if (DALT.Identifier == destinationAirport.Identifier)
                {
                    return DALTFlightRouteController;
                }
            }
            
            // RCF Alternate
            if(RCFAlternate != null)
            {
                if (RCFAlternate.Identifier == destinationAirport.Identifier)
                {
                    return RCFAlternateFlightRouteController;
                }
            }
            

            // PDP Enroute Alternate
            if(PDPEnrouteAlternateAirport != null)
            {
                if (PDPEnrouteAlternateAirport.Identifier == destinationAirport.Identifier)
                {
                    return PDPFlightRouteController;
                }
            }

            // No airport matched, so the caller receives null.
            return null;
        }

        /// <summary>
        /// A null airport clears the controller so that no controller for a previous airport pair
        /// is left behind; the other Create methods below follow the same rule.
        /// </summary>
        internal void CreateDestinationFlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            //// Destination is null, don't do anything
            if (departureAirport == null || destinationAirport == null)
            {
                DestinationFlightRouteController = null;
                return;
            }

            // The controller is built from the factory currently registered in
            // FlightRouteControllerFactoryLocator, using the User and DepartureTime values at the
            // time of the call.
            DestinationFlightRouteController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(User, DepartureTime, departureAirport, destinationAirport);
        }

        internal void CreateALT1FlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            //// ALT1 is null, don't do anything
            if (departureAirport == null || destinationAirport == null)
            {
                ALT1FlightRouteController = null;
                return;
            }

            ALT1FlightRouteController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(User, DepartureTime, departureAirport, destinationAirport);
        }

        internal void CreateALT2FlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            //// ALT2 is null, don't do anything
            if (departureAirport == null || destinationAirport == null)
            {
                ALT2FlightRouteController = null;
                return;
            }

            ALT2FlightRouteController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(User, DepartureTime, departureAirport, destinationAirport);
        }

        /// <summary>
        /// With NONJAR calculation the ALT2 route starts at ALT1, otherwise at the destination. The
        /// result can be null when that airport is unset.
        /// </summary>
        public IAirport GetAlt2RouteDepartureAirport()
        {
            if (UseNONJARCalculation)
                return ALT1;
            else
                return DestinationAirport;
        }

        internal void CreateDALTFlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            //// Destination is null, don't do anything
            if (departureAirport == null || destinationAirport == null)
            {
                DALTFlightRouteController = null;
                return;
            }

            DALTFlightRouteController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(User, DepartureTime, departureAirport, destinationAirport);
        }

        internal void CreatePDPFlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            //// PDP Enroute Alternate is null, don't do anything
            if (departureAirport == null || destinationAirport == null)
            {
                PDPFlightRouteController = null;
                return;
            }

            PDPFlightRouteController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(User, DepartureTime, departureAirport, destinationAirport);
        }

        internal void CreateRCFFlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            //// RCF Airport is null, don't do anything
            if (departureAirport == null || destinationAirport == null)
            {
                RCFFlightRouteController = null;
                return;
            }

            RCFFlightRouteController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(User, DepartureTime, departureAirport, destinationAirport);
        }

        /// <summary>
        /// Same rules as the destination controller, applied to the RCF alternate leg.
        /// GetFlightRouteController returns this controller when asked for the RCF alternate.
        /// </summary>
        internal void CreateRCFAlternateFlightRouteController(IAirport departureAirport, IAirport destinationAirport)
        {
            //// RCF Alternate is null, don't do anything
            if (departureAirport == null || destinationAirport == null)
            {
                RCFAlternateFlightRouteController = null;
                return;
            }

            RCFAlternateFlightRouteController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(User, DepartureTime, departureAirport, destinationAirport);
        }

        /// <summary>
        /// Resets the specification to its defaults and returns true on every path. Config is read
        /// from m_user, so the constructor must assign the user first.
        /// </summary>
        protected virtual Boolean initialiseToDefaultValues()
        {
            m_State = new EFlightSpecificationState();
            m_AircraftState = null;

            ShouldInitializeFlightlevel = true;
            FilingFlightLevelUnit = FilingFlightLevelUnit.FlightLevel;
            DateTime nowTime = DateTime.UtcNow;
            // Example: at 13:47 UTC this gives 15:47, and the next line truncates it to 15:00.
            nowTime = nowTime.AddHours(2);//2 hour departure from now
            m_DepartureTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, nowTime.Hour, 0, 0, DateTimeKind.Utc);
            m_ADEP = null;
            m_DEST = null;
            m_ALT1 = null;
            m_ALT2 = null;
            FlightRules = new EInstrumentalFlightRules();
            m_Route = null;   
            m_UniqueId = Guid.NewGuid();

            // The default fuel policy is a fixed value of zero pounds.
            m_FuelPolicy = new EValueFuelPolicy(FuelLoadPolicyType.Value, ASMass.Create<Pound>(0.0));
            m_SelectedWindType = new ForecastedWindType();
            m_SelectedLoadType = new ECargoType();
            m_SelectedZeroFuelMass = ASMass.Create<Pound>(0.0);
            m_Payload = ASMass.Create<Pound>(0.0);
            m_TotalPax = 0;

            //Reduced Contingency fuel
            m_IsReducedContingencyFuel = false;
            m_RCFAirport = null;

            //Extend Range
            m_IsERAFlight = false;
            m_ERAAirport = null;
            m_CustomContingencyFuelPercentage = -1;
            m_ETOPSCircleCustom = null;
            m_ETOPSCirclesStructual = null;

            m_IsExOPSFlight = false;
            m_ExOPSAirportList = new List<IAirport>();

            // The type of flight starts as the default value of its enum.
            ATCTypeOfFlight = new EATCTypeOfFlight(default(IEATCTypeOfFlightEnum));

            var config = ConfigurationHelper.GetConfiguration(m_user);
            // A single configuration value drives all three SID/STAR-in-ATC-route flags.
            var includeSIDSTARInATCRoute = config.StamData.IncludeSIDSTARInATC;
            IncludeSIDSTARInATCRoute = includeSIDSTARInATCRoute;
            IncludeSIDInATCRoute = includeSIDSTARInATCRoute;
            IncludeSTARInATCRoute = includeSIDSTARInATCRoute;

            SIDSTARCalculationOptions = SIDSTARExtentionMethods.GetDefaultSIDSTARCalculationSpecification();

            // Each collapse option is taken from the matching feature flag in the user's
            // configuration.
            SIDSTARCollapseOptions = new ESIDSTARCollapseOptions
            {
                CollapseMainRouteSID = config.Features.CollapseMainRouteSIDBool,
                CollapseMainRouteSTAR = config.Features.CollapseMainRouteSTARBool,
                CollapseAlternateRouteSIDMissedApproach = config.Features.CollapseAlternateRouteSIDBool,
                CollapseAlternateRouteSTAR = config.Features.CollapseAlternateRouteSTARBool,
            };

            FlightLevelOptimizationSpecification = new EFlightLevelOptimizationSpecification();
            ReserveFuelSpecification = new EReserveFuelSpecification();
            HoldingFuelSpecification = new EHoldingFuelSpecification();
            // Icing comes from application-wide settings, not from the user's configuration.
            IcingPercentage = EApplication.GenericInstance.ApplicationSettings.DefaultIcingPercentage;
            ClimbDataAdjustments = GetClimbDataAdjustments();
            PassThroughDataList = null;
            m_InsertTOW_PLACEHOLDERInATCRemarks = false;
            // Currency and fuel-scheme choices come from the user's configuration.
            UseEuroAsDefaultCurrency = config.StamData.UseEuroAsDefaultCurrency;
            UseEasaFuelScheme = config.Features.UseEasaFuelSchemeBool;

            ADAddresses = new AFTNAddressesCollection();

            return true;
        }

        /// <summary>
        /// Reads the raw "ClimbDataAdjustments" value from the application's appSettings.
        /// </summary>
        internal SelnoTix.Domain.ASInterfaces.ClimbDataAdjustments.ClimbDataAdjustments GetClimbDataAdjustments()
        {
            return GetClimbDataAdjustments(ConfigurationManager.AppSettings["ClimbDataAdjustments"]);
        }

        /// <summary>
        /// A missing value gives None, and so does any text that Enum.TryParse rejects. For
        /// example, a value that names no enum member gives None. TryParse also accepts numeric
        /// text, so digits parse even when they match no named member.
        /// </summary>
        internal static ClimbDataAdjustments GetClimbDataAdjustments(string climbDataAdjustmentsString)
        {
            if(climbDataAdjustmentsString == null)
            {
                return ClimbDataAdjustments.None;
            }

            if (!Enum.TryParse<ClimbDataAdjustments>(climbDataAdjustmentsString, out var adjustments))
            {
                return ClimbDataAdjustments.None;
            }

            return adjustments;
        }

        /// <summary>
        /// Create default filename based on
        /// - Departure/-Details
        /// - Destination/-Details
        /// - Departure Date/Time
        /// - User/Creator (Account Prefix)
        /// </summary>
        public string CreateDefaultFilename()
        {
            // A missing airport is written as "DEP" or "DEST". The result looks like "DEP - DEST -
            // yyyyMMdd - HHmm USER - " followed by the flight number, which string.Format renders
            // as empty when it is null.
            string departureAirport = DepartureAirport != null ? DepartureAirport.Identifier : "DEP";
            string destinationAirport = DestinationAirport != null ? DestinationAirport.Identifier : "DEST";
            string departureDateTime = DateTime.Now.ToString("yyyyMMdd - HHmm", System.Globalization.CultureInfo.InvariantCulture);
            // The scheduled departure time, formatted with the invariant culture, is the value
            // that ends up in the name.
            departureDateTime = DepartureTime.ToString("yyyyMMdd - HHmm", System.Globalization.CultureInfo.InvariantCulture);
            string user = "USER";
            // When a user name is present, its account prefix replaces "USER" and is wrapped in
            // square brackets.
            if (User != null && User.UserName != null)
            {
                user = "[" + User.UserName.AccountPrefix + "]";
            }
            string flightNumber = FLTNumber;
            return string.Format("{0} - {1} - {2} {3} - {4}", departureAirport, destinationAirport, departureDateTime, user, flightNumber);
        }

        /// <summary>
        /// Copies aircraft-derived defaults into the specification. All changes happen inside one
        /// auto transaction that is committed only after UpdateFlightRules has run, and the method
        /// returns true.
        /// </summary>
        protected virtual Boolean initialiseDefaultValuesFromAircraft()
        {
            using (var autoTransaction = new ASAutoOperationTransaction(this, $"Initialising aircraft from default values"))
            {

                // Without an aircraft state, the counts, flight levels, fuel, fuel policy, ExOPS
                // and FMS flags are reset to their empty values.
                if (m_AircraftState == null)
                {
                    NumberOfAircrafts = 1;
                    ATCOtherInfoItem18 = new Item18Container();
                    this.Flightlevel = 0;
                    this.FlightlevelAlt1 = 0;
                    this.FlightlevelAlt2 = 0;
                    this.FlightlevelRcfAlt = 0;
                    this.ActualFuel = ASMass.Create<Pound>(0.0);
                    FuelPolicy = null;
                    IsExOPSFlight = false;

                    this.IsUploadFMSEnabled = false;
                    this.ShouldUploadFMS = false;
                }
                else
                {
                    EAircraftStructureProfileList structuralProfileList = null;
                    // Aircraft data is read only when both the aircraft and its type exist and the
                    // aircraft is an EAircraft.
                    if (AircraftState.Aircraft != null && AircraftState.Aircraft.Type != null)
                    {
                        EAircraft ea = Aircraft as EAircraft;
                        if (ea != null)
                        {
                            // FMS upload becomes available only when there is exactly one
                            // provider; otherwise both FMS flags keep their previous values.
                            if (ea.FMSProviders.Count == 1)
                            {
                                IsUploadFMSEnabled = true;
                                ShouldUploadFMS = ea.FMS.UploadFlightsToFMSAsDefault;
                            }
                            // This only ever turns SET upload on; it is not switched off here.
                            if (ea.ShouldPrintSingleEngineOpsReport)
                            {
                                ShouldUploadSET = true;
                            }                            

                            EAircraftType at = ea.Type as EAircraftType;
                            if (at != null)
                            {
                                structuralProfileList = at.ConfigurationList;
                            }

                            // Structural mass limits come straight from the aircraft type.
                            TakeOffMassLimitStructural = Aircraft.Type.MaxTakeOffMass;

                            LandingMassLimitStructural = Aircraft.Type.MaxLandingMass;

                            AircraftSpeedDeviation = Aircraft.SpeedDeviation;
                            AircraftFuelBurnDeviation = Aircraft.FuelBurnDeviation;
                            // Takeoff mass not relevant during planning
                            TakeOffMassLimitCBUploaded = null;

                            // Landingmass not relevant during planning
                            LandingMassLimitCBUploaded = null;
                        }

                        // Uses the default structure profile when there is one, otherwise the
                        // first non-null profile.
                        if(structuralProfileList != null)
                        {
                            EAircraftStructureProfile firstProfile = null;

                            if (structuralProfileList.ContainsDefault())
                            {
                                firstProfile = structuralProfileList.GetDefault();
                            }
                            else if (structuralProfileList.GetEnumerator() != null)
                            {
                                // Without a default profile, take the first available one
                                foreach (var profile in structuralProfileList)
                                {
                                    if (firstProfile == null && profile != null)
                                    {
                                        firstProfile = profile;
                                        break;
                                    }
                                }
                            }

                            if (firstProfile != null
                                && firstProfile.StructureSpecification != null)
                            {
                                ASMass maximumFuelCapacity = firstProfile.StructureSpecification.MaximumFuelCapacity();
                                // Caps ActualFuel at the tank capacity. For example, 50,000 lb of
                                // actual fuel against a 40,000 lb capacity becomes 40,000 lb,
                                // while a lower value is kept as it is.
                                if (maximumFuelCapacity < ActualFuel)
                                {
                                    ActualFuel = maximumFuelCapacity;
                                }                                
                            }
                        }
                        if(ea != null)
                        {
                            // This flag decides whether GetAlt2RouteDepartureAirport starts the
                            // ALT2 route at ALT1.
                            UseNONJARCalculation = ea.UseNJARCalculation;

                            EAircraftETOPSCertification etopsCertification = null;
                            EAircraftAdequateCertification adequateCertification = null;

                            // Use last approved ETOPS certification (= highes ETOPS time) by default
                            etopsCertification = ea.AircraftCertifications.OfType<EAircraftETOPSCertification>().LastOrDefault();
                            if (etopsCertification != null)
                            {
                                ETOPSFlightTime = etopsCertification.EmergencyFlightTime.AsTimeSpan();
                                ETOPSFlightDistance = etopsCertification.EmergencyFlightDistance;
                            }

                            // Use first adequate certification by default
                            adequateCertification = ea.AircraftCertifications.OfType<EAircraftAdequateCertification>().FirstOrDefault();
                            if (adequateCertification != null)
                            {
                                AdequateFlightDistance = adequateCertification.EmergencyFlightDistance;
                                AdequateFlightTime = adequateCertification.EmergencyFlightTime.AsTimeSpan();
                            }

                        }

                    }
                }
                
                // Flight rules are recomputed from the values set above before the transaction is
                // committed.
                this.UpdateFlightRules();
                autoTransaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Both flags are set from the user's configuration in initialiseToDefaultValues.
        /// </summary>
        public bool UseEuroAsDefaultCurrency { get; set; }
        public bool UseEasaFuelScheme { get; set; }

        #endregion
    }
}
