/*
 * Runs ConfigurationHelper against a user whose account folder is a fresh temp directory. Before
 * anything is saved the features read as defaults; after ECorporateSettings saves a features
 * object they read back, and a MapUrlSettings.json file yields the map settings. The application
 * is started once if no other test has started it, and the folder is deleted at the end.
 */
using System;
using System.IO;
using ASConfiguration;
using ConfigurationUtilities;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.Configurations;
using SelnoTix.Domain.Configurations.Entity.Settings;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Domain.Configurations.Exceptions;
using SelnoTix.Domain.ManagerFactory;
using SelnoTix.Domain.Users;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    public class ConfigurationUtilitiesTests
    {
        private static EUser User(string dir) => new EUser(1, new EUserName("PILOT"), "pw", new EAccount(1, "ABC", "ABCAIR", new ASDirectory(dir)));

        [Fact]
        public void ConfigurationReadsTheFeaturesTheCorporateSettingsSavedAndDefaultsWithoutThem()
        {
            // GenericInstance throws EApplicationException until the application is started, so it
            // is started only the first time.
            try { _ = EApplication.GenericInstance; } catch (EApplicationException) { EApplication.StartApplication(MManagerFactory.Instance); }
            string dir = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N"));
            try
            {
                var user = User(dir);
                // No settings saved yet, so the taxi flag falls back to false.
                Assert.False(ConfigurationHelper.GetConfiguration(user).Features.ShouldIncludeTaxiInAtcFplBool);

                new ECorporateSettings(EApplication.GenericInstance.ApplicationSettings).SaveFeaturesSettings(user.CurrentAccount,
                    new EFeaturesSettings { ShouldIncludeTaxiInAtcFpl = true, AvoidFIRCommaSeparated = "EKDK,ESAA", PPSConsoleTimeoutSeconds = 90, AutoLogInSettings = AutoLogInSettings.Never });
                var features = ConfigurationHelper.GetConfiguration(user).Features;
                Assert.True(features.ShouldIncludeTaxiInAtcFplBool);
                // LocalTimeOn was not set in the saved object, so it stays false.
                Assert.False(features.LocalTimeOnBool);
                Assert.Equal("EKDK,ESAA", features.AvoidFIRCommaSeparated);
                // The seconds saved as PPSConsoleTimeoutSeconds are read back through
                // PPSConsoleTimeoutSecondsVer2.
                Assert.Equal(90, features.PPSConsoleTimeoutSecondsVer2);
                Assert.Equal(AutoLogInSettings.Never, features.AutoLogInSettings);

                // The JSON uses single-quoted strings and sets only MapUrl and FIRMap.
                File.WriteAllText(Path.Combine(dir, "CompanySettings", "MapUrlSettings.json"), "{ 'MapUrl': 'http://127.0.0.1/light', 'FIRMap': { 'Url': 'http://127.0.0.1/fir', 'DefaultShow': true } }");
                // With only MapUrl in the file, asking with true still returns that URL;
                // DangerAreas, absent from the file, reads as not configured.
                var dark = ConfigurationHelper.GetMapUrlSettings(user, true);
                Assert.Equal("http://127.0.0.1/light", dark.MapUIrl);
                Assert.True(dark.FIRMap.IsConfigured && dark.FIRMap.DefaultShow);
                Assert.False(dark.DangerAreas.IsConfigured);
            }
            finally
            {
                // Recursive delete clears whatever the save and the JSON write left in the folder.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
