using System.Collections.Generic;
using System.Linq;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanning.ViewModel.SIDSTAR;
using ASConfiguration;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Route;
using Xunit;

namespace SelnoTix.Tests
{
    public class FlightPlanningRouteTests
    {
        private static readonly EAirport Airport = new EAirport(1, new EPoint(1, 55.6, 12.6, "", "", "EKCH", "EK", "0", "", "EKCH"));

        private static ESIDSTAR Procedure(string identifier, ESIDSTAR.SIDSTARType type) => new ESIDSTAR(0, identifier, Airport, type);

        [Fact]
        public void RunwayProceduresLeaveOutThoseTheUserDoesNotUseOnThatRunway()
        {
            var runway = new ERunway(new EPoint(2, 55.6, 12.6, "", "", "RW22L", "EK", "0", "", "RW22L"), Airport, 2, 11000);
            var item = new RunwayDisplayItem { Runway = runway };
            item.SetProcedureListDelegate(() => new[] { "LANGO1A", "BETUD2B", "SIMEG3C" }.Select(s => Procedure(s, ESIDSTAR.SIDSTARType.SID)));
            item.SetGetNoUseProceduresDelegate(() => new Dictionary<string, List<string>>
            {
                { "22L", new List<string> { "BETUD2B" } },
                { "04R", new List<string> { "SIMEG3C" } },
            });

            Assert.Equal(new[] { "LANGO1A", "SIMEG3C" }, item.Procedures.Select(p => p.Identifier));
            Assert.Equal("RW22L", item.ToString());
        }

        [Fact]
        public void ApproachesRankPrecisionFirstThenRnavThenVorThenUnknown()
        {
            var approaches = new[] { "V22L", "X22L", "R22L", "I22L", "N22L" }
                .Select(a => new ApproachDisplayItem { Approach = new SidStarWrapper(Procedure(a, ESIDSTAR.SIDSTARType.Approach), null, null) });

            var ranked = approaches.OrderBy(a => a.ApproachCategory).Select(a => a.ProcedureIdentifier);

            Assert.Equal(new[] { "I22L", "R22L", "V22L", "N22L", "X22L" }, ranked);
            Assert.Equal("No approach", new NoApproachDisplayItem().ProcedureIdentifier);
        }
    }

    /// <summary>036 route validation window: the route's ATC flight plan validated by the NM service stand-in.</summary>
    [Collection("WebServices")]
    public class FlightPlanningRouteValidationTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public FlightPlanningRouteValidationTests(DomainInstallationFixture installation, WebServicesFixture ws)
        {
            _ws = ws;
        }

        [Fact]
        public void RouteValidationShowsTheErrorsTheNetworkManagerFinds()
        {
            PPS2CBSettings.HTTPPath = _ws.Url;
            _ws.Put("answers/NMService/FPLValidation.xml",
                "<IsValid>false</IsValid><IfpsErrors><IFPSError><Code>PROF204</Code><Description>RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE</Description></IFPSError></IfpsErrors><InputValidationErrors />");
            var pilot = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            var viewModel = new RouteValidationViewModel(new CDestinationRouteDataController(pilot, null, new FeaturesSettings()));
            Assert.False(viewModel.ValidateRouteCommand.CanExecute(null));

            viewModel.AtcFlightplan = "(FPL-ACM123-IS\r\n-B738/M-SDFGRW/S\r\n-EKCH1200\r\n-N0450F350 TUDLO M611 NOSLI\r\n-ESSA0105\r\n)";
            viewModel.ValidateRouteCommand.Execute(null);

            Assert.False(viewModel.NMValidationResult.IsValid);
            Assert.Equal("PROF204: RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE", viewModel.NMValidationResult.ToString());
        }
    }
}
