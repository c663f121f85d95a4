/*
 * Tests runway analysis and border intersections through the web services fixture, which answers
 * from files named by service, method and, where given, airport ICAO code or tail number. Each
 * call to a service runs through OnStandIn, which points the global HTTP path at the fixture for
 * that call only. The constructor registers a license manager that returns no license, so licence
 * checks fail for the installed test user. The tests cover airport availability, runways and
 * current conditions, tail registration, the runway analysis controller, a take-off analysis
 * request, the licence refusal, and the border intersection rows of a three-point route.
 */
using System;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASRWAnalysis.Entity;
using SelnoTix.Domain.ASRWAnalysis.Manager;
using SelnoTix.Domain.BorderIntersection.Entity;
using SelnoTix.Domain.BorderIntersection.Managers;
using SelnoTix.Domain.ManagerFactory;
using SelnoTix.Domain.ManagerRepository;
using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Entity;
using Unity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The runway analysis provider (APG) on the back-end stand-in; SelnoTix.FlightPlanning's border intersections.</summary>
    [Collection("WebServices")]
    public class RunwayAnalysisTests : IClassFixture<WebServicesFixture>, IClassFixture<DomainInstallationFixture>
    {
        /// <summary>
        /// Appended after the answer's top element names so that they carry the provider's data
        /// namespace.
        /// </summary>
        private const string Data = " xmlns=\"http://www.selnotix.dk/apg/data\"";
        private readonly WebServicesFixture _ws;
        /// <summary>
        /// Resolved again for every test, because xUnit creates the class once per test.
        /// </summary>
        private readonly IUser _user = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");

        public RunwayAnalysisTests(WebServicesFixture ws)
        {
            _ws = ws;
            // The registration is global and stays in place after the test, so any code that looks
            // up licences through the service locator gets null.
            ASServiceLocator.Services.RegisterInstance(typeof(IMUserLicenseManager), new NoLicences());
        }

        private sealed class NoLicences : IMUserLicenseManager
        {
            public IUserLicense GetUserLicense(IUser user, bool reload = false) => null;
        }

        /// <summary>
        /// Restores the previous path even when the call throws. Only the work done inside call
        /// sees the fixture URL, so results that are produced later must be produced inside it.
        /// </summary>
        private T OnStandIn<T>(Func<T> call)
        {
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try { return call(); }
            finally { PPS2CBSettings.HTTPPath = old; }
        }

        /// <summary>
        /// Every call builds a new repository and manager for the same user, so no state is carried
        /// from one manager to the next.
        /// </summary>
        private MRWAnalysisManager Manager() => MRWAnalysisManager.CreateManagerInstance(new MUserSpecificManagersRepository(new MManagerFactory(), _user));

        /// <summary>
        /// Every airport shares one position; only the ICAO code differs, and that code selects the
        /// answer file.
        /// </summary>
        private static EAirport Airport(string icao) => new EAirport(1, new EPoint(1, 55.618, 12.656, "", "", icao, "EK", "0", "", icao));

        [Fact]
        public void AirportRunwaysAndConditionsComeFromTheProvider()
        {
            _ws.Put("answers/APGIntegrationService/GetAirportInformation/EKCH.xml",
                "<ICAO" + Data + ">EKCH</ICAO><Runways" + Data + "><Runway><Name>04L</Name></Runway><Runway><Name>22R</Name><Note>wet</Note></Runway></Runways>" +
                "<Weather" + Data + "><Altimeter>1009</Altimeter><METARWind>27015G25KT</METARWind><Temperature>12</Temperature></Weather>");
            var manager = Manager();

            Assert.True(OnStandIn(() => manager.IsAirportAvailable(Airport("EKCH"))));
            // No answer file exists for ZZZZ, and the manager reports the airport as unavailable.
            Assert.False(OnStandIn(() => manager.IsAirportAvailable(Airport("ZZZZ"))));
            var ports = OnStandIn(() => manager.GetLandingPorts(Airport("EKCH"), true, false));
            Assert.Equal(new[] { "04L", "22R" }, ports.GetRunways().Cast<SelnoTix.Domain.ASRWAnalysis.Entity.ERunway>().Select(r => r.Name));
            IEAirportMetCondition conditions = null;
            Assert.True(OnStandIn(() => manager.TryGetCurrentConditions(Airport("EKCH"), out conditions)));
            var met = (EAirportMetCondition)conditions;
            Assert.Equal(12, met.Temperature);
            Assert.Equal(1009, met.Pressure.In(new SelnoTix.Utility.ASUnits.Pressure.HectoPascal()), 3);
            // The wind 27015G25KT becomes 270/15, so the gust of 25 does not appear in the string.
            Assert.Equal("270/15", met.WindString);
        }

        // A tail the provider holds configurations for is registered; one it refuses is not.
        [Fact]
        public void TailIsRegisteredWhenTheProviderHoldsIt()
        {
            // The answer file is named after the tail number; OYZZZ has no file, so the provider
            // answers nothing for it.
            _ws.Put("answers/APGIntegrationService/GetTailInformation/OYABC.xml",
                "<Configurations" + Data + "><TailConfiguration><Identifier>A320-CFM</Identifier><Flaps><Flap><IsDefault>true</IsDefault><Phase>Takeoff</Phase>" +
                "<Sequence>1</Sequence><Setting>1+F</Setting></Flap></Flaps></TailConfiguration></Configurations><TailNumber" + Data + ">OYABC</TailNumber>");
            var manager = Manager();

            Assert.True(OnStandIn(() => manager.IsRegistered(new SelnoTix.Domain.Aircraft.EAircraft { TailNumber = "OYABC" })));
            Assert.False(OnStandIn(() => manager.IsRegistered(new SelnoTix.Domain.Aircraft.EAircraft { TailNumber = "OYZZZ" })));
        }

        // The controller asks the user's runway analysis manager (found by the manager factory) for
        // the departure's runways and conditions.
        [Fact]
        public void RunwayAnalysisControllerLoadsTheDepartureFromTheProvider()
        {
            _ws.Put("answers/APGIntegrationService/GetAirportInformation/EKCH.xml",
                "<ICAO" + Data + ">EKCH</ICAO><Runways" + Data + "><Runway><Name>04L</Name></Runway></Runways><Weather" + Data + "><Altimeter>1009</Altimeter><Temperature>12</Temperature></Weather>");
            // The specification has a departure airport and no aircraft.
            var flight = new SelnoTix.Controller.FlightDataController.CFlightDataController(new EFlightSpecification(_user, Guid.Empty) { DepartureAirport = Airport("EKCH") }, false);
            var rwa = new SelnoTix.Controller.FlightDataController.CRunwayAnalysisDataController(flight, RunwayAnalysisFlightPhase.Takeoff, "EKCH");

            // With no aircraft on the flight the controller reports the aircraft as unsupported,
            // and it still loads the airport.
            Assert.False(rwa.AircraftIsSupported);
            Assert.True(OnStandIn(() => rwa.PreloadAirportData(Airport("EKCH"))));
            // Assert.Single both checks that there is exactly one runway and returns it for the
            // name check.
            Assert.Equal("04L", ((SelnoTix.Domain.ASRWAnalysis.Entity.ERunway)Assert.Single(rwa.Runways)).Name);
            Assert.Equal(12, ((EAirportMetCondition)OnStandIn(() => rwa.LoadConditions(Airport("EKCH")))).Temperature);
        }

        // A take-off analysis request (airport, temperature, QNH, tail) is answered by the provider's runway analysis port.
        [Fact]
        public void TakeoffAnalysisComesFromTheProvider()
        {
            // The answer is plain text, and it is expected to come back unchanged as the take-off
            // analysis.
            _ws.Put("answers/RunwayAnalysis/GetTakeOffAnalysis/EKCH.xml", "RWY 22R MTOW 73500");
            var request = new ERunwayAnalysisRequest(Airport("EKCH"), new SelnoTix.Domain.Aircraft.EAircraft { TailNumber = "OYABC" },
                RunwayAnalysisFlightPhase.Takeoff, 12, null, null, 0, null);

            var result = (ERunwayAnalysisResult)OnStandIn(() => Manager().GenerateRunwayAnalysis(request));

            Assert.Equal("RWY 22R MTOW 73500", result.TakeoffAnalysis);
            // A take-off request fills only the take-off text, so the landing analysis stays null.
            Assert.Null(result.LandingAnalysis);
            // The tail number of the request has to appear in the single request the fixture kept
            // for this port.
            Assert.Contains(">OYABC<", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(_ws.Kept("RunwayAnalysis/GetTakeOffAnalysis")).Single()));
        }

        [Fact]
        public void AccountWithoutRunwayAnalysisLicenceIsRefused()
        {
            // Both checks are expected to fail because the registered license manager returns null
            // for every user.
            Assert.False(OnStandIn(() => Manager().IsAccountLicensedByProvider));
            Assert.False(BorderIntersectionManager.IsLicensed(_user));
        }

        // The flight goes to the border intersection service; its route points come back as rows,
        // the first and last as the airports, with the service's crossings among them by distance.
        [Fact]
        public void BorderIntersectionsOfARouteThroughTheService()
        {
            // The one crossing lies at distance 100, between TUDLO at 60 and ESSA at 300, which is
            // why it is expected after the waypoint and before the destination.
            _ws.Put("answers/BorderIntersectionService/CalculateBorderIntersection.xml",
                "<Success xmlns=\"http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business\">true</Success>"
                + "<IntersectionPoints xmlns=\"http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business\"><IntersectionPoint>"
                + "<IsCountryIntersection>true</IsCountryIntersection><IsFIRIntersection>true</IsFIRIntersection><Latitude>56.5</Latitude>"
                + "<Longitude>15</Longitude><AccumulatedDistance>100</AccumulatedDistance><CountryISO>SE</CountryISO></IntersectionPoint></IntersectionPoints>");
            var spec = new EFlightSpecification(_user, Guid.Empty) { DepartureAirport = Airport("EKCH"), DestinationAirport = Airport("ESSA") };
            var parameters = new BorderIntersectionParameters
            {
                CalculateCountryBorderIntersections = true,
                RouteSpecification = new FlightRouteSpecification
                {
                    Points = new[]
                    {
                        new FlightRoutePoint { Identifier = "EKCH", Latitude = 55.6, Longitude = 12.6, ConnectionToNext = "DCT" },
                        new FlightRoutePoint { Identifier = "TUDLO", Latitude = 56.0, Longitude = 14.0, ConnectionToNext = "UL1", AccumulatedDistance = 60 },
                        new FlightRoutePoint { Identifier = "ESSA", Latitude = 59.6, Longitude = 17.9, AccumulatedDistance = 300 },
                    }
                }
            };
            Exception error = null;

            // Errors are reported through the callback instead of being thrown, so the lambda
            // keeps the last exception for the assertion below.
            var result = OnStandIn(() => BorderIntersectionManager.CalculateBorderIntersectionsForRoute(
                new SelnoTix.Domain.BorderIntersection.User { PPSName = "ABCAIR", PPSUserName = "ABCPILOT" }, spec, new EFlightLog(spec) { CalculatedATCRoute = "TUDLO UL1" }, parameters, e => error = e));

            Assert.Null(error);
            Assert.Equal(new[] { BorderIntersectionItemType.DepartureAirport, BorderIntersectionItemType.WayPoint, BorderIntersectionItemType.CountryAndFIRIntersection, BorderIntersectionItemType.DestinationAirport },
                result.Items.Select(i => i.BorderIntersectionItemType).ToArray());
            // The row for TUDLO keeps the connection given for that route point.
            Assert.Equal("UL1", result.Items[1].ConnectionToNextItem);
            Assert.Equal("SE", result.Items[2].CountryISO);
            // The log's calculated ATC route is sent with the request.
            Assert.Contains(">TUDLO UL1<", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(_ws.Kept("BorderIntersectionService/CalculateBorderIntersection")).Single()));
        }
    }
}
