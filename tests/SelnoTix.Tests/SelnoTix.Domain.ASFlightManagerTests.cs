/*
 * Each test writes the rule file it needs into a freshly named account folder and builds a bare
 * flight with Flight. It then asks a per-user manager, reached through Manager or a static
 * accessor, to match the file's rows against the flight's registration, type and airports. The
 * constructor installs the account and the program paths before starting the application, then
 * points NAV2 at a catalog of five airports. Tests that touch fuel prices register
 * FuelPriceSettings themselves before resolving the manager, so every settings member ending in
 * Price reads 1.5.
 */
using System;
using System.IO;
using System.Linq;
using ASConfiguration;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ManagerFactory;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASUnits.Currency;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using Unity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// The per-user flight managers over the account's CSV files, on an installation of their own
    /// (a new account each test) and a NAV2 catalog holding the airports.
    /// </summary>
    public class FlightManagerTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps the installation folders of different instances apart.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "FlightManagers_" + Guid.NewGuid().ToString("N"));
        private readonly GlobalState m_State = new GlobalState();
        private readonly IDisposable m_Nav2;
        /// <summary>
        /// The only installed user, MGRPILOT, for whom every manager is resolved.
        /// </summary>
        private readonly ASInterfaces.UserInterfaces.IUser m_User;
        /// <summary>
        /// The account's folder, under which WriteCsv writes every rule file.
        /// </summary>
        private readonly string m_AccountDir;

        public FlightManagerTests(SqlServerFixture sql)
        {
            var configuration = Directory.CreateDirectory(Path.Combine(m_Root, "ProgramData", "Configuration")).FullName;
            // A random eight-character account name, so each instance has its own account and its
            // own rule files.
            string account = "ACC" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            m_AccountDir = Directory.CreateDirectory(Path.Combine(m_Root, "Shared", account)).FullName;
            // The account's Name is the generated folder name and its Path the full directory just
            // created.
            File.WriteAllText(Path.Combine(configuration, "Users.xml"),
                $"<Users><Account Id='2' ICAO='MGR' Name='{account}' Path='{m_AccountDir}'><User Id='8' Name='MGRPILOT' Password='#c2VjcmV0'/></Account></Users>");
            // The paths are saved before the start call, as in the loader tests; AppVersionPath
            // takes the root folder's name.
            foreach (var (key, value) in new[] { ("ProgramFilesPath", Path.Combine(m_Root, "ProgramFiles")), ("ProgramDataPath", Path.Combine(m_Root, "ProgramData")),
                         ("SharedDataPath", Path.Combine(m_Root, "Shared")), ("AppVersionPath", "SelnoTixTests\\" + Path.GetFileName(m_Root)) })
                MSettingsManager.Instance().SaveSetting("PPS", "PPS8", key, value);
            EApplication.StartApplication(MManagerFactory.Instance);
            // Single throws unless exactly one installed user is named MGRPILOT.
            m_User = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "MGRPILOT");

            string catalog = "NAV2_" + Guid.NewGuid().ToString("N");
            // In hundreds of feet, ESOW's 10 is 1,000 ft against the 4,000 ft minimum that Flight
            // gives the aircraft type, while 108 and 118 clear it.
            sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // Longest runways in hundreds of feet; ESOW's is too short for the aircraft below.
            sql.Execute(catalog,
                "INSERT INTO Point (Id, Latitude, Longitude, Identifier, ICAO, MagneticVariation, Name) VALUES " +
                "(1, 55.618, 12.656, 'EKCH', 'EK', '3', 'KASTRUP'), (2, 59.652, 17.919, 'ESSA', 'ES', '5', 'ARLANDA'), (3, 57.663, 12.280, 'ESGG', 'ES', '3', 'LANDVETTER'), " +
                "(4, 60.194, 11.100, 'ENGM', 'EN', '2', 'GARDERMOEN'), (5, 59.589, 16.634, 'ESOW', 'ES', '5', 'VASTERAS');" +
                "INSERT INTO Airport (Id, Point, IATA, IFR, LongestRunwayLength) VALUES (1, 1, 'CPH', 1, 118), (2, 2, 'ARN', 1, 108), (3, 3, 'GOT', 1, 108), (4, 4, 'OSL', 1, 118), (5, 5, 'VST', 1, 10);");
            // The handle is kept only so that Dispose can release it.
            m_Nav2 = ASRouteTests.UseAsConfiguredNAV2(sql.ConnectionString(catalog));
        }

        /// <summary>
        /// Teardown runs in reverse order of setup.
        /// </summary>
        public void Dispose()
        {
            m_Nav2.Dispose();
            m_State.Dispose();
        }

        // A user's settings holding only the fuel prices.
        private class FuelPriceSettings : System.Runtime.Remoting.Proxies.RealProxy
        {
            /// <summary>
            /// The proxy implements IUserSettings; its calls arrive in Invoke.
            /// </summary>
            public FuelPriceSettings() : base(typeof(IUserSettings)) { }
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                var type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                // Any member whose name ends in Price returns the boxed double 1.5; other value
                // types get their default and reference types get null.
                object value = call.MethodName.EndsWith("Price") ? 1.5 : type.IsValueType ? Activator.CreateInstance(type) : null;
                return new System.Runtime.Remoting.Messaging.ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Resolves the manager through the user's instance and casts it to T; the cast throws if
        /// the resolved object is not a T.
        /// </summary>
        private T Manager<T>() => (T)EApplication.UserInstance(m_User).ResolveManager(typeof(T));

        /// <summary>
        /// An empty subFolder writes straight into the account folder.
        /// </summary>
        private void WriteCsv(string subFolder, string file, params string[] lines)
        {
            var dir = Directory.CreateDirectory(Path.Combine(m_AccountDir, subFolder)).FullName;
            // WriteAllLines overwrites the file, so a later call replaces the earlier rows, as the
            // ATC remarks test relies on.
            File.WriteAllLines(Path.Combine(dir, file), lines);
        }

        /// <summary>
        /// A minimal flight: two airports looked up by ICAO, plus an aircraft of the given type
        /// with tail OYABC and a 4,000 ft minimum runway. It has no route, time or crew.
        /// </summary>
        private EFlightSpecification Flight(string departure, string destination, string aircraftType)
        {
            // The airport set is taken for the current UTC time and the user.
            var airports = SelnoTix.Domain.Airport.AirportManager.GetInstance(DateTime.UtcNow, m_User);
            var type = new EAircraftType { ICAOId = aircraftType, MinRunwayLength = ASLength.Create<Feet>(4000) };
            var spec = new EFlightSpecification(m_User, Guid.Empty)
            {
                DepartureAirport = airports.GetAirportByICAO(departure),
                DestinationAirport = airports.GetAirportByICAO(destination),
            };
            // Creating the state from the aircraft is what lets spec.Aircraft and
            // spec.AircraftType reach the type set above.
            spec.AircraftState = (EAircraftState)new EAircraft { Type = type, TailNumber = "OYABC" }.CreateStateObject();
            return spec;
        }

        // The departure price is the best match for the aircraft (type-specific over general), the
        // destination price any price there (EUR converted); the cost per gallon follows the
        // departure price.
        [Fact]
        public void FuelPricesReadFromPpspriceAndRecalculated()
        {
            // Four rows: a general EKCH price in USD, a C525/C56X price at EKCH with no currency,
            // an ESSA price in EUR, and a B738 price at EKCH.
            WriteCsv("", "ppsprice.csv", "Airport;Price;Currency;Types", "EKCH;5.237;USD;", "EKCH;4.10;;C525 C56X", "ESSA;3.00;EUR;", "EKCH;9.99;USD;B738");
            // Registered before the manager is resolved.
            ASServiceLocator.Services.RegisterInstance(typeof(IUserSettings), new FuelPriceSettings().GetTransparentProxy());
            var manager = Manager<IMFuelPriceManager>();
            var spec = Flight("EKCH", "ESSA", "C525");

            // All four rows are counted, whatever type they name.
            Assert.Equal(4, manager.GetAllFuelPrices().Count());
            // For a C525 at EKCH, the type row (4.10) comes before the general row (5.237); the
            // B738 row and the ESSA row are left out.
            Assert.Equal(new[] { 4.10, 5.237 }, manager.GetFuelPrices(spec).Select(p => p.Price.In<Dollar>()));

            manager.Recalculate(spec);
            // The stored prices are whole numbers a hundred times the price, so 4.10 becomes 410,
            // and ESSA's 3.00 EUR becomes 330 after conversion.
            Assert.Equal(410, spec.DepartureFuelPrice);
            Assert.Equal(330, spec.DestinationFuelPrice);
            // The cost per gallon follows the departure price, 4.10 dollars.
            Assert.Equal(4.10, spec.FuelCostPerGallon.In<Dollar>(), 6);
        }

        // An AVGAS aircraft's cost per pound divides by the AVGAS density (6.0 lb/gal), not jet fuel's.
        [Fact]
        public void FuelCostPerPoundOfAnAvgasAircraftUsesTheAvgasDensity()
        {
            // A single price: 4.20 for a C525 at EKCH.
            WriteCsv("", "ppsprice.csv", "Airport;Price;Currency;Types", "EKCH;4.20;;C525");
            ASServiceLocator.Services.RegisterInstance(typeof(IUserSettings), new FuelPriceSettings().GetTransparentProxy());
            var spec = Flight("EKCH", "ESSA", "C525");
            ((EAircraftType)spec.AircraftType).FuelType = SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftFuelType.AVGAS;

            Manager<IMFuelPriceManager>().Recalculate(spec);
            // 4.20 dollars per gallon divided by 6.0 lb per gallon gives 0.70 per pound.
            Assert.Equal(0.70, spec.FuelCostPerLbs.In<Dollar>(), 6);
        }

        // The account's own list for the flight (departure EKCH) gives the adequate airports within
        // the aircraft's adequate distance of the direct route EKCH-ESSA whose runway is long
        // enough; the drift-down ones are those its rule marks.
        [Theory]
        [InlineData(120, "ESGG", "ESGG")]
        [InlineData(20, "", "")]
        [InlineData(250, "ENGM ESGG", "ESGG")]
        public void AdequateAirportsAlongTheRoute(double adequateNM, string adequate, string driftdown)
        {
            // EKCH lists ESGG and ESOW with drift-down Y, the pattern EK* lists ENGM, and ESSA
            // lists EKCH.
            WriteCsv("", "adequate.csv", "Reg;Type;Dep;Dest;Airports;Driftdown;7;8;9;10;11;12;13",
                ";;EKCH;;ESGG ESOW;Y;;;;;;;", ";;EK*;;ENGM;;;;;;;;", ";;ESSA;;EKCH;Y;;;;;;;");
            var spec = Flight("EKCH", "ESSA", "C525");
            // The adequate distance is the only input that varies between cases.
            spec.AdequateFlightDistance = ASLength.Create<NauticalMile>(adequateNM);
            // A direct route between the two airports, with DCT as its only ATC item.
            var route = new EFlightRoute(spec.DepartureAirport, spec.DestinationAirport, "DCT");

            var manager = MAdequateAirportManager.GetManagerInstance(m_User);
            // At 120 NM only ESGG is reached, and at 20 NM nothing is; at 250 NM the EK* row's
            // ENGM joins too, so the exact and pattern rows combine. ESOW never qualifies because
            // of its runway.
            Assert.Equal(adequate, string.Join(" ", manager.GetAvailableAdequateAirports(route, spec).Select(a => a.Identifier).OrderBy(i => i)));
            // Drift-down keeps only the airports of Y-marked rows, so ENGM never appears here.
            Assert.Equal(driftdown, string.Join(" ", manager.GetDriftdownAirports(route, spec).Select(a => a.Identifier)));
            // The flag records that the list came from the account's file.
            Assert.True(spec.IsAvailableAdequateAirportListUserDefined);
        }

        // The e-mail and auto-upload rules that name the flight's registration, type or airports.
        [Fact]
        public void EmailAndAutoUploadRulesMatchTheFlight()
        {
            // Three rows: a catch-all, one naming OYABC to ESSA, and one for type B738.
            WriteCsv("Configuration", "email.csv", "Reg;Type;Dep;Dest;To;6;7;8;9;10;11;12;13;14",
                ";;;;ops@abc.dk;;;;;;;;;", "OYABC;;;ESSA;crew@abc.dk;;;;;;;;;", ";B738;;;fleet@abc.dk;;;;;;;;;");
            // Its single rule names a C525 departing EKCH; the file sits in the account folder
            // itself.
            File.WriteAllLines(Path.Combine(m_AccountDir, "autoupload.csv"), new[] { "Reg;Type;Dep;Dest", ";C525;EKCH;" });
            var spec = Flight("EKCH", "ESSA", "C525");

            var emails = Manager<IMEmailManager>();
            // The OYABC-to-ESSA row comes before the catch-all, the B738 row is left out, and each
            // e-mail holds exactly one recipient.
            Assert.Equal(new[] { "crew@abc.dk", "ops@abc.dk" }, emails.GetEmails(spec).Cast<SelnoTix.Domain.ASFlight.Entity.Email.EEmail>().Select(e => e.Recipients.Single()));
            // A null argument gives null rather than an exception.
            Assert.Null(emails.GetEmail(null));
            Assert.Single(new MFlightAutoUploadManager(m_User).GetFlightAutoUploads(spec));
            // The reverse flight departs from ESSA, so the EKCH rule does not match.
            Assert.Empty(new MFlightAutoUploadManager(m_User).GetFlightAutoUploads(Flight("ESSA", "EKCH", "C525")));
        }

        /// <summary>
        /// An aircraft ATC entry whose Information text is placed into item 18.
        /// </summary>
        private class OtherInfo : IEATCOtherInfo
        {
            public string Title => "OPR";
            public string Information => "OPR/ABC AIR";
        }

        // The account's remarks for the flight go into item 18 after the aircraft's entries and the
        // flight's date; a remark marked ONLY replaces the others; a remark with characters ATC
        // refuses fails the lookup but leaves the item 18 without dispatch remarks.
        [Fact]
        public void ATCRemarksCombinedWithItem18()
        {
            const string header = "Reg;Type;Dep;Dest;TypeOfFlight;Remark;Only;8;9;10;11;12;13";
            // Rows: departure EKCH, the tail OYXYZ (which does not match OYABC), and destination
            // ESSA with type of flight N.
            WriteCsv("Crew", "rmk18.csv", header, ";;EKCH;;;PERMIT ABC123;;;;;;;", "OYXYZ;;;;;OTHER TAIL;;;;;;;", ";;;ESSA;N;DEST PERMIT;;;;;;;");
            var spec = Flight("EKCH", "ESSA", "C525");
            var atcInfo = new EAircraftATCInfo();
            atcInfo.OtherInfo.Add(new OtherInfo());
            ((EAircraft)spec.Aircraft).ATCInfo = atcInfo;
            // The departure date produces the DOF/ entry at the front of item 18, in YYMMDD form.
            spec.DepartureTime = new DateTime(2024, 2, 1, 10, 0, 0);
            var manager = (MATCRemarksManager)Manager<ASInterfaces.ManagerInterfaces.IMATCRemarksManager>();

            // The order is DOF, then the aircraft's OPR entry, then RMK/ with the matching remarks
            // joined by spaces in file order.
            Assert.Equal("DOF/240201 OPR/ABC AIR RMK/PERMIT ABC123 DEST PERMIT", manager.CreateCombinedATCRemarks(spec).ToString());
            // The type of flight comes from the ESSA row's N.
            Assert.Equal("N", ((EATCTypeOfFlight)manager.GetATCTypeOfFlight(spec)).ShortDescription);

            // Rewriting replaces the file, and the next call reflects the new rows.
            WriteCsv("Crew", "rmk18.csv", header, ";;EKCH;;;PERMIT ABC123;;;;;;;", ";;;ESSA;;DEST ONLY;only;;;;;;");
            // The ESSA row marked only drops the EKCH remark.
            Assert.Equal("DOF/240201 OPR/ABC AIR RMK/DEST ONLY", manager.CreateCombinedATCRemarks(spec).ToString());

            // The hyphen is the only change from the first row's remark text.
            WriteCsv("Crew", "rmk18.csv", header, ";;EKCH;;;PERMIT-ABC;;;;;;;");
            Assert.Throws<InvalidDataException>(() => manager.GetATCRemarks(spec));
            // The combined item 18 keeps the DOF and OPR entries and has no RMK/ at all.
            Assert.Equal("DOF/240201 OPR/ABC AIR", manager.CreateCombinedATCRemarks(spec).ToString());
        }

        // The availability rules at the flight's airports, and the SIDs found not to be used kept
        // per user, airport and runway.
        [Fact]
        public void SidStarAvailabilityRulesAndNoUseProcedures()
        {
            // Three rules: EKCH runway 22L closing LANGO1C within a time window, ESSA point NILUG
            // from EKCH, and ENGM, which is not on the flight.
            WriteCsv("PilotCsvData", "sidstaravlb.csv", "Apt;Rwy;Proc;Point;FromTo;From;To;Avail;Type;Rmk;11",
                "EKCH;22L;LANGO1C;;;2024-01-01;2024-12-31 23:59;N;;closed;", "ESSA;;;NILUG;EKCH;;;Y;;;", "ENGM;01L;OSL1A;;;;;N;;;");
            var rules = Manager<IMSIDSTARAvailabilityManager>().GetSIDSTARAvailability(Flight("EKCH", "ESSA", "C525")).ToList();

            // Only the departure and destination rules are kept, in file order.
            Assert.Equal(new[] { "EKCH", "ESSA" }, rules.Select(r => r.Airport.Identifier));
            // The To column is parsed with its hours and minutes.
            Assert.Equal(new DateTime(2024, 12, 31, 23, 59, 0), rules[0].ToTime);
            Assert.False(rules[0].IsAvailable);
            Assert.Equal("EKCH", rules[1].FromToAirport.Identifier);

            // Records LANGO1C as not used on EKCH runway 22L for this user.
            MSIDSTARAvailabilityManager.AddNoUseSids(m_User, "EKCH", new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> { { "22L", new System.Collections.Generic.List<string> { "LANGO1C" } } });
            Assert.Equal(new[] { "LANGO1C" }, MSIDSTARAvailabilityManager.GetAllNoUseSidsForUser(m_User)["EKCH"]["22L"]);
            // The no-use STAR list is kept apart and stays empty.
            Assert.Empty(MSIDSTARAvailabilityManager.GetNoUseStars(m_User, "EKCH"));
        }

        // addprocdist.csv: the extra distance of a procedure at its runway and en-route point; a deleted row is gone from the file.
        [Fact]
        public void AdditionalProcedureDistancesReadAndDeleted()
        {
            // The two EKCH rows differ only in their runway.
            WriteCsv("PilotCsvData", "addprocdist.csv", "Apt;Proc;Rwy;Point;Dist", "EKCH;LANGO1C;22L;LANGO;4.5", "EKCH;LANGO1C;04R;LANGO;2", "ESSA;NILUG1A;01L;NILUG;3");
            var ekch = SelnoTix.Domain.Airport.AirportManager.GetInstance(DateTime.UtcNow, m_User).GetAirportByICAO("EKCH");
            // A runway built in memory whose identifier, 22L, selects the first EKCH row.
            var runway = new SelnoTix.NavigationDatabase.Entity.ERunway(new SelnoTix.NavigationDatabase.Entity.EPoint(2, 55.6, 12.6, "", "", "22L", "EK", "0", "", "22L"), ekch, 1, 3300);
            var manager = Manager<ASInterfaces.ManagerInterfaces.IMAdditionalProcedureDistancesManager>();

            var distance = Assert.Single(manager.GetAdditionalProcedureDistances(ekch, "LANGO1C", runway, "LANGO"));
            Assert.Equal(4.5, distance.Distance);
            // Both EKCH rows count for the airport, whatever their runway.
            Assert.Equal(2, manager.GetAdditionalProcedureDistancesForAirport(ekch).Count());
            // Deleting rewrites the file without that row.
            manager.DeleteAdditionalDistance(distance);
            Assert.Empty(manager.GetAdditionalProcedureDistances(ekch, "LANGO1C", runway, "LANGO"));
            // The 04R and 01L rows remain, in file order.
            Assert.Equal(new[] { "04R", "01L" }, manager.GetAllAdditionalProcedureDistances().Select(d => ((SelnoTix.Domain.ASFlight.Entity.AdditionalProcedureDistance.EAdditionalProcedureDistance)d).RunwayIdentifier));
        }

        // aptdata.csv's rows for the flight's airports set SID/STAR in the ATC route and the extra
        // procedure distances (the aircraft's own row before the general one); aptinfo.xml adds the
        // airport's important information.
        [Fact]
        public void AdditionalAirportInformationOntoTheFlight()
        {
            // EKCH has a general row (SID 5, InATC Y) and a C525 row (SID 8, InATC N); ESSA has
            // STAR 12 with InATC blank.
            WriteCsv("PilotCsvData", "aptdata.csv", "ICAO;SID;STAR;Cat;5;6;InATC;Comment;Types;Tails",
                "EKCH;5;;A;;;Y;;;", "EKCH;8;;A;;;N;;C525;", "ESSA;;12;B;;;;;;");
            // aptinfo.xml sits beside aptdata.csv and gives ESSA its important information.
            File.WriteAllText(Path.Combine(m_AccountDir, "PilotCsvData", "aptinfo.xml"), "<Airports><Airport ICAO='ESSA'>Bird activity</Airport></Airports>");
            var spec = Flight("EKCH", "ESSA", "C525");
            var manager = SelnoTix.Domain.Airport.MAdditionalAirportInformationManager.CreateManagerInstance(m_User);

            manager.Recalculate(spec);
            // For the C525 flight the type row wins, giving SID distance 8 and no SID in the
            // route; ESSA's blank InATC reads as false.
            Assert.Equal((false, 8, false, 12), (spec.IncludeSIDInATCRoute, spec.AdditionalSIDDistance, spec.IncludeSTARInATCRoute, spec.AdditionalSTARDistance));
            // No distance is set for the departure alternate, which Flight never assigns.
            Assert.Null(spec.AdditionalDEPALT1Distance);
            Assert.Equal("Bird activity", manager.GetAdditionalAirportInfoByAirportICAOCode("ESSA", null, null,
                SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces.AdditionalAirportInformationType.CameFromOtherAdminPrintCSV).ImportantInformation);
            // For a B738 the C525 row does not apply, so the general EKCH row's InATC Y holds.
            Assert.True(manager.GetAdditionalAirportInfoByAirportICAOCode("EKCH", "B738", null,
                SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces.AdditionalAirportInformationType.CameFromOtherAdminPrintCSV).ShouldUseSIDSTARInATC);
        }

        // The taxi times and fuel of the rule naming the departure airport win over the general one.
        [Fact]
        public void TaxiTimesOfTheBestMatchingRule()
        {
            // A general row (10/5 minutes, fuel 100/50) and an EKCH row (22/7 minutes, fuel
            // 180/60).
            WriteCsv("", "taxi.csv", "Reg;Type;Dep;Dest;Out;In;FuelOut;FuelIn;9;10;11;12;13;14", ";;;;10;5;100;50;;;;;;", ";;EKCH;;22;7;180;60;;;;;;");
            var spec = Flight("EKCH", "ESSA", "C525");
            Manager<IMTaxiManager>().Recalculate(spec);
            // The EKCH row wins, and fuel out reads 180 in kilograms.
            Assert.Equal((22, 7, 180.0), (spec.TaxiSpecification.TimeOut, spec.TaxiSpecification.TimeIn, spec.TaxiSpecification.FuelOut.In<SelnoTix.Utility.ASUnits.ASMass.Kilogram>()));
        }

        // The index rule of the flight's aircraft type wins over the general one.
        [Fact]
        public void IndexRuleOfTheAircraftType()
        {
            // A general row with divisor 100 and a C525 row with reference 12.5, divisor 200, add
            // 40 and unit L.
            WriteCsv("", "index.csv", "Reg;Type;Dep;Dest;Ref;Div;Add;Unit", ";;;;10;100;50;K", ";C525;;;12.5;200;40;L");
            var index = Manager<IMIndexManager>().GetIndex(Flight("EKCH", "ESSA", "C525"));
            Assert.Equal((12.5, 200.0, 40.0, "L"), (index.ReferencePoint, index.DividedBy, index.Add, index.WeightUnit));
            // A B738 matches no type row and falls back to the general divisor of 100.
            Assert.Equal(100.0, Manager<IMIndexManager>().GetIndex(Flight("EKCH", "ESSA", "B738")).DividedBy);
        }
    }
}
