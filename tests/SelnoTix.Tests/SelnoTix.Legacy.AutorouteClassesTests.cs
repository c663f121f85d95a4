/*
 * Checks the legacy autoroute distance code: the great-circle calculator chosen for the distance
 * method, the distance of each segment and the route total.
 */
using System.Collections.Generic;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Entity;
using Xunit;

namespace SelnoTix.Tests
{
    public class LegacyAutorouteClassesTests
    {
        /// <summary>
        /// Only the identifier and position vary; the other EPoint fields are fixed.
        /// </summary>
        private static EPoint Pt(string id, double lat, double lon) => new EPoint(1, lat, lon, "EKDK", "", id, "EK", "0", "", id);

        [Fact]
        public void GreatCircleCalculatorSetsLegDistancesAndRouteTotals()
        {
            var start = new clsAutorouteStartData("nav", new clsAPT("EKCH"), new clsAPT("ESSA"), AutorouteCalcMethod.Distance, 450, false, false);
            var calc = DistanceCalculator.GetDistanceCalculator(start);
            Assert.IsType<GCDistanceCalculator>(calc);

            var a = Pt("A", 0, 0); var b = Pt("B", 1, 0); var c = Pt("C", 1, 1);
            var awy = new clsAutoRouteSegment(a, b, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway);
            var srs = new clsAutoRouteSegment(b, c, 7, AutorouteCalcMethod.Distance, 350, 350, ASType.SRS);
            calc.CalcDist(new Dictionary<string, clsAutoRouteSegment> { { awy.Id, awy }, { srs.Id, srs } });
            // A to B is one degree of latitude, about 60 nautical miles.
            Assert.Equal(60, awy.Dist, 0);
            Assert.Equal(7, srs.Dist);            // SRS keeps its own distance
            calc.CalcDist(srs, true);
            // Passing true forces the SRS to be recalculated. B to C is one degree of longitude at
            // 1° N: 60 × cos 1° ≈ 59.99, which rounds to 60.
            Assert.Equal(60, srs.Dist, 0);

            var route = new clsRoute(new List<clsAutoRouteSegment> { awy, srs });
            // The route distance is the sum of its segments, 60 + 60, and ToString lists each
            // segment's end point.
            Assert.Equal(120, route.RouteDistance, 0);
            Assert.Equal("B, C", route.ToString());
        }
    }
}
