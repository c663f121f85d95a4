/*
 * Reads a clsColorScheme from an XML element: the scheme name, trimmed, and one item per Item
 * node. A child missing from an item, such as Color, reads as an empty string, and a null node
 * raises a plain Exception.
 */
using System.IO;
using System.Xml;
using PPSClasses;
using Xunit;

namespace SelnoTix.Tests
{
    public class PPSClassesTests
    {
        [Fact]
        public void ColorSchemeReadsNameAndItemsFromXmlFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(path, "<Scheme><Name> Night </Name><Items><Item><Name>Water</Name><Color>Blue</Color><HTMLColor>#0000FF</HTMLColor></Item><Item><Name>Land</Name></Item></Items></Scheme>");
            var doc = new XmlDocument();
            doc.Load(path);
            // The document is fully loaded into memory, so the file can be deleted before parsing.
            File.Delete(path);

            var scheme = new clsColorScheme(doc.DocumentElement);

            Assert.Equal("Night", scheme.Name);
            Assert.Equal(2, scheme.Items.Count);
            var water = (clsColorScheme.clsColorSchemeItem)scheme.Items[0];
            Assert.Equal("#0000FF", water.HTMLColor);
            Assert.Equal("", ((clsColorScheme.clsColorSchemeItem)scheme.Items[1]).Color);
        }

        [Fact]
        public void ColorSchemeWrapsAMissingNode()
        {
            // Assert.Throws matches the exact type, so a NullReferenceException or any other
            // subclass would fail this test.
            Assert.Throws<System.Exception>(() => new clsColorScheme(null));
        }
    }
}
