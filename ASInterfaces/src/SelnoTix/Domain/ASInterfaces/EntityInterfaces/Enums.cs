/*
 * Defines enumerations for flight-planning entities. Members without explicit values are numbered
 * from zero in declaration order, so reordering or inserting members changes the stored and cast
 * numbers. Several of these enums give one value more than one name.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{

    /// <summary>
    /// Its only member, Done, is 0, so an unset CalculationState field already reads as Done.
    /// </summary>
    public enum CalculationState
    {
        Done
    }

    /// <summary>The AC6 flag: forward (Y) or not; manual and automatic name the same two values.</summary>
    public enum CargoStrategyType
    {
        Forward,
        Backward,
        /// <summary>
        /// Enum.ToString returns only one of the names for a shared value, so compare values rather
        /// than strings; for example, MANUAL and Forward are both 0.
        /// </summary>
        MANUAL = Forward,
        AUTOMATIC = Backward
    }

    public enum CargoType
    {
        General
    }

    public enum CruisingLevelUnit
    {
        A,
        F,
        M,
        S,
        V
    }

    public enum CruisingSpeedUnit
    {
        K,
        M,
        N
    }

    /// <summary>
    /// The default value, 0, is AlreadyQuickFiledDataHasOccuredSource, not NotSpecified (which is
    /// 10), so an uninitialised field does not read as unspecified.
    /// </summary>
    public enum EFlightLevelSource
    {
        AlreadyQuickFiledDataHasOccuredSource,
        AutoFlUpgrade,
        BestFlightRoute,
        FlightLevelFiled,
        FlightLevelSelectedByRoute,
        FlightLevelSelectedByUser,
        FlightLevelUsedByCalc,
        FromFile,
        Generated,
        ManualFlightLevelChangeHasOccuredSource,
        NotSpecified,
        OptimalWithCheckedRouteRestrictions,
        RouteSource,
        ScheduledFlightsAuto,
        System,
        UserOverrideOnFailedChecks
    }

    /// <summary>
    /// Numbering starts at 1, so default(ELoadTypes), which is 0, matches no name. Payload and
    /// PAYLOAD are both 2, and ZFM, ZeroFuelMass and ZeroFuelWeight are all 3.
    /// </summary>
    public enum ELoadTypes
    {
        Cargo = 1,
        PAYLOAD = 2,
        Payload = 2,
        ZFM = 3,
        ZeroFuelMass = 3,
        ZeroFuelWeight = 3
    }

    /// <summary>
    /// It has no members, so its usual value is 0, the default.
    /// </summary>
    public enum FlightStage
    {

    }

    /// <summary>
    /// Values are explicit and not in declaration order. MinFuel is 0 and therefore the default,
    /// and 6 has no name, so casting 6 yields an unnamed value.
    /// </summary>
    public enum FuelLoadPolicyType
    {
        Combination = 5,
        Computed = 3,
        Manual = 2,
        ManuallySpecifiedPolicy = 8,
        MaxFuel = 7,
        MinFuel = 0,
        MinISA = 1,
        MinRequired = 9,
        MinWithoutNextLeg = 4,
        NextLeg = 10,
        NotDefined = 11,
        Value = 12
    }

    /// <summary>
    /// None is 15 and Unkown is 20, while the default value, 0, is AIRMAR.
    /// </summary>
    public enum NavPointSource
    {
        AIRMAR,
        ATS,
        Atc,
        COORDINATE,
        Conversion,
        Cpdlc,
        Cruise,
        Elevation,
        GRID,
        HEADER,
        MyConnectedRawRoute,
        MyNavPointRoute,
        MyPlanedWaypoints,
        MyRawRoute,
        Name,
        None,
        Sid,
        Star,
        UPPER,
        UPRNAV,
        Unkown,
        User
    }

    /// <summary>
    /// The default value, 0, is Aerodrome, and Unknown is 9.
    /// </summary>
    public enum NavPointType
    {
        Aerodrome,
        Airport,
        Airway,
        Custom,
        FIR,
        NAVAID,
        NDB,
        Named,
        Navpoint,
        Unknown,
        VHF,
        VHFNavaid,
        Waypoint
    }

    /// <summary>
    /// There is no Flags attribute, so each value names one capability and a set of capabilities
    /// needs a collection rather than a bitwise OR.
    /// </summary>
    public enum PBNCapabilitiesEnum
    {
        RNAV10,
        RNAV1All,
        RNAV1DMEDME,
        RNAV1DMEDMEIRU,
        RNAV1GNSS,
        RNAV2All,
        RNAV2DMEDME,
        RNAV2DMEDMEIRU,
        RNAV2GNSS,
        RNAV5All,
        RNAV5DME,
        RNAV5GNSS,
        RNAV5INSOrIRS,
        RNAV5LoranC,
        RNAV5VORDME,
        RNP1All,
        RNP1DME,
        RNP1DMEIRU,
        RNP1GNSS,
        RNP4,
        RNPARApproachWithRF,
        RNPARApproachWithoutRF,
        RNPApproach,
        RNPApproachBAROVNAV
    }

    /// <summary>Three strategies; the ordered/automatic/random names stand for forward/backward/sorted.</summary>
    public enum PaxLoadStrategyType
    {
        FORWARD,
        BACKWARD,
        SORTED,
        ORDERED = FORWARD,
        AUTOMATIC = BACKWARD,
        RANDOM = SORTED
    }

    public enum PaxTypes
    {
        Adult,
        Child,
        CommercialNoPax,
        Female,
        FemaleAdult,
        Infant,
        Male,
        MaleAdult,
        PaxType1,
        PaxType2,
        PaxType3
    }

    public enum ProcedureSourceType
    {
        CompanyMissedApproach,
        None,
        Preferred,
        Unknown,
        User
    }

    public enum RadioAndNavEquipmentEnum
    {
        ADF,
        DME,
        GBASLandingSystem,
        GNSS,
        HFRTF,
        ILS,
        INS,
        LORAN,
        LPV,
        MLS,
        MNPS,
        None,
        Other,
        PBN,
        RVSM,
        StandardEquipment,
        TACAN,
        UHF,
        VHF,
        VHF833Spacing,
        VOR
    }

    public enum ResolvedRouteConnectionType
    {
        Airway,
        DCT
    }

    /// <summary>
    /// Values are powers of two, so they combine: Custom | Fastrouting is 5. None is 0, so
    /// HasFlag(RouteTypeFlags.None) is true for every value.
    /// </summary>
    [System.Flags]
    public enum RouteTypeFlags
    {
        None = 0,
        Custom = 1,
        Default = 2,
        Fastrouting = 4
    }

    /// <summary>
    /// TakeoffAndLanding is its own value, 2. A bitwise Landing | Takeoff gives 1, which is
    /// Takeoff, so the combined case must be chosen explicitly.
    /// </summary>
    public enum RunwayAnalysisFlightPhase
    {
        Landing,
        Takeoff,
        TakeoffAndLanding
    }

    public enum RunwayAnalysisReportType
    {
        FirstEnRouteAlternateASR,
        LandingASR,
        SecondEnRouteAlternateASR,
        TakeoffASR,
        TakeoffAlternateASR
    }

    /// <summary>
    /// The letters are numbered alphabetically, from G as 0 to X as 4, unlike
    /// IEATCTypeOfFlightEnum, where S is 0 and G is 2. Convert between the two by name, not by
    /// casting.
    /// </summary>
    public enum TypeOfFlight
    {
        G,
        M,
        N,
        S,
        X
    }

    public enum TypeOfRouteUploadSettings
    {
        AllRouteAllowUpload
    }

    public enum TypeOfUploadFilterSettings
    {
        NoManualUpload,
        OnlyAutoUpload
    }

    public enum TypeOfUseRouteFromSettings
    {
        NoDynamicOnlyFiled
    }

    public enum UpdateJobStatusType
    {
        CompleteRecalculationJob,
        FailRecalculationJob
    }

    public enum VHFNavaidType
    {
        DME,
        None,
        TACAN,
        VOR,
        VORDME
    }

    public enum WakeTurbulenceCategory
    {
        H,
        L,
        M
    }
}

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// Phases are declared in flight order, from Takeoff as 0 to Landing as 8, so numeric
    /// comparison follows that sequence.
    /// </summary>
    public enum FlightPhaseCode
    {
        Takeoff,
        ClimbOut,
        Climb,
        InitialCruise,
        Cruise,
        LongRangeCruise,
        Descent,
        Approach,
        Landing
    }
}
