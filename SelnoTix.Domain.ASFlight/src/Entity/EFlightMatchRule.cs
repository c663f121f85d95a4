using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity
{
    /// <summary>
    /// A rule of the account's rule files that applies to the flights it names: by registration,
    /// aircraft type, departure and destination airport. An empty criterion applies to any flight;
    /// an airport code ending in '*' names every airport starting with the rest (EK* for Denmark).
    /// </summary>
    public abstract class EFlightMatchRule : IMatchWeightEnabledEntity
    {
        public string[] Registrations { get; set; } = new string[0];
        public string[] AircraftTypes { get; set; } = new string[0];
        public string[] DepartureAirports { get; set; } = new string[0];
        public string[] DestinationAirports { get; set; } = new string[0];

        /// <summary>
        /// Set by the last match: 1 for a rule without criteria, plus one for every criterion the
        /// flight met; 0 when the flight failed one, or lacked the value a criterion names.
        /// </summary>
        public int MatchWeight { get; private set; }

        public bool Matches(EFlightSpecification flightSpec)
        {
            var criteria = new[]
            {
                Tuple.Create(Registrations, flightSpec?.Aircraft?.TailNumber),
                Tuple.Create(AircraftTypes, flightSpec?.AircraftType?.ICAOId),
                Tuple.Create(DepartureAirports, flightSpec?.DepartureAirport?.Identifier),
                Tuple.Create(DestinationAirports, flightSpec?.DestinationAirport?.Identifier),
            }.Where(c => c.Item1 != null && c.Item1.Length > 0).ToList();
            MatchWeight = flightSpec != null && criteria.All(c => Meets(c.Item1, c.Item2)) ? 1 + criteria.Count : 0;
            return MatchWeight > 0;
        }

        private static bool Meets(IEnumerable<string> values, string flightValue) =>
            !string.IsNullOrEmpty(flightValue) && values.Any(v => v.EndsWith("*")
                ? flightValue.StartsWith(v.TrimEnd('*'), StringComparison.OrdinalIgnoreCase)
                : string.Equals(v, flightValue, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Picks the rules that apply to a flight, the best match (most criteria met) first.
    /// </summary>
    public abstract class EFlightMatchRuleMatcher<T> where T : EFlightMatchRule
    {
        private readonly List<T> m_Rules;

        protected EFlightMatchRuleMatcher(IEnumerable<T> rules)
        {
            m_Rules = (rules ?? Enumerable.Empty<T>()).ToList();
        }

        public IEnumerable<T> GetMatches(EFlightSpecification flightSpec) =>
            m_Rules.Where(r => r.Matches(flightSpec)).OrderByDescending(r => r.MatchWeight).ToList();
    }
}
