/*
 * Holds one single-engine sequence line: a type, an entry and an exit time, and the entry and exit
 * coordinates. The line constructor splits seven fields and parses them by position. ToFLTLine
 * writes them back in the same order, formatting both times with the one shared pattern so that a
 * parsed line round-trips.
 */
using System;
using System.Globalization;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// A line of the single-engine sequences block:
    /// TYPE;ENTRYTIME;EXITTIME;ENTRYLAT;ENTRYLON;EXITLAT;EXITLON, times as yyyyMMddHHmm.
    /// </summary>
    public class PPSFLTSEOpsSequence
    {
        /// <summary>
        /// Shared by parsing and writing so both directions use one pattern; seconds are not part
        /// of it, so a time holding seconds loses them in ToFLTLine.
        /// </summary>
        private const string TimeFormat = "yyyyMMddHHmm";

        public string SequenceType { get; set; }
        public DateTime EntryTime { get; set; }
        public DateTime ExitTime { get; set; }
        public double EntryLatitude { get; set; }
        public double EntryLongitude { get; set; }
        public double ExitLatitude { get; set; }
        public double ExitLongitude { get; set; }

        public PPSFLTSEOpsSequence()
        {
        }

        public PPSFLTSEOpsSequence(string SequenceLine)
        {
            string[] f = FLTLineFields.Split(SequenceLine, 7);
            SequenceType = f[0];
            // ParseExact throws FormatException unless the field has exactly the twelve digits of
            // the pattern, and the parsed time has DateTimeKind.Unspecified.
            EntryTime = DateTime.ParseExact(f[1], TimeFormat, CultureInfo.InvariantCulture);
            ExitTime = DateTime.ParseExact(f[2], TimeFormat, CultureInfo.InvariantCulture);
            EntryLatitude = FLTLineFields.ToDouble(f[3]);
            EntryLongitude = FLTLineFields.ToDouble(f[4]);
            ExitLatitude = FLTLineFields.ToDouble(f[5]);
            ExitLongitude = FLTLineFields.ToDouble(f[6]);
        }

        public string ToFLTLine()
        {
            return FLTLineFields.Join(SequenceType, EntryTime.ToString(TimeFormat, CultureInfo.InvariantCulture), ExitTime.ToString(TimeFormat, CultureInfo.InvariantCulture),
                EntryLatitude, EntryLongitude, ExitLatitude, ExitLongitude);
        }
    }
}
