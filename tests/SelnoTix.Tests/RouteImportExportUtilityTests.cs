/*
 * Checks the fixed-width route import path and the .ris import specification, using temp files in
 * a per-test folder. The shared FixedWidth specification feeds both tests: it sizes the exported
 * fields and then parses them back, so its Start and Width values must stay in step. Each test
 * instance gets its own folder, which Dispose removes with everything in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RouteImportExportUtility;
using RouteImportExportUtility.Converters;
using RouteImportExportUtility.LegacyTypes;
using SelnoTix.Domain.ASRoute.Entity;
using Xunit;

namespace SelnoTix.Tests
{
    // RouteExportHandler.Export and ImportSpecificationRepository call WpfMessageBox (PresentationFramework),
    // which Mono cannot load: the fixed-width lines are made by the exporter's MakeField and the .ris file is
    // written and read the way the repository does it.
    public class RouteImportExportUtilityTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this initializer runs once per test and
        /// the GUID-named folder keeps parallel runs apart.
        /// </summary>
        private readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RouteImpEx_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(m_Dir, true);

        private static ImportSpecification FixedWidth() => new ImportSpecification
        {
            FileFormat = FileFormats.FixedWidth,
            DateOrder = DateOrders.YMD,
            Fields =
            {
                new ImportExportSpecificationField { Id = 0, Start = 0, Width = 4, DestinationFieldName = "Adep" },
                new ImportExportSpecificationField { Id = 1, Start = 4, Width = 4, DestinationFieldName = "Dest" },
                new ImportExportSpecificationField { Id = 2, Start = 8, Width = 8, DestinationFieldName = "RouteName" }
            }
        };

        [Fact]
        public void TwoFixedWidthRoutesImportBack()
        {
            var exporter = new RouteExportHandler();
            var file = Path.Combine(m_Dir, "routes.txt");
            // Zip pairs each route's values with the field widths and MakeField pads each one.
            // "CPHOSL" in the 8-wide field becomes "CPHOSL" plus two spaces, so the expected
            // RouteName keeps those trailing blanks.
            File.WriteAllLines(file, new[] { new[] { "EKCH", "ENGM", "CPHOSL" }, new[] { "ESSA", "EFHK", "ARNHEL" } }
                .Select(route => string.Concat(route.Zip(FixedWidth().Fields, (value, field) => exporter.MakeField(value, field.Width, false, "")))));

            var imported = new RouteImportHandler().Import(file, FixedWidth());

            Assert.Equal(new[] { "EKCH|ENGM|CPHOSL  ", "ESSA|EFHK|ARNHEL  " }, imported.Select(r => $"{r.Adep}|{r.Dest}|{r.RouteName}"));
        }

        [Fact]
        public void RisSpecificationSavedAndLoaded()
        {
            var file = Path.Combine(m_Dir, "fixed.ris");
            // One serializer both writes and reads. The chain is ImportSpecification to legacy
            // object, then XML, then legacy object, then ImportSpecification through the second
            // converter.
            var serializer = new XmlSerializer(typeof(clsImportSpecification));
            using (var writer = new StreamWriter(file))
                serializer.Serialize(writer, ImportExportSpecificationToLegacyConverter.ConvertToLegacySpecification(FixedWidth()));

            ImportSpecification loaded;
            using (var reader = new StreamReader(file))
                loaded = LegacyImportExportSpecificationConverter.ConvertLegacySpecification((clsImportSpecification)serializer.Deserialize(reader));

            Assert.Equal(DateOrders.YMD, loaded.DateOrder);
            // Each field is checked as name:start:width, so a lost or reordered field, or a
            // changed offset, fails the comparison.
            Assert.Equal(new[] { "Adep:0:4", "Dest:4:4", "RouteName:8:8" }, loaded.Fields.Select(f => $"{f.DestinationFieldName}:{f.Start}:{f.Width}"));
        }
    }
}
