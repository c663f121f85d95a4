/*
 * Builds on FLTLoaderTests, whose constructor sets up the installation, the NAV2 catalog and the
 * OYABC aircraft. This constructor then patches that aircraft's AC6 file so the profiles the
 * flight refers to exist by name. Load turns an EKCH–ESSA FLT text into a flight specification and
 * fails the test on any loader error. The tests round-trip that flight through a .fplx draft and
 * export it as ARINC 633 XML. Dispose passes on to the wrapped FLTLoaderTests, which owns the
 * shared setup.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.DraftFlight;
using SelnoTix.Domain.DraftFlight.Entity;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>A flight loaded by the FLT loader (its installation, NAV2 catalog and aircraft) saved as a draft and exported.</summary>
    [Collection("NAV2 as configured")]
    public class DraftFlightTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        private readonly FLTLoaderTests m_Flight;

        public DraftFlightTests(SqlServerFixture sql)
        {
            m_Flight = new FLTLoaderTests(sql);
            // The aircraft's cruise profile LRC (as SelnoTix.Domain.ASFlight's calculation tests write it; the flight names it as 1)
            string ac6 = Path.Combine(m_Flight.Root, "Shared", "FLTAIR", "Assets", "OYABC.AC6");
            var b = File.ReadAllBytes(ac6);
            // These are the same offsets the aircraft tests use: the LRC name, index 74, speed 400
            // and burn 5000.
            System.Text.Encoding.ASCII.GetBytes("LRC").CopyTo(b, 11012); System.Text.Encoding.ASCII.GetBytes("74").CopyTo(b, 11039);
            BitConverter.GetBytes((short)400).CopyTo(b, 11099); BitConverter.GetBytes(5000f).CopyTo(b, 11113);
            // and its climb (block 9), descent and holding (block 17) profiles, by name.
            System.Text.Encoding.ASCII.GetBytes("CLB").CopyTo(b, 9008); System.Text.Encoding.ASCII.GetBytes("DES").CopyTo(b, 17000); System.Text.Encoding.ASCII.GetBytes("HLD").CopyTo(b, 17018);
            File.WriteAllBytes(ac6, b);
        }

        public void Dispose() => m_Flight.Dispose();

        private EFlightSpecification Load()
        {
            var errorResult = new FlightSpecificationErrorResult();
            // Loader problems are recorded in errorResult, passed by ref, rather than thrown.
            var spec = new MFlightFLTLoader(m_Flight.User).ToFlightSpec(FLTLoaderTests.Flt("ESSA", "ATC;LANGO DCT ALS", "SID;LANGO1A", "DEPRWY;RW22R", "CRUISEPROFILE;1", "ATCTYPEOFFLIGHT;S"), "BraraFen", ref errorResult);
            // If loading fails, the loader's error text becomes the assertion message.
            Assert.False(errorResult.ErrorOccurred, errorResult.ErrorString);
            return spec;
        }

        [Fact]
        public void DraftSavedAsFplxOpensBackWithItsStatusNoteAndFlight()
        {
            var spec = Load();
            // What the flight views set before a flight is saved: its zero-fuel mass and terrain analysis.
            spec.ZeroFuelMass = spec.AircraftState.Aircraft.Type.MaxZeroFuelMass;
            spec.EnrouteTerrainAnalysisReport = new SelnoTix.Domain.ASEnrouteTerrainAnalysis.EnrouteTerrainAnalysisResult();
            string file = Path.Combine(m_Flight.Root, "draft.fplx");
            // The draft status and note are written into the file together with the flight.
            Assert.Equal(ESaveCommandReturnType.SUCCESS, new MSaveFlightplanCommand(spec, file, DraftFlightStatus.Waiting, "fuel to check").Execute());

            // The metadata comes back through the out parameter, separately from the flight
            // itself.
            var loaded = (EFlightSpecification)new MLoadFlightplanCommand(m_Flight.User, file).Execute(out EDraftFlightMetaData metaData);
            Assert.Equal(DraftFlightStatus.Waiting, metaData.Status);
            Assert.Equal("fuel to check", metaData.DraftFlightNote);
            Assert.Equal(file, metaData.DraftFlightSourcePath);
            Assert.Equal(new[] { "EKCH", "ESSA", "ESGG", "OYABC" }, new[] { loaded.DepartureAirport.Identifier, loaded.DestinationAirport.Identifier, loaded.ALT1.Identifier, loaded.Aircraft.Name });
            // Flight level 330 comes from the FLT text. The departure time and Gufi must survive
            // the round trip unchanged.
            Assert.Equal(new object[] { spec.DepartureTime, 330, spec.Gufi }, new object[] { loaded.DepartureTime, loaded.Flightlevel, loaded.Gufi });
            Assert.Equal(spec.FlightRoute.ResolvedAtcRoute.Route.Select(p => p.Identifier), loaded.FlightRoute.ResolvedAtcRoute.Route.Select(p => p.Identifier));
            // Saving records the draft among the recent flights, and the first entry is this
            // file's full path.
            Assert.Equal(Path.GetFullPath(file), MRecentDraftFlightManager.Instance.GetRecentDraftFlights().First().FullPath);
        }

        [Fact]
        public void Arinc633ExportListsTheFlightsRoutePoints()
        {
            var spec = Load();
            string file = Path.Combine(m_Flight.Root, "arinc.xml");
            MSaveFlightplanCommand command = new MSaveArinc633FlightPlanCommand(new EFlightLog(spec) { Route = spec.FlightRoute }, file, DraftFlightStatus.NotReady, null);
            Assert.Equal(ESaveCommandReturnType.SUCCESS, command.Execute());

            // Matching on LocalName picks up every Waypoint element whatever namespace the export
            // uses.
            var names = XDocument.Load(file).Descendants().Where(e => e.Name.LocalName == "Waypoint").Select(e => (string)e.Attribute("waypointName")).ToList();
            // The export lists the departure, then every resolved route point in order, then the
            // destination.
            Assert.Equal(new[] { "EKCH" }.Concat(spec.FlightRoute.ResolvedAtcRoute.Route.Select(p => p.Identifier)).Concat(new[] { "ESSA" }), names);
            Assert.Contains("LANGO", names);
            // A target folder that does not exist makes Execute return SAVE_ARINC633 instead of
            // throwing.
            Assert.Equal(ESaveCommandReturnType.SAVE_ARINC633, new MSaveArinc633FlightPlanCommand(new EFlightLog(spec) { Route = spec.FlightRoute }, Path.Combine(m_Flight.Root, "missing", "a.xml"), DraftFlightStatus.NotReady, null).Execute());
        }
    }
}
