/*
 * Checks that PropertyNameHelper turns a property lambda into "Type.Property", here
 * "String.Length" for string's Length.
 */
using AS.WPF;
using Xunit;

namespace SelnoTix.Tests
{
    public class ASWPFTests
    {
        [Fact]
        public void PropertyNameHelperGivesTypeAndProperty()
        {
            Assert.Equal("String.Length", PropertyNameHelper.GetClassAndPropertyName<string, int>(s => s.Length));
        }
    }
}
