/*
 * Checks migration tool parameters. A static parameter read from XML replaces %Name% references
 * with the values of other parameters each time GetValue is called and leaves unknown names as
 * written. A parameter element without a Name is rejected.
 */
using System.Xml;
using SelnoTix.Setup.MigrationTool;
using Xunit;

namespace SelnoTix.Tests
{
    public class SetupMigrationToolTests
    {
        private static XmlNode Node(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void StaticParameterResolvesVariablesOnEveryRequest()
        {
            var all = new FParameters
            {
                new FStaticParameter("Root", @"C:\PPS"),
                new FStaticParameter(new FMigrationHandler(), Node(@"<Parameter><Name>Target</Name><Value>%Root%\Data %Unknown%</Value></Parameter>"))
            };
            Assert.Equal(@"C:\PPS\Data %Unknown%", all["Target"].GetValue(all));

            // Replacing Root after the first read changes the next result, so the resolved value
            // is not cached.
            all.Remove("Root");
            all.Add(new FStaticParameter("Root", @"D:\New"));
            Assert.Equal(@"D:\New\Data %Unknown%", all["Target"].GetValue(all));
        }

        [Fact]
        public void ParameterWithoutNameIsRefused()
        {
            Assert.Throws<XmlException>(() => new FStaticParameter(new FMigrationHandler(), Node("<Parameter><Value>x</Value></Parameter>")));
        }
    }
}
