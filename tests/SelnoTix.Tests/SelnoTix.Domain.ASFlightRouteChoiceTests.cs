/*
 * Chooses a company route for a loaded flight and checks the choice against NAV2 validation and
 * the flight calculator. The constructor sets up the installation, user and engine through
 * PPSFlightCalculatorAdapterTests, then writes the engine's navpoints file and a 30-second console
 * timeout into the account's feature settings. The test writes four stored routes to PPSRoute.pps.
 * It then calls GetCheapestRoute twice, with and without a no-use SID, and
 * GetFirstStandardAlternateRoute once.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASConfiguration;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.StoredRoutesFoundation;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The route a batch dispatch takes for a leg, chosen among the account's company routes (FLT loader flight, NAV2, engine stand-in).</summary>
    [Collection("NAV2 as configured")]
    public class FlightRouteChoiceTests : IClassFixture<SqlServerFixture>, System.IDisposable
    {
        /// <summary>
        /// Holds the setup whose disposal this class's Dispose delegates to.
        /// </summary>
        private readonly PPSFlightCalculatorAdapterTests m_Engine;
        private readonly ASInterfaces.UserInterfaces.IUser m_User;

        public FlightRouteChoiceTests(SqlServerFixture sql)
        {
            m_Engine = new PPSFlightCalculatorAdapterTests(sql);
            // The user must already be installed by the setup created just above.
            m_User = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "FLTPILOT");
            string engine = EApplication.GenericInstance.ApplicationSettings.ProgramFilesPath.Path + @"\PPS Console";
            // The engine's navpoints give the same coordinates as the NAV2 rows for the four route
            // names.
            File.WriteAllText(Path.Combine(engine, "2405", "navpoints.txt"), "EKCH;55.618;12.656\r\nESSA;59.652;17.919\r\nLANGO;55.10;12.00\r\nALS;57.50;15.00\r\n");
            // The timeout is saved per account.
            new SelnoTix.Domain.Configurations.ECorporateSettings(EApplication.GenericInstance.ApplicationSettings).SaveFeaturesSettings(m_User.CurrentAccount,
                new SelnoTix.Domain.Configurations.Entity.Settings.EFeaturesSettings { PPSConsoleTimeoutSeconds = 30 });
        }

        public void Dispose() => m_Engine.Dispose();

        // Of the company routes of type A, the one NAV2 cannot resolve is reported as not valid, the
        // detour loses to the shorter route on the engine's comparison, and that route gets the
        // SID joining it unless the user may not use it.
        [Fact]
        public void CheapestValidCompanyRouteIsChosenAndNonValidOnesReported()
        {
            var errorResult = new SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling.FlightSpecificationErrorResult();
            // The flight is loaded as in the loader tests, with cruise profile and ATC
            // type-of-flight lines added.
            var spec = new SelnoTix.Domain.ASFlight.Mediator.MFlightFLTLoader(m_User).ToFlightSpec(FLTLoaderTests.Flt("ESSA", "ATC;LANGO DCT ALS", "SID;LANGO1A", "DEPRWY;RW22R", "CRUISEPROFILE;1", "ATCTYPEOFFLIGHT;S"), "BraraFen", ref errorResult);
            // The error string is shown if the load fails.
            Assert.False(errorResult.ErrorOccurred, errorResult.ErrorString);
            string dir = Directory.CreateDirectory(SelnoTix.Legacy.PPS2CBSettings.get_CompanyDataDir(m_User.CurrentAccount)).FullName;
            // Index 3 (EKCHESSAB) is type B and the rest are type A; EKCHESSA3 has an unknown
            // point, EKCHESSA1 detours through a coordinate waypoint, and EKCHESSA2 is the direct
            // LANGO DCT ALS.
            File.WriteAllLines(Path.Combine(dir, "PPSRoute.pps"), new[] { ("EKCHESSA3", "NOSUCHPT DCT ALS"), ("EKCHESSA1", "LANGO DCT 5800N01200E DCT ALS"), ("EKCHESSA2", "LANGO DCT ALS"), ("EKCHESSAB", "LANGO DCT ALS") }
                .Select((r, i) => new clsStoredRoute { Adep = "EKCH", Dest = "ESSA", Name = r.Item1, RouteType = i == 3 ? "B" : "A", FL = "330", Route = r.Item2 }.ToPPSStoredRoute()));

            // Only the no-use SID list varies between calls; route type A, the RW22R SID
            // specification and the empty STAR and point lists stay fixed.
            CheapestRouteResult Choose(Dictionary<string, List<string>> noUseSids) => FlightRouteExtensionMethods.GetCheapestRoute(SpecificRouteType.DestinationAirport,
                TypeOfUseRouteFromSettings.NoDynamicOnlyFiled, false, spec, "A", spec.DepartureAirport, spec.DestinationAirport, EApplication.UserInstance(m_User).RouteManager as MRouteManager,
                null, MFlightCalculatorFactory.Instance.CreateCalculator(FlightCalculatorType.DefaultFlightCalculator, spec), (TypeOfRouteUploadSettings)1,
                spec.GetSidStarCalculationSpecification("RW22R", string.Empty), noUseSids, new Dictionary<string, List<string>>(), new List<IPoint>(), new List<IPoint>());

            // With LANGO1A barred on RW22R, the chosen route carries no SID.
            Assert.Null(Choose(new Dictionary<string, List<string>> { { "RW22R", new List<string> { "LANGO1A" } } }).CheapestRoute.SID);
            var result = Choose(new Dictionary<string, List<string>>());
            // EKCHESSA2 beats the detour, and the joining SID is prefixed to its ATC text.
            Assert.Equal(("EKCHESSA2", "LANGO1A LANGO DCT ALS", "LANGO1A"), (result.CheapestRoute.RouteName, result.CheapestRoute.ATCRoute, result.CheapestRoute.SID?.Identifier));
            Assert.True(result.CheapestRoute.RouteCalculationSucceeded);
            // Only EKCHESSA3 fails NAV validation; the type B route does not appear.
            var nonValid = Assert.Single(result.NonValidRouteValidationResults);
            Assert.Equal(("EKCHESSA3", false), (nonValid.Route.RouteName, nonValid.NAVValidationResult.IsValid));
            // No dynamic route is generated under NoDynamicOnlyFiled.
            Assert.Null(result.DynamicRouteGenerationResult);

            // A standard alternate takes the first company route that passes validation, not the cheapest.
            Assert.Equal("EKCHESSA1", FlightRouteExtensionMethods.GetFirstStandardAlternateRoute(SpecificRouteType.AlternateAirport, false, spec, "A", spec.DepartureAirport, spec.DestinationAirport,
                EApplication.UserInstance(m_User).RouteManager as MRouteManager, null, null, spec.GetSidStarCalculationSpecification(string.Empty, string.Empty), null, null, null, null).RouteName);
        }
    }
}
