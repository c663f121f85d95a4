using System;

namespace SelnoTix.NavigationDatabase.Interfaces
{
    /// <summary>
    /// How well an airport matches a typed search text, for ordering search results.
    /// </summary>
    public static class AirportSearchExtensions
    {
        /// <summary>
        /// The Levenshtein distance (case ignored) from the search text to the airport's identifier,
        /// IATA code or name, whichever is nearest: 0 for an exact match, lower is better.
        /// </summary>
        public static int SearchStringMatchWeight(this IAirport airport, string searchString)
        {
            string search = (searchString ?? "").ToUpperInvariant();
            int weight = int.MaxValue;
            foreach (var text in new[] { airport.Identifier, airport.IATA, airport.Name })
            {
                if (!string.IsNullOrEmpty(text))
                {
                    weight = Math.Min(weight, Distance(search, text.ToUpperInvariant()));
                }
            }

            return weight;
        }

        private static int Distance(string a, string b)
        {
            var previous = new int[b.Length + 1];
            var current = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++)
            {
                previous[j] = j;
            }

            for (int i = 1; i <= a.Length; i++)
            {
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int substitution = previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1);
                    current[j] = Math.Min(substitution, Math.Min(previous[j], current[j - 1]) + 1);
                }

                var swap = previous;
                previous = current;
                current = swap;
            }

            return previous[b.Length];
        }
    }
}
