/*
 * Holds the data for single-engine planning: airports with their glide range and safety margin,
 * the flight's time-and-position sequences, and the container that links both to a flight
 * specification. The calculator part here turns each airport into a geography circle that the
 * later point tests use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Types;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASFlight.Entity.SingleEngineOps
{
    /// <summary>An airport reachable on one engine: its glide range from the level it is based on, less the safety margin.</summary>
    public class SingleEngineOpsAirport : ISingleEngineOpsAirport
    {
        /// <summary>
        /// Stores the values as given; SingleEngineRangeShape stays null until RefreshAirportRanges
        /// sets it.
        /// </summary>
        public SingleEngineOpsAirport(IAirport airport, ASLength range, ASLength basedOnFlightlevel, ASLength safetyMargin)
        {
            Airport = airport;
            Range = range;
            BasedOnFlightlevel = basedOnFlightlevel;
            SafetyMargin = safetyMargin;
        }

        public IAirport Airport { get; }
        /// <summary>
        /// Reads Airport.Position, so it throws when the airport or its position is null;
        /// RefreshAirportRanges checks the position first.
        /// </summary>
        public double Latitude => Airport.Position.Latitude;
        public double Longitude => Airport.Position.Longitude;
        public ASLength Range { get; }
        public ISphericalCoordinate ReferencePosition => Airport.Position;
        public SqlGeography SingleEngineRangeShape { get; set; }
        public ASLength BasedOnFlightlevel { get; set; }
        public ASLength SafetyMargin { get; }
    }

    public class SingleEngineOpsSequence : ISingleEngineOpsSequence
    {
        /// <summary>
        /// ExitPosition is not set here and stays null until assigned; the calculator sets it when
        /// it creates a sequence.
        /// </summary>
        public SingleEngineOpsSequence(SingleEngineOpsSequenceType sequenceType, ISphericalCoordinate entryPosition, DateTime entryTime, DateTime exitTime)
        {
            SequenceType = sequenceType;
            EntryPosition = entryPosition;
            EntryTime = entryTime;
            ExitTime = exitTime;
        }

        public ISphericalCoordinate EntryPosition { get; }
        public DateTime EntryTime { get; set; }
        public ISphericalCoordinate ExitPosition { get; set; }
        public DateTime ExitTime { get; set; }
        public SingleEngineOpsSequenceType SequenceType { get; set; }
        /// <summary>
        /// Entry 10:00 and exit 10:42 give 42 minutes; an exit before entry gives a negative span.
        /// </summary>
        public TimeSpan TotalTime => ExitTime - EntryTime;
    }

    /// <summary>The single-engine airports and flight sequences of a flight, with where they came from.</summary>
    public class SingleEngineOpsData
    {
        public SingleEngineOpsData(List<SingleEngineOpsAirport> airports, List<ISingleEngineOpsSequence> sequences, string description)
        {
            // The airports are copied into a new list, but the sequence list is kept as passed,
            // which may be null. Clearing or refilling it therefore also changes the caller's
            // list.
            SingleEngineOpsAirportList = new List<ISingleEngineOpsAirport>(airports);
            SingleEngineOpsSequenceList = sequences;
            Description = description;
        }

        public List<ISingleEngineOpsAirport> SingleEngineOpsAirportList { get; }
        public List<ISingleEngineOpsSequence> SingleEngineOpsSequenceList { get; }
        public string Description { get; }
        public EFlightSpecification FlightSpecification { get; private set; }

        public void SetFlightSpecData(EFlightSpecification flightSpecification)
        {
            FlightSpecification = flightSpecification;
        }
    }

    public partial class MSingleEngineOpsCalculator
    {
        /// <summary>Gives each airport with a position the circle it can be reached within: its range less the safety margin, around it.</summary>
        public static void RefreshAirportRanges(List<ISingleEngineOpsAirport> airports)
        {
            foreach (var airport in airports)
            {
                if (airport.Airport?.Position == null)
                {
                    continue;
                }
                // The radius in meters is the range less the margin, and a null margin counts as
                // zero; 18520 m less 1000 m gives 17520 m.
                var radius = airport.Range.In(new Meter()) - (airport.SafetyMargin?.In(new Meter()) ?? 0);
                var point = string.Format(CultureInfo.InvariantCulture, "POINT({0} {1})", airport.Longitude, airport.Latitude);
                // Math.Max keeps a margin larger than the range from giving STBuffer a negative
                // distance; the circle replaces any earlier one.
                airport.SingleEngineRangeShape = SqlGeography.STGeomFromText(new SqlChars(point), 4326).STBuffer(Math.Max(0, radius));
            }
        }
    }
}
