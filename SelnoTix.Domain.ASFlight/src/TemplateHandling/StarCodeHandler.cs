using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.Domain.ASFlight.TemplateHandling
{
    /// <summary>
    /// Fills the aircraft's template texts (top and end text of the flight log) with the flight's
    /// values: the star codes *FLTNO, *ACFT, *DEP, *DEST, *ALT1, *ALT2 and *STD (ddHHmm UTC).
    /// A code without a value in the flight becomes empty.
    /// </summary>
    public static class StarCodeHandler
    {
        public static IEnumerable<string> ReplaceStarCodes(IEnumerable<string> lines, EFlightSpecification flightSpec)
        {
            if (lines == null || flightSpec == null)
                return lines;
            // Longest codes first, so that *ALT1 is not taken for a shorter code.
            var values = new Dictionary<string, string>
            {
                { "*FLTNO", flightSpec.FLTNumber },
                { "*ACFT", flightSpec.Aircraft?.Name },
                { "*DEST", flightSpec.DestinationAirport?.Identifier },
                { "*ALT1", flightSpec.ALT1?.Identifier },
                { "*ALT2", flightSpec.ALT2?.Identifier },
                { "*DEP", flightSpec.DepartureAirport?.Identifier },
                { "*STD", flightSpec.DepartureTime.ToString("ddHHmm", CultureInfo.InvariantCulture) },
            };
            return lines.Select(line => values.OrderByDescending(v => v.Key.Length)
                .Aggregate(line ?? string.Empty, (text, code) => text.Replace(code.Key, code.Value ?? string.Empty))).ToList();
        }
    }
}
