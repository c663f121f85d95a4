/*
 * Checks the conversion from the ATC route resolver's result to route entities. The navigation
 * data comes from the SQL Server fixture through the NavLookupService built by
 * NavLookupTests.CreateService. A resolved route becomes typed points with connection types, a
 * point of unknown type takes its type from the nearest nav point, and resolver errors are turned
 * into text.
 */
using System.Linq;
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.Business.Logic.Aviation.Route.Converter;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.AtcRouteResolver;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using Xunit;

namespace SelnoTix.Tests
{
    public class BusinessLogicAviationRouteTests : IClassFixture<SqlServerFixture>
    {
        private readonly NavLookup.NavLookupService _service;

        public BusinessLogicAviationRouteTests(SqlServerFixture sql)
        {
            _service = NavLookupTests.CreateService(sql);
        }

        [Fact]
        public void ResolvedRouteBecomesRouteEntities()
        {
            // Assert.IsType fails the test on a ResolveFailure. Airway M611 expands to the fix
            // ABENA between TUDLO and NOSLI, and the two airports are added as end points.
            var result = Assert.IsType<ResolveSuccess>(new RouteResolver(_service).ResolveAtcRoute("EKCH", "ESSA", "TUDLO M611 NOSLI"));
            var route = ATCRouteConverter.ConvertATCRoute(result.Route, _service).Route;
            Assert.Equal("EKCH TUDLO ABENA NOSLI ESSA", string.Join(" ", route.Select(p => p.Identifier)));
            Assert.Equal("Aerodrome Navpoint Navpoint Navpoint Aerodrome", string.Join(" ", route.Select(p => p.Type)));
            // The connection type tells how each point is reached: DCT into the airports and into
            // TUDLO, Airway for the points along M611.
            Assert.Equal("DCT DCT Airway Airway DCT", string.Join(" ", route.Select(p => p.ConnectionType)));
            Assert.Equal(56.0, route[1].Lat);
        }

        [Theory]
        [InlineData(55.6, 12.6, "VHFNavaid", "VORDME")]
        [InlineData(57.4, 16.1, "NDB", "None")]
        public void UnknownPointTakesTheTypeOfTheNearestNavPoint(double lat, double lon, string type, string vhfType)
        {
            // The position alone decides the type: the same identifier gives a VOR/DME near the
            // first position and an NDB near the second.
            var point = new ResolvedATCRoutePoint { Identifier = "KAS", Lat = lat, Lon = lon, Type = NavPointType.Unknown };
            ATCRouteConverter.UpdateTypeUsingNavLookupService(point, _service);
            Assert.Equal(type + " " + vhfType, point.Type + " " + point.VHFNavaidType);
        }

        [Fact]
        public void ResolverErrorsAreWordedOnePerLine()
        {
            var failure = Assert.IsType<ResolveFailure>(new RouteResolver(_service).ResolveAtcRoute("EKCH", "ESSA", "TUDLO DCT XYZZY DCT ABENA"));
            // Each error reads identifier, dash, message; with a single error there is no line
            // break.
            Assert.Equal("XYZZY-Unrecognized element in the ATC route: XYZZY.", failure.Errors.ToErrorString());
        }
    }
}
