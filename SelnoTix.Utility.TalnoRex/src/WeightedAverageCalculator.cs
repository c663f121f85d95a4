/*
 * Computes a weighted mean over value and weight pairs, skipping null entries and throwing
 * InvalidDataException for a missing list or a zero total weight.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelnoTix.Utility.TalnoRex
{
    public static class WeightedAverageCalculator
    {
        public static double CalculateWeightedAverage(IReadOnlyCollection<WeightedAverageInput> averageCalculationSource)
        {
            if(averageCalculationSource == null)
            {
                throw new InvalidDataException("The input value list is missing");
            }

            // For pairs (2, 1) and (5, 3) the numerator is 2+15=17 and the denominator 4, giving
            // 4.25.
            var numerator = averageCalculationSource.Where(a => a != null).Sum(a => a.Value * a.Weight);
            var denominator = averageCalculationSource.Where(a => a != null).Sum(a => a.Weight);

            // An empty list, only nulls, or weights cancelling out, such as 2 and -2, all reach
            // zero here.
            if (denominator == 0)
            {
                throw new InvalidDataException("The sum of weights is zero - this is not allowed");
            }

            return numerator / denominator;
        }

    }


    public class WeightedAverageInput
    {
        public WeightedAverageInput(double value, double weight)
        {
            Value = value;
            Weight = weight;
        }
        public double Value { get; }
        public double Weight { get; }
    }
}
