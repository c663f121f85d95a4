/*
 * Checks that MXmlToDynamic.Parse turns nested XML into dynamic dictionaries and lists. Text
 * values are trimmed, lists come from a type='list' attribute or from repeated children, and a
 * null element gives null.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using SelnoTix.Domain.ASUploadScheduleFlight.Adapter;
using Xunit;

namespace SelnoTix.Tests
{
    public class SelnoTixAutoUploadTests
    {
        [Fact]
        public void NestedXmlBecomesDynamicObjectsAndLists()
        {
            var xml = XElement.Parse("<Config><Mail><Host> smtp.local </Host><Port>25</Port></Mail>" +
                                     "<Accounts type='list'><Account><Icao>ABC</Icao></Account></Accounts>" +
                                     "<Legs><Leg>EKCH</Leg><Leg>ESSA</Leg></Legs></Config>");
            dynamic config = MXmlToDynamic.Parse(null, xml);
            var root = (IDictionary<string, object>)config;
            var mail = (IDictionary<string, object>)root["Mail"];
            Assert.Equal("smtp.local", mail["Host"]);
            // Accounts has only one child, but its type='list' attribute still makes it a
            // List<dynamic>.
            var accounts = (List<dynamic>)root["Accounts"];
            Assert.Equal("ABC", ((IDictionary<string, object>)accounts[0])["Icao"]);
            // Legs has no attribute, yet its repeated Leg children become a list of their text
            // values.
            Assert.Equal(new object[] { "EKCH", "ESSA" }, ((List<dynamic>)root["Legs"]).ToArray());
            Assert.Null(MXmlToDynamic.Parse(" ", null));
        }
    }
}
