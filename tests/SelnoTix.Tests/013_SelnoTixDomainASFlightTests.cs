using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightPhase;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using Xunit;

namespace SelnoTix.Tests
{
    public class SelnoTixDomainASFlightTests
    {
        private class Phase : IEFlightPhase { public FlightPhaseCode PhaseCode { get; set; } }

        private class Setting : IPPSSetting
        {
            public string CodeName { get; set; }
            public string Name => CodeName;
            public object Value { get; set; }
        }

        // Sequences of a PPS flight log are split by phase: take-off, cruise and landing groups.
        [Theory]
        [InlineData(FlightPhaseCode.ClimbOut, "T")]
        [InlineData(FlightPhaseCode.Climb, "T")]
        [InlineData(FlightPhaseCode.LongRangeCruise, "C")]
        [InlineData(FlightPhaseCode.InitialCruise, "C")]
        [InlineData(FlightPhaseCode.Descent, "L")]
        [InlineData(FlightPhaseCode.Approach, "L")]
        public void FlightPhasesFallIntoOneStageGroup(FlightPhaseCode code, string group)
        {
            var phase = new Phase { PhaseCode = code };
            string actual = (EFlightStage.IsTakeoffPhase(phase) ? "T" : "") + (EFlightStage.IsCruisePhase(phase) ? "C" : "")
                + (EFlightStage.IsLandingPhase(phase) ? "L" : "");
            Assert.Equal(group, actual);
        }

        // The FLT input names the months of a customized historical wind by the first and last.
        [Theory]
        [InlineData(new[] { 3, 4, 6 }, "3-6", "Mar-Jun")]
        [InlineData(new[] { 11 }, "11", "Nov")]
        [InlineData(new int[0], "", "")]
        public void CustomizedWindMonthsAreWrittenAsARange(int[] months, string fltText, string rangeText)
        {
            var wind = new CustomizedHistoricalWindType { IncludedMonths = months.Select(m => new DateTime(2024, m, 1)).ToList() };
            Assert.Equal(fltText, wind.IncludedMonthsFLTFormatted);
            Assert.Equal(rangeText, wind.IncludedMonthsRange);
            Assert.Equal(4, wind.TypeId);
        }

        // PPS settings: a later setting with the same code (the aircraft override) replaces the
        // value of the earlier one (the user's), which keeps its place.
        [Fact]
        public void LaterSettingOfACodeReplacesTheValueInPlace()
        {
            var settings = new PPSSettingsCollection();
            settings.Add(new Setting { CodeName = "AJ", Value = false });
            settings.Add(new Setting { CodeName = "AK", Value = false });
            settings.Add(new Setting { CodeName = "AJ", Value = true });

            Assert.Equal(new[] { "AJ", "AK" }, settings.Select(s => s.CodeName));
            Assert.Equal(true, settings.First().Value);
        }
    }
}
