/*
 * Runs the UI utilities against an installed domain and checks their results: log-in through the
 * offline user cache, item 10A equipment codes written and read back, item 18 "other info" items,
 * weight and climb/cruise performance conversion, and the aircraft's custom settings string. xUnit
 * builds one DomainInstallationFixture for the whole class, so all tests share the installation it
 * sets up. The log-in test changes that shared state as it runs: it turns on offline mode on the
 * application settings, caches the user locally and writes a FeaturesSettings.json into the
 * company settings folder. It also leaves the user in the MLoginManager singleton's LoggedInUsers.
 * The other tests build their own inputs and touch only the converters and utilities they call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ASConfiguration;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Domain.Configurations.Mediator.User;
using SelnoTix.UIUtilities.LogIn;
using Selnotix.Domain.Item18;
using SelnoTix.UIUtilities.AircraftPerformanceDataConverters;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.ASEquipmentsSelector;
using SelnoTix.UIUtilities.ASOtherInfoSelector;
using SelnoTix.UIUtilities.Converters;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Pressure;
using SelnoTix.Utility.ASUnits.Time;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// The fixture is created once before the first test here and shared by every test, so a change
    /// one test makes to the installed settings is seen by the tests that run after it.
    /// </summary>
    public class UIUtilitiesTests : IClassFixture<DomainInstallationFixture>
    {
        // Checked against the installed user ABCPILOT (password "secret") through the offline cache;
        // the account's FeaturesSettings.json asks to keep the log-in over a restart.
        [Fact]
        public void LogInRefusesAWrongPasswordAndAcceptsTheRightOne()
        {
            var settings = EApplication.GenericInstance.ApplicationSettings;
            var pilot = settings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            // With offline mode on and the user cached just below, the password is checked against
            // the local cache, so this test needs no server.
            settings.OfflineModeEnabled = true;
            new UserCaching().CacheUserLocally(pilot);
            // CreateDirectory returns the existing folder when it is already there, so the JSON
            // can always be written, whether or not the fixture made the folder.
            var companySettings = Directory.CreateDirectory(settings.GetSharedDataDir(PPSDataType.CompanySettings, pilot.CurrentAccount).Path).FullName;
            File.WriteAllText(Path.Combine(companySettings, "FeaturesSettings.json"),
                "{\"AutoLogInSettings\": \"WithoutPurgeOnRestart\"}");
            int successes = 0;
            // Counts calls to AfterSuccessfullLogIn: the right password gives one, and the second
            // PerformLogIn below gives the other, which makes the 2 asserted at the end.
            var login = new LogInViewModel { AfterSuccessfullLogIn = () => successes++ };
            // The first log-in shows the dialog with the user name filled in and waits for a
            // password.
            login.PerformLogIn(pilot);
            Assert.True(login.ShowLogIn);
            Assert.Equal("ABCPILOT", login.UserName);

            login.Password = "wrong";
            // CloseCommand is what submits the typed password; a wrong one leaves AssociatedUser
            // null and sets the error text.
            login.CloseCommand.Execute(null);
            Assert.Equal("Invalid username or password. Please try again.", login.LogInError);
            Assert.Null(login.AssociatedUser);

            login.Password = "secret";
            login.CloseCommand.Execute(null);
            Assert.Null(login.LogInError);
            Assert.Same(pilot, login.AssociatedUser);
            Assert.False(login.ShowLogIn);
            Assert.True(MLoginManager.Instance().LoggedInUsers.ContainsKey(pilot));

            // The user is now in LoggedInUsers and auto log-in is kept, so this call logs in
            // without showing the dialog but still runs the success callback.
            login.PerformLogIn(pilot);
            Assert.False(login.ShowLogIn);
            Assert.Equal(2, successes);
        }

        /// <summary>
        /// Builds the list of all item 10A equipment entries and ticks those whose Code is among
        /// the given codes; a code that matches no entry is simply left out.
        /// </summary>
        private static ObservableCollection<ASEquipSelectorItem> Item10A(params string[] ticked)
        {
            var items = new ObservableCollection<ASEquipSelectorItem>(ASEquipSelectorItem.GetAvailableEquipment10ASelectorItems());
            foreach (var item in items.Where(i => ticked.Contains(i.Code)))
                item.IsSelected = true;
            return items;
        }

        // The selector writes the ticked codes in ICAO order (S first); "N" wins over any tick.
        [Fact]
        public void EquipmentCodeIsWrittenInIcaoOrderFromTheTickedItems()
        {
            // Ticked in the order Y, G, E2, D, S, the code still comes out as "SDE2GY". With the
            // second argument true the result is just "N", even though S is ticked.
            Assert.Equal("SDE2GY", ASEquipmentsUtility.Instance.GenerateEquipmentsCode(Item10A("Y", "G", "E2", "D", "S"), false));
            Assert.Equal("N", ASEquipmentsUtility.Instance.GenerateEquipmentsCode(Item10A("S"), true));
        }

        // A code out of order is refused when read back, but can be reordered.
        [Fact]
        public void EquipmentCodeIsParsedBackAndReordered()
        {
            var items = Item10A();
            // Passed by ref; TryParseEquipmentsCode can set it, and this test does not check its
            // value.
            bool none = false;
            // "SE2J1" is in order, so it parses and ticks exactly S, E2 and J1.
            Assert.True(ASEquipmentsUtility.Instance.TryParseEquipmentsCode("SE2J1", items, ref none));
            Assert.Equal(new[] { "S", "E2", "J1" }, items.Where(i => i.IsSelected).Select(i => i.Code));
            // "GS" puts G before S, so it is refused; TryReorderingEquipmentsCode accepts the same
            // codes and returns them sorted as "SG".
            Assert.False(ASEquipmentsUtility.Instance.TryParseEquipmentsCode("GS", items, ref none));
            Assert.Equal("SG", ASEquipmentsUtility.Instance.TryReorderingEquipmentsCode("GS", Item10A()).EquipmentsCode);
        }

        // Each item shows its item 18 part: the other sources' value until the user selects his own.
        // (The whole container, ASOtherInfoUtility.CreateUpdatedItem18Container, also tests for the
        // airport item, whose Visibility field needs PresentationCore, which Mono lacks.)
        [Fact]
        public void OtherInfoItemsGiveTheirItem18Text()
        {
            var item18 = new Item18Container();
            // The registration comes from the Aircraft source, so the REG item starts out with
            // that value before the user picks one.
            item18.TryAddFromString("REG/OYABC", Item18Sources.Aircraft, out _);
            // DOF is in the list given here, and the last assertion shows that such an item is
            // created disabled.
            var items = OtherInfoItemFactory.CreateOtherInfoItems(item18, new List<string> { "DOF" });
            var reg = (ASOtherInfoItem)items.First(i => i.ItemIndicator == "REG");
            // Not yet selected by the user, REG shows the aircraft's "REG/OYABC"; once the user
            // sets and selects "OYXYZ" it shows that value instead.
            Assert.Equal("REG/OYABC", reg.ToString());
            reg.ItemValue = "OYXYZ";
            reg.IsSelected = true;
            Assert.Equal("REG/OYXYZ", reg.ToString());
            // STS has no value from any source, so its text is empty rather than "STS/".
            Assert.Equal("", items.First(i => i.ItemIndicator == "STS").ToString());
            Assert.False(items.First(i => i.ItemIndicator == "DOF").IsEnabled);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AircraftWeightConvertsToAMassAndBack(bool inKilograms)
        {
            // Runs once with kilograms and once with pounds as the target unit, starting from
            // 22046.2 lb each time.
            IMassUnit unit = inKilograms ? new Kilogram() : (IMassUnit)new Pound();
            var weight = WeightHelper.ConvertWeight(ASMass.Create(22046.2, new Pound()), unit);
            Assert.Equal(inKilograms ? AircraftdataWeightUnit.Kg : AircraftdataWeightUnit.Lbs, weight.Unit);
            // 22046.2 lb at 2.20462 lb per kg is 10000 kg; precision 0 makes xUnit compare the
            // values rounded to whole numbers.
            Assert.Equal(inKilograms ? 10000 : 22046.2, weight.Value, 0);
            // Converting back to a mass in pounds must give the start value to 3 decimals,
            // whichever unit was used in between.
            Assert.Equal(22046.2, AircraftViewerASMassConverter.ConvertToASMass(weight).In(new Pound()), 3);
        }

        // The aircraft's fuel deviation (here 5 %) scales the climb fuel; the climb distance stays
        // as in the table.
        [Fact]
        public void ClimbFuelDeviationScalesTheFuelNotTheDistance()
        {
            var profile = new EAircraftClimbProfile { Id = 1, Name = "CLB" };
            var weight = ASMass.Create<Pound>(150000);
            // Two table rows at one weight: FL100 with 1000 lb and 50 NM, and FL200 with 2000 lb
            // and 100 NM.
            profile.AddPerformanceData(weight, new ASISAPoint(new ASFeetFlightLevel(100), 0), new EClimbPerformance { ClimbTime = ASTime.Create<Minute>(10), ClimbFuel = ASMass.Create<Pound>(1000), DistanceCovered = ASLength.Create<NauticalMile>(50) });
            profile.AddPerformanceData(weight, new ASISAPoint(new ASFeetFlightLevel(200), 0), new EClimbPerformance { ClimbTime = ASTime.Create<Minute>(20), ClimbFuel = ASMass.Create<Pound>(2000), DistanceCovered = ASLength.Create<NauticalMile>(100) });
            // The 5 is the fuel deviation in percent and Pound is the output unit; only the FL200
            // row is checked.
            var row = new AircraftClimbDataConverter().ConvertClimbProfiles(new EAircraftClimbProfileList { profile }, 5, new Pound())
                .Single().PerformanceData.Single(p => p.Flightlevel.Level == 200);
            // 2000 lb × 1.05 gives 2100 lb, while the 100 NM distance is left as it stands in the
            // table.
            Assert.Equal(2100, row.Fuel.Value, 3);
            Assert.Equal(100, row.DistanceInNM);
        }

        // A cruise profile defined at one flight level has no level above it to interpolate to.
        [Fact]
        public void CruiseProfileWithOneFlightLevelIsConverted()
        {
            var profile = new EAircraftCruiseProfile { Id = 1, Name = "LRC" };
            var weight = ASMass.Create<Pound>(150000);
            // One level, FL350, at ISA −10, 0 and +10: speed is 450 + isa and fuel burn is 5000 +
            // 10·isa, giving 440/450/460 kt and 4900/5000/5100 lb.
            foreach (int isa in new[] { -10, 0, 10 })
                profile.AddPerformanceData(weight, new ASISAPoint(new ASFeetFlightLevel(350), isa), new ECruisePerformance { Speed = ASLength.Create<NauticalMile>(450 + isa), FuelBurnPrHour = ASMass.Create<Pound>(5000 + 10 * isa) });
            var rows = new AircraftCruiseDataConverter().ConvertCruiseProfiles(new EAircraftCruiseProfileList { profile }, 0, 0, new Pound()).Single().PerformanceData;
            // The rows are sorted by ISA deviation before comparing, so the order the converter
            // returns them in does not matter.
            Assert.Equal(new[] { 4900.0, 5000.0, 5100.0 }, rows.OrderBy(r => r.IsaDeviation).Select(r => Math.Round(r.FuelBurnPerHour.Value, 3)));
            Assert.Equal(new[] { 440.0, 450.0, 460.0 }, rows.OrderBy(r => r.IsaDeviation).Select(r => Math.Round(r.SpeedInKnots, 3)));
        }

        // The aircraft's code-42 settings: the codes stored are ticked among all settings, an
        // unknown code is dropped, and the string written back keeps whole codes within its width.
        [Fact]
        public void CustomSettingsStringIsReadAndWrittenBack()
        {
            // "AF" and "AK" are known codes and get enabled, while "ZZ" matches no setting and is
            // dropped.
            var settings = SelnoTix.UIUtilities.AircraftViewer.AircraftCustomSettingsHandler.ConvertCustomSettings("AF AK ZZ");
            Assert.Equal(new[] { "AF", "AK" }, settings.Where(s => s.IsEnabled).Select(s => s.Code).OrderBy(c => c));
            var text = SelnoTix.UIUtilities.AircraftViewer.AircraftCustomSettingsHandler.GenerateCustomSettingsString(settings, 25);
            // Width 25 holds "AF AK" (5 characters), so both codes are written; the split is
            // sorted because the order they are written in is not checked.
            Assert.Equal(new[] { "AF", "AK" }, text.Split(' ').OrderBy(c => c));
            // Width 4 has room for one two-letter code but not for "AF AK", so only one whole code
            // is written, 2 characters long.
            Assert.Equal(2, SelnoTix.UIUtilities.AircraftViewer.AircraftCustomSettingsHandler.GenerateCustomSettingsString(settings, 4).Length);
        }
    }
}
