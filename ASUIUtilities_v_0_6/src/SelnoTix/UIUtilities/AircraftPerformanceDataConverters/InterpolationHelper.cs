using System.Collections.Generic;

namespace AircraftConfiguration.Converters
{
    /// <summary>
    /// Linear interpolation on a flight-level table: the bracket's lower index, the position
    /// between its two levels, and a value at that position.
    /// </summary>
    public static class InterpolationHelper
    {
        /// <summary>
        /// The lower index of the two levels around the flight level; below the table 0, above it
        /// the last but one, so that index + 1 is a row.
        /// </summary>
        public static int FindClosestFlightLevelIndex(List<int> flightLevels, int flightLevel)
        {
            int index = 0;
            for (int i = 0; i < flightLevels.Count - 1; i++)
            {
                if (flightLevels[i] <= flightLevel)
                {
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// For levels 310 and 330 and flight level 320, 0.5; past the table's ends the fraction
        /// extrapolates on the bracket.
        /// </summary>
        public static double CalculateFraction(List<int> flightLevels, int flightLevel, int index)
        {
            if (index + 1 >= flightLevels.Count || flightLevels[index + 1] == flightLevels[index])
            {
                return 0;
            }
            return (double)(flightLevel - flightLevels[index]) / (flightLevels[index + 1] - flightLevels[index]);
        }

        /// <summary>An empty table gives 0, a table without a next row its last value.</summary>
        public static double InterpolateValue(int[] values, int index, double fraction)
        {
            if (values == null || values.Length == 0)
            {
                return 0;
            }
            if (index + 1 >= values.Length)
            {
                return values[values.Length - 1];
            }
            return values[index] + (values[index + 1] - values[index]) * fraction;
        }
    }
}
