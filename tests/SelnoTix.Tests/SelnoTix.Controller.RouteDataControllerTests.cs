/*
 * Tests how routes are built for a flight. Equipment flags come from an aircraft's ATC info. A
 * stored company route is converted to a flight route, and routes are checked by the validator
 * against the configured navigation catalog. The route data controllers of a loaded flight save
 * and regenerate routes, read a fast-routing result, and follow an alternate leg. Tests that swap
 * the configured catalog or change a user's no-use SID list share state, so they sit in one xUnit
 * collection, which runs them one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ASConfiguration;
using SelnoTix.Business.Logic.Aviation.Route;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.StoredRoutesFoundation;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Controller.RouteDataController.RouteService;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The route service's equipment part built from the aircraft's ICAO items 10, 10b and 18.</summary>
    public class RouteDataControllerTests
    {
        /// <summary>
        /// Minimal other-info entry with an empty title; each item-18 string the tests pass is
        /// wrapped in one of these.
        /// </summary>
        private sealed class Item18 : IEATCOtherInfo
        {
            public string Title => "";
            public string Information { get; set; }
        }

        /// <summary>
        /// Entries are added to the OtherInfo collection that EAircraftATCInfo creates, so that
        /// collection must already exist when Add runs.
        /// </summary>
        private static EAircraft Aircraft(string equipment, string ssr, params string[] item18)
        {
            var info = new EAircraftATCInfo { Equipment = equipment, SSR = ssr };
            foreach (var line in item18)
                info.OtherInfo.Add(new Item18 { Information = line });
            return new EAircraft { ATCInfo = info };
        }

        [Fact]
        public void EquipmentComesFromItems10And18()
        {
            var equipment = AircraftEquipmentHelper.GetEquipment(Aircraft("SDE1FGRW", "SB1", "PBN/B1D1 NAV/RNVD1", "DAT/CPDLCX"));
            var nav = equipment.AircraftEquipment;
            // The tuples compare several flags in one assertion, so a failure shows every expected
            // and actual value together.
            Assert.Equal((true, true, false), (nav.PerformanceBasedNavigation.Rnav5_All, nav.PerformanceBasedNavigation.Rnav1_All, nav.PerformanceBasedNavigation.Rnav10));
            Assert.Equal((true, true, true, true, false), (nav.RadioAndNavEquipment.Dme, nav.RadioAndNavEquipment.Ils, nav.RadioAndNavEquipment.Rvsm, nav.RadioAndNavEquipment.AcarsEquipment.FMCWPR, nav.RadioAndNavEquipment.Tacan));
            // The text after the NAV/ prefix is kept as it is, while having no COM/ entry leaves
            // CommunicationEquipment null.
            Assert.Equal("RNVD1", nav.NavigationEquipment);
            Assert.Null(nav.CommunicationEquipment);
            // The single DAT/ line gives exactly one datalink capability; Single throws if there
            // are zero or several.
            Assert.Equal("CPDLCX", nav.Datalink.Capabilities.Single());
            var ssr = equipment.AircraftSurveillanceEquipment;
            Assert.Equal((true, true, false), (ssr.AdsCapabilities.Adsb_1090_Out, ssr.ModeS.ModeSCapable, ssr.ModeA));
        }

        [Fact]
        public void AnNInItem10ClearsEveryRadioFlag()
        {
            // The SSR string is empty here, so only item 10 can set anything.
            var radio = AircraftEquipmentHelper.GetEquipment(Aircraft("SDN", "")).AircraftEquipment.RadioAndNavEquipment;
            // The test fails if any one of the three flags is still set.
            Assert.False(radio.StandardEquipment || radio.Dme || radio.Vhf);
        }
    }

    /// <summary>A company route of the route store as a flight route over NAV2, checked by the route validator.</summary>
    [Collection("NAV2 as configured")]
    public class StoredRouteConversionTests : IClassFixture<SqlServerFixture>, IClassFixture<DomainInstallationFixture>
    {
        private readonly SqlServerFixture _sql;

        public StoredRouteConversionTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        /// <summary>
        /// Gives the airport and its point the same id, repeats the ICAO code in several point
        /// fields, and uses its first two letters for another (for example "EKCH" gives "EK").
        /// </summary>
        private static EAirport Airport(int id, string icao, double lat, double lon) =>
            new EAirport(id, new EPoint(id, lat, lon, "", "", icao, icao.Substring(0, 2), "0", "", icao));

        // The stored name, levels and distance come along and the route resolves; the stored SID
        // leads the ATC route unless the user's no-use list holds it. The validator accepts the
        // airway flown in its open direction only.
        [Fact]
        public void StoredRouteBecomesAFlightRouteWithItsSidUnlessNotUsed()
        {
            // Single throws unless exactly one installed user has this name.
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var time = new DateTime(2024, 2, 1, 10, 0, 0);
            // Disposing the returned scope at the end of the block ends the swapped configuration;
            // the collection attribute keeps other tests from seeing it meanwhile.
            using (ASRouteTests.UseAsConfiguredNAV2(NavLookupTests.CreateCatalog(_sql)))
            {
                var stored = new clsStoredRoute { Name = "EKCHESSA01", Adep = "EKCH", Dest = "ESSA", Route = "TUDLO M611 NOSLI", FL = "350", MinFL = "290", Distance = 330, SIDIdent = "TUDLO1A", OptimizedRouteId = 7 };
                // The local function lets both conversions share every argument except the no-use
                // SID map.
                EFlightRoute Convert(Dictionary<string, List<string>> noUseSids) => stored.ToFlightRoute(user, time, Airport(1, "EKCH", 55.618, 12.656), Airport(2, "ESSA", 59.651, 17.918),
                    null, new ESIDSTARCalculationSpecification(), noUseSids, new Dictionary<string, List<string>>());

                var route = Convert(new Dictionary<string, List<string>>());
                // The stored SID ident goes in front of the stored route string.
                Assert.Equal("TUDLO1A TUDLO M611 NOSLI", route.ATCRoute);
                // The stored route sets no maximum level, so the conversion gives -1 for it.
                Assert.Equal(("EKCHESSA01", 350, 290, -1, 7), (route.RouteName, route.FlightLevel, route.MinimumFlightLevel, route.MaximumFlightLevel, route.OptimizedRouteId));
                // Compared to three decimal places, because the distance is turned into a length
                // and read back in nautical miles.
                Assert.Equal(330, route.RouteDistance.In<NauticalMile>(), 3);
                Assert.NotNull(route.ResolvedAtcRoute);
                // A no-use entry naming TUDLO1A for a runway key removes the SID, leaving the bare
                // route.
                Assert.Equal("TUDLO M611 NOSLI", Convert(new Dictionary<string, List<string>> { { "RW22R", new List<string> { "TUDLO1A" } } }).ATCRoute);

                var validator = new RouteValidator(time, user);
                var valid = validator.ValidateRoute(time, user, "350", "EKCH", "ESSA", "TUDLO M611 NOSLI", true);
                // ErrorMessage is the assertion's failure message, so a rejected route shows why
                // it was rejected.
                Assert.True(valid.IsValid == true && valid.RouteDistance > 100, valid.ErrorMessage);
                // The same airway points in reverse order must be rejected.
                Assert.False(validator.ValidateRoute(time, user, "350", "EKCH", "ESSA", "NOSLI M611 TUDLO", true).IsValid);
            }
        }
    }
}

namespace SelnoTix.Tests
{
    /// <summary>The route data controllers of a flight loaded by the FLT loader (its installation and NAV2 catalog).</summary>
    [Collection("NAV2 as configured")]
    public class RouteDataControllerFlightTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        /// <summary>
        /// Holds an FLT loader test instance so its user, installation and catalog can be reused.
        /// </summary>
        private readonly FLTLoaderTests m_Flight;

        public RouteDataControllerFlightTests(SqlServerFixture sql)
        {
            m_Flight = new FLTLoaderTests(sql);
        }

        /// <summary>
        /// xUnit makes a new class instance for each test and disposes it, so the loader's cleanup
        /// runs after every test.
        /// </summary>
        public void Dispose() => m_Flight.Dispose();

        private SelnoTix.Domain.ASFlight.FlightSpecification.EFlightSpecification Load()
        {
            var errorResult = new SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling.FlightSpecificationErrorResult();
            // Each test loads a new specification from FLT lines giving the destination, ATC
            // route, SID and departure runway; any load error fails the test with its error text.
            var spec = new SelnoTix.Domain.ASFlight.Mediator.MFlightFLTLoader(m_Flight.User).ToFlightSpec(FLTLoaderTests.Flt("ESSA", "ATC;LANGO DCT ALS", "SID;LANGO1A", "DEPRWY;RW22R"), "BraraFen", ref errorResult);
            Assert.False(errorResult.ErrorOccurred, errorResult.ErrorString);
            return spec;
        }

        // The flight's route saved to the account's route store (next free variant) comes back from
        // the destination leg's generation as a NAV-checked company route with its stored SID.
        [Fact]
        public void SavedRouteIsGeneratedBackForTheLeg()
        {
            var spec = Load();
            // The account's company data folder must exist before a route can be saved for that
            // account.
            System.IO.Directory.CreateDirectory(SelnoTix.Legacy.PPS2CBSettings.get_CompanyDataDir(m_Flight.User.CurrentAccount));
            var controller = new CDestinationRouteDataController(m_Flight.User, new SelnoTix.Controller.FlightDataController.CFlightDataController(spec, false), null);
            // The departure airport and level come from the loaded flight, not from the FLT lines
            // written here.
            Assert.Equal(("EKCH", "ESSA", 330), (controller.DepartureAirport.Identifier, controller.DestinationAirport.Identifier, controller.Flightlevel));
            // The city pair must have no stored route yet, so the refresh below can return only
            // the route saved here.
            Assert.False(controller.DoesCityPairRouteExist(controller.SelectedRoute));
            controller.SaveRouteWithTypeAndVariant(controller.SelectedRoute, "A", controller.GetNextRouteVariant(controller.SelectedRoute), "via ALS", "LANGO1A", "");
            // Saving used the free variant, so the next one offered is "2".
            Assert.Equal("2", controller.GetNextRouteVariant(controller.SelectedRoute));

            var routes = new List<EFlightRoute>();
            var done = new System.Threading.ManualResetEventSlim();
            // Both handlers are attached before the refresh starts, because it finishes
            // asynchronously and a result raised earlier would be missed.
            controller.RoutesAvailable += r => routes.AddRange(r);
            controller.RouteUpdateCompleted += (s, e) => done.Set();
            controller.ForceRouteRefresh();
            // The 60-second limit keeps a refresh that never completes from hanging the test.
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            var route = Assert.Single(routes);
            Assert.Equal(("LANGO1A LANGO DCT ALS", "EKCHESSA", "via ALS", 330), (route.ATCRoute, route.RouteName, route.RouteRemarks, route.FlightLevel));
            // A stored company route comes back with the default route type.
            Assert.Equal(RouteTypeFlags.Default, route.RouteSource.RouteType);
            // A distance above 100 NM shows the route was resolved against navigation data.
            Assert.True(route.RouteDistance.In<NauticalMile>() > 100);

            // Checked again on request: the NAV state is set; a SID the user may not use is dropped.
            controller.ValidateRoute(route);
            // ValidateRoute writes its result into the route's own validation state.
            Assert.True(route.ValidationState.IsNAVValid);
            var user = m_Flight.User;
            // Putting LANGO1A on the no-use list for the departure airport makes the SID
            // inappropriate for this user.
            SelnoTix.Domain.ASFlight.Mediator.MSIDSTARAvailabilityManager.AddNoUseSids(user, "EKCH", new Dictionary<string, List<string>> { { "RW22R", new List<string> { "LANGO1A" } } });
            try
            {
                controller.RemoveInappropriateSidStarForRoute(route);
                Assert.Null(route.SID);
            }
            finally
            {
                // The finally block runs even when the assertion fails and passes an empty map for
                // the same airport, so later tests do not see the LANGO1A entry.
                SelnoTix.Domain.ASFlight.Mediator.MSIDSTARAvailabilityManager.AddNoUseSids(user, "EKCH", new Dictionary<string, List<string>>());
            }
        }

        // StartFastRouting runs the fast-routing generator (here it finds no FastRouting.exe); the
        // route accepted in FastRouting (its result file in the output folder, in the start INI's
        // lines) is read back as the leg's Fastrouting route at the level chosen there.
        [Fact]
        public void FastRoutingResultComesBackAsAFastroutingRoute()
        {
            var spec = Load();
            var controller = new CDestinationRouteDataController(m_Flight.User, new SelnoTix.Controller.FlightDataController.CFlightDataController(spec, false), null);
            var updating = new List<RouteTypeFlags>();
            var done = new System.Threading.ManualResetEventSlim();
            controller.UpdatingRoutes += f => updating.Add(f);
            controller.RouteUpdateCompleted += (s, e) => done.Set();
            controller.StartFastRouting();
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            // Starting fast routing raises UpdatingRoutes exactly once, with the Fastrouting flag.
            Assert.Equal(RouteTypeFlags.Fastrouting, Assert.Single(updating));

            // A new GUID folder in the temp directory keeps runs from reading each other's result
            // files.
            string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-" + Guid.NewGuid().ToString("N"))).FullName;
            // The result file holds semicolon-separated key and value lines, in the same form as
            // the FLT lines.
            System.IO.File.WriteAllLines(System.IO.Path.Combine(dir, "ATCOUT.PPS"), new[] { "ADEP;EKCH", "DEST;ESSA", "FLIGHTLEVEL;310", "ATCROUTE;LANGO DCT ALS" });
            // The reader takes the folder, not the file path, and must return exactly one route.
            var route = Assert.Single(new FastroutingGenerator(controller).ReadResultFile(dir));
            System.IO.Directory.Delete(dir, true);
            Assert.Equal(("LANGO DCT ALS", 310, "ESSA"), (route.ATCRoute, route.FlightLevel, route.DestinationAirport.Airport.Identifier));
            // Routes read this way carry the generator's shared RouteSource value.
            Assert.Equal(FastroutingGenerator.RouteSource, route.RouteSource);
        }

        // Each leg answers for its own airports and announces only its own route's change.
        [Fact]
        public void AlternateLegFollowsItsAirportsAndRoute()
        {
            var spec = Load();
            var controller = new CAlternate1RouteDataController(m_Flight.User, new SelnoTix.Controller.FlightDataController.CFlightDataController(spec, false), null);
            var changes = new List<EFlightRoute>();
            controller.RouteChanged += (s, e) => changes.Add(e.Route);
            // The main route is cleared after subscribing, so if the alternate controller passed
            // on main-route changes, the list would hold an extra entry and Single would fail.
            spec.FlightRoute = null;
            // The alternate route is created with the flight rules and a bare DCT route string.
            var route = controller.FlightRouteController.CreateFlightRoute(controller.GetFlightRules(), "DCT");
            spec.ALT1Route = route;
            // The alternate leg starts at the flight's destination and ends at its alternate
            // airport.
            Assert.Equal(("ESSA", "ESGG"), (controller.DepartureAirport.Identifier, controller.DestinationAirport.Identifier));
            Assert.Same(route, changes.Single());
        }
    }
}
