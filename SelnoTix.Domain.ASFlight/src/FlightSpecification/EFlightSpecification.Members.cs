/*
 * Holds the flight specification's data and tells listeners when it changes. Most properties store
 * into a backing field through SetProperty, which does nothing when the new value equals the old
 * one and otherwise raises PropertyChanged with the property's name. OnPropertyChanged first
 * rebuilds the flight route controllers when that name is listed in s_RouteControllerProperties.
 * Plain auto-properties bypass this path and raise no event, so listeners never see changes to
 * them. ZeroFuelMass and TakeOffMassLimit derive a value from the aircraft state or from several
 * limits when none was set, and identity rests on UniqueId alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Selnotix.Domain.Item18;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASEnrouteTerrainAnalysis;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.FlightFuelRules;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.Entity.GoogleLocalTime;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.Crew;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Currency;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>
    /// The data members of the flight specification. A changed value raises PropertyChanged with
    /// the member's name, so transactions and views follow it.
    /// </summary>
    public partial class EFlightSpecification
    {
        /// <summary>
        /// Raised after a real change through SetProperty, or on every assignment to
        /// ReserveFuelSpecification, with the property's name as the argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns the current delegate, or null when nobody has subscribed. Delegates are
        /// immutable, so a caller holding it sees later subscriptions only by asking again.
        /// </summary>
        public PropertyChangedEventHandler GetPropertyEventHandler() => PropertyChanged;

        /// <summary>
        /// Derived classes can call this to announce a change made without SetProperty.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // The controllers are rebuilt before the event is raised, so handlers already see
            // controllers that match the new value. Names not in the list only raise the event.
            if (Array.IndexOf(s_RouteControllerProperties, propertyName) >= 0)
                CreateFlightRouteControllers();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps the rule that a real change raises exactly one event. Callers pass nameof of the
        /// property, so the event name matches the property listeners bind to.
        /// </summary>
        private void SetProperty<T>(ref T field, T value, string propertyName)
        {
            // Uses the type's default equality, which compares references for a List or
            // Dictionary. Setting the same instance again raises nothing, even after its contents
            // changed, while a new instance with equal contents does raise. An
            // EFlightSpecification compares by UniqueId; value types such as int, bool and
            // DateTime compare by value.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            // The field is written before the event, so handlers reading the property get the new
            // value.
            field = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Plain field access: setting the controller or the user raises no change event.
        /// </summary>
        public ITransactionController TransactionController
        {
            get { return m_subject; }
            set { m_subject = value; }
        }

        public global::ASInterfaces.UserInterfaces.IUser User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        /// <summary>
        /// Null when no aircraft state is set, and AircraftType is in turn null when the aircraft
        /// is.
        /// </summary>
        public IEAircraft Aircraft => m_AircraftState?.Aircraft;

        public IEAircraftType AircraftType => Aircraft?.Type;

        /// <summary>
        /// Changing UniqueId changes both equality and hash code, so a specification held in a hash
        /// set or as a dictionary key must keep it while there. The setter raises no event.
        /// </summary>
        public Guid UniqueId
        {
            get { return m_UniqueId; }
            set { m_UniqueId = value; }
        }

        /// <summary>
        /// Returns UniqueId, the same value that Equals and GetHashCode rest on.
        /// </summary>
        public Guid GetIdentifier() => UniqueId;

        /// <summary>Two specifications are the same flight when their unique ids are.</summary>
        public bool Equals(EFlightSpecification other) => other != null && other.UniqueId == UniqueId;

        /// <summary>
        /// Any object that is not an EFlightSpecification, null included, compares unequal.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as EFlightSpecification);

        /// <summary>
        /// Consistent with Equals: equal ids give equal hashes.
        /// </summary>
        public override int GetHashCode() => UniqueId.GetHashCode();

        /// <summary>A custom contingency percentage is set when it is not the unset value -1.</summary>
        public bool IsCustomContingencyFuelFlight => m_CustomContingencyFuelPercentage >= 0;

        /// <summary>
        /// Reads AdequateFlightDistance, so both always give the same value.
        /// </summary>
        public ASLength AdequateDistance => AdequateFlightDistance;

        /// <summary>A flight back to its own departure airport.</summary>
        public bool IsLocalFlight => DepartureAirport != null && DestinationAirport != null
            && DepartureAirport.Identifier == DestinationAirport.Identifier;

        /// <summary>A local flight can only be planned along a route of its own.</summary>
        public bool IsLocalFlightValid => !IsLocalFlight || FlightRoute != null;

        /// <summary>The error text for a local flight without a route, empty otherwise.</summary>
        public string ValidateLocalFlightMissingRoute()
        {
            // With MagicString "AB123 EKCH-EKCH" and no FlightRoute, the text begins "Local flight
            // AB123 EKCH-EKCH has no route". Non-local flights and local flights with a route give
            // an empty string, never null. In MagicString a null flight number formats as nothing,
            // and a missing airport shows as DEP or DEST.
            return IsLocalFlightValid ? string.Empty
                : string.Format("Local flight {0} has no route: a flight back to its departure airport needs one", MagicString);
        }

        /// <summary>Short text naming the flight in logs and mails: flight number and airport pair.</summary>
        public string MagicString => string.Format("{0} {1}-{2}", FLTNumber,
            DepartureAirport != null ? DepartureAirport.Identifier : "DEP", DestinationAirport != null ? DestinationAirport.Identifier : "DEST");

        /// <summary>
        /// Appends the departure time as twelve digits running from year to minute. The invariant
        /// culture keeps the digits independent of regional settings.
        /// </summary>
        public string MagicStringWithTime => MagicString + " " + DepartureTime.ToString("yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>Where the main route's flight level last came from.</summary>
        public EFlightLevelSource LatestFlightLevelSource { get; private set; }

        /// <summary>
        /// The level is set through the property, so any change event is raised before the source
        /// is recorded. A handler reading LatestFlightLevelSource during that event still sees the
        /// previous source. The source is recorded even when the level was unchanged.
        /// </summary>
        public void SetFlightLevel(int flightLevel, EFlightLevelSource source)
        {
            Flightlevel = flightLevel;
            LatestFlightLevelSource = source;
        }

        /// <summary>
        /// These setters take a source but only set the level, so LatestFlightLevelSource follows
        /// the main route alone.
        /// </summary>
        public void SetFlightLevelAlt1(int flightLevel, EFlightLevelSource source) { FlightlevelAlt1 = flightLevel; }
        public void SetFlightLevelAlt2(int flightLevel, EFlightLevelSource source) { FlightlevelAlt2 = flightLevel; }
        public void SetFlightLevelDAlt(int flightLevel, EFlightLevelSource source) { FlightlevelDAlt = flightLevel; }
        public void SetFlightLevelPDP(int flightLevel, EFlightLevelSource source) { FlightlevelPDP = flightLevel; }

        /// <summary>The flight rules fly the main route's flight level.</summary>
        public void UpdateFlightRules()
        {
            // Copies the current level once; a later change to Flightlevel is not passed on until
            // this runs again. Without flight rules nothing happens.
            if (FlightRules != null)
                FlightRules.Flightlevel = Flightlevel;
        }

        public EAircraftState AircraftState
        {
            get { return m_AircraftState; }
            set
            {
                // SetProperty skips the event when the same state is assigned again. The aircraft
                // defaults below still run on every assignment, so reassigning the same state
                // reapplies them. They run after listeners have been told of the change.
                SetProperty(ref m_AircraftState, value, nameof(AircraftState));
                // A new aircraft brings its defaults: FMS upload, mass limits, deviations, ETOPS.
                initialiseDefaultValuesFromAircraft();
            }
        }

        /// <summary>
        /// Route, alternate and runway setters all go through SetProperty. Assigning one may
        /// therefore also rebuild the route controllers when its name is in
        /// s_RouteControllerProperties.
        /// </summary>
        public EFlightRoute FlightRoute
        {
            get { return m_Route; }
            set { SetProperty(ref m_Route, value, nameof(FlightRoute)); }
        }

        public EFlightRoute ALT1Route
        {
            get { return m_ALT1Route; }
            set { SetProperty(ref m_ALT1Route, value, nameof(ALT1Route)); }
        }

        public EFlightRoute ALT2Route
        {
            get { return m_ALT2Route; }
            set { SetProperty(ref m_ALT2Route, value, nameof(ALT2Route)); }
        }

        public EFlightRoute DALTRoute
        {
            get { return m_DALTRoute; }
            set { SetProperty(ref m_DALTRoute, value, nameof(DALTRoute)); }
        }

        public EPDPRoute PDPRoute
        {
            get { return m_PDPRoute; }
            set { SetProperty(ref m_PDPRoute, value, nameof(PDPRoute)); }
        }

        public ERCFRoute RCFRoute
        {
            get { return m_RCFRoute; }
            set { SetProperty(ref m_RCFRoute, value, nameof(RCFRoute)); }
        }

        public EFlightRoute RCFALTRoute
        {
            get { return m_RCFALTRoute; }
            set { SetProperty(ref m_RCFALTRoute, value, nameof(RCFALTRoute)); }
        }

        public EFuelPolicy FuelPolicy
        {
            get { return m_FuelPolicy; }
            set { SetProperty(ref m_FuelPolicy, value, nameof(FuelPolicy)); }
        }

        public EHoldingFuelSpecification HoldingFuelSpecification
        {
            get { return m_HoldingFuelSpecification; }
            set { SetProperty(ref m_HoldingFuelSpecification, value, nameof(HoldingFuelSpecification)); }
        }

        public IEFlightRules FlightRules
        {
            get { return m_FlightRules; }
            set { SetProperty(ref m_FlightRules, value, nameof(FlightRules)); }
        }

        public Item18Container ATCOtherInfoItem18
        {
            get { return m_ATCOtherInfoItem18; }
            set { SetProperty(ref m_ATCOtherInfoItem18, value, nameof(ATCOtherInfoItem18)); }
        }

        public String ATCDispatcherOtherInfoItem18
        {
            get { return m_ATCDispatcherOtherInfoItem18; }
            set { SetProperty(ref m_ATCDispatcherOtherInfoItem18, value, nameof(ATCDispatcherOtherInfoItem18)); }
        }

        public String ATCItem18AircraftTakeoffMass
        {
            get { return m_ATCItem18AircraftTakeoffMass; }
            set { SetProperty(ref m_ATCItem18AircraftTakeoffMass, value, nameof(ATCItem18AircraftTakeoffMass)); }
        }

        public String AutoManual
        {
            get { return m_AutoManual; }
            set { SetProperty(ref m_AutoManual, value, nameof(AutoManual)); }
        }

        public bool UseNONJARCalculation
        {
            get { return m_UseNONJARCalculation; }
            set { SetProperty(ref m_UseNONJARCalculation, value, nameof(UseNONJARCalculation)); }
        }

        public bool IsReducedContingencyFuel
        {
            get { return m_IsReducedContingencyFuel; }
            set { SetProperty(ref m_IsReducedContingencyFuel, value, nameof(IsReducedContingencyFuel)); }
        }

        public string FLTNumber
        {
            get { return m_FLTNumber; }
            set { SetProperty(ref m_FLTNumber, value, nameof(FLTNumber)); }
        }

        public string CommercialFlightNumber
        {
            get { return m_CommercialFlightNumber; }
            set { SetProperty(ref m_CommercialFlightNumber, value, nameof(CommercialFlightNumber)); }
        }

        public String ATCCallsign
        {
            get { return m_ATCCallsign; }
            set { SetProperty(ref m_ATCCallsign, value, nameof(ATCCallsign)); }
        }

        /// <summary>
        /// Replacing the list notifies listeners; adding or removing airports in the existing list
        /// does not, since equality here is by reference.
        /// </summary>
        public List<IAirport> ExOPSAirportList
        {
            get { return m_ExOPSAirportList; }
            set { SetProperty(ref m_ExOPSAirportList, value, nameof(ExOPSAirportList)); }
        }

        public bool IsExOPSFlight
        {
            get { return m_IsExOPSFlight; }
            set { SetProperty(ref m_IsExOPSFlight, value, nameof(IsExOPSFlight)); }
        }

        public IRunway DepartureRunway
        {
            get { return m_DepartureRunway; }
            // The setter casts to ERunway, so only an ERunway or null can be assigned. Any other
            // IRunway implementation throws InvalidCastException before anything is stored.
            set { SetProperty(ref m_DepartureRunway, (ERunway)value, nameof(DepartureRunway)); }
        }

        public IRunway DestinationRunway
        {
            get { return m_DestinationRunway; }
            set { SetProperty(ref m_DestinationRunway, (ERunway)value, nameof(DestinationRunway)); }
        }

        public IRunway ALT1Runway
        {
            get { return m_ALT1Runway; }
            set { SetProperty(ref m_ALT1Runway, (ERunway)value, nameof(ALT1Runway)); }
        }

        public IRunway ALT2Runway
        {
            get { return m_ALT2Runway; }
            set { SetProperty(ref m_ALT2Runway, (ERunway)value, nameof(ALT2Runway)); }
        }

        public IRunway DALTRunway
        {
            get { return m_DALTRunway; }
            set { SetProperty(ref m_DALTRunway, (ERunway)value, nameof(DALTRunway)); }
        }

        public bool ShouldUploadFMS
        {
            get { return m_ShouldUploadFMS; }
            set { SetProperty(ref m_ShouldUploadFMS, value, nameof(ShouldUploadFMS)); }
        }

        public bool IsUploadFMSEnabled
        {
            get { return m_IsUploadFMSEnabled; }
            set { SetProperty(ref m_IsUploadFMSEnabled, value, nameof(IsUploadFMSEnabled)); }
        }

        public bool ShouldUploadSET
        {
            get { return m_ShouldUploadSET; }
            set { SetProperty(ref m_ShouldUploadSET, value, nameof(ShouldUploadSET)); }
        }

        public ECrewMember Dispatcher
        {
            get { return m_Dispatcher; }
            set { SetProperty(ref m_Dispatcher, value, nameof(Dispatcher)); }
        }

        public IEnumerable<IAirport> AdequateAirportList
        {
            get { return m_AdequateAirportList; }
            set { SetProperty(ref m_AdequateAirportList, value, nameof(AdequateAirportList)); }
        }

        public IEnumerable<IAirport> AvailableAdequateAirportList
        {
            get { return m_AvailableAdequateAirportList; }
            set { SetProperty(ref m_AvailableAdequateAirportList, value, nameof(AvailableAdequateAirportList)); }
        }

        public IEnumerable<IAirport> UserDefinedAdequateAirportList
        {
            get { return m_UserDefinedAdequateAirportList; }
            set { SetProperty(ref m_UserDefinedAdequateAirportList, value, nameof(UserDefinedAdequateAirportList)); }
        }

        public IEnumerable<IAirport> DriftdownAirportList
        {
            get { return m_DriftdownAirportList; }
            set { SetProperty(ref m_DriftdownAirportList, value, nameof(DriftdownAirportList)); }
        }

        public IEnumerable<IEStandardAlternateAirport> StandardAlternateAirportList
        {
            get { return m_StandardAlternateAirportList; }
            set { SetProperty(ref m_StandardAlternateAirportList, value, nameof(StandardAlternateAirportList)); }
        }

        public IEnumerable<IEFlightRoute> StandardAlternateATCRouteList
        {
            get { return m_StandardAlternateATCRouteList; }
            set { SetProperty(ref m_StandardAlternateATCRouteList, value, nameof(StandardAlternateATCRouteList)); }
        }

        public ESIDSTARCalculationSpecification SIDSTARCalculationOptions
        {
            get { return m_SIDSTARCalculationOptions; }
            set { SetProperty(ref m_SIDSTARCalculationOptions, value, nameof(SIDSTARCalculationOptions)); }
        }

        public ESIDSTARCollapseOptions SIDSTARCollapseOptions
        {
            get { return m_SIDSTARCollapseOptions; }
            set { SetProperty(ref m_SIDSTARCollapseOptions, value, nameof(SIDSTARCollapseOptions)); }
        }

        public PDPPoint PDPPoint
        {
            get { return m_PdpPoint; }
            set { SetProperty(ref m_PdpPoint, value, nameof(PDPPoint)); }
        }

        public LocalTime DepartureLocalTime
        {
            get { return m_departureLocalTime; }
            set { SetProperty(ref m_departureLocalTime, value, nameof(DepartureLocalTime)); }
        }

        public LocalTime DestintationLocalTime
        {
            get { return m_destintationLocalTime; }
            set { SetProperty(ref m_destintationLocalTime, value, nameof(DestintationLocalTime)); }
        }

        public LocalTime ALT1LocalTime
        {
            get { return m_alt1LocalTime; }
            set { SetProperty(ref m_alt1LocalTime, value, nameof(ALT1LocalTime)); }
        }

        public LocalTime ALT2LocalTime
        {
            get { return m_alt2LocalTime; }
            set { SetProperty(ref m_alt2LocalTime, value, nameof(ALT2LocalTime)); }
        }

        public IELoadType SelectedLoadType
        {
            get { return m_SelectedLoadType; }
            set { SetProperty(ref m_SelectedLoadType, value, nameof(SelectedLoadType)); }
        }

        public IEWindType SelectedWindType
        {
            get { return m_SelectedWindType; }
            set { SetProperty(ref m_SelectedWindType, value, nameof(SelectedWindType)); }
        }

        /// <summary>
        /// An int compares by value, so setting the same number twice raises at most one event.
        /// </summary>
        public int SelectedWindTypeValue
        {
            get { return m_SelectedWindTypeValue; }
            set { SetProperty(ref m_SelectedWindTypeValue, value, nameof(SelectedWindTypeValue)); }
        }

        public ASMass SelectedZeroFuelMass
        {
            get { return m_SelectedZeroFuelMass; }
            set { SetProperty(ref m_SelectedZeroFuelMass, value, nameof(SelectedZeroFuelMass)); }
        }

        public ASMass PayLoad
        {
            get { return m_Payload; }
            set { SetProperty(ref m_Payload, value, nameof(PayLoad)); }
        }

        public int TotalPax
        {
            get { return m_TotalPax; }
            set { SetProperty(ref m_TotalPax, value, nameof(TotalPax)); }
        }

        public bool IsERAFlight
        {
            get { return m_IsERAFlight; }
            set { SetProperty(ref m_IsERAFlight, value, nameof(IsERAFlight)); }
        }

        public IAirport ERAAirport
        {
            get { return m_ERAAirport; }
            // As with runways, the airport must be an EAirport or null, or the cast throws.
            set { SetProperty(ref m_ERAAirport, (EAirport)value, nameof(ERAAirport)); }
        }

        public DateTime EstimatedArrivalTime
        {
            get { return m_EstimatedArrivalTime; }
            set { SetProperty(ref m_EstimatedArrivalTime, value, nameof(EstimatedArrivalTime)); }
        }

        public DateTime ScheduledTimeOfArrival
        {
            get { return m_ScheduledTimeOfArrival; }
            set { SetProperty(ref m_ScheduledTimeOfArrival, value, nameof(ScheduledTimeOfArrival)); }
        }

        /// <summary>
        /// Editing entries in the dictionary raises no event; only assigning another dictionary
        /// does.
        /// </summary>
        public Dictionary<Int32, IEETOPSCircle> ETOPSCirclesStructual
        {
            get { return m_ETOPSCirclesStructual; }
            set { SetProperty(ref m_ETOPSCirclesStructual, value, nameof(ETOPSCirclesStructual)); }
        }

        public IEETOPSCircle ETOPSCircleCustom
        {
            get { return m_ETOPSCircleCustom; }
            set { SetProperty(ref m_ETOPSCircleCustom, value, nameof(ETOPSCircleCustom)); }
        }

        /// <summary>
        /// -1 marks the value as not set. Any value of 0 or more counts as custom, so 0 percent is
        /// a custom setting, not the absence of one.
        /// </summary>
        public int CustomContingencyFuelPercentage
        {
            get { return m_CustomContingencyFuelPercentage; }
            set { SetProperty(ref m_CustomContingencyFuelPercentage, value, nameof(CustomContingencyFuelPercentage)); }
        }

        public string RCFWaypoint
        {
            get { return m_RCFWaypoint; }
            set { SetProperty(ref m_RCFWaypoint, value, nameof(RCFWaypoint)); }
        }

        public bool IsReclearenceFlight
        {
            get { return m_IsReclearenceFlight; }
            set { SetProperty(ref m_IsReclearenceFlight, value, nameof(IsReclearenceFlight)); }
        }

        public bool AllowCargoOffLoad
        {
            get { return m_AllowCargoOffLoad; }
            set { SetProperty(ref m_AllowCargoOffLoad, value, nameof(AllowCargoOffLoad)); }
        }

        public Boolean AllowPaxOffLoad
        {
            get { return m_AllowPaxOffLoad; }
            set { SetProperty(ref m_AllowPaxOffLoad, value, nameof(AllowPaxOffLoad)); }
        }

        public bool ShouldCarryMaxCargo
        {
            get { return m_ShouldCarryMaxCargo; }
            set { SetProperty(ref m_ShouldCarryMaxCargo, value, nameof(ShouldCarryMaxCargo)); }
        }

        public bool UseSpecifiedATCRoutingForFiling
        {
            get { return m_UseSpecifiedATCRoutingForFiling; }
            set { SetProperty(ref m_UseSpecifiedATCRoutingForFiling, value, nameof(UseSpecifiedATCRoutingForFiling)); }
        }

        public bool IsPDPPlanningFlight
        {
            get { return m_IsPDPPlanningFlight; }
            set { SetProperty(ref m_IsPDPPlanningFlight, value, nameof(IsPDPPlanningFlight)); }
        }

        public bool NeedPDPPlanningReCalc
        {
            get { return m_NeedPDPPlanningReCalc; }
            set { SetProperty(ref m_NeedPDPPlanningReCalc, value, nameof(NeedPDPPlanningReCalc)); }
        }

        public bool ShouldZZZZBeUsedAsDestinationAirportDesignator
        {
            get { return m_ShouldZZZZBeUsedAsDestinationAirportDesignator; }
            set { SetProperty(ref m_ShouldZZZZBeUsedAsDestinationAirportDesignator, value, nameof(ShouldZZZZBeUsedAsDestinationAirportDesignator)); }
        }

        public bool ShouldZZZZBeUsedAsDepartureAirportDesignator
        {
            get { return m_ShouldZZZZBeUsedAsDepartureAirportDesignator; }
            set { SetProperty(ref m_ShouldZZZZBeUsedAsDepartureAirportDesignator, value, nameof(ShouldZZZZBeUsedAsDepartureAirportDesignator)); }
        }

        public EnrouteTerrainAnalysisResult EnrouteTerrainAnalysisReport
        {
            get { return m_EnrouteTerrainAnalysisReport; }
            set { SetProperty(ref m_EnrouteTerrainAnalysisReport, value, nameof(EnrouteTerrainAnalysisReport)); }
        }

        public ASMass DryOperatingMassUserSpecified
        {
            get { return m_DryOperatingMassUserSpecified; }
            set { SetProperty(ref m_DryOperatingMassUserSpecified, value, nameof(DryOperatingMassUserSpecified)); }
        }

        public string URFMilitaryId
        {
            get { return m_URFMilitaryId; }
            set { SetProperty(ref m_URFMilitaryId, value, nameof(URFMilitaryId)); }
        }

        public string URFId
        {
            get { return m_URFId; }
            set { SetProperty(ref m_URFId, value, nameof(URFId)); }
        }

        public ASMass TakeOffMassLimitUserSpecified
        {
            get { return m_TakeOffMassLimitUserSpecified; }
            set { SetProperty(ref m_TakeOffMassLimitUserSpecified, value, nameof(TakeOffMassLimitUserSpecified)); }
        }

        public ASMass TakeOffMassLimitRunwayAnalysis
        {
            get { return m_TakeOffMassLimitRunwayAnalysis; }
            set { SetProperty(ref m_TakeOffMassLimitRunwayAnalysis, value, nameof(TakeOffMassLimitRunwayAnalysis)); }
        }

        public ASMass LandingMassLimitUserSpecified
        {
            get { return m_LandingMassLimitUserSpecified; }
            set { SetProperty(ref m_LandingMassLimitUserSpecified, value, nameof(LandingMassLimitUserSpecified)); }
        }

        public ASMass LandingMassLimitRunwayAnalysis
        {
            get { return m_LandingMassLimitRunwayAnalysis; }
            set { SetProperty(ref m_LandingMassLimitRunwayAnalysis, value, nameof(LandingMassLimitRunwayAnalysis)); }
        }

        public bool ShouldUseIsolatedAerodromeProcedure
        {
            get { return m_ShouldUseIsolatedAerodromeProcedure; }
            set { SetProperty(ref m_ShouldUseIsolatedAerodromeProcedure, value, nameof(ShouldUseIsolatedAerodromeProcedure)); }
        }

        public bool ShouldAlternate2BeUsedAsInfoOnly
        {
            get { return m_ShouldAlternate2BeUsedAsInfoOnly; }
            set { SetProperty(ref m_ShouldAlternate2BeUsedAsInfoOnly, value, nameof(ShouldAlternate2BeUsedAsInfoOnly)); }
        }

        public Guid SchGuid
        {
            get { return m_SchGuid; }
            set { SetProperty(ref m_SchGuid, value, nameof(SchGuid)); }
        }

        public IERoutePoint ReclearanceInFlightSelectedDecisionPoint
        {
            get { return m_ReclearanceInFlightSelectedDecisionPoint; }
            set { SetProperty(ref m_ReclearanceInFlightSelectedDecisionPoint, value, nameof(ReclearanceInFlightSelectedDecisionPoint)); }
        }

        public String FuelCheckAtLeastEvery
        {
            get { return m_FuelCheckAtLeastEvery; }
            set { SetProperty(ref m_FuelCheckAtLeastEvery, value, nameof(FuelCheckAtLeastEvery)); }
        }

        /// <summary>
        /// A TimeSpan compares by value, so assigning an equal duration raises nothing.
        /// </summary>
        public TimeSpan ETOPSFlightTime
        {
            get { return m_EtopsFlightTime; }
            set { SetProperty(ref m_EtopsFlightTime, value, nameof(ETOPSFlightTime)); }
        }

        public ASLength ETOPSFlightDistance
        {
            get { return m_EtopsFlightDistance; }
            set { SetProperty(ref m_EtopsFlightDistance, value, nameof(ETOPSFlightDistance)); }
        }

        public TimeSpan AdequateFlightTime
        {
            get { return m_AdequateFlightTime; }
            set { SetProperty(ref m_AdequateFlightTime, value, nameof(AdequateFlightTime)); }
        }

        public ASLength AdequateFlightDistance
        {
            get { return m_AdequateFlightDistance; }
            set { SetProperty(ref m_AdequateFlightDistance, value, nameof(AdequateFlightDistance)); }
        }

        public bool DisableFuelChecks
        {
            get { return m_DisableFuelChecks; }
            set { SetProperty(ref m_DisableFuelChecks, value, nameof(DisableFuelChecks)); }
        }

        public bool DisableETPPoints
        {
            get { return m_DisableETPPoints; }
            set { SetProperty(ref m_DisableETPPoints, value, nameof(DisableETPPoints)); }
        }

        public bool DisableETOPS_E_ENT_E_EXT
        {
            get { return m_DisableETOPS_E_ENT_E_EXT; }
            set { SetProperty(ref m_DisableETOPS_E_ENT_E_EXT, value, nameof(DisableETOPS_E_ENT_E_EXT)); }
        }

        public bool ShowMassAndBalanceWarningsOnFlightlog
        {
            get { return m_ShowMassAndBalanceWarningsOnFlightlog; }
            set { SetProperty(ref m_ShowMassAndBalanceWarningsOnFlightlog, value, nameof(ShowMassAndBalanceWarningsOnFlightlog)); }
        }

        public bool InsertTOW_PLACEHOLDERInATCRemarks
        {
            get { return m_InsertTOW_PLACEHOLDERInATCRemarks; }
            set { SetProperty(ref m_InsertTOW_PLACEHOLDERInATCRemarks, value, nameof(InsertTOW_PLACEHOLDERInATCRemarks)); }
        }

        public Boolean IncludeEETInATCRemarks
        {
            get { return m_IncludeEETInATCRemarks; }
            set { SetProperty(ref m_IncludeEETInATCRemarks, value, nameof(IncludeEETInATCRemarks)); }
        }

        public bool ForceTOCTOD
        {
            get { return m_ForceTOCTOD; }
            set { SetProperty(ref m_ForceTOCTOD, value, nameof(ForceTOCTOD)); }
        }

        public int BraraFenId
        {
            get { return m_BraraFenId; }
            set { SetProperty(ref m_BraraFenId, value, nameof(BraraFenId)); }
        }

        public int NumberOfAircrafts
        {
            get { return m_NumberOfAircrafts; }
            set { SetProperty(ref m_NumberOfAircrafts, value, nameof(NumberOfAircrafts)); }
        }

        /// <summary>
        /// Stored in m_TotalFuel, but the event carries the name ActualFuel.
        /// </summary>
        public ASMass ActualFuel
        {
            get { return m_TotalFuel; }
            set { SetProperty(ref m_TotalFuel, value, nameof(ActualFuel)); }
        }

        public IETaxiSpecification TaxiSpecification
        {
            get { return taxiSpecification; }
            set { SetProperty(ref taxiSpecification, value, nameof(TaxiSpecification)); }
        }

        public RcfSettings RcfSettings
        {
            get { return m_RcfSettings; }
            set { SetProperty(ref m_RcfSettings, value, nameof(RcfSettings)); }
        }

        public INAVDataSet NAVData
        {
            get { return _navData; }
            set { SetProperty(ref _navData, value, nameof(NAVData)); }
        }

        public EFlightSpecificationState State
        {
            get { return m_State; }
            set { SetProperty(ref m_State, value, nameof(State)); }
        }

        public IEATCTypeOfFlight ATCTypeOfFlight
        {
            get { return m_ATCTypeOfFlight; }
            set { SetProperty(ref m_ATCTypeOfFlight, value, nameof(ATCTypeOfFlight)); }
        }

        /// <summary>
        /// This is the main route level; SetFlightLevel changes it together with its source.
        /// </summary>
        public int Flightlevel
        {
            get { return _flightLevel; }
            set { SetProperty(ref _flightLevel, value, nameof(Flightlevel)); }
        }

        public int FlightlevelAlt1
        {
            get { return _flightlevelAlt1; }
            set { SetProperty(ref _flightlevelAlt1, value, nameof(FlightlevelAlt1)); }
        }

        public int FlightlevelAlt2
        {
            get { return _flightlevelAlt2; }
            set { SetProperty(ref _flightlevelAlt2, value, nameof(FlightlevelAlt2)); }
        }

        public int FlightlevelDAlt
        {
            get { return _flightlevelDAlt; }
            set { SetProperty(ref _flightlevelDAlt, value, nameof(FlightlevelDAlt)); }
        }

        public int FlightlevelPDP
        {
            get { return _flightlevelPDP; }
            set { SetProperty(ref _flightlevelPDP, value, nameof(FlightlevelPDP)); }
        }

        public int FlightlevelRcfAlt
        {
            get { return _flightlevelRcfAlt; }
            set { SetProperty(ref _flightlevelRcfAlt, value, nameof(FlightlevelRcfAlt)); }
        }


        /// <summary>
        /// Also feeds MagicStringWithTime.
        /// </summary>
        public DateTime DepartureTime
        {
            get { return m_DepartureTime; }
            set { SetProperty(ref m_DepartureTime, value, nameof(DepartureTime)); }
        }

        /// <summary>
        /// Must be an EAirport or null, like the other airport setters. IsLocalFlight and
        /// MagicString read this together with DestinationAirport.
        /// </summary>
        public IAirport DepartureAirport
        {
            get { return m_ADEP; }
            set { SetProperty(ref m_ADEP, (EAirport)value, nameof(DepartureAirport)); }
        }

        public IAirport DestinationAirport
        {
            get { return m_DEST; }
            set { SetProperty(ref m_DEST, (EAirport)value, nameof(DestinationAirport)); }
        }

        public IAirport ALT1
        {
            get { return m_ALT1; }
            set { SetProperty(ref m_ALT1, (EAirport)value, nameof(ALT1)); }
        }

        public IAirport ALT2
        {
            get { return m_ALT2; }
            set { SetProperty(ref m_ALT2, (EAirport)value, nameof(ALT2)); }
        }

        public IAirport DALT
        {
            get { return m_DALT; }
            set { SetProperty(ref m_DALT, (EAirport)value, nameof(DALT)); }
        }

        public IAirport RCFAirport
        {
            get { return m_RCFAirport; }
            set { SetProperty(ref m_RCFAirport, (EAirport)value, nameof(RCFAirport)); }
        }

        public IAirport RCFAlternate
        {
            get { return m_RCFAlternate; }
            set { SetProperty(ref m_RCFAlternate, (EAirport)value, nameof(RCFAlternate)); }
        }

        public IAirport PDPEnrouteAlternateAirport
        {
            get { return m_PDPEnrouteAlternateAirport; }
            set { SetProperty(ref m_PDPEnrouteAlternateAirport, (EAirport)value, nameof(PDPEnrouteAlternateAirport)); }
        }

        /// <summary>
        /// From here on most members are plain auto-properties. They store without comparing and
        /// raise neither a change event nor a controller rebuild.
        /// </summary>
        public EContingencyFuelSpecification ContigencySpecification { get; set; }
        public ContingencyFuelSettings ContingencyFuelSettings { get; set; }
        public EFLTNextLegFlightSpecification NextLegSpecification { get; set; }

        /// <summary>
        /// The AFTN part exposes this to the interface; replacing it raises no event.
        /// </summary>
        public AFTNAddressesCollection UserSpecifiedAFTNAdresses { get; set; }

        public AFTNAddressesCollection ADAddresses { get; set; }

        public EFlightLevelOptimizationSpecification FlightLevelOptimizationSpecification { get; set; }

        /// <summary>
        /// Raises the event on every assignment, even of the same value, because it bypasses
        /// SetProperty.
        /// </summary>
        public EReserveFuelSpecification ReserveFuelSpecification
        {
            // The field is read with as, so the getter returns null whenever the field holds a
            // reserve specification of another type.
            get { return m_FuelReserveSpecification as EReserveFuelSpecification; }
            set { m_FuelReserveSpecification = value; OnPropertyChanged(nameof(ReserveFuelSpecification)); }
        }

        public string ApplicationVersion { get; set; }

        public EFuelRule FuelRule { get; set; }

        public IEFuelStatistic FuelStatistic { get; set; }

        /// <summary>
        /// A plain double with no currency attached, unlike the ASMoney costs below.
        /// </summary>
        public double DepartureFuelPrice { get; set; }

        public double DestinationFuelPrice { get; set; }

        public ASMoney FuelCostPerGallon { get; set; }

        public ASMoney FuelCostPerLbs { get; set; }

        public ASMoney FuelCostPerLiter { get; set; }

        /// <summary>
        /// The setter stores the list reference it is given, so the caller and this specification
        /// share one list.
        /// </summary>
        public List<IEPassThroughData> PassThroughDataList { get; set; }

        /// <summary>
        /// These masses carry their own units through ASMass; none of them notify listeners.
        /// </summary>
        public ASMass MininimumAlternateFuel { get; set; }

        public ASMass DestinationApproachFuel { get; set; }

        public ASMass AlternateApproachFuel { get; set; }

        public ASMass NextLegFuel { get; set; }

        public ASMass CompanyFuel { get; set; }

        public ASMass BallastFuel { get; set; }

        private ASMass m_ZeroFuelMass;

        /// <summary>The zero fuel mass given to the flight; else the aircraft as loaded, its fuel left out.</summary>
        public ASMass ZeroFuelMass
        {
            // The fallback is the aircraft state's total weight minus the fuel in its tanks, so
            // 52000 total with 9000 of fuel gives 43000. It is computed on each read and never
            // cached, so loading changes show up at once. With no aircraft state and no set value,
            // the result is null.
            get { return m_ZeroFuelMass ?? (AircraftState == null ? null : AircraftState.CalculateTotalWeight() - AircraftState.Structure.FuelTankList.TotalFuelWeight()); }
            // Assigning null brings back the computed fallback.
            set { m_ZeroFuelMass = value; }
        }

        public ASMass DryOperatingMass { get; set; }

        private ASMass m_TakeOffMassLimit;

        /// <summary>The take-off mass limit given to the flight; else the lowest limit known for it (structural, user, runway analysis, terrain analysis, MEL).</summary>
        public ASMass TakeOffMassLimit
        {
            get
            {
                // A value set directly wins over all computed limits, even when it is higher than
                // one of them.
                if (m_TakeOffMassLimit != null)
                    return m_TakeOffMassLimit;
                // Takes the lowest positive limit among the structural, user, runway analysis,
                // terrain analysis and MEL limits. Comparing in pounds lets kilogram and pound
                // values mix, so structural 70000 kg against runway 68000 kg picks the runway
                // limit. Null, zero and negative limits are ignored, and when none remains the
                // result is null. The CB-uploaded and AC-config limits play no part in this
                // choice.
                return new[] { TakeOffMassLimitStructural, TakeOffMassLimitUserSpecified, TakeOffMassLimitRunwayAnalysis, TakeOffMassLimitEnrouteTerrainAnalysis, TakeOffMassLimitMel }
                    .Where(limit => limit != null && limit.In<Pound>() > 0).OrderBy(limit => limit.In<Pound>()).FirstOrDefault();
            }
            // Setting null returns the getter to the computed minimum.
            set { m_TakeOffMassLimit = value; }
        }

        public ASMass TakeOffMassLimitStructural { get; set; }

        public ASMass TakeOffMassLimitCBUploaded { get; set; }

        public ASMass TakeOffMassLimitACConfig { get; set; }

        public ASMass TakeOffMassLimitEnrouteTerrainAnalysis { get; set; }

        /// <summary>
        /// Unlike the take-off limit, this has no computed fallback; it holds only what was
        /// assigned.
        /// </summary>
        public ASMass LandingMassLimit { get; set; }

        public ASMass LandingMassLimitStructural { get; set; }

        public ASMass LandingMassLimitCBUploaded { get; set; }

        public ASMass LandingMassLimitACConfig { get; set; }

        public ASMass LastCalculatedLandingMass { get; set; }

        public string FooterTextPart { get; set; }

        public int ScheduleFlightId { get; set; }

        public string RWATLR { get; set; }

        public DateTime LastOptimizedRouteTime { get; set; }

        public string ExternalFlightId { get; set; }

        public List<IEAirspace> AvoidFIRList { get; set; }

        public List<ICountryDisplayItem> AvoidCountryList { get; set; }

        public bool ShouldRunwayUpdatesBeBlocked { get; set; }

        public string RouteToDestination { get; set; }

        public string RouteToALT1 { get; set; }

        public string RouteToALT2 { get; set; }

        public NextLegFuelPolicySettings NextLegFuelPolicy { get; set; }

        public bool IsConstructionFromCBFlightInProgress { get; set; }

        public bool IsAvailableAdequateAirportListUserDefined { get; set; }

        public PPSCalcUploadType CalcUploadType { get; set; }

        public bool AllowUnderFuel { get; set; }

        public string UploadReason { get; set; }

        public string SignatureAsBase64 { get; set; }

        /// <summary>
        /// Plain booleans: setting them raises no event and rebuilds no controllers.
        /// </summary>
        public bool ShouldFlightlevelAlt1ChangeDueToRouteChange { get; set; }

        public bool ShouldFlightlevelAlt2ChangeDueToRouteChange { get; set; }

        public bool ShouldFlightlevelDAltChangeDueToRouteChange { get; set; }

        public bool DisableOverflightCostCalculation { get; set; }

        public bool DisableFLOMTableCalculation { get; set; }

        public bool DisableAdequateAirportSearch { get; set; }

        public string OfpFreeTextPart1 { get; set; }

        public string OfpFreeTextPart2 { get; set; }

        public string OfpFreeTextPart3 { get; set; }

        public Guid Gufi { get; set; }

        public DateTime CreatedDateTime { get; set; }

        public int IcingPercentage { get; set; }

        public bool ShouldInitializeFlightlevel { get; set; }

        public FilingFlightLevelUnit FilingFlightLevelUnit { get; set; }

        public double AircraftSpeedDeviation { get; set; }

        public double AircraftFuelBurnDeviation { get; set; }

        public bool IncludeSIDSTARInATCRoute { get; set; }

        public bool IncludeSIDInATCRoute { get; set; }

        public bool IncludeSTARInATCRoute { get; set; }

        /// <summary>
        /// Null means no additional distance was given, which differs from 0.
        /// </summary>
        public int? AdditionalSIDDistance { get; set; }

        public int? AdditionalSTARDistance { get; set; }

        public int? AdditionalSTARAlt1Distance { get; set; }

        public int? AdditionalSTARAlt2Distance { get; set; }

        public int? AdditionalSTARTOAltDistance { get; set; }

        public int? AdditionalDEPALT1Distance { get; set; }

        public int? AdditionalDEPALT2Distance { get; set; }

        public int? AdditionalDEPTOALTDistance { get; set; }

        public Guid TelemetryIdentifier { get; set; }

        public string GridMoraWarning { get; set; }

        public bool IsFlightBelowGridMora { get; set; }
    }
}
