/*
 * Tests route view models and navigation queries at three levels. Runway and approach display
 * items are given delegates and identifiers in code and need no installation.
 * RouteValidationViewModel validates an ATC flight plan against an answer placed in
 * WebServicesFixture, using the installed pilot. SID listing runs on a NAV2 catalog that
 * SqlServerFixture creates from the schema script and that the constructor fills with one airport,
 * one runway and two SIDs.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanning.ViewModel.SIDSTAR;
using ASConfiguration;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Route;
using Xunit;

namespace SelnoTix.Tests
{
    public class FlightPlanningRouteTests
    {
        /// <summary>
        /// A single EKCH airport is shared by every procedure built in the display-item tests.
        /// </summary>
        private static readonly EAirport Airport = new EAirport(1, new EPoint(1, 55.6, 12.6, "", "", "EKCH", "EK", "0", "", "EKCH"));

        /// <summary>
        /// Procedures differ only by identifier and type, and their id is always 0.
        /// </summary>
        private static ESIDSTAR Procedure(string identifier, ESIDSTAR.SIDSTARType type) => new ESIDSTAR(0, identifier, Airport, type);

        [Fact]
        public void RunwayProceduresLeaveOutThoseTheUserDoesNotUseOnThatRunway()
        {
            var runway = new ERunway(new EPoint(2, 55.6, 12.6, "", "", "RW22L", "EK", "0", "", "RW22L"), Airport, 2, 11000);
            var item = new RunwayDisplayItem { Runway = runway };
            item.SetProcedureListDelegate(() => new[] { "LANGO1A", "BETUD2B", "SIMEG3C" }.Select(s => Procedure(s, ESIDSTAR.SIDSTARType.SID)));
            // No-use lists are keyed by runway name without the RW prefix. Only the 22L entry
            // applies to RW22L, so BETUD2B is dropped, and SIMEG3C, barred only on 04R, stays.
            item.SetGetNoUseProceduresDelegate(() => new Dictionary<string, List<string>>
            {
                { "22L", new List<string> { "BETUD2B" } },
                { "04R", new List<string> { "SIMEG3C" } },
            });

            Assert.Equal(new[] { "LANGO1A", "SIMEG3C" }, item.Procedures.Select(p => p.Identifier));
            // ToString gives the identifier of the runway point.
            Assert.Equal("RW22L", item.ToString());
        }

        [Fact]
        public void ApproachesRankPrecisionFirstThenRnavThenVorThenUnknown()
        {
            var approaches = new[] { "V22L", "X22L", "R22L", "I22L", "N22L" }
                .Select(a => new ApproachDisplayItem { Approach = new SidStarWrapper(Procedure(a, ESIDSTAR.SIDSTARType.Approach), null, null) });

            var ranked = approaches.OrderBy(a => a.ApproachCategory).Select(a => a.ProcedureIdentifier);

            Assert.Equal(new[] { "I22L", "R22L", "V22L", "N22L", "X22L" }, ranked);
            // The placeholder item shows fixed text in place of an identifier.
            Assert.Equal("No approach", new NoApproachDisplayItem().ProcedureIdentifier);
        }
    }

    /// <summary>Route validation window: the route's ATC flight plan validated by the NM service stand-in.</summary>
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
            // The answer reports the plan invalid with one IFPS error. The result's ToString joins
            // the error code and its description with a colon.
            _ws.Put("answers/NMService/FPLValidation.xml",
                "<IsValid>false</IsValid><IfpsErrors><IFPSError><Code>PROF204</Code><Description>RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE</Description></IFPSError></IfpsErrors><InputValidationErrors />");
            var pilot = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            var viewModel = new RouteValidationViewModel(new CDestinationRouteDataController(pilot, null, new FeaturesSettings()));
            // The command cannot run until an ATC flight plan has been entered.
            Assert.False(viewModel.ValidateRouteCommand.CanExecute(null));

            // The plan is in ICAO FPL form, with CRLF between its fields.
            viewModel.AtcFlightplan = "(FPL-ACM123-IS\r\n-B738/M-SDFGRW/S\r\n-EKCH1200\r\n-N0450F350 TUDLO M611 NOSLI\r\n-ESSA0105\r\n)";
            viewModel.ValidateRouteCommand.Execute(null);

            Assert.False(viewModel.NMValidationResult.IsValid);
            Assert.Equal("PROF204: RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE", viewModel.NMValidationResult.ToString());
        }
    }

    /// <summary>SID/STAR selection: the procedures SelectProcedureViewModel lists come from the city pair's procedure specifier.</summary>
    public class FlightPlanningProcedureTests : IClassFixture<SqlServerFixture>
    {
        private readonly NavigationHandler _nav;

        public FlightPlanningProcedureTests(SqlServerFixture sql)
        {
            // xUnit builds the class once per test, so each test gets its own GUID-named catalog
            // created from the nav2 schema script.
            string catalog = "NAV2_" + System.Guid.NewGuid().ToString("N");
            sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Both SIDs start at EKCH on RW22R. Each has a runway part from RW22R via CH001 to
            // CH002 and a second part from CH002 to its end fix: LANGO for LANGO1A, BETUD for
            // BETUD1A.
            sql.Execute(catalog,
                "INSERT INTO Point VALUES (1, 55.618, 12.656, 'EKDK', 'EKDK', 'EKCH', 'EK', '3', '', 'KASTRUP'), (2, 55.60, 12.64, 'EKDK', '', 'RW22R', 'EK', '3', '', 'RW22R')," +
                " (3, 55.55, 12.60, 'EKDK', '', 'CH001', 'EK', '3', '', ''), (4, 55.40, 12.40, 'EKDK', '', 'CH002', 'EK', '3', '', ''), (5, 55.10, 12.00, 'EKDK', '', 'LANGO', 'EK', '3', '', ''), (9, 55.2, 12.9, 'EKDK', '', 'BETUD', 'EK', '3', '', '');" +
                "INSERT INTO Airport VALUES (1, 1, 'CPH', 1, 11811, 0, 17, 1); INSERT INTO Runway VALUES (1, 1, 2, 11811); INSERT INTO Waypoint VALUES (1, 3, 'C', 0), (2, 4, 'C', 0), (3, 5, 'C', 0), (5, 9, 'C', 0);" +
                "INSERT INTO SidStar VALUES (1, 1, 'LANGO1A', 1), (2, 1, 'BETUD1A', 1); INSERT INTO SIDSTARPart (Id, PartType, Runway) VALUES (1, 1, 'RW22R'), (2, 2, NULL), (3, 1, 'RW22R'), (4, 2, NULL);" +
                "INSERT INTO SIDSTARComposite VALUES (1, 1), (1, 2), (2, 3), (2, 4); INSERT INTO SIDSTARPoint (Id, Point, AltitudeType, Altitude, Altitude2) VALUES (1, 3, '', 0, 0), (2, 4, '', 0, 0), (3, 5, '', 0, 0), (4, 9, '', 0, 0);" +
                "INSERT INTO SIDSTARPartPathComposite VALUES (1, 1, 1), (1, 2, 2), (2, 2, 1), (2, 3, 2), (3, 1, 1), (3, 2, 2), (4, 2, 1), (4, 4, 2); INSERT INTO MetaInformation VALUES ('8.1.2');");
            // The handler reads the new catalog through its connection string, so the queries
            // below see only these rows.
            _nav = new NavigationManager(sql.ConnectionString(catalog)).NavigationHandler;
        }

        [Fact]
        public void SidsOfferedJoinTheRouteAndLeaveOutThoseNotToUseOnTheRunway()
        {
            var essa = new EAirport(2, new EPoint(2, 59.65, 17.9, "", "", "ESSA", "ES", "0", "", "ESSA"));
            // The route string starts at LANGO, so only the SID that ends there joins the route,
            // and BETUD1A is left out.
            var route = new EFlightRoute(new EAirport(1, new EPoint(1, 55.6, 12.6, "", "", "EKCH", "EK", "0", "", "EKCH")), essa, "LANGO UL7 ALS");
            var specifier = _nav.GetProcedureSpecifier(_nav.GetProcedureSpecifierkey("EKCH", "ESSA"));
            var none = new Dictionary<string, List<string>>();

            // Empty dictionaries bar no procedure on any runway. Each SID's text gives its name,
            // runway and the fix where it meets the route.
            var sids = specifier.AvailableSids(NewNavConversionMethods.ConvertRoute(null, route, none, none, null), "", none, true).ToList();
            Assert.Equal(new[] { "LANGO1A RW22R LANGO" }, sids.Select(s => s.ToString()));

            var noUse = new Dictionary<string, List<string>> { { "22R", new List<string> { "LANGO1A" } } };
            // Barring LANGO1A on runway 22R leaves no SID for this route.
            Assert.Empty(specifier.AvailableSids(NewNavConversionMethods.ConvertRoute(null, route, noUse, none, null), "", none, true));
        }
    }
}
