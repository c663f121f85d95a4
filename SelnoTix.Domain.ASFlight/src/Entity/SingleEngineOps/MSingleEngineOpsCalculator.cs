/*
 * Classifies each event of the destination sequence as climb, descent, or cruise inside or outside
 * the glide circles of the single-engine airports, and merges runs of the same class into
 * sequences. The airport circles are rebuilt first and every point is tested against them with
 * SqlGeography. The finished sequences replace those stored on the flight specification's
 * single-engine data. Calculate returns a message instead when there are no airports or no
 * calculated sequence.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Types;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASFlight.Entity.SingleEngineOps
{
    /// <summary>
    /// Splits the calculated flight into single-engine sequences: the climb, then the cruise inside
    /// or outside the glide range of the single-engine airports, then the descent. The sequences are
    /// stored in the destination's single-engine data; every stretch outside the glide range is
    /// reported in the error text (empty when the whole cruise stays within reach of an airport).
    /// </summary>
    public partial class MSingleEngineOpsCalculator
    {
        private readonly EFlightSpecification m_FlightSpec;
        private readonly EFlightLog m_FlightLog;

        private MSingleEngineOpsCalculator(EFlightSpecification flightSpec, EFlightLog flightLog)
        {
            m_FlightSpec = flightSpec;
            m_FlightLog = flightLog;
        }

        public static MSingleEngineOpsCalculator Instance(EFlightSpecification flightSpec, IFlightLog flightLog)
        {
            // A flight log that is not an EFlightLog becomes null, and Calculate then reports that
            // no sequence was calculated.
            return new MSingleEngineOpsCalculator(flightSpec, flightLog as EFlightLog);
        }

        public string Calculate()
        {
            var data = m_FlightSpec.DestinationSingleEngineOpsData;
            // Both early returns leave the stored sequences untouched.
            if (data == null || data.SingleEngineOpsAirportList.Count == 0)
                return "No single engine ops airports for the flight";
            if (m_FlightLog?.DestinationSequence == null)
                return "No calculated flight sequence for single engine ops";

            RefreshAirportRanges(data.SingleEngineOpsAirportList);
            var shapes = data.SingleEngineOpsAirportList.Where(a => a.SingleEngineRangeShape != null).Select(a => a.SingleEngineRangeShape).ToList();

            var sequences = new List<ISingleEngineOpsSequence>();
            SingleEngineOpsSequence current = null;
            foreach (var flightEvent in m_FlightLog.DestinationSequence.Events)
            {
                var position = new ASSphereCoord2D(flightEvent.Latitude, flightEvent.Longitude);
                // An event's time is the departure time plus its accumulated time; an event
                // without one counts as the departure itself.
                var time = m_FlightSpec.DepartureTime + (flightEvent.AccumulatedTime?.AsTimeSpan() ?? TimeSpan.Zero);
                var type = SequenceTypeOf(flightEvent.PhaseCode, position, shapes);
                // Each event first extends the open sequence to itself, then starts a new one
                // there if the class changed, so adjacent sequences share a boundary. Climb events
                // at 0 and 10 min, cruise at 20 and 30 and descent at 40 give climb 0-20, inside
                // 20-40 and descent 40-40.
                if (current != null)
                {
                    current.ExitPosition = position;
                    current.ExitTime = time;
                }
                if (current == null || current.SequenceType != type)
                {
                    current = new SingleEngineOpsSequence(type, position, time, time) { ExitPosition = position };
                    sequences.Add(current);
                }
            }
            // When the stored list is null nothing is kept, but the error text is still built.
            data.SingleEngineOpsSequenceList?.Clear();
            data.SingleEngineOpsSequenceList?.AddRange(sequences);

            var error = new StringBuilder();
            foreach (var outside in sequences.Where(s => s.SequenceType == SingleEngineOpsSequenceType.OutsideGlideRange))
            {
                // Writes one line per outside stretch, so 10:05 to 10:47 gives 42 min; the text
                // ends with a line break when it is not empty.
                error.AppendFormat(CultureInfo.InvariantCulture, "Outside single engine glide range from {0:HH:mm} to {1:HH:mm} ({2:F0} min)\r\n",
                    outside.EntryTime, outside.ExitTime, outside.TotalTime.TotalMinutes);
            }
            return error.ToString();
        }

        /// <summary>
        /// Climb and descent phases are classified by phase alone and every other phase by
        /// position, so with no shapes the whole cruise is outside.
        /// </summary>
        private static SingleEngineOpsSequenceType SequenceTypeOf(FlightPhaseCode phase, ASSphereCoord2D position, List<SqlGeography> shapes)
        {
            switch (phase)
            {
                case FlightPhaseCode.Takeoff:
                case FlightPhaseCode.ClimbOut:
                case FlightPhaseCode.Climb:
                    return SingleEngineOpsSequenceType.Climb;
                case FlightPhaseCode.Descent:
                case FlightPhaseCode.Approach:
                case FlightPhaseCode.Landing:
                    return SingleEngineOpsSequenceType.Descend;
            }
            // WKT puts longitude before latitude; the point uses the same SRID as the airport
            // shapes, as the intersection needs.
            var point = SqlGeography.STGeomFromText(new SqlChars(string.Format(CultureInfo.InvariantCulture, "POINT({0} {1})", position.Longitude, position.Latitude)), 4326);
            // IsTrue treats a null SqlBoolean as false.
            return shapes.Any(s => s.STIntersects(point).IsTrue) ? SingleEngineOpsSequenceType.InsideGlideRange : SingleEngineOpsSequenceType.OutsideGlideRange;
        }
    }
}
