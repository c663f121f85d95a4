using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Utility.ASErrorHandling.Log;
using SelnoTix.Utility.ASUnits.ASMass;
using Xunit;

namespace SelnoTix.Tests
{
    public class DomainAircraftTests
    {
        private class RecordingLog : IASLog
        {
            public List<string> Messages = new List<string>();
            public void Info(object message, Exception exception = null) => Messages.Add(message.ToString());
        }

        [Theory]
        [InlineData(" k", typeof(Kilogram), 0)]
        [InlineData("L", typeof(Pound), 0)]
        [InlineData("X", typeof(Pound), 1)]
        public void WeightUnitCodesAreParsedAndAnUnknownCodeIsLoggedAsPounds(string code, Type unit, int logged)
        {
            var log = new RecordingLog();
            Assert.IsType(unit, MAircraftAC6WeightUnitParser.ParseWeightUnit(code, "OYABC", log));
            Assert.Equal(logged, log.Messages.Count(m => m.Contains("OYABC")));
        }
    }
}
