/*
 * Builds one calculated flight in memory and drives two analyses of it against the web services
 * fixture, whose answers are files written under its data folder and whose received requests it
 * keeps for inspection. Flight() assembles a specification and a flight log with take-off, cruise
 * and landing event sequences, and each test takes a fresh pair from it. The terrain test points
 * the global HTTP path at the fixture for the length of the test and restores it in a finally
 * block. The single engine test runs the calculation and then generates the report, in that order.
 */
using System;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASEnrouteTerrainAnalysis;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Entity.EnrouteTerrainAnalysis;
using SelnoTix.Domain.ASFlight.Entity.FlightEvent;
using SelnoTix.Domain.ASFlight.Entity.SingleEngineOps;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The en-route terrain analysis through the service stand-in, and the single
    /// engine operations report of a calculated flight.</summary>
    [Collection("WebServices")]
    public class SelnoTixDomainASFlightTerrainTests : IClassFixture<WebServicesFixture>, IClassFixture<DomainInstallationFixture>
    {
        /// <summary>
        /// Appended after each answer element name so that the element carries the data contract
        /// namespace the terrain analysis reply is read in.
        /// </summary>
        private const string Contract = " xmlns=\"http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract\"";
        /// <summary>
        /// Shared through the class fixture, so the answer files written by one test stay in the
        /// data folder for the next unless deleted.
        /// </summary>
        private readonly WebServicesFixture _ws;

        public SelnoTixDomainASFlightTerrainTests(WebServicesFixture ws)
        {
            _ws = ws;
        }

        /// <summary>
        /// Both ids are fixed at 1 and the ICAO code is written into two text fields of the point;
        /// only the code and position differ between airports.
        /// </summary>
        private static EAirport Airport(string icao, double lat, double lon) => new EAirport(1, new EPoint(1, lat, lon, "", "", icao, "EK", "0", "", icao));

        /// <summary>EKCH to ESSA, 56000 kg at take-off, one cruise point between: climb, cruise, descent.</summary>
        private static (EFlightSpecification, EFlightLog) Flight()
        {
            // The user must already be installed by the domain installation fixture; Single throws
            // if no user or more than one user has this name.
            var user = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { DepartureAirport = Airport("EKCH", 55.618, 12.656), DestinationAirport = Airport("ESSA", 59.652, 17.918) };
            var log = new EFlightLog(spec) { TakeOffMass = ASMass.Create(56000, new Kilogram()) };
            // Distance and fuel grow linearly with time, at 7 NM and 90 kg per minute. For
            // example, TUDLO at 15 minutes gives 105 NM and 1350 kg, XYZ at 35 minutes gives 245
            // NM and 3150 kg, and ESSA at 50 minutes gives 350 NM and 4500 kg.
            EFlightEvent Event(string ident, FlightPhaseCode phase, double lat, double lon, int fl, double minutes) => new EFlightEvent
            {
                Ident = ident, PhaseCode = phase, Latitude = lat, Longitude = lon, FlightLevel = fl, AccumulatedTime = ASTime.Create(minutes, new Minute()),
                AccumulatedDistance = ASLength.Create<NauticalMile>(minutes * 7), AccumulatedFuel = ASMass.Create(minutes * 90, new Kilogram())
            };
            var takeoff = new ETakeoffEventSequence();
            takeoff.Add(Event("EKCH", FlightPhaseCode.Climb, 55.618, 12.656, 0, 0));
            var cruise = new ECruiseStageEventSequence();
            cruise.Add(Event("TUDLO", FlightPhaseCode.Cruise, 56.0, 14.0, 350, 15));
            cruise.Add(Event("XYZ", FlightPhaseCode.Cruise, 58.0, 16.0, 350, 35));
            var landing = new ELandingStageEventSequence();
            landing.Add(Event("ESSA", FlightPhaseCode.Landing, 59.652, 17.918, 0, 50));
            // The three sequences are joined in stage order into one basic sequence, which is
            // passed together with the log's own trip time package.
            log.SetFlightSequence(new EBasicFlightSequence(takeoff, cruise, landing), log.TripPackage.TimePackage);
            return (spec, log);
        }

        // The service allows less than the planned take-off mass: the result says so and the allowed
        // mass becomes the flight's terrain take-off mass limit; a refusal is a calculation error.
        [Fact]
        public void TerrainAnalysisComesFromTheServiceAndLimitsTheTakeOffMass()
        {
            var (spec, log) = Flight();
            // The answer supplies three elements: the report text, an allowed take-off mass of
            // 52000, which is below the planned 56000 kg, and a conclusion line.
            _ws.Put("answers/EnrouteTerrainAnalysisService/CalculateEnrouteTerrainAnalysis.xml",
                "<Report" + Contract + ">DRIFTDOWN EKCH-ESSA MSA 5200FT</Report><TakeOffWeightLimit" + Contract + ">52000</TakeOffWeightLimit>"
                + "<Conclusion" + Contract + ">Terrain limits the take-off mass</Conclusion>");
            // The HTTP path is static and global, so it is swapped only inside try/finally; tests
            // in the WebServices collection do not run in parallel, and this keeps them from
            // seeing each other's value.
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                EnrouteTerrainAnalysisResult result = new EnrouteTerrainAnalysisHandler().CalculateEnrouteTerrainAnalysis(spec, log);

                Assert.Equal(EnrouteTerrainAnalysisResultStateTypes.ExceededTakeOffMassLimit, result.State);
                Assert.Equal("DRIFTDOWN EKCH-ESSA MSA 5200FT", result.Report);
                Assert.Equal("Terrain limits the take-off mass", result.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Conclusion));
                Assert.Contains("52000 kg", result.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Header));
                // The call writes into the specification it was given, and the allowed mass from
                // the answer becomes its terrain limit in kilograms.
                Assert.Equal(52000, spec.TakeOffMassLimitEnrouteTerrainAnalysis.In(new Kilogram()), 0);
                // The fixture keeps each request it receives as a file, and Single asserts that
                // exactly one call reached this method.
                string sent = File.ReadAllText(Directory.GetFiles(_ws.Kept("EnrouteTerrainAnalysisService/CalculateEnrouteTerrainAnalysis")).Single());
                Assert.Contains(">TUDLO<", sent);
                Assert.Contains(">54650<", sent); // 56000 kg less the 1350 kg burnt up to TUDLO

                // With the answer file removed the fixture has nothing to reply with, so the same
                // call is expected to come back as an error state carrying the fixture's message
                // rather than as an exception.
                File.Delete(Path.Combine(_ws.DataFolder, "answers/EnrouteTerrainAnalysisService/CalculateEnrouteTerrainAnalysis.xml"));
                result = new EnrouteTerrainAnalysisHandler().CalculateEnrouteTerrainAnalysis(spec, log);
                Assert.Equal(EnrouteTerrainAnalysisResultStateTypes.CalculationError, result.State);
                Assert.Contains("no answer for EnrouteTerrainAnalysisService", result.Error);
            }
            finally
            {
                PPS2CBSettings.HTTPPath = old;
            }
        }

        // As the dispatch does it: the single engine calculation of the flight against an airport
        // whose glide range covers only the start of the cruise, then the report as a PDF file.
        [Fact]
        public void SingleEngineOpsReportOfACalculatedFlightIsAPdf()
        {
            var (spec, log) = Flight();
            // The same departure airport object is used again as the only single engine airport,
            // so every point of the route is measured against EKCH.
            var ekch = new SingleEngineOpsAirport(spec.DepartureAirport, ASLength.Create<NauticalMile>(120), ASLength.Create<Feet>(35000), ASLength.Create<NauticalMile>(10));
            // The sequence list starts empty; the calculation is what fills it, and the assertions
            // below read it back from the specification.
            spec.DestinationSingleEngineOpsData = new SingleEngineOpsData(new[] { ekch }.ToList(), new System.Collections.Generic.List<ISingleEngineOpsSequence>(), "Company SE airports");

            // The calculator reports a failure as the returned string rather than as an exception,
            // and the assertions below expect a message here.
            string error = MSingleEngineOpsCalculator.Instance(spec, log).Calculate();
            string path = new MFlightDocumentManager(spec.User).GenerateSingleEngineOpsPdfPath(spec, log, spec.User);

            Assert.StartsWith("Outside single engine glide range", error);
            Assert.Contains(SingleEngineOpsSequenceType.OutsideGlideRange, spec.DestinationSingleEngineOpsData.SingleEngineOpsSequenceList.Select(s => s.SequenceType));
            Assert.EndsWith(".pdf", path);
            // The report counts as a PDF when its first four bytes, read as ASCII, are the PDF
            // file signature.
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path), 0, 4));
        }
    }
}
