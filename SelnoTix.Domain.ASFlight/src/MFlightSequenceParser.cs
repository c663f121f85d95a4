using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.FlightEvent;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight
{
    /// <summary>
    /// Base of the flight-log sequence parsers. A sequence file has a header line and then one
    /// ';'-separated line per waypoint: ident; phase (FlightPhaseCode number: 0-2 takeoff, 3-5
    /// cruise, 6-8 landing); latitude; longitude; flight level; leg distance NM; accumulated
    /// distance NM; leg time min; accumulated time min; leg fuel; accumulated fuel; remaining
    /// fuel; track; ground speed; wind component; procedure (SID, STAR or empty). Fuel is in the
    /// aircraft's weight unit.
    /// </summary>
    public abstract class MFlightSequenceParser : IFlightSequenceParser
    {
        protected const int FieldCount = 16;

        protected MFlightSequenceParser(EFlightSpecification flightSpec, IFlightLog flightLog)
        {
            FlightSpec = flightSpec;
            FlightLog = flightLog;
        }

        protected EFlightSpecification FlightSpec { get; }
        protected IFlightLog FlightLog { get; }

        public bool DoParse(string flightSequenceString, out EFlightSequence sequence, PPSCalcFlightLogType type)
        {
            sequence = string.IsNullOrEmpty(flightSequenceString) ? null : doParse(flightSequenceString, type);
            return sequence != null;
        }

        protected abstract EFlightSequence doParse(string flightSequenceString, PPSCalcFlightLogType type);

        /// <summary>At least one takeoff line (phase 0-2) must lead the elements.</summary>
        protected bool parseTakeoffSequence(ref List<string> elements, out ETakeoffEventSequence takeoff)
        {
            takeoff = new ETakeoffEventSequence();
            return parseStage(null, ref elements, takeoff, FlightPhaseCode.Takeoff, FlightPhaseCode.Climb) && takeoff.Sequence.Count > 0;
        }

        /// <summary>The cruise (phase 3-5) may be empty.</summary>
        protected bool parseCruiseSequence(EFlightEvent departure, ref List<string> elements, out ECruiseStageEventSequence cruise)
        {
            cruise = new ECruiseStageEventSequence();
            return parseStage(departure, ref elements, cruise, FlightPhaseCode.InitialCruise, FlightPhaseCode.LongRangeCruise);
        }

        /// <summary>At least one landing line (phase 6-8) must follow, and nothing after it.</summary>
        protected bool parseLandingSequence(EFlightEvent departure, ref List<string> elements, out ELandingStageEventSequence landing)
        {
            landing = new ELandingStageEventSequence();
            return parseStage(departure, ref elements, landing, FlightPhaseCode.Descent, FlightPhaseCode.Landing)
                && landing.Sequence.Count > 0 && elements.All(string.IsNullOrWhiteSpace);
        }

        /// <summary>
        /// Takes the leading lines whose phase lies in [first, last] off the elements. Blank lines
        /// are skipped; a malformed line fails the parse.
        /// </summary>
        private bool parseStage(EFlightEvent previous, ref List<string> elements, EFlightStageEventSequence stage, FlightPhaseCode first, FlightPhaseCode last)
        {
            while (elements.Count > 0)
            {
                string line = elements[0].Trim();
                if (line.Length == 0)
                {
                    elements.RemoveAt(0);
                    continue;
                }
                string[] f = line.Split(';');
                if (f.Length < FieldCount || !int.TryParse(f[1], out int phase))
                    return false;
                if (phase < (int)first || phase > (int)last)
                    return true;
                EFlightEvent flightEvent = ParseEvent(f, previous);
                if (flightEvent == null)
                    return false;
                stage.Add(flightEvent);
                previous = flightEvent;
                elements.RemoveAt(0);
            }
            return true;
        }

        private EFlightEvent ParseEvent(string[] f, EFlightEvent previous)
        {
            double[] n = new double[12];
            for (int i = 2; i <= 13; i++)
            {
                if (!double.TryParse(f[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 2]))
                    return null;
            }
            IMassUnit unit = FlightSpec?.Aircraft?.Type?.WeightUnit ?? new Pound();
            return new EFlightEvent
            {
                Ident = f[0],
                PhaseCode = (FlightPhaseCode)int.Parse(f[1]),
                Latitude = n[0],
                Longitude = n[1],
                FlightLevel = (int)n[2],
                LegDistance = ASLength.Create<NauticalMile>(n[3]),
                AccumulatedDistance = ASLength.Create<NauticalMile>(n[4]),
                LegTime = ASTime.Create<Minute>(n[5]),
                AccumulatedTime = ASTime.Create<Minute>(n[6]),
                LegFuel = ASMass.Create(n[7], unit),
                AccumulatedFuel = ASMass.Create(n[8], unit),
                RemainingFuel = ASMass.Create(n[9], unit),
                Procedure = f[15].Trim(),
                Previous = previous
            };
        }
    }

    /// <summary>
    /// Picks the parser for a sequence text: the alternate parser for the log's alternate
    /// waypoint texts and for legs that start in the air, the destination parser otherwise.
    /// </summary>
    public class MFlightSequenceParserFactory
    {
        public static MFlightSequenceParserFactory Instance { get; } = new MFlightSequenceParserFactory();

        public IFlightSequenceParser CreateParser(string contents, EFlightSpecification flightSpec, EFlightLog flightLog)
        {
            bool isAlternateText = contents == flightLog.Alternate1Waypoints || contents == flightLog.Alternate2Waypoints
                || contents == flightLog.DepartureAlternateWaypoints;
            string firstLine = contents.Split('\n').Skip(1).FirstOrDefault(l => l.Trim().Length > 0);
            string[] f = firstLine?.Split(';');
            bool startsWithTakeoff = f != null && f.Length > 1 && int.TryParse(f[1], out int phase) && phase <= (int)FlightPhaseCode.Climb;
            if (isAlternateText || !startsWithTakeoff)
                return new MFlightSequenceAlternateParser(flightSpec, flightLog);
            return new MFlightSequenceDestinationParser(flightSpec, flightLog);
        }
    }
}
