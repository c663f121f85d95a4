/*
 * Tests the flight data controller, its validators and the flight handling around it on the
 * installed domain and its ABCPILOT user. FlightDataControllerTests drives the state objects
 * through a recording controller, while CFlightDataControllerTests lets a real controller react to
 * changes of a flight specification and watches the events it raises. The route, en-route
 * alternate, SID and recalculation classes share the NAV2 as configured collection, so they do not
 * run in parallel while each switches the process to a navigation catalog built on the SQL Server
 * fixture. The dispatch and recalculation tests answer the crew briefing and filing calls from
 * files put into the web services fixture, then read back the requests it kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ASConfiguration;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Controller.FlightDataController.ReducedContingencyFuel;
using SelnoTix.Controller.FlightDataController.Validation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using Unity;
using SelnoTix.NavigationDatabase.Entity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The flight data controller's states (idle, applying defaults, awaiting the result).</summary>
    public class FlightDataControllerTests : IClassFixture<DomainInstallationFixture>
    {
        /// <summary>
        /// Records every call the states make, in order, so a test can see which events and actions
        /// a state change caused.
        /// </summary>
        private sealed class Controller : IFlightDataController
        {
            public readonly List<string> Calls = new List<string>();
            public EFlightSpecification FlightSpec { get; set; }
            public FlightDataControllerState State { get; set; }
            public void RaiseFlightSpecChangedEvent() => Calls.Add("spec");
            public void RaiseFlightLogChangedEvent() => Calls.Add("log");
            /// <summary>
            /// The state's type name is taken at the moment of the call, which shows the state that
            /// was current when the defaults were applied.
            /// </summary>
            public void ApplyDefaultValues() => Calls.Add("defaults:" + State.GetType().Name);
            public void PerformCalculation() => Calls.Add("calc");
        }

        /// <summary>
        /// The two-letter prefix is cut from the ICAO code, so the code needs at least two
        /// characters.
        /// </summary>
        private static EAirport Airport(int id, string icao) =>
            new EAirport(id, new EPoint(id, 55, 12, "", "", icao, icao.Substring(0, 2), "0", "", icao));

        // A change of a complete flight applies defaults in the applying state and marks an
        // initialised flight modified; a new flight log while awaiting the result returns to idle;
        // an incomplete flight is only announced.
        [Fact]
        public void FlightChangesCycleThroughTheStates()
        {
            // Installed users come from the domain installation fixture; Single fails the test if
            // ABCPILOT is missing or present twice.
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty);
            var controller = new Controller { FlightSpec = spec };
            var factory = new DefaultFlightDataControllerStateFactory(controller);
            controller.State = factory.GetIdleState();

            // Without an aircraft and airports the spec is incomplete, so the idle state only
            // raises the change event and stays current.
            controller.State.HandleFlightSpecificationChanged(EventArgs.Empty);
            Assert.Equal(new[] { "spec" }, controller.Calls);
            Assert.IsType<FlightDataControllerIdleState>(controller.State);

            spec.AircraftState = (EAircraftState)new EAircraft { Type = new EAircraftType() }.CreateStateObject();
            spec.DepartureAirport = Airport(1, "EKCH");
            spec.DestinationAirport = Airport(2, "ESSA");
            // Aircraft, both airports and the initialised flag together make the next change a
            // change of a complete, initialised flight.
            spec.State.IsInitialized = true;
            controller.Calls.Clear();
            controller.State.HandleFlightSpecificationChanged(EventArgs.Empty);
            // The state switches to ApplyingDefaultValuesState before asking for defaults, which
            // is why that state's name is the one recorded.
            Assert.Equal(new[] { "spec", "defaults:ApplyingDefaultValuesState" }, controller.Calls);
            Assert.True(spec.State.IsModifiedFlight);

            // After applying defaults the factory hands out the state that waits for the result.
            controller.State = factory.GetNextState();
            Assert.IsType<AwaitingResultState>(controller.State);
            controller.Calls.Clear();
            // A new flight log while waiting is taken as the result: the log event is raised and
            // the controller is back in idle.
            controller.State.HandleFlightLogChanged();
            Assert.Equal(new[] { "log" }, controller.Calls);
            Assert.IsType<FlightDataControllerIdleState>(controller.State);
        }
    }

    /// <summary>The flight data controller following its flight.</summary>
    public class CFlightDataControllerTests : IClassFixture<DomainInstallationFixture>, SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.IObserver
    {
        /// <summary>
        /// Names of the events received through the observer interface, in the order they arrived.
        /// </summary>
        private readonly List<string> m_Events = new List<string>();

        public bool Update(SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.ISubject source, SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.IEvent raisedEvent, EventArgs args = null)
        {
            // Only the event's string form is kept, for comparison with the expected names.
            m_Events.Add(raisedEvent.ToString());
            return true;
        }

        // A change of an incomplete flight is only announced; completing it starts the wait for
        // its calculation; the calculated masses are checked against the flight's limits.
        [Fact]
        public void FlightChangesReachObserversAndStartTheCalculationWait()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty);
            var controller = new CFlightDataController(spec, true);
            // The test listens both as an observer of the named event and through the .NET event,
            // to show that each is raised once per change.
            controller.Subscribe(this, CFlightDataController.FlightSpecificationChangedEvent);
            int changes = 0;
            controller.FlightSpecificationChanged += (s, e) => changes++;

            // Setting one property of the spec is enough to make the controller react; with only a
            // departure the flight is incomplete, so no calculation is awaited.
            spec.DepartureAirport = new EAirport(1, new EPoint(1, 55.6, 12.6, "", "", "EKCH", "EK", "0", "", "EKCH"));
            Assert.Equal(new[] { "FlightSpecificationChangedEvent" }, m_Events);
            Assert.Equal(1, changes);
            Assert.False(controller.IsAwaitingFlightCalculation);

            spec.AircraftState = (EAircraftState)new EAircraft { Type = new EAircraftType() }.CreateStateObject();
            // The destination completes the flight, so the controller moves to applying defaults
            // and counts as awaiting a calculation.
            spec.DestinationAirport = new EAirport(2, new EPoint(2, 59.6, 17.9, "", "", "ESSA", "ES", "0", "", "ESSA"));
            Assert.IsType<ApplyingDefaultValuesState>(controller.State);
            Assert.True(controller.IsAwaitingFlightCalculation);

            spec.TakeOffMassLimit = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Kilogram>(70000);
            controller.FlightLog = new SelnoTix.Domain.ASFlight.FlightLog.EFlightLog(spec) { TakeOffMass = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Kilogram>(72000) };
            // A take-off mass of 72000 kg is above the 70000 kg limit, so the masses are out of
            // limits.
            Assert.False(controller.AreAircraftMassesWithinLimits());
            controller.State = new FlightDataControllerIdleState(controller, null); // no engine run from the delay timer
        }
    }

    /// <summary>The flight's selected routes checked against the navigation data before a calculation.</summary>
    [Collection("NAV2 as configured")]
    public class FlightRouteNavValidatorTests : IClassFixture<SqlServerFixture>, IClassFixture<DomainInstallationFixture>
    {
        private readonly SqlServerFixture _sql;

        public FlightRouteNavValidatorTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        // A destination route whose airway is flown against its direction fails the flight with
        // the route named, until a valid route is selected.
        [Fact]
        public void DestinationRouteNotInTheNavigationDataFailsTheFlight()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            // The navigation catalog made on the SQL fixture is in use only inside the using
            // block.
            using (ASRouteTests.UseAsConfiguredNAV2(NavLookupTests.CreateCatalog(_sql)))
            {
                var spec = new EFlightSpecification(user, Guid.Empty) { DepartureTime = new DateTime(2024, 2, 1, 10, 0, 0), Flightlevel = 350 };
                spec.DepartureAirport = new EAirport(1, new EPoint(1, 55.618, 12.656, "", "", "EKCH", "EK", "0", "", "EKCH"));
                spec.DestinationAirport = new EAirport(2, new EPoint(2, 59.651, 17.918, "", "", "ESSA", "ES", "0", "", "ESSA"));

                spec.FlightRoute = new EFlightRoute(spec.DepartureAirport, spec.DestinationAirport, "NOSLI M611 TUDLO");
                var result = FlightRouteNavValidator.NavValidateSelectedRoutes(spec);
                Assert.True(result.HasErrors);
                // The error message names the failing route as the destination route.
                Assert.Contains("Destination", result.ErrorMessage);
                // The static state follows the outcome of the last validation, so it turns true
                // again once a valid route is validated.
                Assert.False(FlightRouteNavValidator.GetSelectedRoutesNavValideState);

                // The same airway flown in the other direction passes.
                spec.FlightRoute = new EFlightRoute(spec.DepartureAirport, spec.DestinationAirport, "TUDLO M611 NOSLI");
                Assert.False(FlightRouteNavValidator.NavValidateSelectedRoutes(spec).HasErrors);
                Assert.True(FlightRouteNavValidator.GetSelectedRoutesNavValideState);
            }
        }

        // A failing route that is cleared and then selected again is checked again.
        [Fact]
        public void FailingRouteSelectedAgainAfterClearingStillFails()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            using (ASRouteTests.UseAsConfiguredNAV2(NavLookupTests.CreateCatalog(_sql)))
            {
                var spec = new EFlightSpecification(user, Guid.Empty) { DepartureTime = new DateTime(2024, 2, 1, 10, 0, 0), Flightlevel = 350 };
                spec.DepartureAirport = new EAirport(1, new EPoint(1, 55.618, 12.656, "", "", "EKCH", "EK", "0", "", "EKCH"));
                spec.DestinationAirport = new EAirport(2, new EPoint(2, 59.651, 17.918, "", "", "ESSA", "ES", "0", "", "ESSA"));

                spec.FlightRoute = new EFlightRoute(spec.DepartureAirport, spec.DestinationAirport, "NOSLI M611 TUDLO");
                Assert.True(FlightRouteNavValidator.NavValidateSelectedRoutes(spec).HasErrors);
                // With no route selected there is nothing to check, so there are no errors.
                spec.FlightRoute = null;
                Assert.False(FlightRouteNavValidator.NavValidateSelectedRoutes(spec).HasErrors);

                // The failing string is checked again after clearing, not remembered as already
                // validated.
                spec.FlightRoute = new EFlightRoute(spec.DepartureAirport, spec.DestinationAirport, "NOSLI M611 TUDLO");
                Assert.True(FlightRouteNavValidator.NavValidateSelectedRoutes(spec).HasErrors);
            }
        }

        // The same route string between other airports is checked again, not given the earlier result.
        [Fact]
        public void SameRouteToAnotherDestinationIsCheckedAgain()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            using (ASRouteTests.UseAsConfiguredNAV2(NavLookupTests.CreateCatalog(_sql)))
            {
                var spec = new EFlightSpecification(user, Guid.Empty) { DepartureTime = new DateTime(2024, 2, 1, 10, 0, 0), Flightlevel = 350 };
                spec.DepartureAirport = new EAirport(1, new EPoint(1, 55.618, 12.656, "", "", "EKCH", "EK", "0", "", "EKCH"));
                spec.DestinationAirport = new EAirport(2, new EPoint(2, 59.651, 17.918, "", "", "ESSA", "ES", "0", "", "ESSA"));
                spec.FlightRoute = new EFlightRoute(spec.DepartureAirport, spec.DestinationAirport, "TUDLO M611 NOSLI");
                Assert.False(FlightRouteNavValidator.NavValidateSelectedRoutes(spec).HasErrors);

                // Only the destination changes; the route string is the one that just passed.
                spec.DestinationAirport = new EAirport(3, new EPoint(3, 51.477, -0.461, "", "", "EGLL", "EG", "0", "", "EGLL"));
                spec.FlightRoute = new EFlightRoute(spec.DepartureAirport, spec.DestinationAirport, "TUDLO M611 NOSLI");
                // Between EKCH and EGLL the same route fails, so a result is not reused for
                // another pair of airports.
                Assert.True(FlightRouteNavValidator.NavValidateSelectedRoutes(spec).HasErrors);
            }
        }
    }

    /// <summary>En-route alternates for the reduced contingency fuel.</summary>
    [Collection("NAV2 as configured")]
    public class ERAHandlerTests : IClassFixture<SqlServerFixture>, IClassFixture<DomainInstallationFixture>
    {
        private readonly SqlServerFixture _sql;

        public ERAHandlerTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        private static EAirport Airport(int id, string icao, double lat, double lon) =>
            new EAirport(id, new EPoint(id, lat, lon, "", "", icao, icao.Substring(0, 2), "0", "", icao));

        // The search circle lies 75% along the path EKCH-ESSA (295 NM), with a radius of 20% of it
        // (59 NM): the user's airports inside it come nearest first, the others and the flight's
        // own airports are left out.
        [Fact]
        public void UserEnRouteAlternatesLieAroundThreeQuartersOfThePath()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            using (ASRouteTests.UseAsConfiguredNAV2(NavLookupTests.CreateCatalog(_sql)))
            {
                var spec = new EFlightSpecification(user, Guid.Empty) { DepartureTime = new DateTime(2024, 2, 1, 10, 0, 0) };
                spec.AircraftState = (EAircraftState)new EAircraft { Type = new EAircraftType() }.CreateStateObject();
                spec.DepartureAirport = Airport(1, "EKCH", 55.618, 12.656);
                spec.DestinationAirport = Airport(2, "ESSA", 59.651, 17.918);
                // ESGG lies outside the circle and EKCH is the flight's own departure, so both are
                // left out and three candidates remain.
                var candidates = new List<IAirport> { Airport(3, "ESOW", 59.589, 16.634), Airport(4, "ESGG", 57.663, 12.280), Airport(5, "ESKN", 58.789, 16.912),
                    Airport(6, "ESSP", 58.586, 16.251), spec.DepartureAirport };

                var handler = new ERAHandler(spec, null);

                // Ordered by distance: ESSP nearest, then ESKN, then ESOW.
                Assert.Equal(new[] { "ESSP", "ESKN", "ESOW" }, handler.GetUserERAAirports(candidates).Select(a => a.Identifier));
                // The decision position lies at about 58.66 north, between EKCH at 55.62 and ESSA
                // at 59.65 and nearer ESSA, as a point three quarters along the path would.
                Assert.Equal(58.66, handler.GetDecisionPosition().Latitude, 2);
            }
        }
    }

    /// <summary>The SIDs not to use at an airport, from the account's availability rules.</summary>
    [Collection("NAV2 as configured")]
    public class SidStarAvailabilityTests : IClassFixture<SqlServerFixture>, IClassFixture<DomainInstallationFixture>
    {
        private readonly SqlServerFixture _sql;

        public SidStarAvailabilityTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        /// <summary>An installation without a customer code: no user has a licence.</summary>
        private sealed class NoLicences : IMUserLicenseManager
        {
            /// <summary>
            /// Returning null for every user means no user holds the runway-to-runway licence, so
            /// the availability rules are applied.
            /// </summary>
            public IUserLicense GetUserLicense(ASInterfaces.UserInterfaces.IUser user, bool reload = false) => null;
        }

        // Without the runway-to-runway licence the rules apply: one naming the SID keeps it from
        // its runway; one outside its time window or on another en-route point does not.
        [Fact]
        public void SidNamedByAnAvailabilityRuleIsNotUsed()
        {
            // The registration replaces the licence manager in the process-wide service locator
            // for the rest of the run.
            ASServiceLocator.Services.RegisterInstance(typeof(IMUserLicenseManager), new NoLicences());
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            // The rules file has to sit in the account's shared pilot CSV folder, which is created
            // here if it is missing.
            var dir = System.IO.Directory.CreateDirectory(EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.PilotCsvData, user.CurrentAccount).Path).FullName;
            // After the header come three rules: the RW04 one has a validity window that the
            // departure time falls outside, the RW12 one names an en-route point and no SID, and
            // only the RW22R one names TUDLO1A with no limits.
            System.IO.File.WriteAllLines(System.IO.Path.Combine(dir, "sidstaravlb.csv"), new[] { "Apt;Rwy;Proc;Point;FromTo;From;To;Avail;Type;Rmk;11",
                "EKCH;RW04;TUDLO1A;;;2025-01-01;2025-12-31;N;;;", "EKCH;RW12;;ABENA;;;;N;;;", "EKCH;RW22R;TUDLO1A;;;;;N;;closed;" });
            using (ASRouteTests.UseAsConfiguredNAV2(NavLookupTests.CreateCatalog(_sql)))
            {
                var spec = new EFlightSpecification(user, Guid.Empty) { DepartureTime = new DateTime(2024, 2, 1, 10, 0, 0) };
                spec.DepartureAirport = new EAirport(1, new EPoint(1, 55.618, 12.656, "", "", "EKCH", "EK", "0", "", "EKCH"));
                spec.DestinationAirport = new EAirport(2, new EPoint(2, 59.651, 17.918, "", "", "ESSA", "ES", "0", "", "ESSA"));

                try
                {
                    // Reads the account's rules for the departure airport and stores the no-use
                    // SIDs that result.
                    new SidStarAvailabilityHelper().AddSidAvailabilitiesForAirport(user, spec.DepartureAirport, spec);

                    var noUse = MSIDSTARAvailabilityManager.GetNoUseSids(user, "EKCH");
                    // Only RW22R is keyed, and it holds just TUDLO1A.
                    Assert.Equal(new[] { "RW22R" }, noUse.Keys);
                    Assert.Equal(new[] { "TUDLO1A" }, noUse["RW22R"]);
                }
                finally
                {
                    // The no-use lists are process-wide: later tests choose EKCH's SIDs freely again.
                    MSIDSTARAvailabilityManager.AddNoUseSids(user, "EKCH", new Dictionary<string, List<string>>());
                    // The route controller's no-use SIDs are reset as well, with an empty list for
                    // EKCH.
                    new SelnoTix.Domain.ASRoute.FlightRouteController.FlightRouteControllerFactory().CreateFlightRouteController(user, spec.DepartureTime, null, null)
                        .SetNoUseSids(new Dictionary<string, Dictionary<string, List<string>>> { { "EKCH", new Dictionary<string, List<string>>() } });
                }
            }
        }
    }

    /// <summary>The aircraft of a flight checked before its calculation.</summary>
    public class AircraftValidatorTests : IClassFixture<DomainInstallationFixture>
    {
        // An aircraft whose max takeoff mass lies above the highest weight limit of its cruise
        // profile is rejected (the flight's validation only warns about it); a higher limit passes.
        [Fact]
        public void AircraftHeavierThanItsCruiseWeightLimitIsRejected()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            // The weight limit is keyed by the ISA point at FL350; it is the only limit in the
            // profile and so also its highest.
            var fl350 = new SelnoTix.Utility.ASUnits.ASISAPoint(new SelnoTix.Utility.ASUnits.Pressure.ASFeetFlightLevel(350), 0);
            var cruise = new EAircraftCruiseProfile();
            cruise.WeightLimits.SetWeightLimit(fl350, SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Kilogram>(70000));
            // A 79000 kg max take-off mass against a 70000 kg cruise limit, so the check below has
            // to fail.
            var type = new EAircraftType { MaxTakeOffMass = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Kilogram>(79000) };
            type.ClimbProfileList.Add(new EAircraftClimbProfile());
            type.CruiseProfileList.Add(cruise);
            type.DescendProfileList.Add(new EAircraftDescendProfile());
            var state = (EAircraftState)new EAircraft { Name = "OY-ABC", Type = type }.CreateStateObject();
            state.CurrentCruiseProfile = cruise;
            var spec = new EFlightSpecification(user, Guid.Empty) { AircraftState = state };

            // The general aircraft validation does not include this mass check, so it passes.
            Assert.False(AircraftValidator.ValidateAircraft(spec).HasErrors);
            var result = AircraftValidator.ValidateAircraftMaxTakeoffMassAndCruiseWeightLimit(spec, SelnoTix.Utility.ASErrorHandling.SeverityLevel.Error);
            Assert.True(result.HasErrors);
            // The masses are reported in pounds: 79000 kg × 2.20462 ≈ 174165 lbs and 70000 kg ×
            // 2.20462 ≈ 154324 lbs.
            Assert.Contains("OY-ABC (Max takeoff mass 174165 lbs is above the highest cruise weight limit 154324 lbs)", result.ErrorMessage);
            // In the flight's own validation the same finding is below error level, so the flight
            // has no errors.
            Assert.False(FlightCalculationValidator.ValidateFlightSpecification(spec).HasErrors);

            // An 80000 kg limit is above the 79000 kg max take-off mass, so the check passes.
            cruise.WeightLimits.SetWeightLimit(fl350, SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Kilogram>(80000));
            Assert.False(AircraftValidator.ValidateAircraftMaxTakeoffMassAndCruiseWeightLimit(spec, SelnoTix.Utility.ASErrorHandling.SeverityLevel.Error).HasErrors);
        }
    }
}

namespace SelnoTix.Tests
{
    using System.IO;
    using SelnoTix.Controller.FlightDataController.Exceptions;
    using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
    using SelnoTix.Domain.ASFlight.FlightLog;
    using SelnoTix.Foundation.BeldeZa;
    using SelnoTix.Legacy;

    /// <summary>Dispatch of a calculated flight from the flight data controller through the back-end stand-in.</summary>
    [Collection("WebServices")]
    public class FlightDispatchTests : IClassFixture<DomainInstallationFixture>, IClassFixture<WebServicesFixture>
    {
        private readonly WebServicesFixture _ws;

        public FlightDispatchTests(DomainInstallationFixture installation, WebServicesFixture ws)
        {
            _ws = ws;
            // users.txt gives ABCPILOT its login and account, and PPS2CB requests are sent to the
            // fixture's URL.
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR\n");
            PPS2CBSettings.HTTPPath = _ws.Url;
        }

        // The log goes to crew briefing in two phases; the ICAO flight plan made from the main
        // log's ATC codes is then filed with TELREREX under the crew briefing id, to the
        // addresses marked to be filed to.
        [Fact]
        public void DispatchedFlightIsUploadedAndFiled()
        {
            // These are the answers for the two upload phases; the commit answer carries crew
            // briefing id 4711, which the later checks look up.
            _ws.Put("answers/PPS2CB/AddFlight.xml", "<PPSName>ABCAIR</PPSName><FlightLogID>ABC123</FlightLogID><STD>202612140600</STD>");
            _ws.Put("answers/PPS2CB/PPS8CommitFlight.xml", "<TypeOfUpload>Commit</TypeOfUpload><Result>Success</Result><CBFlightLogIdInt>4711</CBFlightLogIdInt>");
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { FLTNumber = "ABC123", DepartureTime = new DateTime(2026, 12, 14, 6, 0, 0) };
            spec.FlightRoute = new EFlightRoute(new EAirport(1, new EPoint(1, 55, 12, "", "", "EKCH", "EK", "0", "", "EKCH")),
                new EAirport(2, new EPoint(2, 59, 18, "", "", "ESSA", "ES", "0", "", "ESSA")), "M611");
            // Only EKCHZQZX is marked to be filed to, so it is the only outgoing address expected.
            spec.UserSpecifiedAFTNAdresses = new AFTNAddressesCollection { new EAFTNAddress("EKCHZQZX") { ShouldFileTo = true }, new EAFTNAddress("ESSAZQZX") { ShouldFileTo = false } };
            var controller = new CFlightDataController(spec, false);
            // The @@ lines are the ATC codes the flight plan is built from: ATC id, aircraft type,
            // airports, route, level and time to destination.
            controller.FlightLog = new EFlightLog(spec) { MainLogContent = CBFlightlogUploaderTests.LogContent(
                "@@ATCID ABC123\r\n@@ATCTOA B738\r\n@@DEP EKCH\r\n@@DEST ESSA\r\n@@ROUTE M611\r\n@@ATCFL 350\r\n@@TIMEDEST 65\r\n") };
            controller.RegisterForExceptionNotification<ASFlightDataControllerPDFFlightLogException>(ex => { });

            controller.DispatchFlight(false, true, true, false);

            // The crew briefing id from the commit answer is written back to the spec.
            Assert.Equal(4711, spec.BraraFenId);
            // Exactly one commit request was received and kept.
            Assert.Single(Directory.GetFiles(Path.Combine(_ws.DataFolder, "kept", "PPS2CB", "PPS8CommitFlight")));
            using (var telrerex = WebServiceFactoryFacade.GetTELREREXService())
            {
                var filed = telrerex.GetMsgsForFlight(user, 4711).Single();
                // Traced through the plan: @@ATCTOA B738 gives B738, @@ATCFL 350 gives F350 after
                // the speed, and @@TIMEDEST 65 minutes gives ESSA0105, while the departure time
                // 0600 comes from the spec.
                Assert.Equal("(FPL-ABC123-IS\n-B738/M-S/C\n-EKCH0600\n-N0450F350 M611\n-ESSA0105\n-0)", filed.Text.Replace("\r", ""));
                // Only the address marked to be filed to is returned.
                Assert.Equal("EKCHZQZX", telrerex.GetAllOutgoingFPLAddressesForFlight(user, 4711));
            }
        }
    }
}

namespace SelnoTix.Tests
{
    using System.Diagnostics;
    using System.IO;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using SelnoTix.Legacy;

    /// <summary>A recalculation batch: each stored flight recalculated by the engine and uploaded to crew briefing.</summary>
    [Collection("NAV2 as configured")]
    public class AutoRecalcTests : IClassFixture<SqlServerFixture>, IClassFixture<WebServicesFixture>, IDisposable
    {
        private sealed class Job : IERecalcFlightSpecification
        {
            /// <summary>
            /// Each job gets its own id and a stopwatch that is already running.
            /// </summary>
            public Guid JobId { get; } = Guid.NewGuid();
            public Stopwatch SW { get; } = Stopwatch.StartNew();
            public string OldFlightFLT { get; set; }
            /// <summary>
            /// These are fixed values; only OldFlightFLT differs between the two jobs.
            /// </summary>
            public DateTime EstimatedTimeOfDeparture => DateTime.MinValue;
            public int FlightLevel => 0;
            public int AircraftConfiguration => -1;
            public int CruiseProfileId => -1;
            public SelnoTix.Utility.ASUnits.ASMass.ASMass ActualFuel => SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Pound>(0);
            public string Alt1 => null;
            public string Alt2 => null;
            public string RCFAirport => null;
            public string RCFRoute => null;
            public string RCFALTAirport => null;
            public string RCFALTRoute => null;
            public string RCFWaypoint => null;
            public IEnumerable<IERecalcCrewMember> CrewMembers => new IERecalcCrewMember[0];
        }

        private readonly PPSFlightCalculatorAdapterTests m_Engine;
        private readonly WebServicesFixture m_Ws;

        public AutoRecalcTests(SqlServerFixture sql, WebServicesFixture ws)
        {
            // The engine adapter test class is reused for its engine set-up on the SQL fixture,
            // and it is disposed with this class.
            m_Engine = new PPSFlightCalculatorAdapterTests(sql);
            m_Ws = ws;
            // users.txt gives FLTPILOT its login and account for the upload requests.
            m_Ws.Put("users.txt", "FLTPILOT;secret;FLTAIR\n");
            PPS2CBSettings.HTTPPath = m_Ws.Url;
        }

        public void Dispose() => m_Engine.Dispose();

        // A job without its stored flight fails; the batch goes on with the next one.
        [Fact]
        public void BatchRecalculatesEachStoredFlightForUpload()
        {
            m_Ws.Put("answers/PPS2CB/AddFlight.xml", "<PPSName>FLTAIR</PPSName><FlightLogID>ABC123</FlightLogID><STD>202405010930</STD>");
            m_Ws.Put("answers/PPS2CB/PPS8CommitFlight.xml", "<TypeOfUpload>Commit</TypeOfUpload><Result>Success</Result><CBFlightLogIdInt>4712</CBFlightLogIdInt>");
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "FLTPILOT");
            // A 30-second console timeout is saved in the account's feature settings before the
            // batch runs.
            new SelnoTix.Domain.Configurations.ECorporateSettings(EApplication.GenericInstance.ApplicationSettings).SaveFeaturesSettings(user.CurrentAccount,
                new SelnoTix.Domain.Configurations.Entity.Settings.EFeaturesSettings { PPSConsoleTimeoutSeconds = 30 });
            string ac6 = Path.Combine(user.CurrentAccount.Path.Path, "Assets", "OYABC.AC6"); // its max zero fuel mass
            var bytes = File.ReadAllBytes(ac6);
            // BitConverter writes the four bytes of the float 130000 at offset 2008, and the file
            // is then written back in place.
            BitConverter.GetBytes(130000f).CopyTo(bytes, 2008);
            File.WriteAllBytes(ac6, bytes);
            // The first job has no stored flight and fails; the second holds a version 5 stored
            // flight for ABC123 from EKCH via LANGO DCT ALS to ESSA.
            var jobs = new List<IERecalcFlightSpecification> { new Job(), new Job { OldFlightFLT = string.Join("\r\n", "ppsfltver;5", "FLT;ABC123", "DOF;20240501", "STD;0930", "DEP;EKCH",
                "DEST;ESSA", "ACFT;OYABC", "FL;330", "PAX;10", "FUELPOLICYCODE;1", "FUELPOLICYVALUE;15000", "ATC;LANGO DCT ALS", "SID;LANGO1A", "DEPRWY;RW22R",
                "CRUISEPROFILE;1", "ATCTYPEOFFLIGHT;S", "STARTDRIFTDOWN;", "TERRAIN CLEAR", "ENDDRIFTDOWN;") } };
            var statuses = new List<string>();
            var progress = new List<string>();
            // The controller is disposed once the batch returns, after all jobs have run.
            using (var controller = new CAutoRecalcController(user, "8.0", ASServiceLocator.Services.Resolve<IUserSettings>(), null, jobs))
            {
                controller.ProgressUpdateJobStatus += (s, e) => statuses.Add(e.JobStatusType + ": " + e.StatusMessage);
                controller.ProgressUpdated += (s, e) => progress.Add(e.Flight + ": " + e.Message);
                controller.CalculateAndUploadFlights();
            }
            // The first job fails on its missing flight text and is reported with ??? as the
            // flight name.
            Assert.Equal("FailRecalculationJob: Flight: ??? - Unknown error occurred receiving flight (FLTstring is null)!", statuses[0]);
            // The stored flight is converted, recalculated by the engine and uploaded to crew briefing
            // with the engine's recalc and route figures.
            Assert.Equal("CompleteRecalculationJob: Flight: ABC123 EKCH-ESSA 202405010930 -  Recalculated and uploaded to BraraFen", statuses[1]);
            // The web services fixture keeps each request it received; exactly one recalc route
            // upload is expected.
            var kept = System.Xml.Linq.XDocument.Parse(File.ReadAllText(Directory.GetFiles(m_Ws.Kept("PPS2CB/UploadRecalcRoute")).Single()));
            // The recalc route is sent as an XML document inside an element's text, so it is
            // parsed a second time.
            var recalc = System.Xml.Linq.XDocument.Parse(kept.Descendants().Single(e => e.Name.LocalName == "RecalcRouteXML").Value).Root;
            var points = recalc.Element("RoutePoints").Elements().ToList();
            // The route points run from the departure through each route point in order to the
            // destination.
            Assert.Equal(new[] { "EKCH", "LANGO", "ALS", "ESSA" }, points.Select(p => (string)p.Element("Ident")));
            // The last point's accumulated distance equals the whole route distance.
            Assert.Equal((string)recalc.Element("RouteDistNM"), (string)points.Last().Element("ACCDIST"));
            Assert.Equal("LANGO DCT ALS", (string)recalc.Element("Route"));
            // Only this flight's progress messages are compared, in order: recalculation before
            // upload.
            Assert.Equal(new[] { "ABC123 EKCH-ESSA 202405010930: Recalculating flight", "ABC123 EKCH-ESSA 202405010930: Uploading to Crew Briefing" },
                progress.Where(m => m.StartsWith("ABC123")));
        }
    }
}
