/*
 * Tests flight-planning view models on a controller built over a flight specification for the
 * installed pilot: the contingency fuel choice, the clone rule for unique values, and the
 * reclearance coordinate checks. The web-service classes point PPS2CBSettings.HTTPPath at
 * WebServicesFixture and restore it in finally. One follows EtopsAirportWXFetcher as it fetches
 * weather text in batches and reports it through events, waiting on those events. The other drives
 * DefaultRsChartsViewModel's PDF creation against answers placed in the fixture, then checks both
 * the joined PDF and the request the fixture kept.
 */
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
    /// <summary>Flight planning child view models: the contingency fuel choice of the fuel step, the reclearance waypoint dialog's inputs.</summary>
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
            // The contingency view model comes from FuelViewModel, which builds it over the same
            // controller, so Apply writes to spec.
            var contingency = new FuelViewModel(controller).ContingencyFuelViewModel;
            Assert.Equal(EFuelContingencyType.RCF, contingency.FuelContingencyType);

            // Choosing ERA marks the view model dirty. The flags on spec are checked only after
            // ApplyCommand has run.
            contingency.FuelContingencyType = EFuelContingencyType.ERA;
            Assert.True(contingency.IsDirty);
            contingency.ApplyCommand.Execute(null);
            Assert.True(spec.IsERAFlight);
            Assert.False(spec.IsReducedContingencyFuel);
            Assert.False(spec.IsCustomContingencyFuelFlight);
            // Applying also records on the controller that the user overrode the default ERA
            // setting.
            Assert.True(controller.HasUserOverridenDefaultERASetting);
        }

        // A clone of an uploaded flight may not be dispatched until its flight number or ATC
        // callsign differs from the ones it was cloned with.
        [Fact]
        public void CloneNeedsNewUniqueValues()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { FLTNumber = "SX101", ATCCallsign = "SXA101" };
            // Without the clone flag, UniqueValuesChanged is true even though nothing has been
            // edited.
            Assert.True(spec.UniqueValuesChanged());
            spec.WasCloneOfUploadedToBrarafen = true;
            // Once the flag is set, no change is reported until one of the two values differs. A
            // new callsign alone is enough.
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
                // Coordinate mode makes latitude and longitude the inputs that are checked.
                SelectedWaypointSelection = WaypointSelection.Coordinate,
                Latitude = latitude,
                Longitude = longitude
            };
            Assert.Equal(valid, dialog.AreInputsValid());
            Assert.Equal(valid, dialog.GetCoordinate() != null);
        }
    }

    /// <summary>Adequate airports: the WX of the selected airports is fetched in batches (stubs/WebServices).</summary>
    [Collection("WebServices")]
    public class AdequateAirportWXBatchTests : IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public AdequateAirportWXBatchTests(WebServicesFixture ws)
        {
            _ws = ws;
            // This login line matches the LegacyPPSUser the tests build, so the weather requests
            // are accepted.
            _ws.Put("users.txt", "pilot;secret;ACME\n");
        }

        [Fact]
        public void WXOfTheAirportsComesInBatchesOfTheBatchSize()
        {
            var icaos = new[] { "EKAH", "ESGG", "ENGM" };
            foreach (var icao in icaos)
            {
                // Every airport's text contains 24010KT, which the last assertion looks for in
                // each text delivered.
                _ws.Put("metar/" + icao + ".txt", icao + " 140450Z 24010KT 9999 SCT030 08/04 Q1012");
            }
            var batches = new List<Tuple<string[], Guid>>();
            // Batches arrive through events, so the test waits on this until the third batch sets
            // it.
            var done = new ManualResetEventSlim();
            string old = PPS2CBSettings.HTTPPath;
            // HTTPPath is a shared static, so finally restores it even when the wait or a call
            // fails.
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                var user = new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", null), true);
                using (var wx = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetWXDataService())
                {
                    wx.GetWXForAptICAO(user, icaos[0]); // the first call of a run may be slow
                }
                // With BatchSize 1 and three airports, the handler expects three batches of one
                // item each.
                var fetcher = new EtopsAirportWXFetcher { User = user, BatchSize = 1 };
                fetcher.BatchUpdated += (items, jobId) =>
                {
                    batches.Add(Tuple.Create(items.Select(i => i.WXText).ToArray(), jobId));
                    if (batches.Count == 3) done.Set();
                };
                var airports = icaos.Select((icao, i) => new EAirport(i, new EPoint(i, 55 + i, 10, "", "", icao, icao.Substring(0, 2), "0", "", icao))).ToList();
                airports.ForEach(fetcher.AddAirport);
                // AddAirport registers each airport first. UpdateAirportsInList then starts the
                // fetch that raises BatchUpdated.
                fetcher.UpdateAirportsInList(airports);
                // The 60-second limit turns a fetch that never finishes into a failed assertion
                // instead of a hung test.
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            }
            finally
            {
                PPS2CBSettings.HTTPPath = old;
            }
            Assert.Equal(new[] { 1, 1, 1 }, batches.Select(b => b.Item1.Length));
            // The first two batches carry the same job id, so batches from one update share an id.
            Assert.Equal(batches[0].Item2, batches[1].Item2);
            // The null fallback keeps a missing text readable in the failure message.
            Assert.All(batches.SelectMany(b => b.Item1), text => Assert.Contains("24010KT", text ?? "(null)"));
        }

        // A WX reply that lacks one of its SA/FC/FT sections gives no WX info, rather than the
        // last full reply's flag over a mix of new and old sections.
        [Fact]
        public void WXReplyWithoutAllItsSectionsHasNoWXInfo()
        {
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                var user = new LegacyPPSUser(1, "pilot", "secret", new LegacyPPSAccount(1, "ACM", true, "ACME", null), true);
                // The item is built directly for one airport, without a fetcher.
                var item = new EtopsAirportWXFetcherItem(new EAirport(9, new EPoint(9, 55.7, 9.1, "", "", "EKBI", "EK", "0", "", "EKBI")), user);
                // Fetch places one reply, runs one Update and waits for WXUpdated. It then removes
                // its handler so later fetches cannot set an event that has already been used.
                void Fetch(string reply)
                {
                    _ws.Put("metar/EKBI.txt", reply);
                    var done = new ManualResetEventSlim();
                    EventHandler handler = (s, e) => done.Set();
                    item.WXUpdated += handler;
                    item.Update();
                    Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                    item.WXUpdated -= handler;
                }

                // The reply is the ICAO on its first line, followed by SA, FC and FT lines. SA
                // holds the SA line's text without its prefix.
                Fetch("EKBI\nSA EKBI 140450Z 24010KT\nFC EKBI 1406/1506 24012KT\nFT EKBI 1406/1512 24015KT");
                Assert.True(item.HasWXInfo);
                Assert.Equal("EKBI 140450Z 24010KT", item.SA);

                Fetch("EKBI\nSA EKBI 140520Z 30005KT\nFC EKBI 1406/1506 30008KT");
                Assert.False(item.HasWXInfo);
            }
            finally
            {
                PPS2CBSettings.HTTPPath = old;
            }
        }
    }

    /// <summary>Charts preview: the default RS charts of the flight's calculated route (stubs/WebServices).</summary>
    [Collection("WebServices")]
    public class DefaultRsChartsTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        // The preview item holds WPF elements, which Mono cannot load: the PDF its refresh shows is taken here.
        private sealed class Charts : DefaultRsChartsViewModel
        {
            /// <summary>
            /// Pdf calls CreatePdf with the controller's flight spec, which gives the PDF bytes
            /// directly.
            /// </summary>
            public Charts(CFlightDataController controller) : base(controller) { }
            public byte[] Pdf() => CreatePdf(FlightDataController.FlightSpec);
        }

        public DefaultRsChartsTests(DomainInstallationFixture installation, WebServicesFixture ws)
        {
            _ws = ws;
            // The login line matches the installed ABCPILOT, so the chart request is accepted.
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR\n");
        }

        // The default set is asked for the recalc route of the calculation; the charts the service
        // sends are joined page by page into the one PDF the preview shows.
        [Fact]
        public void PreviewJoinsTheDefaultChartsOfTheCalculatedRoute()
        {
            // Builds a blank PDF with the given number of pages and returns it as Base64, the form
            // the chart answer carries in its PDF element.
            string Pdf(int pages)
            {
                var doc = new PdfSharp.Pdf.PdfDocument();
                for (int i = 0; i < pages; i++) doc.AddPage();
                var stream = new System.IO.MemoryStream();
                doc.Save(stream, false);
                return Convert.ToBase64String(stream.ToArray());
            }
            // The answer holds two charts of 2 and 1 pages, so the joined PDF should have 3 pages.
            _ws.Put("answers/RSCharts/GetSelectedChartItemList_PPS.xml", "<OutputItem><ChartType>WindChart_DefaultFL</ChartType><PDF>" + Pdf(2) +
                "</PDF></OutputItem><OutputItem><ChartType>SwxChart</ChartType><PDF>" + Pdf(1) + "</PDF></OutputItem>");
            var recalc = new RecalcRoute { ATCIdent = "ABC123", Route = "EKCH M611 ESSA" };
            // Every ATC slot is filled so that no slot is null when the recalc and route files are
            // written.
            for (int i = 0; i < recalc.ATCValues.Length; i++) recalc.ATCValues[i] = new ATC();
            // The two files are written to temp files and read back as text, which is the form the
            // flight log's main content takes.
            string recalcFile = System.IO.Path.GetTempFileName(), routeFile = System.IO.Path.GetTempFileName();
            recalc.WriteRecalcFile(recalcFile);
            recalc.WriteRouteFile(routeFile);
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var controller = new CFlightDataController(new EFlightSpecification(user, Guid.Empty), true);
            controller.FlightLog = new SelnoTix.Domain.ASFlight.FlightLog.EFlightLog(controller.FlightSpec) { MainLogContent = new SelnoTix.Domain.ASFlight.FlightLog.EFlightLogFileContent
                { RecalcFileContent = System.IO.File.ReadAllText(recalcFile), RouteFileContent = System.IO.File.ReadAllText(routeFile) } };
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            byte[] pdf;
            try
            {
                pdf = new Charts(controller).Pdf();
            }
            finally
            {
                PPS2CBSettings.HTTPPath = old;
            }

            Assert.Equal(3, PdfSharp.Pdf.IO.PdfReader.Open(new System.IO.MemoryStream(pdf), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            // The fixture keeps each request it receives under the operation's name. The single
            // request kept for this operation is read as XML.
            var sent = System.Xml.Linq.XElement.Load(System.IO.Directory.GetFiles(_ws.Kept("RSCharts/GetSelectedChartItemList_PPS")).Single()).Descendants().ToList();
            // Three chart types are requested, in this order, although the answer sends back only
            // two charts.
            Assert.Equal(new[] { "WindChart_DefaultFL", "CrossSection", "SwxChart" }, sent.Where(e => e.Name.LocalName == "eChartType").Select(e => e.Value));
            // recalcRouteXML carries a nested XML document whose Route element holds the route
            // written into the recalc file.
            Assert.Equal("EKCH M611 ESSA", System.Xml.Linq.XElement.Parse(sent.Single(e => e.Name.LocalName == "recalcRouteXML").Value).Element("Route").Value);
        }
    }
}
