/*
 * Holds one flight's planning data as plain public members: identifiers, airports, times, fuel,
 * mass, crew, routes and procedures, plus many option flags. Nearly all values are stored as text
 * and are not parsed or checked here; string fields start empty or null, and flags start false.
 * Callers fill the scalar members directly, and build the collections by calling the Add methods
 * once per delimited input line. Each Add method creates its collection on first use and appends
 * one parsed entry, so entries keep the order of the calls. MagicStringWithTime then joins a few
 * of the stored values into a dash-separated key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// A mutable container with no constructor logic; every member is public, so any caller can
    /// read or overwrite any value at any time, including setting initialized lists back to null.
    /// </summary>
    public class FLTFile
    {
        public bool IsReclearenceFlight = false;
        /// <summary>
        /// Procedure kind for the alternate departure legs; DEPTYPEALT1, DEPTYPEALT2 and
        /// DEPTYPERCFDest2Alt default to SID.
        /// </summary>
        public enum DepType
        {
            SID,
            MAP
        }

        /// <summary>
        /// String fields from here on start as empty strings, so a value that was never set reads
        /// as "" rather than null.
        /// </summary>
        public string Gufi = "";
        public string FLTVersion = "";
        public string Ident = "";
        public string CommercialFlightNumber = "";
        public string ATCId = "";
        public string ADEP = "";
        public string DEST = "";
        public string ADEPDaylightSavingInSec = "";
        public string DESTDaylightSavingInSec = "";
        public string ALT1DaylightSavingInSec = "";
        public string ALT2DaylightSavingInSec = "";
        public string ADEPTimeZoneOffsetInSec = "";
        public string DESTTimeZoneOffsetInSec = "";
        public string ALT1TimeZoneOffsetInSec = "";
        public string ALT2TimeZoneOffsetInSec = "";
        public string AircraftId = "";
        public string AircraftConfiguration = "";
        public string ApplicationVersion = "";
        public string STD = "";
        public string ScheduledTimeOfArrival = "";
        public string DOF = "";
        public string RIFDP = "";
        public string ATCRoute = "";
        public string ALT1 = "";
        public string ALT2 = "";
        /// <summary>
        /// Declared as IEnumerable but filled by AddETOPSAirport, which casts it back to
        /// List&lt;PPSFLTAirport&gt;; if a caller assigns some other IEnumerable here, a later Add
        /// call throws InvalidCastException.
        /// </summary>
        public IEnumerable<PPSFLTAirport> ExOPSAirportList;
        /// <summary>
        /// Filled by AddETOPSCircle with the same List cast, so it must hold a
        /// List&lt;PPSFLTETOPSCircle&gt; if it is assigned directly.
        /// </summary>
        public IEnumerable<PPSFLTETOPSCircle> ETOPSCirclesList;
        /// <summary>
        /// Filled by AddStandardAlternateAirport, which needs this to be null or a
        /// List&lt;PPSFLTAirport&gt;.
        /// </summary>
        public IEnumerable<PPSFLTAirport> StandardAlternateAirportList;
        /// <summary>
        /// Filled by AddStandardAlternateATCRoute, which needs this to be null or a
        /// List&lt;PPSFLTATCRoute&gt;.
        /// </summary>
        public IEnumerable<PPSFLTATCRoute> StandardAlternateATCRouteList;
        public string TotalPAX = "";
        public string TotalPAXWeight = "";
        public string TotalLuggage = "";
        /// <summary>
        /// The only unit field with a non-empty default, so luggage reads as "POUND" until another
        /// unit is assigned.
        /// </summary>
        public string TotalLuggageUnit = "POUND";
        public string Captain = "";
        public string CoPilot = "";
        public string CabinAttendant1 = "";
        public string CabinAttendant2 = "";
        public string CabinAttendant3 = "";
        public string CabinAttendant4 = "";
        public string CabinAttendant5 = "";
        public string AdditionalCrewMember1 = "";
        public string AdditionalCrewMember2 = "";
        public string Disp = "";
        public string NumberOfMales = "";
        public string NumberOfFemales = "";
        public string NumberOfChildren = "";
        public string NumberOfInfants = "";
        public string AutoManual = "";
        public string UniqueId = "";
        public string FL = "";
        public string FLA1 = "";
        public string FLA2 = "";
        public string FLDALT = "";
        public string Status = "";
        public string ATC = "";
        public string ATCA1 = "";
        public string ATCA2 = "";
        public string ATCDALT = "";
        public string RouteSource = "";
        public string RouteId = "";
        public string RouteName = "";
        public string RouteRemark = "";
        public string Alt1RouteSource = "";
        public string Alt1RouteId = "";
        public string Alt1RouteName = "";
        public string Alt1RouteRemark = "";
        public string Alt2RouteSource = "";
        public string Alt2RouteId = "";
        public string Alt2RouteName = "";
        public string Alt2RouteRemark = "";
        public string LastOptimizedRouteTime = "";
        public string ActualFuel = "";
        public string FMS = "";
        public string NextLegFuelPolicy = "";
        public string CompanyFuel = "";
        public string FuelPolicyCode = "";
        public string FuelPolicyValue = "";
        public string FuelPolicyValueTime = "";
        /// <summary>
        /// Held as text; nothing in this class converts it to a bool, so callers must agree on the
        /// string values they use.
        /// </summary>
        public string IsRCFFlight = "";
        public string RCFAirport = "";
        public string RCFWaypoint = "";
        public string RCFRoute = "";
        public string RCFALT = "";
        public string RCFALTRoute = "";
        /// <summary>
        /// These route lists start empty, not null, so callers can add points without a null check.
        /// </summary>
        public List<FLTRoutePoint> ATCWaypointListRCFDest2 = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> CompleteRoutePathRCFDest2 = new List<FLTRoutePoint>();
        public string DistRCFDest2 = "";
        public List<FLTRoutePoint> ATCWaypointListRCFDest2Alt = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> CompleteRoutePathRCFDest2Alt = new List<FLTRoutePoint>();
        public string DistRCFDest2Alt = "";
        /// <summary>
        /// A text flag like IsRCFFlight; the bool IsRCFERAFlight further down is a separate member
        /// and is not kept in step with this one.
        /// </summary>
        public string IsERAFlight = "";
        public string ERAAirport = "";
        public string IsEropsEtops = "";
        public string EtopsAlternates = "";
        public string EtopsMinutes = "";
        public string EtopsMiles = "";
        public string WindType = "";
        public string WindTypeValue = "";
        public string WindMonth = "";
        public string WindProb = "";
        public string TaxiDeviation = "";
        public string CargoMassDistr = "";
        public string FuelMassDistr = "";
        public string CrewMassDistr = "";
        public string PaxMassDistr = "";
        public string PaxDistr = "";
        public string PaxTypeString = "";
        public string ClimbProfile = "";
        public string CruiseProfileType = "";
        public string CruiseProfile = "";
        public string CruiseProfileStarTxtCruise = "";
        public string AlternateCruiseProfile = "";
        public string TakeOffAlternate = "";
        public string DescendProfile = "";
        public string InterpolatedCruiseProfileMachIndex = "";
        public string SIDId = "";
        public string STARId = "";
        public string ApproachId = "";
        public string SchGuid = "";
        public string MinContigencyFuel = "";
        public string ContingencyPercentage = "";
        public string ContingencyCustomPercentage = "";
        public string ContigencyMinutes = "";
        public string ContingencyPercentageToDPPAlternate = "";
        public string DefaultSIDDistance = "";
        public string DefaultSTARDistance = "";
        public string AlternativeCruiseProfileId = "";
        public string SecondAlternativeCruiseProfileId = "";
        public string FLOMLoweredWeight = "";
        public string TaxiOutFuel = "";
        public string TaxiInFuel = "";
        public string TaxiOutTime = "";
        public string TaxiInTime = "";
        public string DestApproachFuel = "";
        public string AltApproachFuel = "";
        public string MinAltFuel = "";
        public string BallastFuel = "";
        public string ATCOtherInfo = "";
        public string Item18Data = "";
        public string CalculatedFuel = "";
        public string FBOTypeOfAircraft = "";
        public string FBOAircraftTailnumber = "";
        public string FBOTrueAirSpeed = "";
        public string ATCEquipment = "";
        public string ATCSSR = "";
        public string ATCTypeOfFlight = "";
        public string MinimumGainLoss = "";
        public string ExtraFuelUpperBound = "";
        public string STAYTime = "";
        public string STAYFuel = "";
        public string STAYInfo = "";
        public string FuelCheckAtLeastEvery = "";
        public string AircraftSource = "";
        public string AircraftData = "";
        public string NextLegMinReqFuel = "";
        public string NextLegActFuel = "";
        public string NextLegFuel = "";
        public string HoldingFuelCruiseProfileType = "";
        public string HoldingFuelCruiseProfile = "";
        public string HoldingFuelCruiseProfileStarTxtCruise = "";
        public string InterpolatedHoldingFuelCruiseProfileMachIndex = "";
        public string DepFuelPrice = "";
        public string DestFuelPrice = "";
        public string LoadType = "";
        public string DryOperatingMassArm = "";
        public string DryOperatingIndexWithTwoDecimals = "";
        public string DryOperatingIndexWithOneDecimal = "";
        public string CalculationType = "";
        public string FooterTextPart = "";
        /// <summary>
        /// These text blocks stay null until assigned; there is no Add method for them.
        /// </summary>
        public IEnumerable<string> TopText;
        public IEnumerable<string> NavText;
        public IEnumerable<string> EndText;
        /// <summary>
        /// Distances, points and procedure details from here start as null, not "", so callers
        /// testing for absence must handle both.
        /// </summary>
        public string SIDDistance;
        public string AdditionalSIDDistance;
        public string STARDistance;
        public string AdditionalSTARDistance;
        public string ApproachDistance;
        public string ArrivalPoint;
        public string DeparturePoint;
        public string ArrivalPointALT1;
        public string ArrivalPointALT2;
        public string ArrivalPointTOALT;
        public string ArrivalPointRCFDest2;
        public string ArrivalPointRCFDest2Alt;
        public string DepartureInfo;
        public string DepartureProcedureType;
        public string DepartureALT1Info;
        public string DepartureALT2Info;
        public string DepartureTOALTInfo;
        public string DepartureRCFDest2AltInfo;
        public string ArrivalInfo;
        public string ArrivalALT1Info;
        public string ArrivalALT2Info;
        public string ArrivalTOALTInfo;
        public string ArrivalRCFDest2Info;
        public string ArrivalRCFDest2AltInfo;
        public string ApproachPathIdentifier;
        public string ApproachALT1PathIdentifier;
        public string ApproachALT2PathIdentifier;
        public string ApproachTOALTPathIdentifier;
        public string ApproachRCFDest2PathIdentifier;
        public string ApproachRCFDest2AltPathIdentifier;
        /// <summary>
        /// Main-route waypoint and full-path lists, followed by pairs for the first and second
        /// alternate, the DAlt leg and the PDP leg; all start empty.
        /// </summary>
        public List<FLTRoutePoint> ATCWaypointList = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> CompleteRoutePath = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> ATCWaypointListAlt1 = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> CompleteRoutePathAlt1 = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> ATCWaypointListAlt2 = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> CompleteRoutePathAlt2 = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> ATCWaypointListDAlt = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> CompleteRoutePathDAlt = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> ATCWaypointListPDP = new List<FLTRoutePoint>();
        public List<FLTRoutePoint> CompleteRoutePathPDP = new List<FLTRoutePoint>();        
        /// <summary>
        /// Procedure point lists for SID, STAR and approach on each leg; all start empty, so an
        /// empty list means no points were loaded.
        /// </summary>
        public List<FLTPoint> STARPoints = new List<FLTPoint>();
        public List<FLTPoint> SIDPoints = new List<FLTPoint>();
        public List<FLTPoint> ApproachPoints = new List<FLTPoint>();
        public List<FLTPoint> STARALT1Points = new List<FLTPoint>();
        public List<FLTPoint> ApproachALT1Points = new List<FLTPoint>();
        public List<FLTPoint> STARALT2Points = new List<FLTPoint>();
        public List<FLTPoint> ApproachALT2Points = new List<FLTPoint>();
        public List<FLTPoint> STARTTOPoints = new List<FLTPoint>();
        public List<FLTPoint> ApproachTOALTPoints = new List<FLTPoint>();
        public List<FLTPoint> STARRCFDest2Points = new List<FLTPoint>();
        public List<FLTPoint> ApproachRCFDest2Points = new List<FLTPoint>();
        public List<FLTPoint> STARRCFDest2AltPoints = new List<FLTPoint>();
        public List<FLTPoint> ApproachRCFDest2AltPoints = new List<FLTPoint>();
        public List<FLTPoint> DEPALT1Points = new List<FLTPoint>();
        public List<FLTPoint> DEPALT2Points = new List<FLTPoint>();
        public List<FLTPoint> DEPTOALTPoints = new List<FLTPoint>();
        public List<FLTPoint> DEPRCFDest2AltPoints = new List<FLTPoint>();
        /// <summary>
        /// Alternate departure distances are text and null until set.
        /// </summary>
        public string DEPALT1Distance;
        public string AdditionalDEPALT1Distance;
        public string DEPALT2Distance;
        public string AdditionalDEPALT2Distance;
        public string DEPTODistance;
        public string AdditionalDEPTODistance;
        public string DEPRCFDest2AltDistance;
        public string AdditionalDEPRCFDest2AltDistance;
        public string STARALT1Distance;
        public string AdditionalSTARALT1Distance;
        public string ApproachALT1Distance;
        public string STARALT2Distance;
        public string AdditionalSTARALT2Distance;
        public string ApproachALT2Distance;
        public string STARTODistance;
        public string AdditionalSTARTODistance;
        public string ApproachTOALTDistance;
        public string STARRCFDest2Distance;
        public string AdditionalSTARRCFDest2Distance;
        public string ApproachRCFDest2Distance;
        public string STARRCFDest2AltDistance;
        public string AdditionalSTARRCFDest2AltDistance;
        public string ApproachRCFDest2AltDistance;
        /// <summary>
        /// STAR and approach ids and sources for the alternate legs start as null, unlike the
        /// DEP*Id fields below, which start as "".
        /// </summary>
        public string STARALT1Id;
        public string STARALT1Source;
        public string ApproachALT1Id;
        public string STARALT2Id;
        public string STARALT2Source;
        public string ApproachALT2Id;
        public string STARTOALTId;
        public string STARTOALTSource;
        public string ApproachTOALTId;
        public string STARRCFDest2Id;
        public string STARRCFDest2Source;
        public string ApproachRCFDest2Id;
        public string STARRCFDest2AltId;
        public string STARRCFDest2AltSource;
        public string ApproachRCFDest2AltId;
        public string DEPALT1Id = "";
        public string DEPALT2Id = "";
        public string DEPTOALTId = "";
        public string DEPRCFDest2AltId = "";
        /// <summary>
        /// Each alternate departure leg defaults to a SID procedure until set to MAP.
        /// </summary>
        public DepType DEPTYPEALT1 = DepType.SID;
        public string DEPALT1Source;
        public DepType DEPTYPEALT2 = DepType.SID;
        public string DEPALT2Source;
        public string DEPTOALTSource;
        public DepType DEPTYPERCFDest2Alt = DepType.SID;
        public string DEPRCFDest2AltSource;
        public string DepartureRunway;
        public string DestinationRunway;
        public string ALT1Runway;
        public string ALT2Runway;
        public string TOALTRunway;
        public string RCFDest2Runway;
        public string RCFDest2AltRunway;
        public string ORIG;
        public string CodePrfx;
        /// <summary>
        /// Starts empty; no method here adds to it, so callers append directly.
        /// </summary>
        public List<string> AptDataList = new List<string>();
        public bool AllowFilterAdequateAirports = false;
        public string AirportCategory = "";
        public string MELATCEquip = "";
        public string MELEtopsMinDecrease = "";
        public string MELFuelDevPct = "";
        public string MELSpeedDevPct = "";
        /// <summary>
        /// MEL remarks and item numbers live in two separate lists; nothing here keeps their
        /// lengths or order in step.
        /// </summary>
        public List<string> MELRemarkList = new List<string>();
        public List<string> MELItemNumberList = new List<string>();
        public string FuelStatNoOfFlights = "";
        public string FuelStat95Pct = "";
        public string FuelStat99Pct = "";
        public string FuelStatNotes = "";
        /// <summary>
        /// Nullable flags: null is a third state distinct from true and false, and they stay null
        /// until assigned.
        /// </summary>
        public bool? CollapseMainRouteSID;
        public bool? CollapseMainRouteSTAR;
        public bool? CollapseAlternateRouteSID;
        public bool? CollapseAlternateRouteSTAR;
        public bool ClimbDescendSpeedsHide = false;
        // General
        public string SIDSource;
        public string STARSource;
        /// <summary>
        /// Filled by AddAdequateAirport, which needs this to be null or a
        /// List&lt;PPSFLTAirport&gt;.
        /// </summary>
        public IEnumerable<PPSFLTAirport> AvailableAdequateAirportList;
        public bool UseStandardLuggage = false;
        public bool ForceTOCTOD = false;
        public bool CalculateContigencyToAlternates = false;
        public bool IncludeContigencyTimeInEndurance = false;
        public bool ContingencyFuelIsFixed = false;
        public bool ContingencyMinutesIsLesser = false;
        public bool AllowCargoOffLoad = false;
        public string LastCargoValue;
        public bool ZZZZAsDep = false;
        public bool ZZZZAsDest = false;
        // Crew
        public string CrewNames;
        public string CrewWeights;
        public string CrewArms;
        public string CrewGSMNumbers;
        public string CrewIdNumbers;
        public string CrewRoles;
        // Catering
        public string CateringWeight;
        public string CateringArm;
        // ATC
        public bool IncludeSIDSTARInATCRoute = false;
        public bool IncludeSIDInATCRoute = false;
        public bool IncludeSTARInATCRoute = false;
        public string ATCFlightRules;
        public bool UseSpecifiedATCRoutingForFiling = false;
        /// <summary>
        /// Filled by AddDriftdownAirport, which needs this to be null or a
        /// List&lt;PPSFLTAirport&gt;.
        /// </summary>
        public IEnumerable<PPSFLTAirport> DriftdownAirportList;
        // D10/D13 Settings
        public bool DisableFuelChecks = false;
        public bool NONJAR = false;
        public string PPSCalculationMode;
        /// <summary>
        /// Null until the first AddFLTNextLeg call creates it.
        /// </summary>
        public List<PPSFLTNextLeg> FLTNextLegList;
        public bool DisableAutomaticETOPSAddFuel = false;
        public bool DisableETOPS_E_ENT_E_EXT = false;
        public bool DisableETPPoints = false;
        public bool UseALT2AsInfoOnly = false;
        public bool UseIsolatedAerodromeProcedure = false;
        public bool DisableOverflightCostCalculation = false;
        public bool DisableFLOMTable = false;
        public bool DisableAdequateAirportSearch = false;
        public string FinalFuelInLbs;
        public string AdditionalFuelInLbs;
        public string HoldingType;
        public string HoldingFuelManuel;
        public string HoldingSpecification;
        public string FinalFuelInMin;
        public string AdditionalFuelInMin;
        public string FuelPolicyComment;
        public string Driftdown;

        public string AircraftPrice { get; set; }
        public string FuelCostPerLiter { get; set; }
        public string FuelCostPerLbs { get; set; }
        public string DepFuelPriceCurrency;
        public string DestFuelPriceCurrency;
        public string FuelPriceCurrency { get; set; }
        public string AvoidFIR { get; set; }
        public bool ShowMassBalanceWarnings = false;
        public bool UseEuroAsDefaultCurrency = false;
        public bool AllowUnderFuel { get; set; }
        public string AccountName { get; set; }
        public string Freetext1 { get; set; }
        public string Freetext2 { get; set; }
        public string Freetext3 { get; set; }
        public string OptimumFlightLevelMinimumFlightLevel { get; set; }
        public string OptimumFlightLevelMaximumFlightLevel { get; set; }
        /// <summary>
        /// Null until the first AddPassThroughData call; a flight with no pass-through lines keeps
        /// it null.
        /// </summary>
        public List<string> PassThroughDataList;
        //AFTN
        public string AFTNAddresses;
        public string DeselectedAFTNAddresses;
        // AD
        public string ADAddresses;
        // MF
        public bool ShouldCarryMaxLoad;
        // ALTFB
        public string AircraftSpeedDeviation;
        public string FuelBurnDeviation;
        public string AircraftFuelDevPct;
        // Acft Data
        public string AircraftDryEmptyMass;
        public string AircraftDryEmptyArm;
        public string DryOperatingMass;
        public string DryOperatingMassUserSpecified;
        public string TakeOffMassLimit;
        public string TakeOffMassLimitStructural;
        public string TakeOffMassLimitUserSpecified;
        public string TakeOffMassLimitRunwayAnalysis;
        public string TakeOffMassLimitDriftdownAnalysis;
        public string LandingMassLimit;
        public string LandingMassLimitUserSpecified;
        public string LandingMassLimitRunwayAnalysis;
        public string ZeroFuelMass;
        public string RWATLR;
        // Data Sheet
        public string NextLegsFormat = "";
        //PDP Leg
        public bool IsPDPFlight;
        public string PDPAlternate;
        public string PDPPoint;
        public string PDPPointLat;
        public string PDPPointLon;
        public string PDPRoutePointIndex;
        public string PDPATCRoute;
        public string PDPTripFuel;
        public string PDPTripTime;

        // Fuel Rule
        public string FuelRuleName;
        public string FuelRuleRemark;
        public string FuelRuleFinalReserveAltitude;
        public string FuelRuleFuelFlowType;
        public string FuelRuleContigencyFuelPercentage;
        public string TypeOfOperation;

        // RCF
        public bool IncludeContingencyFuelInRcfHeader = false;
        public bool IncludeTimeForContingencyFuel = false;
        public string CustomTypeOfFlight;
        public string ScheduleFlightId = "";
        public string ExternalFlightId = "";
        public string URFMilitaryId = "";
        public string URFId = "";

        public string EROPS = "";
        public bool DrawSingleEngineOpsAirports = false;
        /// <summary>
        /// Null until assigned; nothing here creates it.
        /// </summary>
        public PPSFLTSettings PPSSettings;
        /// <summary>
        /// Starts as an empty list, but the Add methods still check for null because a caller may
        /// set these public fields to null.
        /// </summary>
        public List<PPSFLTSEOpsAirport> SingleEngineOpsAirports = new List<PPSFLTSEOpsAirport>();
        public List<PPSFLTSEOpsSequence> SingleEngineOpsSequences = new List<PPSFLTSEOpsSequence>();

        public bool EnableFlightlevelOptimization { get; set; }

        /// <summary>
        /// Starts empty and is filled by AddStay, one entry per parsed line.
        /// </summary>
        public List<FLTStayInfo> Stay = new List<FLTStayInfo>();

        /// <summary>
        /// Creates the list on first use, then appends the line unchanged; duplicates and empty
        /// strings are kept in call order.
        /// </summary>
        public void AddPassThroughData(string Line)
        {
            if (PassThroughDataList == null)
            {
                PassThroughDataList = new List<String>();
            }
            PassThroughDataList.Add(Line);
        }

        /// <summary>
        /// Tolerance kept as text and null until set; this class never parses it.
        /// </summary>
        public string DistCompareToleranceInNM;

        /// <summary>
        /// Parsing of the line is left to the PPSFLTAirport constructor, and any exception it
        /// throws passes to the caller with nothing added.
        /// </summary>
        public void AddETOPSAirport(string AirportLine)
        {
            if (ExOPSAirportList == null)
                ExOPSAirportList = new List<PPSFLTAirport>();

            PPSFLTAirport Apt = new PPSFLTAirport(AirportLine);
            ((List<PPSFLTAirport>)ExOPSAirportList).Add(Apt);
        }

        /// <summary>
        /// The list is created before the header test, so a call with only the header line leaves
        /// an empty list rather than null.
        /// </summary>
        public void AddETOPSCircle(string CircleLine)
        {            
            if (ETOPSCirclesList == null)
                ETOPSCirclesList = new List<PPSFLTETOPSCircle>();

            // Skips the column header line, which starts with "APT;TYPE;DIST;TIME", so it never
            // becomes a circle entry; every other line, empty ones included, goes to the
            // PPSFLTETOPSCircle constructor.
            if (!CircleLine.StartsWith("APT;TYPE;DIST;TIME"))
            {
                PPSFLTETOPSCircle Circle = new PPSFLTETOPSCircle(CircleLine);
                ((List<PPSFLTETOPSCircle>)ETOPSCirclesList).Add(Circle);
            }
        }

        /// <summary>
        /// Same lazy create-then-append pattern as AddETOPSAirport, with the line parsed by
        /// PPSFLTAirport.
        /// </summary>
        public void AddStandardAlternateAirport(string AirportLine)
        {
            if (StandardAlternateAirportList == null)
                StandardAlternateAirportList = new List<PPSFLTAirport>();

            PPSFLTAirport Apt = new PPSFLTAirport(AirportLine);
            ((List<PPSFLTAirport>)StandardAlternateAirportList).Add(Apt);
        }

        /// <summary>
        /// Creates the route list on first use and appends one PPSFLTATCRoute built from the line.
        /// </summary>
        public void AddStandardAlternateATCRoute(string ATCRouteLine)
        {
            if (StandardAlternateATCRouteList == null)
                StandardAlternateATCRouteList = new List<PPSFLTATCRoute>();

            PPSFLTATCRoute ATCRt = new PPSFLTATCRoute(ATCRouteLine);
            ((List<PPSFLTATCRoute>)StandardAlternateATCRouteList).Add(ATCRt);
        }

        /// <summary>
        /// Each line adds one adequate airport; no check is made for repeated airports.
        /// </summary>
        public void AddAdequateAirport(string AirportLine)
        {
            if (AvailableAdequateAirportList == null)
                AvailableAdequateAirportList = new List<PPSFLTAirport>();

            PPSFLTAirport Apt = new PPSFLTAirport(AirportLine);
            ((List<PPSFLTAirport>)AvailableAdequateAirportList).Add(Apt);
        }

        /// <summary>
        /// Each line adds one driftdown airport in call order; parsing is done by PPSFLTAirport.
        /// </summary>
        public void AddDriftdownAirport(string AirportLine)
        {
            if (DriftdownAirportList == null)
                DriftdownAirportList = new List<PPSFLTAirport>();

            PPSFLTAirport Apt = new PPSFLTAirport(AirportLine);
            ((List<PPSFLTAirport>)DriftdownAirportList).Add(Apt);
        }
        /// <summary>
        /// Appends one single-engine airport parsed by PPSFLTSEOpsAirport; these lists are typed as
        /// List, so no cast is needed.
        /// </summary>
        public void AddSingleEngineAirport(string AirportLine)
        {
            if (SingleEngineOpsAirports == null)
                SingleEngineOpsAirports = new List<PPSFLTSEOpsAirport>();

            PPSFLTSEOpsAirport Apt = new PPSFLTSEOpsAirport(AirportLine);
            SingleEngineOpsAirports.Add(Apt);
        }
        /// <summary>
        /// Appends one single-engine sequence parsed by PPSFLTSEOpsSequence, keeping input order.
        /// </summary>
        public void AddSingleEngineSequence(string SequenceLine)
        {
            if (SingleEngineOpsSequences == null)
                SingleEngineOpsSequences = new List<PPSFLTSEOpsSequence>();

            PPSFLTSEOpsSequence Sequence = new PPSFLTSEOpsSequence(SequenceLine);
            SingleEngineOpsSequences.Add(Sequence);
        }
        /// <summary>
        /// Parses the line here instead of in a constructor; it needs at least eight
        /// semicolon-separated fields, in order identifier, duration, fuel, information, from
        /// rules, from, to rules, to, and fields past the eighth are ignored.
        /// </summary>
        public void AddStay(string stayLine)
        {
            if (Stay == null)
                Stay = new List<FLTStayInfo>();
            // Fewer than eight fields makes a later index throw IndexOutOfRangeException before
            // anything is added.
            string[] lineValues = stayLine.Split(';');
            // The duration must be exactly six digits in hhmmss form with hours 0 to 23; for
            // example "013000" gives 1 h 30 min, while "0130" throws FormatException.
            TimeSpan duration = TimeSpan.ParseExact(lineValues[1], "hhmmss", CultureInfo.InvariantCulture);
            // Fuel is parsed with NumberStyles.Any and the invariant culture, so "1250.5" and
            // "1,250.5" both give 1250.5; text that is not a number throws before the entry is
            // built.
            FLTStayInfo stayInfo = new FLTStayInfo { Identifier = lineValues[0], Duration = duration, Fuel = double.Parse(lineValues[2], System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture), Information = lineValues[3], FromIFRVFR = lineValues[4], From = lineValues[5], ToIFRVFR = lineValues[6], To = lineValues[7] };
            // The entry is added only after every field has parsed, so a failing line leaves Stay
            // unchanged.
            Stay.Add(stayInfo);
        }

        /// <summary>
        /// Builds a key from ATCId, DOF, STD, ADEP and DEST joined by dashes; it returns "" when
        /// any of ATCId, ADEP or DEST is null or empty.
        /// </summary>
        public string MagicStringWithTime()
        {
            if ((string.IsNullOrEmpty(ATCId) || string.IsNullOrEmpty(ADEP) || string.IsNullOrEmpty(DEST)))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            // DOF and STD are not checked; with ATCId "X1", ADEP "AAAA", DEST "BBBB" and both of
            // those empty, the result is "X1---AAAA-BBBB".
            sb.Append(ATCId + "-");
            sb.Append(DOF + "-" + STD + "-");
            sb.Append(ADEP + "-");
            sb.Append(DEST);
            return sb.ToString();
        }

        /// <summary>
        /// Properties and fields are mixed in this class; both are plain storage with no logic.
        /// </summary>
        public string IcingPercentage { get; set; }
        public Guid CalculationId { get; set; }
        public string ContingencyFuelDepDest { get; set; }
        public string ContingencyFuelDepDestIfERAEnabled { get; set; }
        public string ContingencyFuelDESTALTN { get; set; }
        public bool IsERAAirportRequired { get; set; }

        /// <summary>
        /// RCF fuel values are text like the other fuel fields and are not checked against each
        /// other here.
        /// </summary>
        public string RCFFuelDPDest { get; set; }
        public string RCFFuelDepRCFDest2 { get; set; }
        public string RCFFuelDepDest2IfERAEnabled { get; set; }
        public string RCFFuelDEST2ALTN { get; set; }
        public bool IsRCFERAAirportRequired { get; set; }
        public bool IsRCFERAFlight { get; set; }

        public bool UseEasaFuelScheme { get; set; }
        public string AvoidCountry { get; set; }

        public string ClimbDataAdjustments { get; set; }

        /// <summary>
        /// Text value kept apart from CalculationType above; this class never compares the two.
        /// </summary>
        public string FlightCalculationType;
        /// <summary>
        /// Appends one next-leg entry parsed by PPSFLTNextLeg, creating FLTNextLegList on first
        /// use; entries keep call order.
        /// </summary>
        public void AddFLTNextLeg(string FLTNextLegLine)
        {
            if (FLTNextLegList == null)
                FLTNextLegList = new List<PPSFLTNextLeg>();

            PPSFLTNextLeg FLTNextLg = new PPSFLTNextLeg(FLTNextLegLine);
            FLTNextLegList.Add(FLTNextLg);
        }
    }    
}
