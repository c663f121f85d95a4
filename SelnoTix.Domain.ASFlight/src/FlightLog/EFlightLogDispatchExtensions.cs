using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>The dispatch checks and texts of a calculated flight log.</summary>
    public static class EFlightLogDispatchExtensions
    {
        /// <summary>
        /// True when the centre of gravity at the ramp, at take-off and at landing lies between the
        /// forward and aft arm limits of the aircraft type's envelope at that mass (limits linear
        /// between the envelope's masses; a mass outside them is outside the envelope).
        /// </summary>
        public static bool IsCGsWithinEnvelope(this EFlightLog flightLog)
        {
            var envelope = (flightLog.Aircraft?.Type as EAircraftType)?.Envelope;
            if (envelope == null)
                return true;
            foreach (var state in new[] { flightLog.AircraftRampState, flightLog.AircraftTakeoffState, flightLog.AircraftLandingState }.Where(s => s != null))
            {
                double mass = state.CalculateTotalWeight().InPounds(), arm = state.CalculateCenterOfGravity().BaseValue;
                double? min = ArmAt(envelope.GetMinArmList, mass), max = ArmAt(envelope.GetMaxArmList, mass);
                if (min == null || max == null || arm < min || arm > max)
                    return false;
            }
            return true;
        }

        /// <summary>The limit arm at a mass, from points of (arm, mass in pounds); null outside their masses.</summary>
        private static double? ArmAt(List<ASPoint> limits, double mass)
        {
            var points = limits.OrderBy(p => p.Coordinate.Longitude).ToList();
            for (int i = 0; i < points.Count; i++)
            {
                double m1 = points[i].Coordinate.Longitude, a1 = points[i].Coordinate.Latitude;
                if (mass == m1)
                    return a1;
                if (i + 1 < points.Count && mass > m1 && mass < points[i + 1].Coordinate.Longitude)
                {
                    double m2 = points[i + 1].Coordinate.Longitude, a2 = points[i + 1].Coordinate.Latitude;
                    return a1 + (a2 - a1) * (mass - m1) / (m2 - m1);
                }
            }
            return null;
        }

        /// <summary>
        /// The flight's ICAO FPL message in short form (items 7 to 18) from the log; with the
        /// supplementary information, item 19 follows: E/ the fuel endurance, C/ the pilot in command.
        /// </summary>
        public static string GenerateShortATC(this EFlightLog flightLog, bool includeSupplementaryInfo)
        {
            string fpl = DTOFlightLogConverter.GenerateShortATC(DTOFlightLogConverter.ToDTOFlightLog((EFlightSpecification)flightLog.Parrent, flightLog));
            if (!includeSupplementaryInfo)
                return fpl;
            var item19 = new List<string>();
            if (flightLog.ATCEndurance != null)
            {
                int minutes = (int)System.Math.Round(flightLog.ATCEndurance.In<Minute>());
                item19.Add(string.Format("E/{0:00}{1:00}", minutes / 60, minutes % 60));
            }
            if (flightLog.GetCrewTypePilot() != null)
                item19.Add("C/" + flightLog.PilotInCommand.Trim().ToUpperInvariant());
            return item19.Count == 0 ? fpl : fpl.Substring(0, fpl.Length - 1) + "\r\n-" + string.Join(" ", item19) + ")";
        }
    }
}
