using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.FlightEvent;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Pressure;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>
    /// The flight log of one calculation of a flight specification: the main log figures (masses,
    /// times, fuel, distances, the calculated ATC route) and the calculated legs to the
    /// destination and the alternates.
    /// </summary>
    public class EFlightLog : IFlightLog
    {
        public EFlightLog(IEFlightSpecification parrent)
        {
            Parrent = parrent;
            Id = Guid.NewGuid();
        }

        public IEFlightSpecification Parrent { get; }
        public Guid Id { get; set; }
        /// <summary>The calculation that produced this log.</summary>
        public Guid CalcGuid { get; set; }

        public IEAircraft Aircraft => Parrent?.Aircraft;
        public IAirport DepartureAirport => (Parrent as EFlightSpecification)?.DepartureAirport;
        public IAirport DestinationAirport => (Parrent as EFlightSpecification)?.DestinationAirport;
        /// <summary>The route the log was calculated for.</summary>
        public EFlightRoute Route { get; set; }

        public DirectoryInfo MainLogPath { get; set; }
        public IEFlightLogFileContent MainLogContent { get; set; }
        public IEPDFFlightLogSpecification PDFSpecficiation { get; set; }
        public List<IEWarning> WarningMessages { get; set; } = new List<IEWarning>();

        public int PaxAuto { get; set; }
        public ASMass CalculatedPayload { get; set; }
        public ASMass RampMass { get; set; }
        public ASMass TakeOffMass { get; set; }
        public ASMass LandingMass { get; set; }
        /// <summary>True once the main log gave a take-off mass.</summary>
        public bool IsTakeoffStateDefined => TakeOffMass != null;

        public ETripPackage TripPackage { get; set; } = new ETripPackage();

        /// <summary>
        /// The flight's aircraft state at the ramp (the actual fuel on board), at take-off (less the taxi
        /// fuel), at landing and on block (less the trip fuel too); null without an aircraft state, the
        /// flight's own state while the fuel is not calculated.
        /// </summary>
        public SelnoTix.Domain.Aircraft.EAircraftState AircraftRampState => FuelState(f => f.ActualFuel);

        public SelnoTix.Domain.Aircraft.EAircraftState AircraftTakeoffState => FuelState(f => f.ActualFuel - f.TaxiFuel);

        public SelnoTix.Domain.Aircraft.EAircraftState AircraftLandingState => FuelState(f => f.ActualFuel - f.TaxiFuel - f.TripFuel);

        public SelnoTix.Domain.Aircraft.EAircraftState AircraftOnBlockState => AircraftLandingState;

        private SelnoTix.Domain.Aircraft.EAircraftState FuelState(Func<EFuelPackage, ASMass> fuel)
        {
            var state = (Parrent as EFlightSpecification)?.AircraftState;
            var fuelPackage = TripPackage?.FuelPackage;
            return state == null || fuelPackage?.ActualFuel == null ? state : state.CreateSpecificFuelState(fuel(fuelPackage));
        }
        public ASTime FlightDestinationTime => TripPackage?.TimePackage?.DestinationTime;
        /// <summary>Block time: the flight time to the destination and the taxi time.</summary>
        public ASTime FlightDuration => FlightDestinationTime == null ? null
            : ASTime.Create<Minute>(FlightDestinationTime.In<Minute>() + (TripPackage.TimePackage.TaxiTime?.In<Minute>() ?? 0));
        public ASTime ATCEndurance => TripPackage?.TimePackage?.Endurance;

        public ASLength DestinationDistance { get; set; }
        public ASLength GreatCircleDistance { get; set; }

        public string CalculatedATCRoute { get; set; }
        public string RouteKey { get; set; }
        public string EETFIR { get; set; }
        public string SIDIdent { get; set; }
        public string STARIdent { get; set; }
        public string HoldingFuelMinuttes { get; set; }
        public string HoldingFuelDescription { get; set; }
        public bool NotFileFlight { get; set; }
        /// <summary>The flight level filed with ATC.</summary>
        public ASFlightLevel ATCFlightLevel { get; set; }
        /// <summary>The pilot in command named in the main log.</summary>
        public string PilotInCommand { get; set; }
        /// <summary>The engine's flight level optimization, null when the main log has none.</summary>
        public EFlightLevelOptimizationData FlightLevelOptimizationData { get; set; }
        public AFTNAddressesCollection AFTNAddresses { get; set; }

        public string Alternate1Waypoints { get; set; }
        public string Alternate2Waypoints { get; set; }
        public string DepartureAlternateWaypoints { get; set; }

        public EFlightSequence DestinationSequence { get; private set; }
        /// <summary>The waypoint events of the leg to the destination, null before it is set.</summary>
        public IEnumerable<EFlightEvent> NavEvents => DestinationSequence?.Events;
        public IEFlightSequence Alternate1Sequence { get; set; }
        public IEFlightSequence Alternate2Sequence { get; set; }
        public IEFlightSequence DepartureAlternateSequence { get; set; }
        public IEFlightSequence DPPSequence { get; set; }
        public IEFlightSequence DPPAlternateSequence { get; set; }
        public IEFlightSequence PDPSequence { get; set; }

        /// <summary>The pilot in command, null when the main log names none.</summary>
        public string GetCrewTypePilot() => string.IsNullOrWhiteSpace(PilotInCommand) ? null : PilotInCommand;

        /// <summary>
        /// Sets the leg to the destination. A time package without a destination time takes the
        /// time of the leg's last event.
        /// </summary>
        public void SetFlightSequence(EBasicFlightSequence sequence, ETimePackage timePackage)
        {
            DestinationSequence = sequence ?? throw new ArgumentNullException(nameof(sequence));
            if (timePackage != null && timePackage.DestinationTime == null)
                timePackage.DestinationTime = sequence.TotalTime;
        }

        /// <summary>
        /// The route is valid when it is no shorter than the great-circle distance between the
        /// departure and destination, less the tolerance of app setting
        /// DistanceComparisonToleranceInNM (2 NM when unset).
        /// </summary>
        public bool IsFlightLogDestinationRouteDistanceValid(EFlightSpecification flightSpec)
        {
            if (DestinationDistance == null)
                return false;
            double greatCircle = GreatCircleDistance?.In<NauticalMile>() ?? 0;
            if (greatCircle <= 0 && flightSpec?.DepartureAirport?.Position != null && flightSpec.DestinationAirport?.Position != null)
                greatCircle = flightSpec.DepartureAirport.Position.CalcDistanceTo(flightSpec.DestinationAirport.Position, true);
            return DestinationDistance.In<NauticalMile>() >= greatCircle - DistanceToleranceInNM;
        }

        /// <summary>
        /// The leg distances of the destination sequence are valid when none is negative and they
        /// add up to the route distance within the tolerance. A reclearance flight's log is cut at
        /// the reclearance point, so only the first rule applies to it.
        /// </summary>
        public bool IsFlightLogDestinationWaypointDistancesValid(bool isReclearenceFlight)
        {
            if (DestinationSequence == null)
                return false;
            List<double> legs = DestinationSequence.Events.Select(e => e.LegDistance?.In<NauticalMile>() ?? 0).ToList();
            if (legs.Any(l => l < 0))
                return false;
            if (isReclearenceFlight || DestinationDistance == null)
                return true;
            return Math.Abs(legs.Sum() - DestinationDistance.In<NauticalMile>()) <= DistanceToleranceInNM;
        }

        private static double DistanceToleranceInNM =>
            int.TryParse(ConfigurationManager.AppSettings["DistanceComparisonToleranceInNM"], out int tolerance) ? tolerance : 2;
    }
}
