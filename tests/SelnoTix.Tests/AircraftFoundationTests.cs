/*
 * Checks that setting a clsPerson's Type replaces its Weight with that type's standard value and
 * raises TypeChanged with the old and new types.
 */
using AircraftFoundation;
using Xunit;

namespace SelnoTix.Tests
{
    public class AircraftFoundationTests
    {
        [Fact]
        public void PersonTypeSetsStandardWeightAndRaisesTypeChanged()
        {
            var person = new clsPerson();
            PersonType? from = null, to = null;
            person.TypeChanged += (o, n) => { from = o; to = n; };
            person.Type = PersonType.Female;
            Assert.Equal(172, person.Weight);
            person.Type = PersonType.Child;
            Assert.Equal(77, person.Weight);
            // The handler keeps only the last change, so from and to hold the Female-to-Child
            // switch.
            Assert.Equal(PersonType.Female, from);
            Assert.Equal(PersonType.Child, to);
        }
    }
}
