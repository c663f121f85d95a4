using System;
using System.Collections.Generic;
using System.Linq;
using WPFModule.AirportInformation.Services;
using WPFModule.AirportInformation.Services.DataAccess;
using Xunit;

namespace SelnoTix.Tests
{
    public class WPFModuleAirportInformationTests
    {
        private class Provider : IDataProvider
        {
            public List<IAirportInformationData> Saved = new List<IAirportInformationData>();
            public List<string> Files = new List<string>();

            public IEnumerable<IAirportInformationData> GetAirportList(DateTime datetime, out List<string> feedback)
            {
                feedback = new List<string>();
                var eddf = new AirportInformationData(new[] { new Contact { Name = "Ops", Phone = "123" } }, new[] { new Runway { Name = "07L", Length = "4000" } }) { Remarks = "old" };
                eddf.ICAO = "EDDF";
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

            public string GetAcuKwikPDF(IAirportInformationData data, string fileName, out List<string> feedback) => GenerateAirportInformationPDF(data, fileName, out feedback);
        }

        [Fact]
        public void AirportEditedAsCopyIsTrackedAndSaved()
        {
            var provider = new Provider();
            var manager = new DataAccessManager(provider, new DataObjectManager());
            manager.GetAirportList(DateTime.UtcNow, out _);
            Assert.Equal(new[] { "EDDF", "LOWI" }, manager.AllAirports.Keys.OrderBy(k => k));

            var airport = manager.GetAirportInformation("eddf");
            Assert.False(airport.IsDirty());
            airport.Contacts[0].Phone = "456";
            Assert.True(airport.IsDirty());
            airport.Remarks = "new";
            Assert.Equal("old", manager.GetAirportInformation("EDDF").Remarks);
            Assert.Equal("123", manager.GetAirportInformation("EDDF").Contacts[0].Phone);

            var saved = manager.SaveAirportInformation(airport, out _);
            Assert.Equal("new", provider.Saved.Single().Remarks);
            Assert.Equal("456", manager.GetAirportInformation("EDDF").Contacts[0].Phone);
            Assert.False(saved.IsDirty());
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
            Assert.Equal(new[] { "EDDF_AirportInfo.pdf", "EDDF_ACUKWIK.pdf" }, provider.Files);
        }
    }
}
