/*
 * Checks mass and length conversion and the parsing of a length given with its unit. Then checks
 * great-circle distance and offsetting a position along a bearing.
 */
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Geography.Calculations;
using SelnoTix.Utility.ASGeometry.Coordinates;
using Xunit;

namespace SelnoTix.Tests
{
    public class UtilityUnitsGeometryTests
    {
        [Fact]
        public void MassConvertsBothWaysAndAdds()
        {
            // One pound is exactly 0.45359237 kg.
            Assert.Equal(45.359237, ASMass.Create<Pound>(100).In<Kilogram>(), 9);
            Assert.Equal(220.46, ASMass.Create(100, new Kilogram()).In(new Pound(), 2));
            // 45.359237 kg is 100 lb, so the sum reads 200 lb.
            Assert.Equal(200, (ASMass.Create<Pound>(100) + ASMass.Create(45.359237, new Kilogram())).In<Pound>(), 9);
        }

        [Fact]
        public void LengthConvertsAndParses()
        {
            // One nautical mile is 1852 m, about 6076.12 ft.
            Assert.Equal(6076.12, ASLength.Create(new NauticalMile(), 1).In(new Feet(), 2));
            Assert.True(Measurement<ILengthUnit>.TryParse("3.704 km", out var parsed));
            // 3.704 km divided by 1.852 km gives 2 nautical miles.
            Assert.Equal(2, parsed.In(new NauticalMile(), 6));
        }

        [Fact]
        public void GreatCircleDistanceEkchToEgll()
        {
            var ekch = new ASSphereCoord2D(55.618, 12.656);
            Assert.Equal(529, ekch.CalcDistanceTo(new ASSphereCoord2D(51.4775, -0.4614)), 0);
        }

        [Fact]
        public void DestinationPointOffsetsAlongBearing()
        {
            // 60 nautical miles due east along the equator is one degree of longitude.
            var to = Destination.Offset(new Position { Latitude = 0, Longitude = 0 }, 60, 90);
            Assert.Equal(0, to.Latitude, 6);
            Assert.Equal(1.0, to.Longitude, 2);
            // 60 back due west returns to longitude 0.
            var back = Destination.Offset(to, 60, 270);
            Assert.Equal(0, back.Longitude, 6);
        }
    }
}
