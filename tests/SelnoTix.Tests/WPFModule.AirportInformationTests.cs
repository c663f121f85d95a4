/*
 * Tests DataAccessManager from the airport-information module in two ways. Two tests give it the
 * in-memory Provider below, which always returns the same two airports and records every saved
 * object and requested PDF file name. The third gives it the real DataProvider over a SQL Server
 * catalog that the test creates. Together they check that airports are keyed by upper-case ICAO,
 * that edits to a returned airport stay out of the manager's list until SaveAirportInformation,
 * and that a second manager reads the saved values back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASIoUtility;
using WPFModule.AirportInformation.Services;
using WPFModule.AirportInformation.Services.DataAccess;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, and the third test swaps the
    /// configured NAV2 connection for the length of its using block.
    /// </summary>
    [Collection("NAV2 as configured")]
    public class WPFModuleAirportInformationTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _sql;

        public WPFModuleAirportInformationTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        /// <summary>
        /// Fake provider: Saved and Files keep every argument in call order, so tests can assert on
        /// exactly what the manager passed down.
        /// </summary>
        private class Provider : IDataProvider
        {
            public List<IAirportInformationData> Saved = new List<IAirportInformationData>();
            public List<string> Files = new List<string>();

            public IEnumerable<IAirportInformationData> GetAirportList(DateTime datetime, out List<string> feedback)
            {
                feedback = new List<string>();
                // EDDF carries one contact, one runway and Remarks "old", so the copy checks below
                // can see whether nested and top-level edits leak into the manager's list.
                var eddf = new AirportInformationData(new[] { new Contact { Name = "Ops", Phone = "123" } }, new[] { new Runway { Name = "07L", Length = "4000" } }) { Remarks = "old" };
                eddf.ICAO = "EDDF";
                // The second ICAO is lower case on purpose: the first test expects the key "LOWI",
                // so the manager upper-cases the keys it builds.
                return new IAirportInformationData[] { eddf, new AirportInformationData { ICAO = "lowi" } };
            }

            public bool SaveAirportInformation(IAirportInformationData data, out List<string> feedback)
            {
                feedback = new List<string>();
                Saved.Add(data);
                return true;
            }

            public string GenerateAirportInformationPDF(IAirportInformationData data, string fileName, out List<string> feedback)
            {
                feedback = new List<string>();
                Files.Add(fileName);
                return fileName;
            }

            /// <summary>
            /// Delegating means both PDF calls land in Files, so one list shows the order and names
            /// of both requests.
            /// </summary>
            public string GetAcuKwikPDF(IAirportInformationData data, string fileName, out List<string> feedback) => GenerateAirportInformationPDF(data, fileName, out feedback);
        }

        [Fact]
        public void AirportEditedAsCopyIsTrackedAndSaved()
        {
            var provider = new Provider();
            var manager = new DataAccessManager(provider, new DataObjectManager());
            manager.GetAirportList(DateTime.UtcNow, out _);
            Assert.Equal(new[] { "EDDF", "LOWI" }, manager.AllAirports.Keys.OrderBy(k => k));

            // The lookup ignores case: "eddf" finds the entry keyed "EDDF".
            var airport = manager.GetAirportInformation("eddf");
            Assert.False(airport.IsDirty());
            // A change inside a nested contact counts as dirty, not only changes to the airport's
            // own properties.
            airport.Contacts[0].Phone = "456";
            Assert.True(airport.IsDirty());
            airport.Remarks = "new";
            // A fresh lookup still shows "old" and "123", so GetAirportInformation hands out a
            // copy whose contacts are copied too.
            Assert.Equal("old", manager.GetAirportInformation("EDDF").Remarks);
            Assert.Equal("123", manager.GetAirportInformation("EDDF").Contacts[0].Phone);

            // After the save the manager's list holds the edited values, and the returned object
            // starts clean again.
            var saved = manager.SaveAirportInformation(airport, out _);
            Assert.Equal("new", provider.Saved.Single().Remarks);
            Assert.Equal("456", manager.GetAirportInformation("EDDF").Contacts[0].Phone);
            Assert.False(saved.IsDirty());
            // An ICAO that is not in the list gives null, not an exception.
            Assert.Null(manager.GetAirportInformation("XXXX"));
        }

        [Fact]
        public void PdfFileNamesFollowTheIcao()
        {
            var provider = new Provider();
            var manager = new DataAccessManager(provider, new DataObjectManager());
            manager.GetAirportList(DateTime.UtcNow, out _);
            var airport = manager.GetAirportInformation("EDDF");
            manager.GetAirportInformationPDF(airport, out _);
            manager.GetAcuKwikAsPDF(airport, out _);
            // File names are the ICAO plus a fixed suffix, and they come in the order the two PDF
            // methods were called.
            Assert.Equal(new[] { "EDDF_AirportInfo.pdf", "EDDF_ACUKWIK.pdf" }, provider.Files);
        }
    
        [Fact]
        public void RemarksAndContactsSavedByTheProviderAreReadBackWithTheDatabaseAirport()
        {
            // A unique catalog and folder per run keep runs apart; the folder is removed in
            // finally, but the catalog is not.
            string catalog = "NAV2_" + Guid.NewGuid().ToString("N"), dir = Path.Combine(Path.GetTempPath(), "aptinfo_" + Guid.NewGuid().ToString("N"));
            _sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Point 2's identifier "RW22R" becomes the runway name and 11811 its length, as the
            // assertion at 106 reads them back.
            _sql.Execute(catalog, "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES (1, 55.618, 12.656, 'EKDK', 'EKCH', 'EK', '3', 'KASTRUP'), (2, 55.60, 12.64, 'EKDK', 'RW22R', 'EK', '3', '');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR) VALUES (1, 1, 'CPH', 1); INSERT INTO Runway VALUES (1, 1, 2, 11811);");
            Directory.CreateDirectory(dir);
            // The account's ASDirectory is the temp folder that finally deletes.
            var user = new LegacyPPSUser(1, "pilot", "", new LegacyPPSAccount(1, "ACC", true, Guid.NewGuid().ToString("N"), new ASDirectory(dir)), true);
            try
            {
                using (ASRouteTests.UseAsConfiguredNAV2(_sql.ConnectionString(catalog)))
                {
                    var manager = new DataAccessManager(new DataProvider(user), new DataObjectManager());
                    manager.GetAirportList(DateTime.UtcNow, out var feedback);
                    Assert.Empty(feedback);
                    var airport = manager.GetAirportInformation("ekch");
                    // FormatedLatitude turns decimal degrees into degrees and minutes: 55.618
                    // gives 0.618 × 60 = 37.08 minutes, shown as "N55 37.1".
                    Assert.Equal(new[] { "CPH", "N55 37.1", "RW22R", "11811" }, new[] { airport.IATA, airport.FormatedLatitude, airport.Runways.Single().Name, airport.Runways.Single().Length });
                    airport.AddContact(new Contact { Header = "Handling", Phone = "+45 1234" });
                    airport.Remarks = "PPR";
                    Assert.True(airport.IsDirty());
                    Assert.False(manager.SaveAirportInformation(airport, out _).IsDirty());

                    // A new manager and provider make sure the values come back from storage, not
                    // from the first manager's in-memory list.
                    var again = new DataAccessManager(new DataProvider(user), new DataObjectManager());
                    again.GetAirportList(DateTime.UtcNow, out _);
                    var read = again.GetAirportInformation("EKCH");
                    Assert.Equal("PPR", read.Remarks);
                    Assert.Equal("+45 1234", read.Contacts.Single(c => c.Header == "Handling").Phone);
                    var pdf = again.GetAirportInformationPDF(read, out _);
                    // A generated PDF file begins with the "%PDF" header.
                    Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
