using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ASConfiguration;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.FlightPlanning.Enums;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.UIUtilities.ReclearanceInFlightUserDefinedRouteWaypoints;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>036 child view models: the contingency fuel choice of the fuel step, the reclearance waypoint dialog's inputs.</summary>
    public class ChildViewModelTests : IClassFixture<DomainInstallationFixture>
    {
        // The flight's flags pick the contingency type (RCF before custom); applying ERA turns RCF
        // and custom contingency off on the flight.
        [Fact]
        public void ContingencyFuelChoiceFollowsTheFlightAndApplyingEraClearsRcf()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { IsReducedContingencyFuel = true, CustomContingencyFuelPercentage = 3 };
            var controller = new CFlightDataController(spec, true);
            var contingency = new FuelViewModel(controller).ContingencyFuelViewModel;
            Assert.Equal(EFuelContingencyType.RCF, contingency.FuelContingencyType);

            contingency.FuelContingencyType = EFuelContingencyType.ERA;
            Assert.True(contingency.IsDirty);
            contingency.ApplyCommand.Execute(null);
            Assert.True(spec.IsERAFlight);
            Assert.False(spec.IsReducedContingencyFuel);
            Assert.False(spec.IsCustomContingencyFuelFlight);
            Assert.True(controller.HasUserOverridenDefaultERASetting);
        }

        // A clone of an uploaded flight may not be dispatched until its flight number or ATC
        // callsign differs from the ones it was cloned with.
        [Fact]
        public void CloneNeedsNewUniqueValues()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { FLTNumber = "SX101", ATCCallsign = "SXA101" };
            Assert.True(spec.UniqueValuesChanged());
            spec.WasCloneOfUploadedToBrarafen = true;
            Assert.False(spec.UniqueValuesChanged());
            spec.ATCCallsign = "SXA102";
            Assert.True(spec.UniqueValuesChanged());
        }

        [Theory]
        [InlineData(55.6, 12.6, true)]
        [InlineData(91.0, 12.6, false)]
        [InlineData(55.6, null, false)]
        public void ReclearanceCoordinateNeedsALatitudeAndLongitudeInRange(double latitude, double? longitude, bool valid)
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var dialog = new ReclearanceInFlightUserDefinedRouteWaypointsViewModel(new CFlightDataController(new EFlightSpecification(user, Guid.Empty), true))
            {
                SelectedWaypointSelection = WaypointSelection.Coordinate,
                Latitude = latitude,
                Longitude = longitude
            };
            Assert.Equal(valid, dialog.AreInputsValid());
            Assert.Equal(valid, dialog.GetCoordinate() != null);
        }
    }

    /// <summary>036 adequate airports: the WX of the selected airports is fetched in batches (stubs/WebServices).</summary>
    [Collection("WebServices")]
    public class AdequateAirportWXBatchTests : IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public AdequateAirportWXBatchTests(WebServicesFixture ws)
        {
            _ws = ws;
            _ws.Put("users.txt", "pilot;secret;ACME\n");
        }

        [Fact]
        public void WXOfTheAirportsComesInBatchesOfTheBatchSize()
        {
            var icaos = new[] { "EKAH", "ESGG", "ENGM" };
            foreach (var icao in icaos)
            {
                _ws.Put("metar/" + icao + ".txt", icao + " 140450Z 24010KT 9999 SCT030 08/04 Q1012");
            }
            var batches = new List<Tuple<string[], Guid>>();
            var done = new ManualResetEventSlim();
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                var user = new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", null), true);
                using (var wx = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetWXDataService())
                {
                    wx.GetWXForAptICAO(user, icaos[0]); // the first call of a run may be slow
                }
                var fetcher = new EtopsAirportWXFetcher { User = user, BatchSize = 1 };
                fetcher.BatchUpdated += (items, jobId) =>
                {
                    batches.Add(Tuple.Create(items.Select(i => i.WXText).ToArray(), jobId));
                    if (batches.Count == 3) done.Set();
                };
                var airports = icaos.Select((icao, i) => new EAirport(i, new EPoint(i, 55 + i, 10, "", "", icao, icao.Substring(0, 2), "0", "", icao))).ToList();
                airports.ForEach(fetcher.AddAirport);
                fetcher.UpdateAirportsInList(airports);
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            }
            finally
            {
                PPS2CBSettings.HTTPPath = old;
            }
            Assert.Equal(new[] { 1, 1, 1 }, batches.Select(b => b.Item1.Length));
            Assert.Equal(batches[0].Item2, batches[1].Item2);
            Assert.All(batches.SelectMany(b => b.Item1), text => Assert.Contains("24010KT", text ?? "(null)"));
        }
    }
}
