/*
 * Tests the wind-corrected distance of route segments. A folder holding one forecast time is
 * built, segments are run through CALVELIAController, and the result is compared with the
 * still-air great-circle distance. The tests also check that a missing forecast time gives a zero
 * result that still counts as success, and which forecast file times are picked for an hour with
 * or without interpolation.
 */
using System;
using System.Collections.Generic;
using CALVELIA;
using Xunit;

namespace SelnoTix.Tests
{
    public class CALVELIATests
    {
        // One forecast at 06Z with wind from 090 at 50 kt on every level.
        private static string WindFromEast()
        {
            // Each test gets its own forecast folder. The lambda gives the byte for each level and
            // element, with level 11 element 3 set apart from the rest.
            string dir = Grb2FastroutingTests.NewDir();
            Grb2FastroutingTests.WriteDmi(dir, new DateTime(2013, 3, 5, 6, 0, 0),
                (level, element) => (byte)(level == 11 && element == 3 ? 255 : element == 0 ? 45 : element == 1 ? 50 : 100));
            return dir;
        }

        [Theory]
        [InlineData(5.0, 15.0, true)]   // eastbound: headwind
        [InlineData(15.0, 5.0, false)]  // westbound: tailwind
        public void WindCorrectedDistanceFollowsTheWind(double lon1, double lon2, bool longer)
        {
            var segment = new clsCALVELIA(55.0, 55.0, lon1, lon2, 300, new DateTime(2013, 3, 5, 6, 0, 0), 400);
            // The autoroute calculators keep one controller for all their calls.
            var controller = new CALVELIAController(WindFromEast(), true);
            // The same controller and segment are calculated twice. The second call must succeed
            // as well, and the asserts below read the result it leaves in segment.CALVELIA.
            Assert.True(controller.CalculateCALVELIA(ref segment));
            Assert.True(controller.CalculateCALVELIA(ref segment));

            // The 30 NM margin makes the two asserts exclusive: a 50 kt wind must change the
            // distance by more than that. Eastbound (longer = true) needs a result above still air
            // + 30; westbound needs one below still air − 30.
            double stillAir = Calculator.FindGCDistanceInNM(55.0, lon1, 55.0, lon2);
            Assert.Equal(longer, segment.CALVELIA > stillAir + 30);
            Assert.Equal(!longer, segment.CALVELIA < stillAir - 30);
        }

        [Theory]
        [InlineData(0.0, 0.0)]   // along the equator
        [InlineData(90.0, 80.0)] // from the north pole
        public void SegmentStartingOnTheTopGridRowIsCalculated(double lat1, double lat2)
        {
            var segment = new clsCALVELIA(lat1, lat2, 5.0, 15.0, 300, new DateTime(2013, 3, 5, 6, 0, 0), 400);
            Assert.True(new CALVELIAController(WindFromEast(), true).CalculateCALVELIA(ref segment));
            Assert.True(segment.CALVELIA > 0);
        }

        /// <summary>
        /// The time is 09Z, between two forecast times. With only the 06Z file present, the call
        /// returns true but leaves 0 in CALVELIA instead of failing.
        /// </summary>
        [Fact]
        public void MissingForecastTimeGivesZeroButSucceeds()
        {
            // 09Z needs the 06Z and 12Z files; only 06Z exists.
            var segments = new List<clsCALVELIA> { new clsCALVELIA(55.0, 55.0, 5.0, 15.0, 300, new DateTime(2013, 3, 5, 9, 0, 0), 400) };
            Assert.True(new CALVELIAController(WindFromEast(), true).CalculateCALVELIA(ref segments));
            Assert.Equal(0, segments[0].CALVELIA);
        }

        /// <summary>
        /// An exact forecast hour needs one file (12 → 12) even with interpolation. Otherwise
        /// interpolation takes the times on both sides (7 → 6 and 12). Without it, the single
        /// nearer time is taken (7 → 6, 9 → 12).
        /// </summary>
        [Theory]
        [InlineData(7, true, new[] { 6, 12 })]
        [InlineData(7, false, new[] { 6 })]
        [InlineData(9, false, new[] { 12 })]
        [InlineData(12, true, new[] { 12 })]
        public void PicksTheForecastFileTimes(int hour, bool interpolate, int[] expectedHours)
        {
            var times = GrbwDate.FindDmiFileTimes(new DateTime(2013, 3, 5, hour, 0, 0), interpolate);
            Assert.Equal(expectedHours, times.ConvertAll(t => t.Hour).ToArray());
        }
    }
}
