/*
 * Parses a newline-separated flight log into a basic destination flight sequence. The first line
 * is dropped as a header, then takeoff, cruise and landing are parsed in turn, each starting from
 * the last event of the stage before. Fewer than two lines, or any stage that reports failure,
 * yields null.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.Entity.FlightEvent;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.Domain.ASFlight
{
    public class MFlightSequenceDestinationParser : MFlightSequenceParser
    {
        #region constructor
        public MFlightSequenceDestinationParser(
            EFlightSpecification flightSpec,
            IFlightLog flightLog) : base(flightSpec, flightLog)
        {
        }
        #endregion

        #region private interface
        /// <summary>
        /// Takeoff is always parsed, whatever the log type. Lines are split on '\n' only, so empty
        /// entries and any trailing '\r' on each line are kept. A trailing newline therefore leaves
        /// an empty last element.
        /// </summary>
        protected override EFlightSequence doParse(string flightSequenceString, PPSCalcFlightLogType type)
        {
            ETakeoffEventSequence takeoff = null;
            ECruiseStageEventSequence cruise = null;
            ELandingStageEventSequence landing = null;

            List<string> flightSequenceElements = flightSequenceString.Split(
                new char[] { '\n' }).ToList();
            if (flightSequenceElements.Count() <= 1)
                return null;
            flightSequenceElements.RemoveAt(0);
            if (parseTakeoffSequence(ref flightSequenceElements, out takeoff) == false)
                return null;

            EFlightEvent departure = (EFlightEvent)takeoff.Sequence.Last().Item2;
            if (parseCruiseSequence(departure, ref flightSequenceElements, out cruise) == false)
                return null;
            // If cruise produced no events, landing starts from the takeoff's last event.
            if (cruise.Sequence.Count > 0)
            {
                departure = (EFlightEvent)cruise.Sequence.Last().Item2;
            }
            if (parseLandingSequence(departure, ref flightSequenceElements, out landing) == false)
                return null;
            EBasicFlightSequence profile = 
                new EBasicFlightSequence(takeoff, cruise, landing);
            return profile;

        }

        #endregion

        #region private static variables
        private static object s_AccessControl = new object();
        #endregion
    }
}
