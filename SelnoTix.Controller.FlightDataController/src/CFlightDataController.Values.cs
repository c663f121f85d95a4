using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>
    /// The flight's values as the flight views read and set them: alternates, routes, load,
    /// identification, the fuel and time figures of the flight log and the user's overrides.
    /// </summary>
    public partial class CFlightDataController
    {
        #region Alternates, runways and routes

        public IAirport ALT2
        {
            get { return FlightSpec.ALT2; }
            set
            {
                FlightSpec.ALT2 = value;
                AlternateAirportChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The take-off (departure) alternate.</summary>
        public IAirport DALT
        {
            get { return FlightSpec.DALT; }
            set
            {
                FlightSpec.DALT = value;
                AlternateAirportChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IRunway ALT1Runway { get { return FlightSpec.ALT1Runway; } set { FlightSpec.ALT1Runway = value; } }
        public IRunway ALT2Runway { get { return FlightSpec.ALT2Runway; } set { FlightSpec.ALT2Runway = value; } }
        public IRunway DALTRunway { get { return FlightSpec.DALTRunway; } set { FlightSpec.DALTRunway = value; } }

        /// <summary>The route flown to the destination.</summary>
        public EFlightRoute SelectedRoute
        {
            get { return FlightSpec?.FlightRoute; }
            set { FlightSpec.FlightRoute = value; }
        }

        public EFlightRoute SelectedRouteToAlternate1
        {
            get { return FlightSpec?.ALT1Route; }
            set { FlightSpec.ALT1Route = value; AlternateRouteChanged?.Invoke(this, EventArgs.Empty); }
        }

        public EFlightRoute SelectedRouteToAlternate2
        {
            get { return FlightSpec?.ALT2Route; }
            set { FlightSpec.ALT2Route = value; AlternateRouteChanged?.Invoke(this, EventArgs.Empty); }
        }

        public EFlightRoute SelectedRouteToDAlternate
        {
            get { return FlightSpec?.DALTRoute; }
            set { FlightSpec.DALTRoute = value; AlternateRouteChanged?.Invoke(this, EventArgs.Empty); }
        }

        public EPDPRoute SelectedRouteToPDPEnrouteAlternate
        {
            get { return FlightSpec?.PDPRoute; }
            set { FlightSpec.PDPRoute = value; AlternateRouteChanged?.Invoke(this, EventArgs.Empty); }
        }

        public ASLength RouteDistance => SelectedRoute?.RouteDistance;
        public ASLength ALT1RouteDistance => SelectedRouteToAlternate1?.RouteDistance;
        public ASLength ALT2RouteDistance => SelectedRouteToAlternate2?.RouteDistance;
        public ASLength DALTRouteDistance => SelectedRouteToDAlternate?.RouteDistance;
        public TimeSpan RouteTime => asTimeSpan(SelectedRoute?.RouteTime);
        public TimeSpan ALT1RouteTime => asTimeSpan(SelectedRouteToAlternate1?.RouteTime);
        public TimeSpan ALT2RouteTime => asTimeSpan(SelectedRouteToAlternate2?.RouteTime);
        public TimeSpan DALTRouteTime => asTimeSpan(SelectedRouteToDAlternate?.RouteTime);

        /// <summary>Great-circle distances of the legs: departure-destination, destination-ALT1/ALT2 and departure-DALT.</summary>
        public ASLength GreatcircleDistance => greatCircle(DepartureAirport, DestinationAirport);
        public ASLength ALT1GreatcircleDistance => greatCircle(DestinationAirport, ALT1);
        public ASLength ALT2GreatcircleDistance => greatCircle(DestinationAirport, ALT2);
        public ASLength DALTGreatcircleDistance => greatCircle(DepartureAirport, DALT);

        private static ASLength greatCircle(IAirport from, IAirport to)
        {
            if (from?.Position == null || to?.Position == null)
            {
                return null;
            }
            return ASLength.Create<NauticalMile>(from.Position.CalcDistanceTo(to.Position));
        }

        #endregion

        #region Identification, load and rules

        public string FLTNumber { get { return FlightSpec.FLTNumber; } set { FlightSpec.FLTNumber = value; } }
        public string CommercialFlightNumber { get { return FlightSpec.CommercialFlightNumber; } set { FlightSpec.CommercialFlightNumber = value; } }
        public string ATCCallsign { get { return FlightSpec.ATCCallsign; } set { FlightSpec.ATCCallsign = value; } }

        /// <summary>The load entered for the flight (payload, cargo or zero fuel mass, by the load type).</summary>
        public ASMass TotalLoad { get { return FlightSpec.PayLoad; } set { FlightSpec.PayLoad = value; } }
        public int TotalPax { get { return FlightSpec.TotalPax; } set { FlightSpec.TotalPax = value; } }
        public ASMass SelectedZeroFuelMass { get { return FlightSpec.SelectedZeroFuelMass; } set { FlightSpec.SelectedZeroFuelMass = value; } }

        public double AircraftSpeedDeviation { get { return FlightSpec.AircraftSpeedDeviation; } set { FlightSpec.AircraftSpeedDeviation = value; } }
        public double AircraftFuelBurnDeviation { get { return FlightSpec.AircraftFuelBurnDeviation; } set { FlightSpec.AircraftFuelBurnDeviation = value; } }

        /// <summary>The aircraft's mass-and-balance configuration for the flight; choosing one marks the choice as the user's.</summary>
        public EAircraftStructureProfile SelectedAircraftConfiguration
        {
            get { return AircraftState?.CurrentConfiguration; }
            set
            {
                AircraftState.CurrentConfiguration = value;
                HasUserOverridenDefaultAircraftConfiguration = true;
                OnPropertyChanged(nameof(SelectedAircraftConfiguration));
            }
        }

        /// <summary>The flight rules chosen for the flight, at its flight level.</summary>
        public void SetFlightRulesForFlight(FlightRulesType flightRulesType)
        {
            EFlightRule rules;
            switch (flightRulesType)
            {
                case FlightRulesType.V: rules = new EVisualFlightRules(); break;
                case FlightRulesType.Y: rules = new IFRThenVFRFlightRule(); break;
                case FlightRulesType.Z: rules = new VFRThenIFRFlightRule(); break;
                default: rules = new EInstrumentalFlightRules(); break;
            }
            FlightSpec.FlightRules = rules;
            FlightSpec.UpdateFlightRules();
        }

        /// <summary>
        /// False when an open MEL item limits the flight below the level (a limitation naming a
        /// ceiling as "FLnnn"); levels are in hundreds of feet.
        /// </summary>
        public bool ValidateMelFlightLevel(int flightLevel)
        {
            var limitations = FlightSpec?.MelSpecification?.MelLimitations;
            if (limitations == null)
            {
                return true;
            }
            foreach (var limitation in limitations)
            {
                Match ceiling = Regex.Match(limitation.Limitation ?? string.Empty, @"FL\s*(\d{2,3})", RegexOptions.IgnoreCase);
                if (ceiling.Success && flightLevel > int.Parse(ceiling.Groups[1].Value))
                {
                    m_log.Warning($"Flight level {flightLevel} is above the MEL limit of item {limitation.MelItemNo} ({limitation.Limitation})");
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region User's choices and flags of the views

        public bool HasUserOverridenDefaultERASetting { get; set; }
        public bool HasUserOverridenDefaultTaxiFuel { get; set; }

        /// <summary>Set once the initial flight level has been chosen for the destination route; a new route clears it.</summary>
        public bool HasInitialFlightLevelBeenSet { get; set; }

        /// <summary>Set when the runway analysis report of the flight is up to date.</summary>
        public bool IsReadyForRWAReport { get; set; }

        public bool VerticalProfileOptimizationEnabled { get; set; }

        /// <summary>The dry operating mass may be entered by the user when the aircraft has a configuration.</summary>
        public bool IsDryOperationMassEditable => AircraftState?.CurrentConfiguration != null;

        public bool IsDryOperatingMassUserSpecifiedVisible => FlightSpec?.DryOperatingMassUserSpecified != null;

        /// <summary>Fuel and speed bias belong to the flight's aircraft: shown and editable once there is one.</summary>
        public bool IsFuelAndSpeedBiasVisible => Aircraft != null;

        public bool IsFuelAndSpeedBiasEditable => Aircraft != null && !IsAwaitingFlightCalculation;

        #endregion

        #region Masses and fuel

        /// <summary>The user's dry operating mass when given, else the flight's.</summary>
        public ASMass AircraftDryOperatingMass => FlightSpec?.DryOperatingMassUserSpecified ?? FlightSpec?.DryOperatingMass;

        /// <summary>The most traffic load the aircraft takes: maximum zero fuel mass less the dry operating mass.</summary>
        public ASMass AircraftTrafficLoadLimit
        {
            get
            {
                ASMass zfmLimit = AircraftZeroFuelMassLimit, dom = AircraftDryOperatingMass;
                return zfmLimit == null || dom == null ? null : zfmLimit - dom;
            }
        }

        /// <summary>Fuel on board at the ramp: the flight log's when calculated, else the fuel entered.</summary>
        public ASMass AircraftTotalFuel => fuel?.ActualFuel ?? FlightSpec?.ActualFuel;

        /// <summary>The fuel the tanks of the chosen configuration hold.</summary>
        public ASMass AircraftActualFuelLimit => AircraftState?.CurrentConfiguration?.StructureSpecification?.MaximumFuelCapacity();

        public bool AircraftUseBallastTank => FlightSpec?.BallastFuel != null && FlightSpec.BallastFuel > ASMass.Create();

        public ASMass AircraftDestFuel => fuel?.TripFuel;
        public ASMass AircraftAlternate1Fuel => fuel?.Alt1Fuel;
        public ASMass AircraftAlternate2Fuel => fuel?.Alt2Fuel;
        public ASMass AircraftContingencyFuel => fuel?.ContingencyFuel;
        public ASMass AircraftHoldingFuel => fuel?.HoldingFuel;
        public ASMass AircraftExtraFuel => fuel?.ExtraFuel;

        /// <summary>The departure alternate's fuel: the log does not carry it, none then.</summary>
        public ASMass AircraftDepartureAlternateFuel => FlightLog == null ? null : ASMass.Create();

        /// <summary>Final reserve: the flight's minimum alternate fuel rule when set.</summary>
        public ASMass AircraftFinalReserveFuel => FlightLog == null ? null : FlightSpec.MininimumAlternateFuel ?? ASMass.Create();

        /// <summary>Additional fuel: the company fuel of the flight.</summary>
        public ASMass AircraftAdditionalFuel => FlightLog == null ? null : FlightSpec.CompanyFuel ?? ASMass.Create();

        /// <summary>Trip, contingency, the larger alternate, final reserve, holding and additional fuel.</summary>
        public ASMass AircraftMinimumRequiredFuel
        {
            get
            {
                if (fuel == null)
                {
                    return null;
                }
                ASMass alternate = max(AircraftAlternate1Fuel, AircraftAlternate2Fuel);
                return new[] { AircraftDestFuel, AircraftContingencyFuel, alternate, AircraftFinalReserveFuel, AircraftHoldingFuel, AircraftAdditionalFuel }
                    .Where(m => m != null).Aggregate(ASMass.Create(), (sum, m) => sum + m);
            }
        }

        private Domain.ASFlight.FlightLog.EFuelPackage fuel => FlightLog?.TripPackage?.FuelPackage;

        private static ASMass max(ASMass a, ASMass b) => a == null ? b : b == null ? a : (a > b ? a : b);

        #endregion

        #region Times of the flight log

        public TimeSpan? FlightTaxiTime => times?.TaxiTime?.AsTimeSpan();
        public TimeSpan FlightDestinationTime => asTimeSpan(times?.DestinationTime);
        public TimeSpan FlightAlternate1Time => asTimeSpan(times?.Alternate1Time);
        public TimeSpan FlightAlternate2Time => asTimeSpan(times?.Alternate2Time);

        /// <summary>Times of fuel figures the log holds no time for: the figure at the trip's mean burn rate.</summary>
        public TimeSpan FlightDepartureAlternateTime => timeOfFuel(AircraftDepartureAlternateFuel);
        public TimeSpan FlightContingencyTime => timeOfFuel(AircraftContingencyFuel);
        public TimeSpan FlightFinalReserveTime => timeOfFuel(AircraftFinalReserveFuel);
        public TimeSpan FlightHoldingTime => timeOfFuel(AircraftHoldingFuel);
        public TimeSpan FlightAdditionalTime => timeOfFuel(AircraftAdditionalFuel);
        public TimeSpan FlightMinimumRequiredTime => timeOfFuel(AircraftMinimumRequiredFuel);
        public TimeSpan FlightExtraTime => timeOfFuel(AircraftExtraFuel);

        /// <summary>The endurance of the fuel on board.</summary>
        public TimeSpan FlightActualTime => asTimeSpan(times?.Endurance);

        private Domain.ASFlight.FlightLog.ETimePackage times => FlightLog?.TripPackage?.TimePackage;

        private TimeSpan timeOfFuel(ASMass mass)
        {
            ASMass trip = AircraftDestFuel;
            TimeSpan tripTime = FlightDestinationTime;
            if (mass == null || trip == null || tripTime <= TimeSpan.Zero || !(trip > ASMass.Create()))
            {
                return TimeSpan.Zero;
            }
            return TimeSpan.FromMinutes(Math.Round(tripTime.TotalMinutes * (mass.In(new Pound()) / trip.In(new Pound()))));
        }

        /// <summary>The flight's next legs for its fuel policy, from the account's schedule (see NextLegFlightListHandler).</summary>
        public void BuildFLTNextLegList() => NextLegFlightList.NextLegFlightListHandler.BuildNextLegSpecification(FlightSpec.User, FlightSpec);

        private static TimeSpan asTimeSpan(ASTime time) => time == null ? TimeSpan.Zero : TimeSpan.FromMinutes(Math.Round(time.AsTimeSpan().TotalMinutes));

        #endregion
    }
}
