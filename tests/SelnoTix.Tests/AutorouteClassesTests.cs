/*
 * Checks that clsRoute totals its leg distances from the departure airport through every segment
 * end, and that its data set holds one row per airway run. Three segments along the zero meridian,
 * two on UN1 and one on UN2, make both results easy to trace.
 */
using System.Collections.Generic;
using System.Linq;
using AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using Xunit;

namespace SelnoTix.Tests
{
    public class AutorouteClassesTests
    {
        [Fact]
        public void RouteTotalsAndDataSetRowsPerAirway()
        {
            var adep = new clsAPT(new clsPosition(0, 0), "ADEP");
            var start = new clsAutorouteStartData("nav", adep, new clsAPT(new clsPosition(3, 0), "DEST"), AutorouteCalcMethod.Distance, 450, false, false);
            clsAutoRouteSegment Seg(string from, double fromLat, string to, double toLat, string awy) =>
                new clsAutoRouteSegment(from, new clsPosition(fromLat, 0), 0, to, new clsPosition(toLat, 0), 0, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway) { Airway = awy };
            var route = new clsRoute(new List<clsAutoRouteSegment> { Seg("ADEP", 0, "A", 1, "UN1"), Seg("A", 1, "B", 2, "UN1"), Seg("B", 2, "C", 3, "UN2") });

            // legs run from ADEP along every segment to the last one's end: ADEP-A-B-C
            AutorouteShared.CalculateRouteDistance(start, route);
            // Each leg spans one degree of latitude along a meridian, 60 NM, so three legs give
            // 180; precision 0 compares after rounding to whole miles.
            Assert.Equal(180, route.RouteDistance, 0);

            var rows = route.ToDataSet(route).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0] + " " + r[1]);
            // Consecutive segments on the same airway merge into one row holding the airway and
            // its last point: A-B on UN1 ends at B.
            Assert.Equal(new[] { "UN1 B", "UN2 C" }, rows);
        }
    }
}
