/*
 * Exercises the bridge to the PPS.EXE calculation engine. Input files are saved into the engine's
 * input directory, an action.win command names the action, the input and the output directory, and
 * the engine is signalled and awaited. The output directory is keyed by the calculation Guid and
 * is parsed into a flight log with its destination sequence, or into route-compare results. Other
 * tests cover rejection through PPS_ERR.txt, editing main-log text with @@ sections and star
 * codes, and the prioritized calculation queue. The second class drives the same engine through
 * PPSFlightCalculatorAdapter for a flight loaded from an FLT file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ASConfiguration;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.MainLogDataHelper;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// The PPS.EXE bridge of SelnoTix.Domain.ASFlight on the engine stand-in: the FLT input, the engine conversation
    /// (action.win, signal.win, PPS_ERR.txt), the main-log, flight-sequence and route comparison
    /// parsers, and the calculation queue.
    /// </summary>
    public class SelnoTixDomainASFlightCalculationTests : IClassFixture<PPSEngineFixture>
    {
        /// <summary>
        /// Four points give three legs, and each expected leg is the distance between a pair of
        /// consecutive points.
        /// </summary>
        private static readonly (string Ident, double Lat, double Lon)[] Route =
            { ("EKCH", 55.618, 12.656), ("NOR", 56.1, 13.2), ("XYZ", 58.0, 16.0), ("ESSA", 59.652, 17.918) };

        private readonly PPSEngineFixture m_Engine;

        public SelnoTixDomainASFlightCalculationTests(PPSEngineFixture engine)
        {
            m_Engine = engine;
        }

        /// <summary>
        /// The route is written as numbered WPT points, with coordinates formatted in the invariant
        /// culture so they never carry a decimal comma. The zero-fuel mass of 50000 plus the fuel
        /// of 6000 gives the 56000 take-off mass checked later.
        /// </summary>
        private static FLTFile Flight(string aircraft) => new FLTFile
        {
            ADEP = "EKCH", DEST = "ESSA", AircraftId = aircraft, FL = "350", ActualFuel = "6000", ZeroFuelMass = "50000",
            CompleteRoutePath = Route.Select((p, i) => new FLTRoutePoint { Id = i + 1, PointType = "WPT", Identifier = p.Ident,
                Latitude = p.Lat.ToString(System.Globalization.CultureInfo.InvariantCulture), Longitude = p.Lon.ToString(System.Globalization.CultureInfo.InvariantCulture) }).ToList()
        };

        /// <summary>Writes the input and action.win as the adapter does, signals the engine and waits.</summary>
        private static bool Run(FPPSProcess engine, string action, string inputFile, Guid calculation, string results)
        {
            // action.win must be complete before SendSignal, because it names absolute input and
            // output paths. The trailing result lines name the files the engine is to write into
            // OUTPUTDIR. The file is written in UTF-16.
            string input = Path.Combine(engine.GetInputDataDir().Path, inputFile);
            string output = engine.GetOutputDataDirName(calculation.ToString()).Path;
            File.WriteAllText(Path.Combine(engine.GetInputDataDir().Path, "action.win"),
                $"ACTION;{action}\r\nINPUTFILE;{input}\r\nOUTPUTDIR;{output}\r\n{results}", Encoding.Unicode);
            // The method waits only if the signal was sent, passing 30 as the wait limit together
            // with the calculation id. It returns false on either failure.
            return engine.SendSignal() && engine.WaitForSignal(30, calculation);
        }

        [Fact]
        public void DraftFlightLogHasTheLegDistancesOfTheRoute()
        {
            using (FPPSProcess engine = m_Engine.Start(EFlightCalculationType.Main))
            {
                var calculation = Guid.NewGuid();
                Assert.Equal(SaveFileResult.OK, new FLTFileSaver().SaveFLTFile(Path.Combine(engine.GetInputDataDir().Path, "PPSCALC.FLT"), Flight("A320")));
                Assert.True(Run(engine, "CALCULATEFLIGHT", "PPSCALC.FLT", calculation, "MAINLOG;MAINLOG.TXT\r\nFLTLOGDEST;FLTLOG_DEST.TXT\r\n"));
                // The output files remain in the calculation's directory after the engine is
                // killed, and they are read from there.
                engine.Kill();

                var output = engine.GetOutputDataDirName(calculation.ToString());
                IEFlightLogFileContent content = new MFlightFileContentLoader().GetFlightFileContent(output);
                // The main log is parsed first because the sequence parser is created with that
                // log. SetFlightSequence then attaches the destination sequence using the log's
                // time package.
                Assert.True(new MFlightLogParser().DoParse(content.MainlogFileContent, null, null, out IFlightLog iLog));
                var log = (EFlightLog)iLog;
                string destination = File.ReadAllText(Path.Combine(output.Path, "FLTLOG_DEST.TXT"));
                Assert.True(MFlightSequenceParserFactory.Instance.CreateParser(destination, null, log).DoParse(destination, out EFlightSequence sequence, PPSCalcFlightLogType.Destination));
                log.SetFlightSequence((EBasicFlightSequence)sequence, log.TripPackage.TimePackage);

                double[] expected = Route.Zip(Route.Skip(1), (a, b) => new ASSphereCoord2D(a.Lat, a.Lon).CalcDistanceTo(new ASSphereCoord2D(b.Lat, b.Lon), true)).ToArray();
                // The first event of the sequence is skipped so that the remaining events line up
                // one-to-one with the three expected legs.
                double[] legs = log.DestinationSequence.Events.Skip(1).Select(e => e.LegDistance.In<NauticalMile>()).ToArray();
                Assert.Equal(expected.Length, legs.Length);
                for (int i = 0; i < legs.Length; i++)
                    Assert.Equal(expected[i], legs[i], 1);
                Assert.Equal(expected.Sum(), log.DestinationDistance.In<NauticalMile>(), 1);
                Assert.True(log.IsFlightLogDestinationWaypointDistancesValid(false));
                // 450 kt and 5500 kg/h: time and burn of the distance; masses from ZFM 50000 + fuel 6000.
                Assert.Equal(expected.Sum() / 450 * 60, log.FlightDestinationTime.In<Minute>(), 1);
                Assert.Equal(expected.Sum() / 450 * 5500, log.TripPackage.FuelPackage.TripFuel.In<Kilogram>(), 1);
                Assert.Equal(56000, log.TakeOffMass.In<Kilogram>(), 0);
                // Landing mass must equal the take-off mass minus trip fuel, compared to whole
                // kilograms.
                Assert.Equal(56000 - log.TripPackage.FuelPackage.TripFuel.In<Kilogram>(), log.LandingMass.In<Kilogram>(), 0);
                // The engine's level optimization around FL350: the valid level of lowest cost, also within limits.
                Assert.Equal(390, log.FlightLevelOptimizationData.MainData.GetValidLowestCostEntry().FlightLevel);
                // When the bounds are 330 to 370, the valid lowest-cost level is 370, the top of
                // the range, whereas without bounds it is 390.
                Assert.Equal(370, log.FlightLevelOptimizationData.MainData.GetValidLowestCostEntry(330, 370).FlightLevel);
            }
        }

        [Fact]
        public void InputTheEngineRejectsComesBackAsItsErrorText()
        {
            using (FPPSProcess engine = m_Engine.Start(EFlightCalculationType.Main))
            {
                var calculation = Guid.NewGuid();
                new FLTFileSaver().SaveFLTFile(Path.Combine(engine.GetInputDataDir().Path, "PPSCALC.FLT"), Flight("B747"));
                // B747 is not in the engine's aircraft list, so Run returns false. The reason
                // appears only in PPS_ERR.txt in the engine's temp directory, and the loader
                // returns null because the calculation wrote no flight files.
                Assert.False(Run(engine, "CALCULATEFLIGHT", "PPSCALC.FLT", calculation, "MAINLOG;MAINLOG.TXT\r\nFLTLOGDEST;FLTLOG_DEST.TXT\r\n"));
                engine.Kill();
                Assert.Contains("Aircraft B747 not found", File.ReadAllText(Path.Combine(engine.GetPPSTempDataDir().Path, "PPS_ERR.txt")));
                Assert.Null(new MFlightFileContentLoader().GetFlightFileContent(engine.GetOutputDataDirName(calculation.ToString())));
            }
        }

        [Fact]
        public void ComparedRoutesGetTheirFuelAndTimeShorterFirst()
        {
            // The flight specification is built for an installed user with an empty id; the route
            // parser needs it alongside the route list.
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty);
            // The detour adds a coordinate point after NOR, so it must be longer and cost more
            // fuel and time than the direct route.
            var detour = new EFlightRoute(null, null, "NOR 5000N01000E");
            var direct = new EFlightRoute(null, null, "NOR");
            var routes = new List<EFlightRoute> { detour, direct };
            using (FPPSProcess engine = m_Engine.Start(EFlightCalculationType.RouteCompareSimple))
            {
                var calculation = Guid.NewGuid();
                var file = new RouteCompareFile { DOFSTD = "202402011000", DEP = "EKCH", DEST = "ESSA", ACFT = "A320",
                    ROUTES = string.Join("\r\n", routes.Select((r, i) => $"{i + 1};350;{r.ATCRoute}")) + "\r\n" };
                new RouteCompareFileSaver().SaveRouteCompareFile(Path.Combine(engine.GetInputDataDir().Path, "ROUTECMP.TXT"), file);
                Assert.True(Run(engine, "CALCULATEROUTES", "ROUTECMP.TXT", calculation, "ROUTECMPRESULT;ROUTECMP_RESULT.TXT\r\n"));
                engine.Kill();
                string result = File.ReadAllText(Path.Combine(engine.GetOutputDataDirName(calculation.ToString()).Path, "ROUTECMP_RESULT.TXT"));
                Assert.True(MRouteCalculationParser.Instance.DoParse(result, spec, routes));
            }
            Assert.All(routes, r => Assert.True(r.RouteCalculationSucceeded));
            // Ordering by fuel and by time must both put the direct route first, even though it
            // was listed second.
            Assert.Equal(new[] { direct, detour }, routes.OrderBy(r => r.RouteAircraftFuel.In<Kilogram>()));
            Assert.Equal(new[] { direct, detour }, routes.OrderBy(r => r.RouteTime.In<Minute>()));
        }

        // Main-log edits as the adapter makes them: a star code of the PDF section replaced, the
        // section written back in place, a single @@ code overwritten, the remarks in WORKLOG.
        [Fact]
        public void MainLogEditsReplaceStarCodesSectionsAndCodes()
        {
            IMainLogDataHelper helper = MainLogDataHelperLocator.MainLogDataHelper;
            string log = "@@DEP EKCH\r\n@@OVERFLIGHT 0\r\n@@STARTPDF\r\nCOST: *COST\r\n@@ENDPDF\r\n@@STARTOPTFL\r\n@@END\r\n";
            // The log is passed by ref. In the returned lines, pdf[1] is the COST line.
            string[] pdf = helper.GetAtAtCodeSectionContent(ref log, "@@STARTPDF", "@@ENDPDF", out _);
            // With width 6, the value fills six characters, so "120" replaces *COST as three
            // spaces followed by 120, as the expected text shows.
            pdf[1] = helper.ReplaceStarCodeWithValue(pdf[1], "*COST", "120", 6, true, out _);
            // *FMTR is not in the line, so the text is unchanged and the returned work-log entry
            // records CodeNotFound. That entry later appears in WORKLOG as "*FMTR;CodeNotFound;".
            pdf[1] = helper.ReplaceStarCodeWithValue(pdf[1], "*FMTR", "X", -1, false, out MainLogDataHelperWorkLog missing);
            log = helper.AddOrReplaceAtAtCodeSection(log, pdf, out _);
            log = helper.AddOrReplaceSingleAtAtCodeValue(log, "@@OVERFLIGHT", "EUR 45", out _);
            // The log has no WORKLOG section yet, so one is appended after @@END.
            log = helper.AddOrAppendWorkLogSection(log, new List<MainLogDataHelperWorkLog> { missing }, out _);

            Assert.Equal("@@DEP EKCH\r\n@@OVERFLIGHT EUR 45\r\n@@STARTPDF\r\nCOST:    120\r\n@@ENDPDF\r\n@@STARTOPTFL\r\n@@END\r\n"
                + "@@STARTWORKLOG\r\n*FMTR;CodeNotFound;\r\n@@ENDWORKLOG\r\n", log);
        }

        [Fact]
        public void QueuedRequestsAreServedInPriorityOrder()
        {
            var served = new List<EFlightCalculationType>();
            // Each completion callback signals once, so Wait returns only after both calculations
            // have finished.
            var done = new CountdownEvent(2);
            // The calculate delegate runs on the consumer's thread, so the list is guarded by a
            // lock. It returns no log.
            Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculate = (s, r, type) => { lock (served) served.Add(type); return null; };
            var queue = new PPSEXECalculationPrioritizedQueue();
            var module = Guid.NewGuid();
            Assert.True(queue.PushCalculation(new PPSEXECalculation(module, DateTime.Now, null, null, EFlightCalculationType.RouteCompareSimple, calculate, c => done.Signal())));
            // Main is pushed second but must be served first, so the queue orders by calculation
            // type rather than by arrival.
            Assert.True(queue.PushCalculation(new PPSEXECalculation(module, DateTime.Now, null, null, EFlightCalculationType.Main, calculate, c => done.Signal())));

            // No data helper: these requests carry no flight to write an FLT file for.
            var helper = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper;
            // The locator is static, so the original helper is restored in finally, even when the
            // wait times out.
            PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper = null;
            try
            {
                // The consumer starts only after both requests are queued, so both are waiting
                // when it chooses the first one.
                new PPSEXECalculationConsumer().Start(queue, new PPSEXECalculationPerformer());
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }
            finally
            {
                PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper = helper;
            }
            Assert.Equal(new[] { EFlightCalculationType.Main, EFlightCalculationType.RouteCompareSimple }, served.ToArray());
        }
    }
    /// <summary>
    /// A stored flight loaded by the FLT loader (its installation, NAV2 catalog and aircraft) and
    /// calculated through PPSFlightCalculatorAdapter on the engine stand-in.
    /// </summary>
    [Collection("NAV2 as configured")]
    public class PPSFlightCalculatorAdapterTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        private readonly FLTLoaderTests m_Flight;

        public PPSFlightCalculatorAdapterTests(SqlServerFixture sql)
        {
            // The FLT loader test class supplies the root directory, the user and the database
            // setup. Its Dispose is forwarded from this class's Dispose.
            m_Flight = new FLTLoaderTests(sql);
            // Registers a NAV2 installation named 2405 for the flight to use.
            File.WriteAllText(Path.Combine(m_Flight.Root, "ProgramData", "Configuration", "InstalledData.xml"),
                "<InstalledData><NAV2 Name='2405' ValidFrom='2024-04-18' ValidTo='2099-01-01' Created='2024-04-10' LegacyPath='2405' Database='NAV2_2405'/></InstalledData>");
            // Parent of the created 2405 folder is the PPS Console folder itself, so the
            // executable and aircraft.txt go there. The listed speed of 450 and burn of 5500 per
            // hour are what the expected times use.
            string engine = Directory.CreateDirectory(Path.Combine(Engine, "2405")).Parent.FullName;
            File.Copy(PPSEngineFixture.StandInExe(), Path.Combine(engine, FPPSProcess.EngineFileName));
            File.WriteAllText(Path.Combine(engine, "aircraft.txt"), "OYABC;450;5500;KG\r\n");
            // The aircraft's climb and cruise profile LRC (as SelnoTix.Domain.Aircraft's tests write them), which the flight names.
            string ac6 = Path.Combine(m_Flight.Root, "Shared", "FLTAIR", "Assets", "OYABC.AC6");
            var b = File.ReadAllBytes(ac6);
            Encoding.ASCII.GetBytes("CLIMB").CopyTo(b, 9008); BitConverter.GetBytes((short)100).CopyTo(b, 9099); BitConverter.GetBytes((short)300).CopyTo(b, 9129);
            Encoding.ASCII.GetBytes("LRC").CopyTo(b, 11012); Encoding.ASCII.GetBytes("74").CopyTo(b, 11039);
            BitConverter.GetBytes((short)400).CopyTo(b, 11099); BitConverter.GetBytes(5000f).CopyTo(b, 11113);
            Encoding.ASCII.GetBytes("DES").CopyTo(b, 17000); Encoding.ASCII.GetBytes("HLD").CopyTo(b, 17018);
            // The patched bytes are written back over the whole AC6 file.
            File.WriteAllBytes(ac6, b);
        }

        private static string Engine => EApplication.GenericInstance.ApplicationSettings.ProgramFilesPath.Path + @"\PPS Console";

        public void Dispose() => m_Flight.Dispose();

        private EFlightSpecification Load(string aircraft = null)
        {
            var errorResult = new SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling.FlightSpecificationErrorResult();
            // The error result is passed by ref, and any error fails the test with its text.
            var spec = new SelnoTix.Domain.ASFlight.Mediator.MFlightFLTLoader(m_Flight.User).ToFlightSpec(FLTLoaderTests.Flt("ESSA", "ATC;LANGO DCT ALS", "SID;LANGO1A", "DEPRWY;RW22R", "CRUISEPROFILE;1", "ATCTYPEOFFLIGHT;S"), "BraraFen", ref errorResult);
            Assert.False(errorResult.ErrorOccurred, errorResult.ErrorString);
            // What the flight views set before a calculation: the zero-fuel mass and the terrain analysis.
            spec.ZeroFuelMass = spec.AircraftState.Aircraft.Type.MaxZeroFuelMass;
            spec.EnrouteTerrainAnalysisReport = new SelnoTix.Domain.ASEnrouteTerrainAnalysis.EnrouteTerrainAnalysisResult();
            // The account's engine time-out (a corporate feature setting).
            new SelnoTix.Domain.Configurations.ECorporateSettings(EApplication.GenericInstance.ApplicationSettings).SaveFeaturesSettings(m_Flight.User.CurrentAccount,
                new SelnoTix.Domain.Configurations.Entity.Settings.EFeaturesSettings { PPSConsoleTimeoutSeconds = 30 });
            return spec;
        }

        [Fact]
        public void DraftFlightLogOfALoadedFlightHasTheRoutesDistance()
        {
            var spec = Load();
            // Periodic restarts and restart on failure are both off. Close in finally ends the
            // adapter's engine even when an assertion fails.
            var adapter = new PPSFlightCalculatorAdapter(EFlightCalculationType.Main, restartPeriodically: false) { EnablePPSRestartOnFailure = false };
            try
            {
                var log = (EFlightLog)adapter.CalculateDraftFlightLog(spec, spec.FlightRoute, EFlightCalculationType.Main);
                // The legs the engine flew: departure, the resolved route (SID points, LANGO, ALS), destination.
                var points = new[] { spec.DepartureAirport.Position }.Concat(spec.FlightRoute.ResolvedAtcRoute.Route.Select(p => (ISphericalCoordinate)new ASSphereCoord2D(p.Lat, p.Lon)))
                    .Concat(new[] { spec.DestinationAirport.Position }).ToArray();
                // Legs shorter than 0.05 nm are dropped from both lists, so consecutive points at
                // the same position do not shift the pairwise comparison.
                double[] expected = points.Zip(points.Skip(1), (a, b) => new ASSphereCoord2D(a.Latitude, a.Longitude).CalcDistanceTo(b)).Where(d => d > 0.05).ToArray();
                double[] legs = log.DestinationSequence.Events.Skip(1).Select(e => e.LegDistance.In<NauticalMile>()).Where(d => d > 0.05).ToArray();
                Assert.Equal(expected.Length, legs.Length);
                for (int i = 0; i < legs.Length; i++)
                    Assert.Equal(expected[i], legs[i], 1);
                Assert.Equal(expected.Sum(), log.DestinationDistance.In<NauticalMile>(), 1);
                Assert.Equal(expected.Sum() / 450 * 60, log.FlightDestinationTime.In<Minute>(), 1);
            }
            finally
            {
                adapter.Close();
            }
        }

        [Fact]
        public void FlightTheEngineRejectsFailsWithTheEnginesErrorText()
        {
            var spec = Load();
            // Only A320 is listed now, so the flight's aircraft OYABC is unknown to the engine.
            // The engine's error text must appear somewhere in the exception's string form.
            File.WriteAllText(Path.Combine(Engine, "aircraft.txt"), "A320;450;5500;KG\r\n");
            var adapter = new PPSFlightCalculatorAdapter(EFlightCalculationType.Main, restartPeriodically: false) { EnablePPSRestartOnFailure = false };
            try
            {
                var error = Assert.ThrowsAny<Exception>(() => adapter.CalculateDraftFlightLog(spec, spec.FlightRoute, EFlightCalculationType.Main));
                Assert.Contains("Aircraft OYABC not found", error.ToString());
            }
            finally
            {
                adapter.Close();
            }
        }
    }
}
