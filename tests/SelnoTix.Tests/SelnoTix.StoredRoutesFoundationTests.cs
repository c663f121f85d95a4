/*
 * Checks that clsStoredRoute reads a stored route from a fixed-width record: a 300-character block
 * of columns followed by the free-text ATC route. Record builds that block by writing each field
 * at its column into a space-filled buffer. The tests read the fields back and check that a
 * too-short record is refused.
 */
using System;
using SelnoTix.StoredRoutesFoundation;
using Xunit;

namespace SelnoTix.Tests
{
    public class StoredRoutesFoundationTests
    {
        private static string Record()
        {
            // All spaces first, so every column left unwritten reads as blank.
            var r = new char[300];
            for (int i = 0; i < r.Length; i++) r[i] = ' ';
            void Put(int at, string s) => s.CopyTo(0, r, at, s.Length);
            Put(0, "EKCH"); Put(5, "EGLL"); Put(10, "EKCHEGLL01A2"); Put(25, "F350");
            Put(30, "EGKK"); Put(90, "1234567"); Put(100, "20240131"); Put(110, "240201");
            Put(120, "x"); Put(160, "529"); Put(165, "1"); Put(204, "0"); Put(206, "TUDLO1A"); Put(215, "LOGA2B");
            return new string(r) + "EKCH DCT TUDLO M611 EGLL";
        }

        [Fact]
        public void ParsesFixedWidthRecord()
        {
            var route = new clsStoredRoute(Record());
            Assert.Equal("EKCH", route.Adep);
            Assert.Equal("EGLL", route.Dest);
            Assert.Equal("EKCHEGLL01", route.Name);
            Assert.Equal("A", route.RouteType);
            Assert.Equal("2", route.RouteVariant);
            Assert.Equal("EGKK", route.Alt1);
            Assert.Equal(new DateTime(2024, 1, 31), route.DOLF);
            Assert.Equal(new DateTime(2024, 2, 1), route.ValidFrom);
            // No valid-to column is written, and the route then reads as open-ended.
            Assert.Equal(DateTime.MaxValue, route.ValidTo);
            Assert.Equal(529, route.Distance);
            Assert.True(route.Failed);
            Assert.False(route.UseSpecifiedATCRoutingForFiling);
            Assert.Equal("LOGA2B", route.STARIdent);
            Assert.Equal("EKCH DCT TUDLO M611 EGLL", route.Route);
            // Only the id's form as a GUID is checked, not a particular value.
            Assert.True(Guid.TryParse(route.RouteUniqueId, out _));
        }

        [Fact]
        public void ShortRecordThrows()
        {
            // Assert.Throws needs exactly Exception here, not a subclass of it.
            Assert.Throws<Exception>(() => new clsStoredRoute("EKCHEGLL"));
        }
    }
}
