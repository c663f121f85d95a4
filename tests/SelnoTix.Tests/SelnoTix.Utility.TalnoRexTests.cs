/*
 * Checks two TalnoRex helpers: PPSNumbers, which parses decimals written with a comma or a point
 * and falls back to a given value on bad input, and WeightedAverageCalculator.
 */
using System.Collections.Generic;
using System.IO;
using SelnoTix.Utility.TalnoRex;
using Xunit;

namespace SelnoTix.Tests
{
    public class TalnoRexTests
    {
        [Fact]
        public void ParsesCommaAndPointDecimalsAndFallsBackOnBadInput()
        {
            Assert.Equal(1.5, PPSNumbers.ParsePPSDouble("1,5"));
            Assert.Equal(1.5, PPSNumbers.ParsePPSDouble("1.5"));
            Assert.Equal(7, PPSNumbers.ParsePPSDouble("abc", 7));
            // A thousands separator together with a decimal point is refused.
            Assert.False(PPSNumbers.TryParsePPSDouble("1,234.5", out _));
        }

        [Fact]
        public void WeightedAverageSkipsNullsAndRefusesZeroWeight()
        {
            var input = new List<WeightedAverageInput> { new WeightedAverageInput(2, 1), null, new WeightedAverageInput(4, 3) };
            // (2*1 + 4*3) / (1 + 3) = 14 / 4 = 3.5, and the null entry is skipped.
            Assert.Equal(3.5, WeightedAverageCalculator.CalculateWeightedAverage(input));
            Assert.Throws<InvalidDataException>(() => WeightedAverageCalculator.CalculateWeightedAverage(new List<WeightedAverageInput> { new WeightedAverageInput(2, 0) }));
        }
    }
}
