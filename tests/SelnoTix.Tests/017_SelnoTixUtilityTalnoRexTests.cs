using System.Collections.Generic;
using System.IO;
using SelnoTix.Utility.TalnoRex;
using Xunit;

namespace SelnoTix.Tests
{
    public class TalnoRexTests
    {
        [Fact]
        public void ParsesCommaAndPointDecimals()
        {
            Assert.Equal(1.5, PPSNumbers.ParsePPSDouble("1,5"));
            Assert.Equal(1.5, PPSNumbers.ParsePPSDouble("1.5"));
        }
    }
}
