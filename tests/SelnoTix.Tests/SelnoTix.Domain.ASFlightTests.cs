/*
 * Tests for flight-domain logic. They cover how flight phases map to take-off, cruise and landing
 * groups, how customized wind months are formatted, how PPS settings with the same code merge, how
 * user and aircraft settings and the printer layout combine, which defaults a flight specification
 * takes, and how standard via/not-via rules are selected. The classes that use
 * DomainInstallationFixture look up one installed user by name and write a JSON or CSV file into
 * that account's shared data directory. They then build the object under test, so the file has to
 * be in place before construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightPhase;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ASConfiguration;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using Unity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// These tests need no installed data. The last one reaches a non-public method through
    /// reflection.
    /// </summary>
    public class SelnoTixDomainASFlightTests
    {
        /// <summary>
        /// Carries only the phase code, which is all the stage checks below are given.
        /// </summary>
        private class Phase : IEFlightPhase { public FlightPhaseCode PhaseCode { get; set; } }

        /// <summary>
        /// Name returns CodeName. The tests set and read only CodeName and Value.
        /// </summary>
        private class Setting : IPPSSetting
        {
            public string CodeName { get; set; }
            public string Name => CodeName;
            public object Value { get; set; }
        }

        // Sequences of a PPS flight log are split by phase: take-off, cruise and landing groups.
        [Theory]
        [InlineData(FlightPhaseCode.ClimbOut, "T")]
        [InlineData(FlightPhaseCode.Climb, "T")]
        [InlineData(FlightPhaseCode.LongRangeCruise, "C")]
        [InlineData(FlightPhaseCode.InitialCruise, "C")]
        [InlineData(FlightPhaseCode.Descent, "L")]
        [InlineData(FlightPhaseCode.Approach, "L")]
        public void FlightPhasesFallIntoOneStageGroup(FlightPhaseCode code, string group)
        {
            // Each predicate that returns true adds one letter, so the expected string also proves
            // exclusivity. A phase in two groups would give "TC" and one in no group would give
            // "", and both would fail.
            var phase = new Phase { PhaseCode = code };
            string actual = (EFlightStage.IsTakeoffPhase(phase) ? "T" : "") + (EFlightStage.IsCruisePhase(phase) ? "C" : "")
                + (EFlightStage.IsLandingPhase(phase) ? "L" : "");
            Assert.Equal(group, actual);
        }

        // The FLT input names the months of a customized historical wind by the first and last.
        [Theory]
        [InlineData(new[] { 3, 4, 6 }, "3-6", "Mar-Jun")]
        [InlineData(new[] { 11 }, "11", "Nov")]
        [InlineData(new int[0], "", "")]
        public void CustomizedWindMonthsAreWrittenAsARange(int[] months, string fltText, string rangeText)
        {
            // Each month number becomes the first day of that month in 2024. For {3, 4, 6} the
            // expected FLT text is "3-6", so the missing 5 does not split the range: only the
            // first and last months appear. An empty list gives empty strings.
            var wind = new CustomizedHistoricalWindType { IncludedMonths = months.Select(m => new DateTime(2024, m, 1)).ToList() };
            Assert.Equal(fltText, wind.IncludedMonthsFLTFormatted);
            Assert.Equal(rangeText, wind.IncludedMonthsRange);
            // The type id is 4 in all three cases, whatever the months.
            Assert.Equal(4, wind.TypeId);
        }

        // PPS settings: a later setting with the same code (the aircraft override) replaces the
        // value of the earlier one (the user's), which keeps its place.
        [Fact]
        public void LaterSettingOfACodeReplacesTheValueInPlace()
        {
            var settings = new PPSSettingsCollection();
            settings.Add(new Setting { CodeName = "AJ", Value = false });
            settings.Add(new Setting { CodeName = "AK", Value = false });
            // A duplicate code: the assertions below show it does not add a third entry.
            settings.Add(new Setting { CodeName = "AJ", Value = true });

            // The count stays at two and AJ keeps its first position ahead of AK.
            Assert.Equal(new[] { "AJ", "AK" }, settings.Select(s => s.CodeName));
            // The first entry now holds the later value, true.
            Assert.Equal(true, settings.First().Value);
        }

        // A SID without its source cannot be written: the failure reaches the FLT file's caller.
        [Fact]
        public void SIDSTARDataOfASidWithoutSourceFails()
        {
            var route = new SelnoTix.Domain.ASRoute.EFlightRoute(null, null, "LANGO1A LANGO");
            // Only the identifier and the SID type are given here. The other constructor arguments
            // are null.
            route.SetSID(new SelnoTix.NavigationDatabase.Route.SidStarWrapper(new SelnoTix.NavigationDatabase.Entity.ESIDSTAR(0, "LANGO1A", null,
                SelnoTix.NavigationDatabase.Entity.ESIDSTAR.SIDSTARType.SID), null, null), null);
            // The method is non-public, so it is reached by reflection. If it is renamed, get is
            // null and the call fails outside Invoke with a different exception, so the test fails
            // instead of passing.
            var get = typeof(PPSEXECalculationDataHelper).GetMethod("GetFLTSIDSTARRouteData", BindingFlags.NonPublic | BindingFlags.Instance);
            // MethodInfo.Invoke wraps any exception thrown inside the method in
            // TargetInvocationException. The real exception is its InnerException.
            var error = Assert.Throws<TargetInvocationException>(() => get.Invoke(new PPSEXECalculationDataHelper(), new object[] { route, DateTime.Now }));
            Assert.IsType<NullReferenceException>(error.InnerException);
        }
    }

    public class PPSSettingsBuilderTests : IClassFixture<DomainInstallationFixture>
    {
        // The user's settings: the named values, every other member its type's default.
        private class UserSettingsProxy : RealProxy
        {
            /// <summary>
            /// Keyed by property name without the get_ prefix, for example "AutoPax".
            /// </summary>
            private readonly Dictionary<string, object> m_Values;
            public UserSettingsProxy(Dictionary<string, object> values) : base(typeof(IUserSettings)) { m_Values = values; }
            /// <summary>
            /// Every member call on the transparent proxy arrives here as a message.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                // A getter such as get_UseDYNA is looked up as "UseDYNA". A name that is missing
                // gets the default of a value-type return (false, 0), while a missing
                // reference-type member returns null.
                if (!m_Values.TryGetValue(method.Name.Replace("get_", ""), out var value) && method.ReturnType.IsValueType)
                    value = Activator.CreateInstance(method.ReturnType);
                // Return value only, with no out arguments.
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        // User preferences under their two-letter codes, an aircraft's code-42 list switching one on,
        // and the account's printer page layout.
        [Fact]
        public void UserSettingsWithAircraftOverrideAndPrinterLayout()
        {
            // Only these three are named, so every other boolean user setting reads false.
            var settings = new Dictionary<string, object> { { "AutoPax", false }, { "UseDYNA", true }, { "DisableAdditionalFuel", false } };
            // This replaces IUserSettings in the static service locator. It has to happen before
            // GetAllSettings runs for these values to be seen.
            ASServiceLocator.Services.RegisterInstance(typeof(IUserSettings), new UserSettingsProxy(settings).GetTransparentProxy());
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var dir = EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.CompanySettings, user.CurrentAccount).Path;
            // The shared directory may not exist yet, and CreateDirectory does nothing if it does.
            Directory.CreateDirectory(dir);
            // Only the Portrait section is given. Landscape is absent.
            File.WriteAllText(Path.Combine(dir, "PrinterSettings.json"), "{\"Portrait\":{\"PageWidthChar\":96,\"FontSize\":9}}");

            // The aircraft list is space-separated. ToDictionary throws on a duplicate code, so
            // this line also checks that each code appears once after merging.
            var all = new PPSSettingsBuilder(user, new EAircraft { AircraftCode42Settings = "AJ BL" }).GetAllSettings().ToDictionary(s => s.CodeName, s => s.Value);

            // AJ and BL are true because the aircraft list names them.
            Assert.Equal(true, all["AJ"]);
            // AQ and AM are not in the aircraft list, so their expected values follow from what
            // the user settings return.
            Assert.Equal(true, all["AQ"]);
            Assert.Equal(false, all["AM"]);
            Assert.Equal(true, all["BL"]);
            // Width 96 and font size 9 come from the JSON Portrait section.
            Assert.Equal(96, all["PortraitPageWidth"]);
            Assert.Equal(9, all["PortraitFontSize"]);
            // With no Landscape section in the file, its width is 0.
            Assert.Equal(0, all["LandscapePageWidth"]);
        }
    }

    public class FlightSpecificationTests : IClassFixture<DomainInstallationFixture>
    {
        /// <summary>
        /// One object serves both as the aircraft's FMS and as an entry in its provider list, and
        /// it uploads by default.
        /// </summary>
        private class Fms : IEAircraftFMS, IFMSProvider
        {
            public bool UploadFlightsToFMSAsDefault => true;
            public FMSProviderType FMSType => FMSProviderType.HoneyWell;
        }

        // A new flight starts from the account's stam data; choosing an aircraft brings its
        // defaults: FMS upload (one provider), structural mass limits, speed deviation.
        [Fact]
        public void NewFlightTakesAccountAndAircraftDefaults()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var dir = EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.CompanySettings, user.CurrentAccount).Path;
            Directory.CreateDirectory(dir);
            // The single IncludeSIDSTARInATC flag is expected to turn on both the SID and STAR
            // options checked below.
            File.WriteAllText(Path.Combine(dir, "StamDataSettings.json"), "{\"IncludeSIDSTARInATC\":true}");
            var spec = new EFlightSpecification(user, Guid.Empty);
            Assert.True(spec.IncludeSIDInATCRoute && spec.IncludeSTARInATCRoute);

            // The mass is created in pounds and read back in pounds, so the comparison needs no
            // conversion.
            var type = new EAircraftType { MaxTakeOffMass = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create<SelnoTix.Utility.ASUnits.ASMass.Pound>(12500) };
            var aircraft = new EAircraft { Type = type, SpeedDeviation = 2, FMS = new Fms() };
            // Exactly one provider is added.
            aircraft.FMSProviders.Add(new Fms());
            // Assigning the aircraft state is the step that carries the aircraft's defaults into
            // the specification.
            spec.AircraftState = (EAircraftState)aircraft.CreateStateObject();

            Assert.True(spec.IsUploadFMSEnabled && spec.ShouldUploadFMS);
            Assert.Equal(12500, spec.TakeOffMassLimitStructural.In<SelnoTix.Utility.ASUnits.ASMass.Pound>());
            Assert.Equal(2, spec.AircraftSpeedDeviation);
        }
    }
}

namespace SelnoTix.Tests
{
    public class StandardViaNotViaTests : IClassFixture<DomainInstallationFixture>
    {
        // The account's stdvianotvia.csv rules that name the flight (or nothing) apply, the best match first.
        [Fact]
        public void FlightGetsItsViaNotViaRulesBestMatchFirst()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var dir = EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.PilotCsvData, user.CurrentAccount).Path;
            Directory.CreateDirectory(dir);
            // A header row and three semicolon-separated rules follow. The type column may list
            // several ICAO ids separated by spaces, and via points are separated by commas. The
            // A320 rule does not match a B738. The B738/B739 rule matches by type. The last rule
            // filters on nothing, so it applies to any flight.
            File.WriteAllLines(Path.Combine(dir, "stdvianotvia.csv"), new[]
            {
                "reg;type;dep;dest;via;notvia;c7;c8;c9;c10;remarks",
                ";A320;;;DEF;;;;;;",
                ";B738 B739;;;KOR,ABC;;;;;;",
                ";;;;;XYZ;;;;;"
            });
            var spec = new EFlightSpecification(user, Guid.Empty);
            // Only the ICAO id is set, so the type is the only field that can match.
            spec.AircraftState = (EAircraftState)new EAircraft { Type = new EAircraftType { ICAOId = "B738" } }.CreateStateObject();

            var rules = SelnoTix.Domain.ASFlight.Mediator.MStandardViaNotViaManager.StaticGetStandardViaNotVia(spec)
                .Cast<SelnoTix.Domain.ASFlight.Entity.FlightViaNotVia.EViaNotVia>().ToList();

            // The type-specific rule comes before the generic one. The A320 rule is dropped, which
            // leaves two rules.
            Assert.Equal(new[] { "KOR", "ABC" }, rules[0].ViaPoints);
            Assert.Equal(new[] { "XYZ" }, rules[1].NotViaPoints);
            Assert.Equal(2, rules.Count);
        }
    }
}
