/*
 * Builds a throwaway installation under a new temp folder: one account with one user, a
 * header-only aptdata file and an AC6 aircraft in the account's Assets folder, then a new NAV2
 * catalog with three airports, one SID and three FIR polygons. The PPS8 path settings and
 * Users.xml are written before EApplication.StartApplication runs, and the user lookup and
 * IUserSettings registration come after it. Each fact builds FLT text through Flt, hands it to
 * MFlightFLTLoader together with the user, and checks the flight specification or the error
 * result. Dispose releases the NAV2 handle and then the GlobalState.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ASConfiguration;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Domain.ManagerFactory;
using SelnoTix.Legacy;
using SelnoTix.LegacyFoundation.LanvaDex;
using Unity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// A stored flight (an FLT file the test writes) loaded into a flight specification, on an
    /// installation of its own with a NAV2 catalog holding the airports and an AC6 aircraft.
    /// </summary>
    [Collection("NAV2 as configured")]
    public class FLTLoaderTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        /// <summary>What the program registers for the user: every member its type's default (no settings).</summary>
        private class DefaultsProxy : RealProxy
        {
            /// <summary>
            /// The interface type given here is the one the transparent proxy pretends to
            /// implement, and every call made on that proxy arrives in Invoke.
            /// </summary>
            public DefaultsProxy(Type type) : base(type) { }
            public override IMessage Invoke(IMessage msg)
            {
                // A call on the proxy arrives as a method-call message, and property reads arrive
                // as their getter methods.
                var call = (IMethodCallMessage)msg;
                // The cast to MethodInfo is what exposes the return type, which decides the value
                // to hand back.
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // Value types get a zeroed instance from Activator (int gives 0, bool false),
                // while void and reference types get null, so every string or object setting reads
                // as null; no out arguments are returned.
                return new ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// The GUID suffix gives each test instance its own root folder, so runs never share
        /// account or configuration files.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "FLTLoader_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Created together with the instance and disposed last in Dispose.
        /// </summary>
        private readonly GlobalState m_State = new GlobalState();
        /// <summary>
        /// Handle returned by UseAsConfiguredNAV2; it is kept only so that Dispose can release it.
        /// </summary>
        private readonly IDisposable m_Nav2;
        /// <summary>
        /// The single installed user, FLTPILOT, passed to every MFlightFLTLoader in the tests.
        /// </summary>
        private readonly ASInterfaces.UserInterfaces.IUser m_User;

        public FLTLoaderTests(SqlServerFixture sql)
        {
            // CreateDirectory also creates the ProgramData level above it; Users.xml is written
            // here.
            var configuration = Directory.CreateDirectory(Path.Combine(m_Root, "ProgramData", "Configuration")).FullName;
            // Account folder named FLTAIR under Shared; the Path attribute in Users.xml points at
            // this full path.
            string account = Directory.CreateDirectory(Path.Combine(m_Root, "Shared", "FLTAIR")).FullName;
            // Only the header row is written, so no airport carries account-specific SID/STAR
            // data.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(account, "PilotCsvData")).FullName, "aptdata.csv"), "ICAO;SID;STAR;Cat;5;6;InATC;Comment;Types;Tails\r\n");
            // One account (Id 3, ICAO FLT) holding one user; the user lookup below depends on this
            // being the only FLTPILOT.
            File.WriteAllText(Path.Combine(configuration, "Users.xml"),
                $"<Users><Account Id='3' ICAO='FLT' Name='FLTAIR' Path='{account}'><User Id='9' Name='FLTPILOT' Password='#c2VjcmV0'/></Account></Users>");
            // The four paths are saved under PPS/PPS8 before the start call; AppVersionPath takes
            // the temp folder's own name, so each instance gets a distinct value.
            foreach (var (key, value) in new[] { ("ProgramFilesPath", Path.Combine(m_Root, "ProgramFiles")), ("ProgramDataPath", Path.Combine(m_Root, "ProgramData")),
                         ("SharedDataPath", Path.Combine(m_Root, "Shared")), ("AppVersionPath", "SelnoTixTests\\" + Path.GetFileName(m_Root)) })
                MSettingsManager.Instance().SaveSetting("PPS", "PPS8", key, value);
            // The user lookup and the service registration below both use the instance that this
            // call starts.
            EApplication.StartApplication(MManagerFactory.Instance);
            // Single throws unless exactly one installed user is named FLTPILOT, which the
            // one-user Users.xml guarantees.
            m_User = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "FLTPILOT");
            // From here on, every IUserSettings member the loader reads returns its type's
            // default.
            ASServiceLocator.Services.RegisterInstance(typeof(IUserSettings), new DefaultsProxy(typeof(IUserSettings)).GetTransparentProxy());
            // The account's aircraft: the AC6 files of its Assets folder (the program's MAircraftManager).
            string ac6 = Path.Combine(Directory.CreateDirectory(Path.Combine(account, "Assets")).FullName, "OYABC.AC6");
            // The aircraft that WriteAC6 writes is read into memory so it can be patched before it
            // is placed in Assets.
            var bytes = File.ReadAllBytes(Path.Combine(DomainAircraftTests.WriteAC6("OYABC"), "OYABC.AC6"));
            // The array must be at least 3571 bytes long, or CopyTo throws.
            System.Text.Encoding.ASCII.GetBytes("FO").CopyTo(bytes, 3569); // the co-pilot's station
            // The file name OYABC.AC6 matches the ACFT;OYABC line that Flt writes.
            File.WriteAllBytes(ac6, bytes);

            // A fresh catalog for each instance, so no test ever sees another test's navigation
            // rows.
            string catalog = "NAV2_" + Guid.NewGuid().ToString("N");
            // Creates the empty NAV2 schema from nav2.sql; the inserts below rely on it.
            sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Points are inserted first because airports and SID points refer to their Id. The FIR
            // polygons are longitude/latitude rectangles, for example ESMM spans 12–16 E and 55–58
            // N. ESAA and ESMM both carry the ES prefix.
            sql.Execute(catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES " +
                "(1, 55.618, 12.656, 'EKDK', 'EKCH', 'EK', '3', 'KASTRUP'), (2, 59.652, 17.919, 'ESAA', 'ESSA', 'ES', '5', 'ARLANDA'), (3, 57.663, 12.280, 'ESAA', 'ESGG', 'ES', '3', 'LANDVETTER');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR, LongestRunwayLength) VALUES (1, 1, 'CPH', 1, 118), (2, 2, 'ARN', 1, 108), (3, 3, 'GOT', 1, 108);" +
                // EKCH's SID LANGO1A from RW22R over CH001 to LANGO; ALS, a waypoint in the Swedish FIR.
                "INSERT INTO Point (Id, Latitude, Longitude, FIR, Identifier, ICAO, MagneticVariation, Name) VALUES (4, 55.55, 12.60, 'EKDK', 'CH001', 'EK', '3', ''), " +
                "(5, 55.10, 12.00, 'EKDK', 'LANGO', 'EK', '3', ''), (6, 57.50, 15.00, 'ESAA', 'ALS', 'ES', '4', ''), (7, 55.60, 12.65, 'EKDK', 'RW22R', 'EK', '3', '');" +
                "INSERT INTO Runway VALUES (1, 1, 7, 11811); INSERT INTO Waypoint VALUES (1, 4, 'C', 0), (2, 5, 'C', 0), (3, 6, 'C', 0);" +
                "INSERT INTO SidStar VALUES (1, 1, 'LANGO1A', 1); INSERT INTO SIDSTARPart (Id, PartType, Runway) VALUES (1, 1, 'RW22R'), (2, 2, NULL); INSERT INTO SIDSTARComposite VALUES (1, 1), (1, 2);" +
                "INSERT INTO SIDSTARPoint (Id, Point, AltitudeType, Altitude, Altitude2) VALUES (1, 4, '', 0, 0), (2, 5, '', 0, 0);" +
                "INSERT INTO SIDSTARPartPathComposite VALUES (1, 1, 1), (1, 2, 2), (2, 2, 1);" +
                "INSERT INTO FirUir VALUES (1, 'EKDK', 'KOBENHAVN', '', 0, 0, 195, 660, 'POLYGON((8 54, 16 54, 16 58, 8 58, 8 54))'), " +
                "(2, 'ESAA', 'SVERIGE', '', 0, 0, 195, 660, 'POLYGON((13 58, 20 58, 20 62, 13 62, 13 58))'), (3, 'ESMM', 'MALMO', '', 0, 0, 195, 660, 'POLYGON((12 55, 16 55, 16 58, 12 58, 12 55))');");
            // Points the configured NAV2 connection at the new catalog.
            m_Nav2 = ASRouteTests.UseAsConfiguredNAV2(sql.ConnectionString(catalog));
        }

        /// <summary>
        /// Exposed to other test classes in the assembly.
        /// </summary>
        internal ASInterfaces.UserInterfaces.IUser User => m_User;
        internal string Root => m_Root;

        /// <summary>
        /// Teardown runs in reverse order of setup: m_State is created by the field initializer,
        /// before the constructor creates m_Nav2.
        /// </summary>
        public void Dispose()
        {
            m_Nav2.Dispose();
            m_State.Dispose();
        }

        /// <summary>
        /// Joins CRLF-separated KEY;value lines and parses them with FLTFileReader. The destination
        /// is the only field that varies. Any extra lines replace the default ATC;DCT line
        /// entirely, so callers that add lines supply their own ATC line; for example, Flt("XXXX")
        /// still gets ATC;DCT.
        /// </summary>
        internal static FLTFile Flt(string destination, params string[] more) => new FLTFileReader().GetFLTFileFromString(string.Join("\r\n",
            new[] { "ppsfltver;5", "FLT;ABC123", "DOF;20240501", "STD;0930", "DEP;EKCH", "DEST;" + destination, "ALT;ESGG", "ACFT;OYABC", "FL;330",
            "CMD;JDOE", "COP;ASMITH", "PAX;120", "FUELPOLICYCODE;1", "FUELPOLICYVALUE;15000" }.Concat(more.Length > 0 ? more : new[] { "ATC;DCT" })));

        // The flight takes its airports, aircraft, flight level, fuel policy, avoided FIRs and countries
        // and the crew the file names (members not in the account's crew list are made from the file).
        [Fact]
        public void StoredFlightLoadsIntoAFlightSpecification()
        {
            // Passed by ref; the loader records in it any step that fails.
            var errorResult = new FlightSpecificationErrorResult();
            // AVOIDFIR names the two-letter region ES rather than a FIR identifier.
            var flt = Flt("ESSA", "ATC;DCT", "AVOIDFIR;ES");
            // Set on the parsed object rather than through an FLT line; of the codes DK and XX,
            // only DK ends up in AvoidCountryList.
            flt.AvoidCountry = "DK  XX";
            // BraraFen is passed as it stands; the user decides which account data the loader
            // reads.
            var spec = new MFlightFLTLoader(m_User).ToFlightSpec(flt, "BraraFen", ref errorResult);

            // A successful load leaves the error flag false and the code at NotSet.
            Assert.False(errorResult.ErrorOccurred);
            Assert.Equal(FlightSpecificationErrorCode.NotSet, errorResult.ErrorCode);
            // The alternate comes from the fixed ALT;ESGG line and lands in ALT1.
            Assert.Equal(new[] { "EKCH", "ESSA", "ESGG" }, new[] { spec.DepartureAirport.Identifier, spec.DestinationAirport.Identifier, spec.ALT1.Identifier });
            // The DOF date and the STD value 0930 combine into a time of 09:30.
            Assert.Equal(new DateTime(2024, 5, 1, 9, 30, 0), spec.DepartureTime);
            Assert.Equal("OYABC", spec.Aircraft.Name);
            // The FL;330 line is read as flight level 330.
            Assert.Equal(330, spec.Flightlevel);
            // Instrument flight rules are expected even though the FLT text has no flight-rules
            // line.
            Assert.IsType<EInstrumentalFlightRules>(spec.FlightRules);
            // A two-letter FIR code avoids every FIR of that ICAO region; unknown countries are dropped.
            Assert.Equal(new[] { "ESAA", "ESMM" }, spec.AvoidFIRList.Select(f => f.AirspaceIdentifier));
            // Each avoided country is stored as a CountryDisplayItem whose Value holds the code.
            Assert.Equal("DK", ((SelnoTix.Domain.ASFlight.Entity.AvoidCountry.CountryDisplayItem)spec.AvoidCountryList.Single()).Value);
            Assert.NotNull(spec.FuelPolicy);
            // The crew are reached through the aircraft state's structure, which is cast to
            // EStructure for its compartment list.
            var crew = ((EStructure)spec.AircraftState.Structure).CrewCompartmentList;
            // The CMD line gives the captain and the COP line the co-pilot; Single fails the test
            // if a role is filled twice.
            Assert.Equal("JDOE", crew.GetCrewByType(CrewType.Captain).Single().CrewMember.CrewMemberID);
            Assert.Equal("ASMITH", crew.GetCrewByType(CrewType.CoPilot).Single().CrewMember.CrewMemberID);
        }

        // The stored route gets the stored SID of the departure runway as its first ATC item, and is
        // resolved over the navigation data: its points and the FIRs they lie in.
        [Fact]
        public void StoredRouteTakesItsSidAndIsResolved()
        {
            var errorResult = new FlightSpecificationErrorResult();
            // The SID and departure runway come from the SID and DEPRWY lines, and the ATC line is
            // given explicitly because extra lines replace the default.
            var route = new MFlightFLTLoader(m_User).ToFlightSpec(Flt("ESSA", "ATC;LANGO DCT ALS", "SID;LANGO1A", "DEPRWY;RW22R"), "BraraFen", ref errorResult).FlightRoute;

            // The SID name is prefixed to the stored ATC text.
            Assert.Equal("LANGO1A LANGO DCT ALS", route.ATCRoute);
            Assert.Equal("RW22R", route.SID.RunwayIdentifier);
            // The SID path holds only CH001 and LANGO; the runway point RW22R is not among them.
            Assert.Equal(new[] { "CH001", "LANGO" }, route.SID.Path.Points.Select(p => p.Identifier));
            // Only LANGO and ALS are compared, in order, because the resolved route may hold other
            // points as well.
            Assert.Equal(new[] { "LANGO", "ALS" }, route.ResolvedAtcRoute.Route.Select(p => p.Identifier).Where(i => i == "LANGO" || i == "ALS"));
        }

        // A take-off alternate the navigation data does not hold is skipped, and the flight still loads.
        [Fact]
        public void UnknownTakeOffAlternateIsSkipped()
        {
            var errorResult = new FlightSpecificationErrorResult();
            // TOALT names a take-off alternate that has no row in the Airport table.
            var spec = new MFlightFLTLoader(m_User).ToFlightSpec(Flt("ESSA", "ATC;DCT", "TOALT;XXXX"), "BraraFen", ref errorResult);

            Assert.False(errorResult.ErrorOccurred);
            Assert.Equal("ESSA", spec.DestinationAirport.Identifier);
            // The take-off alternate, DALT, stays null.
            Assert.Null(spec.DALT);
        }

        // An airport the navigation data does not hold stops the load at the airport step.
        [Fact]
        public void UnknownAirportGivesTheAirportStepsErrorCode()
        {
            // ValidateFLTFile returns the error result and hands out the specification; the
            // destination XXXX is absent from NAV2.
            var errorResult = new MFlightFLTLoader(m_User).ValidateFLTFile(Flt("XXXX"), "BraraFen", out var spec);

            // The failure is reported both by its code and by a message naming the destination.
            Assert.Equal(FlightSpecificationErrorCode.ErrorInitializingAirports, errorResult.ErrorCode);
            Assert.Contains("Destination Airport: XXXX not found", errorResult.ErrorString);
            // No specification is produced when a step fails.
            Assert.Null(spec);
        }
    }
}
