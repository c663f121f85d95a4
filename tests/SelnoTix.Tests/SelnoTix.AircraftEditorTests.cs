/*
 * Checks the aircraft editor's helpers (fixed-width number formatting, note limits, configuration
 * rename rules) and the saver that writes editor data back to an AC6 file. Each saver test takes
 * the file DomainAircraftTests.WriteAC6 makes and patches bytes into it with S, H and F. It then
 * reads the file with the domain adapter, converts it to editor data, edits and saves it, and
 * reads it back through a new adapter. DefaultSettings gives the converter a settings object
 * without a real installation. Both saver tests apply the same patches, so a layout change must be
 * made in both.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using AircraftEditor;
using AircraftEditor.Helpers;
using AircraftEditor.ViewModel;
using SelnoTix.AircraftEditor;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Utility.ASUnits.ASMass;
using Xunit;

namespace SelnoTix.Tests
{
    public class AircraftEditorTests
    {
        /// <summary>
        /// Values are rounded to fit the width: 12.6 in 5 left-padded gives "   13", 3.46 in 4
        /// right-padded gives "3.5 ", and 7.0 unpadded gives "7". Zero is blanked only when
        /// zeroBlank is true.
        /// </summary>
        [Theory]
        [InlineData(12.6, 5, PaddingType.PadLeft, false, "   13")]
        [InlineData(3.46, 4, PaddingType.PadRight, false, "3.5 ")]
        [InlineData(7.0, 3, PaddingType.NoPadding, false, "7")]
        [InlineData(0.0, 3, PaddingType.PadLeft, true, "   ")]
        [InlineData(0.0, 3, PaddingType.PadLeft, false, "  0")]
        public void FixedWidthNumberFormatting(double value, int maxLength, PaddingType padding, bool zeroBlank, string expected)
        {
            Assert.Equal(expected, StringFunctions.GetValueAsString(value, maxLength, padding, zeroBlank));
        }

        [Fact]
        public void NumberTooLongForItsFieldIsRefused()
        {
            // 123456 needs six characters, one more than the width of 5, so formatting throws a
            // plain Exception instead of cutting digits.
            Assert.Throws<Exception>(() => StringFunctions.GetValueAsString(123456, 5, PaddingType.PadLeft, false));
        }

        /// <summary>
        /// 22 lines of 40 characters pass. 23 short lines fail, and so do 1 line of 79 or 13 lines
        /// of 78, so the validator limits both line count and length. errors is empty exactly when
        /// the notes are valid.
        /// </summary>
        [Theory]
        [InlineData(22, 40, true)]
        [InlineData(23, 10, false)]
        [InlineData(1, 79, false)]
        [InlineData(13, 78, false)]
        public void AircraftNotesLimits(int lines, int lineLength, bool valid)
        {
            // Lines are joined with Environment.NewLine, the line break the validator sees on this
            // platform.
            var notes = string.Join(Environment.NewLine, Enumerable.Repeat(new string('x', lineLength), lines));
            Assert.Equal(valid, AircraftNotesValidator.IsNotesValid(notes, out var errors));
            Assert.Equal(valid, errors == "");
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("STD", false)]
        [InlineData("OLD", false)]
        [InlineData("ABCDEFGHIJKLMNOPQRSTU", false)]
        [InlineData(" NEW ", true)]
        public void MassAndBalanceConfigurationRename(string newName, bool allowed)
        {
            // The existing name STD, the current name OLD, an empty name and a 21-character name
            // are all refused. " NEW " is trimmed and accepted.
            var configurations = new[] { new AircraftEditorConfiguration(1, new Kilogram()) { Name = "STD" } };
            var dialog = new RenameMassAndBalanceConfigurationDialogViewModel("OLD", configurations) { NewConfigurationName = newName };
            string renamedTo = null;
            dialog.ConfigurationRenamed += (s, a) => renamedTo = a.NewName;
            Assert.Equal(allowed, dialog.SaveRenameConfigurationCommand.CanExecute(null));
            Assert.Equal(allowed, dialog.ValidationErrorMessage == null);
            // Execute is called even when CanExecute is false. In that case the event must not
            // fire, so renamedTo stays null.
            dialog.SaveRenameConfigurationCommand.Execute(null);
            Assert.Equal(allowed ? "NEW" : null, renamedTo);
        }

    }

    public class AircraftSaverTests
    {
        /// <summary>User settings with every member at its type's default (USD as currency).</summary>
        private class DefaultSettings : System.Runtime.Remoting.Proxies.RealProxy
        {
            public DefaultSettings() : base(typeof(SelnoTix.Domain.ASInterfaces.SettingsInterfaces.IUserSettings)) { }
            /// <summary>
            /// Every IUserSettings call gets the default of its return type: zero, false or the
            /// zero enum value for value types, and null for reference types and void.
            /// </summary>
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                var type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                return new System.Runtime.Remoting.Messaging.ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null, null, 0, call.LogicalCallContext, call);
            }
        }

        // An AC6 file with a climb, a cruise, descent and holding (the parts the editor writes back);
        // the editor's data from SelnoTix.Domain.Aircraft's reader, edited, saved, and read back by that reader.
        [Fact]
        public void SavedAircraftIsReadBackWithItsEdits()
        {
            // WriteAC6 returns the folder. The file's bytes are patched in memory and written back
            // whole.
            string dir = DomainAircraftTests.WriteAC6("OYABC"), file = Path.Combine(dir, "OYABC.AC6");
            var b = File.ReadAllBytes(file);
            // S writes ASCII text, H a 16-bit short and F a 32-bit float, each at an absolute byte
            // offset in the file.
            void S(int i, string t) => Encoding.ASCII.GetBytes(t).CopyTo(b, i);
            void H(int i, short v) => BitConverter.GetBytes(v).CopyTo(b, i);
            void F(int i, float v) => BitConverter.GetBytes(v).CopyTo(b, i);
            S(1008, "N"); S(9008, "CLIMB"); H(9099, 100); H(9101, 10); F(9103, 900f); H(9107, 40); H(9129, 300); H(9131, 25); F(9133, 2000f); H(9137, 120);
            H(9036, 20); H(9038, 20); F(9000, 150000f); H(9113, 11); H(9115, 9); H(9117, 8); H(9143, 28); H(9145, 22); H(9147, 20);
            S(11012, "LRC"); S(11039, "78"); H(11008, 20); H(11010, 20); F(11000, 150000f);
            // Each row gets four speed and fuel pairs: speeds at +0, +2, +4 and +6, and fuels at
            // +14, +18, +22 and +26. The pairs vary by +10/-10/+5 in speed and +200/-200/-500 in
            // fuel. For row 11139 the base pair is 450 and 4200.
            foreach (var (row, speed, fuel) in new[] { (11099, 400, 5000f), (11139, 450, 4200f) })
            {
                H(row, (short)speed); F(row + 14, fuel); H(row + 2, (short)(speed + 10)); F(row + 18, fuel + 200); H(row + 4, (short)(speed - 10)); F(row + 22, fuel - 200); H(row + 6, (short)(speed + 5)); F(row + 26, fuel - 500);
            }
            S(17000, "DESCENT"); S(17018, "HOLDING"); H(17099, 12); H(17105, 3000); H(17109, 20); H(17115, 2800);
            // The original file is deleted and the patched bytes are written as "OYABC.ac6", so
            // the folder holds one file for this aircraft.
            File.Delete(file);
            File.WriteAllBytes(Path.Combine(dir, "OYABC.ac6"), b);
            var adapter = MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir));
            var aircraft = (EAC6Aircraft)adapter.GetData("OYABC");

            // The converter receives the transparent proxy cast to IUserSettings, so every
            // settings call lands in DefaultSettings.Invoke.
            var settings = (SelnoTix.Domain.ASInterfaces.SettingsInterfaces.IUserSettings)new DefaultSettings().GetTransparentProxy();
            var data = new AircraftConfiguration.Converters.AircraftDataConverter(settings).ConvertAircraftData(null, "OYABC", aircraft.TailNumber, aircraft);
            data.AircraftTail = "OY-XYZ";
            data.ATCInfo.Equipment = "SDFGW";
            data.Type.ConfigurationList.Configurations.First().Name = "SUMMER";
            // Saving must leave OYABC.bak beside the file, which is checked below.
            new AircraftSaver().SaveAircraft(data);

            // A new adapter reads the folder again, so the asserts see what was written to disk.
            var saved = (EAC6Aircraft)MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir)).GetData("OYABC");
            var type = (EAircraftType)saved.Type;
            Assert.True(File.Exists(Path.Combine(dir, "OYABC.bak")));
            Assert.Equal(("OY-XYZ", "SDFGW", "N", "B737-800"), (saved.TailNumber, saved.ATCInfo.Equipment, ((EATCTypeOfFlight)saved.ATCInfo.DefaultTypeOfFlight).ShortDescription, type.Model));
            // The take-off mass is compared in pounds rounded to whole numbers. Single requires
            // that exactly one configuration survives the save.
            Assert.Equal((174200.0, "SUMMER"), (type.MaxTakeOffMass.In(new Pound(), 0), type.ConfigurationList.Single().Name));
            Assert.Equal((SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftHoldingRules.Jet, SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftFuelType.AvGas), (type.HoldingRule, type.FuelType));
            var cruise = (EAircraftCruiseProfile)type.CruiseProfileList.Single();
            var fl300 = cruise.GetPerformanceData(type.MaxTakeOffMass, new SelnoTix.Utility.ASUnits.ASISAPoint(new SelnoTix.Utility.ASUnits.Pressure.ASFeetFlightLevel(300), 0));
            // Speed and fuel burn are rounded before comparing, so the float round trip through
            // the file does not affect the result.
            Assert.Equal(("LRC", 78, 450.0, 4200.0), (cruise.Name, cruise.Index, Math.Round(fl300.Speed.In(new SelnoTix.Utility.ASUnits.Length.NauticalMile())), Math.Round(fl300.FuelBurnPrHour.In(new Pound()))));
            // The fuel flow at each holding ISA point must come back in pounds as 3000 and 2800,
            // the values patched at 17105 and 17115.
            Assert.Equal(new[] { 3000.0, 2800.0 }, type.HoldingProfileList.Single().GetISAPoints().Select(p => type.HoldingProfileList.Single().GetPerformanceData(p).FuelFlow.In(new Pound(), 0)));
        }

        // The same file; the first level's ISA -20 and +20 weight limits are edited and must be
        // written back.
        [Fact]
        public void FirstLevelWeightLimitsOffStandardIsaAreSaved()
        {
            string dir = DomainAircraftTests.WriteAC6("OYABC"), file = Path.Combine(dir, "OYABC.AC6");
            var b = File.ReadAllBytes(file);
            void S(int i, string t) => Encoding.ASCII.GetBytes(t).CopyTo(b, i);
            void H(int i, short v) => BitConverter.GetBytes(v).CopyTo(b, i);
            void F(int i, float v) => BitConverter.GetBytes(v).CopyTo(b, i);
            S(1008, "N"); S(9008, "CLIMB"); H(9099, 100); H(9101, 10); F(9103, 900f); H(9107, 40); H(9129, 300); H(9131, 25); F(9133, 2000f); H(9137, 120);
            H(9036, 20); H(9038, 20); F(9000, 150000f); H(9113, 11); H(9115, 9); H(9117, 8); H(9143, 28); H(9145, 22); H(9147, 20);
            S(11012, "LRC"); S(11039, "78"); H(11008, 20); H(11010, 20); F(11000, 150000f);
            foreach (var (row, speed, fuel) in new[] { (11099, 400, 5000f), (11139, 450, 4200f) })
            {
                H(row, (short)speed); F(row + 14, fuel); H(row + 2, (short)(speed + 10)); F(row + 18, fuel + 200); H(row + 4, (short)(speed - 10)); F(row + 22, fuel - 200); H(row + 6, (short)(speed + 5)); F(row + 26, fuel - 500);
            }
            S(17000, "DESCENT"); S(17018, "HOLDING"); H(17099, 12); H(17105, 3000); H(17109, 20); H(17115, 2800);
            File.Delete(file);
            File.WriteAllBytes(Path.Combine(dir, "OYABC.ac6"), b);
            var aircraft = (EAC6Aircraft)MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir)).GetData("OYABC");
            var settings = (SelnoTix.Domain.ASInterfaces.SettingsInterfaces.IUserSettings)new DefaultSettings().GetTransparentProxy();
            var data = new AircraftConfiguration.Converters.AircraftDataConverter(settings).ConvertAircraftData(null, "OYABC", aircraft.TailNumber, aircraft);
            // Single requires exactly one cruise profile, the LRC one patched above.
            var limits = data.CruiseProfiles.Single().WeightLimits.WeightLimitData;
            // First throws if the converted data has no weight-limit entry at that ISA deviation.
            var minus20 = limits.First(w => w.IsaDeviation == -20);
            var plus20 = limits.First(w => w.IsaDeviation == 20);
            minus20.WeightLimitation.Value = 160000;
            plus20.WeightLimitation.Value = 140000;
            new AircraftSaver().SaveAircraft(data);

            var saved = (EAC6Aircraft)MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir)).GetData("OYABC");
            var savedLimits = ((EAircraftType)saved.Type).CruiseProfileList.Single().WeightLimits;
            // This reads the saved limit at the edited entry's flight level for a given ISA
            // deviation, in pounds rounded to whole numbers.
            double Limit(int isa) => savedLimits.GetWeightLimit(new SelnoTix.Utility.ASUnits.ASISAPoint(new SelnoTix.Utility.ASUnits.Pressure.ASFeetFlightLevel(minus20.Flightlevel.Level), isa)).In(new Pound(), 0);
            // The edited weights go through the viewer's conversion and are rounded half away from
            // zero, so both sides of the comparison are whole pounds.
            double Lbs(SelnoTix.UIUtilities.AircraftViewer.Utilities.AircraftdataWeight w) => Math.Round(SelnoTix.UIUtilities.AircraftViewer.WeightHelper.GetWeightInLbs(w), 0, MidpointRounding.AwayFromZero);
            // Comparing the two deviations as one pair shows both values when either one is wrong.
            Assert.Equal((Lbs(minus20.WeightLimitation), Lbs(plus20.WeightLimitation)), (Limit(-20), Limit(20)));
        }
    }
}
