/*
 * Tests Item18Container, which parses the Item 18 field of an ICAO flight plan into typed entries
 * and reports the invalid ones. It prints the entries back in ICAO order, keeps every sub remark,
 * and survives a JSON round trip with each entry's source.
 */
using Selnotix.Domain.Item18;
using Selnotix.Domain.Item18.Entries;
using Xunit;

namespace SelnoTix.Tests
{
    public class Item18Tests
    {
        private const string Text = "PBN/A1B2D1 DOF/240614 REG/OYABC EET/EKDK0030 STS/HOSP RMK/TCAS";

        [Fact]
        public void ParsesSeveralIndicatorsAndPrintsThemInIcaoOrder()
        {
            var item18 = new Item18Container();
            // The errors form the assertion message, so a failed parse says why.
            Assert.True(item18.TryAddFromString(Text, Item18Sources.Flight, out var errors), string.Join(";", errors));
            Assert.Equal("OYABC", item18.GetEntryValueText<REG>());
            // STS was read fifth but prints first, and RMK stays last.
            Assert.Equal("STS/HOSP PBN/A1B2D1 DOF/240614 REG/OYABC EET/EKDK0030 RMK/TCAS", item18.ToString());
        }

        [Theory]
        [InlineData("DOF/241399", "Field 'DOF' with value '241399' has incorrect format")]
        [InlineData("PBN/A1Z", "'PBN' with value 'A1Z' is invalid.")]
        [InlineData("XYZ/1", "Item18 field 'XYZ', with value: '1' is not supported.")]
        public void ReportsInvalidEntries(string text, string error)
        {
            var item18 = new Item18Container();
            Assert.False(item18.TryAddFromString(text, Item18Sources.User, out var errors));
            // Each bad input gives exactly one error, and only its start is compared.
            Assert.StartsWith(error, Assert.Single(errors));
        }

        // A TAXI sub remark that follows a TOW one is kept, not stripped from the text unseen.
        [Fact]
        public void EverySubRemarkOfTheRemarkTextIsKept()
        {
            var item18 = new Item18Container();
            Assert.True(item18.TryAddFromString("RMK/TOW:5 TAXI:12 TCAS", Item18Sources.Flight, out var errors), string.Join(";", errors));
            Assert.Contains("TAXI:12", item18.ToString());
            Assert.Contains("TOW:5", item18.ToString());
        }

        [Fact]
        public void RoundTripsThroughJson()
        {
            var item18 = new Item18Container();
            item18.TryAddFromString(Text, Item18Sources.Aircraft, out _);
            // The user's REG is added after the aircraft's, and after the round trip the first REG
            // still carries the User source.
            item18.TryAddFromString("REG/OYXYZ RMK/USER", Item18Sources.User, out _);
            var copy = Item18Serializer.Deserialize(Item18Serializer.Serialize(item18));
            // Equal printed text means every entry survived.
            Assert.Equal(item18.ToString(), copy.ToString());
            Assert.Equal(Item18Sources.User, copy.GetAll<REG>()[0].Source);
        }
    }
}
