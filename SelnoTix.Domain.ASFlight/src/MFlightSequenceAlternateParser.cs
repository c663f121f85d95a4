/*
 * Parses a line-based flight log into an alternate flight sequence, with takeoff, cruise and
 * landing stages parsed in turn, each starting from the last event of the stage before. For PDP
 * logs the takeoff stage is skipped. Lines hold ';'-separated fields, and field 1 selects the line
 * type. The lines may be rewritten before parsing. When a cruise line (field 1 "3") follows a STAR
 * line (field 1 "6", field 15 "STAR"), later long lines are relabelled from type 3 to type 6.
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
    public class MFlightSequenceAlternateParser : MFlightSequenceParser
    {
        #region constructor
        public MFlightSequenceAlternateParser(
            EFlightSpecification flightSpec,
            IFlightLog flightLog) : base(flightSpec, flightLog)
        {
        }
        #endregion


        #region private interface
        /// <summary>
        /// The log needs at least two lines, because the first line is dropped as a header. For PDP
        /// logs the departure stays null, so cruise parsing starts with no takeoff event and the
        /// result carries a null takeoff. If any stage parser reports failure, the whole parse
        /// yields null.
        /// </summary>
        protected override EFlightSequence doParse(string flightSequenceString, PPSCalcFlightLogType flightLogType)
        {
            ETakeoffEventSequence takeoff = null;
            ECruiseStageEventSequence cruise = null;
            ELandingStageEventSequence landing = null;

            List<string> flightSequenceElements = GetFlightSequenceElementsFromString(flightSequenceString);
            if (flightSequenceElements.Count() <= 1)
                return null;
            flightSequenceElements.RemoveAt(0);
            EFlightEvent departure = null;
            if (flightLogType != PPSCalcFlightLogType.PDP)
            {
                if (parseTakeoffSequence(ref flightSequenceElements, out takeoff) == false)
                    return null;

                departure = (EFlightEvent)takeoff.Sequence.Last().Item2;
            }

            if (parseCruiseSequence(departure, ref flightSequenceElements, out cruise) == false)
                return null;
            // If cruise produced no events, landing starts from the takeoff's last event, or from
            // null for PDP logs.
            if (cruise.Sequence.Count > 0)
            {
                departure = (EFlightEvent)cruise.Sequence.Last().Item2;
            }
            if (parseLandingSequence(departure, ref flightSequenceElements, out landing) == false)
                return null;
            EAlternateFlightSequence profile =
                new EAlternateFlightSequence(takeoff, cruise, landing);
            return profile;

        }

        /// <summary>
        /// Splitting on each character of Environment.NewLine with RemoveEmptyEntries drops blank
        /// lines and the empty pieces between CR and LF. Null or empty input gives an empty list,
        /// which makes doParse return null.
        /// </summary>
        private List<string> GetFlightSequenceElementsFromString(string flightSequenceString)
        {
            var flightSequenceElements = new List<string>();

            if (string.IsNullOrEmpty(flightSequenceString)) 
                return flightSequenceElements;

            var unsanitizedFlightSequenceElements = flightSequenceString
                                                        .Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                                                        .ToList();

            if (!unsanitizedFlightSequenceElements.Any()) 
                return flightSequenceElements;

            // Lines come back untouched unless a cruise line appears after a STAR line.
            if (!ShouldStarProfileBeCorrected(unsanitizedFlightSequenceElements))
            {
                return unsanitizedFlightSequenceElements;
            }

            // The rewrite starts at the first line with more than 15 fields whose field 1 is "6".
            // From that line on, every line with more than 15 fields is rewritten, and shorter
            // lines pass through unchanged without starting it.
            var starStarted = false;
            foreach (var element in unsanitizedFlightSequenceElements)
            {
                var item = element;
                var fltsValues = item.Split(";".ToCharArray());
                if (fltsValues.Length > 15)
                {
                    // This start condition checks field 1 only. Unlike IsStarFlightSequence, it
                    // does not need "STAR" in field 15.
                    if (fltsValues[1] == "6")
                    {
                        starStarted = true;
                    }
                    if (starStarted)
                    {
                        var index = item.IndexOf(";3;", StringComparison.Ordinal);
                        // The first ";3;" anywhere in the line is replaced, but only when it
                        // starts after position 0. Example: for "A;3;X;..." the index is 1, so the
                        // line becomes "A" + ";6;" + "X;...", giving "A;6;X;...".
                        if (index > 0)
                        {
                            var correction = item.Substring(index);
                            correction = ";6;" + correction.Substring(3);
                            var subs = item.Substring(0, index);
                            var newItem = subs + correction;
                            item = newItem;
                        }
                    }
                }
                flightSequenceElements.Add(item);
            }
            return flightSequenceElements;
        }

        /// <summary>
        /// Returns true only when a line with field 1 "3" comes after the first STAR line. One line
        /// cannot be both, since their field 1 values differ.
        /// </summary>
        private bool ShouldStarProfileBeCorrected(List<string> flightSequenceElements)
        {
            var starStarted = false;
            foreach (var item in flightSequenceElements)
            {
                var fltsValues = item.Split(";".ToCharArray());

                if (!starStarted)
                {
                    starStarted = IsStarFlightSequence(fltsValues);
                }

                if (starStarted && IsCruiseFlightSequence(fltsValues))
                {
                    return true;
                }                
            }
            return false;
        }

        /// <summary>
        /// Needs at least 16 fields, with field 1 "6" and field 15 "STAR". Null or empty input
        /// gives false.
        /// </summary>
        private bool IsStarFlightSequence(string[] flightSequenceValues)
        {
            if (flightSequenceValues == null 
                || !flightSequenceValues.Any())
                return false;

            var isStarFlightSequence = flightSequenceValues.Count() > 15
                                    && flightSequenceValues[1] == "6"
                                    && flightSequenceValues[15] == "STAR";
            return isStarFlightSequence;
        }

        /// <summary>
        /// Needs at least two fields, with field 1 equal to "3". Null or empty input gives false.
        /// </summary>
        private bool IsCruiseFlightSequence(string[] flightSequenceValues)
        {
            if (flightSequenceValues == null 
                || !flightSequenceValues.Any())
                return false;

            var isCruiseFlightSequence = flightSequenceValues.Count() > 1
                                    && flightSequenceValues[1] == "3";
            return isCruiseFlightSequence;
        }
        #endregion
    }
}
