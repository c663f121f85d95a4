/*
 * Writes the flight's single-engine airports and sequences into the main log text as two marked
 * sections, one FLT line per airport and per sequence, through the main log data helper's
 * add-or-replace call.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.MainLogDataHelper;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASFlight.Entity.SingleEngineOps
{
    public static partial class MSingleEngineOpsReportGenerator
    {
        /// <summary>
        /// The main log with the flight's single-engine airports and sequences as its
        /// "@@STARTSEOPSAPTS" and "@@STARTSEOPSSEQ" sections (FLT line format, added or replaced);
        /// unchanged when the flight has no single-engine airports.
        /// </summary>
        public static string GenerateSETData(EFlightSpecification flightSpec, string mainlog)
        {
            var data = flightSpec.DestinationSingleEngineOpsData;
            // Also returns the log unchanged when there is no single-engine data at all.
            if (data?.SingleEngineOpsAirportList == null || !data.SingleEngineOpsAirportList.Any())
                return mainlog;
            var helper = MainLogDataHelperLocator.MainLogDataHelper;
            // The range goes out in nautical miles and the safety margin in feet.
            var airports = data.SingleEngineOpsAirportList.Select(a => new PPSFLTSEOpsAirport
            {
                AirportIcaoCode = a.Airport.Identifier,
                SingleEngineGlideRange = a.Range.In(new NauticalMile()),
                BasedOnFlightlevel = ConvertToFlightlevelInteger(a.BasedOnFlightlevel),
                SafetyMargin = a.SafetyMargin.In(new Feet())
            }.ToFLTLine());
            // A null sequence list writes an empty sequence section rather than none.
            var sequences = (data.SingleEngineOpsSequenceList ?? new List<ISingleEngineOpsSequence>()).Select(s => new PPSFLTSEOpsSequence
            {
                SequenceType = s.SequenceType.ToString(),
                EntryTime = s.EntryTime,
                ExitTime = s.ExitTime,
                EntryLatitude = s.EntryPosition.Latitude,
                EntryLongitude = s.EntryPosition.Longitude,
                ExitLatitude = s.ExitPosition.Latitude,
                ExitLongitude = s.ExitPosition.Longitude
            }.ToFLTLine());
            // The second call works on the text the first one returned, so both sections end up in
            // the result; the out value is not used.
            string text = helper.AddOrReplaceAtAtCodeSection(mainlog, new[] { "@@STARTSEOPSAPTS", string.Join("\r\n", airports), "@@ENDSEOPSAPTS" }, out _);
            return helper.AddOrReplaceAtAtCodeSection(text, new[] { "@@STARTSEOPSSEQ", string.Join("\r\n", sequences), "@@ENDSEOPSSEQ" }, out _);
        }
    }
}
