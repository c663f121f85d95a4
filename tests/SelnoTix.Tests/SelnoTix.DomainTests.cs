/*
 * Tests the domain layer against a throwaway installation. DomainInstallationFixture writes a user
 * file and a NAV2 data list under a temp root, saves path settings that point at that root, and
 * starts the application once for the test class. Each test then reaches the installed pilot and
 * the settings through EApplication's shared instances. Because of that, anything a test sets on
 * those instances, such as the current user or offline mode, stays in place for the tests that run
 * after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ASConfiguration;
using SelnoTix.Domain.Configurations;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Domain.ManagerFactory;
using SelnoTix.Foundation.ASCSVUtility;
using SelnoTix.Foundation.ASCSVUtility.Enums;
using SelnoTix.Foundation.BeldeZa.Services.WebConfigurations;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>
    /// An installation in a temp directory (program files, program data with Users.xml and
    /// InstalledData.xml, an account ABC with user ABCPILOT), the application started on it.
    /// </summary>
    public class DomainInstallationFixture : IDisposable
    {
        /// <summary>
        /// A GUID-named directory keeps each fixture's files apart. Its file name is also the
        /// AppVersionPath suffix and the last part of the registry key that the data-version test
        /// writes.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "SelnoTixDomain_" + Guid.NewGuid().ToString("N"));
        private readonly GlobalState m_State = new GlobalState();

        public DomainInstallationFixture()
        {
            // ProgramData\Configuration holds Users.xml and InstalledData.xml, and the integrity
            // test later puts its .csc file in the same folder.
            var configuration = Directory.CreateDirectory(Path.Combine(Root, "ProgramData", "Configuration")).FullName;
            // The account's Path attribute points at this folder, so files placed in the account
            // path (the fuel CSV) stay inside the temp root.
            var account = Directory.CreateDirectory(Path.Combine(Root, "Shared", "ABCAIR")).FullName;
            // The file holds one account, ICAO ABC, with one user. The first test expects the
            // loaded user's Password property to give the plain password.
            File.WriteAllText(Path.Combine(configuration, "Users.xml"),
                $"<Users><Account Id='1' ICAO='ABC' Name='ABCAIR' Path='{account}'><User Id='7' Name='ABCPILOT' Password='#c2VjcmV0'/></Account></Users>");
            // The two NAV2 sets have validity periods that meet end to end. Any date inside them
            // picks exactly one set, and a date after both picks none.
            File.WriteAllText(Path.Combine(configuration, "InstalledData.xml"), "<InstalledData>" +
                "<NAV2 Name='2401' ValidFrom='2024-01-25' ValidTo='2024-02-22' Created='2024-01-20' LegacyPath='2401' Database='NAV2_2401'/>" +
                "<NAV2 Name='2402' ValidFrom='2024-02-22' ValidTo='2024-03-21' Created='2024-02-17' LegacyPath='2402' Database='NAV2_2402'/></InstalledData>");
            // These folder settings are saved before StartApplication so the started application
            // finds Users.xml and the other files under the temp root.
            foreach (var (key, value) in new[] { ("ProgramFilesPath", Path.Combine(Root, "ProgramFiles")), ("ProgramDataPath", Path.Combine(Root, "ProgramData")),
                         ("SharedDataPath", Path.Combine(Root, "Shared")), ("AppVersionPath", "SelnoTixTests\\" + Path.GetFileName(Root)) })
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS8", key, value);
            }
            EApplication.StartApplication(MManagerFactory.Instance);
        }

        public void Dispose() => m_State.Dispose();
    }

    public class SelnoTixDomainTests : IClassFixture<DomainInstallationFixture>
    {
        private readonly DomainInstallationFixture m_Installation;

        public SelnoTixDomainTests(DomainInstallationFixture installation)
        {
            m_Installation = installation;
        }

        /// <summary>
        /// The pilot is looked up again on every access, among the users the started application
        /// loaded. Single throws if the name is missing or appears twice.
        /// </summary>
        private static ASInterfaces.UserInterfaces.IUser Pilot =>
            EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");

        [Fact]
        public void StartedApplicationGivesTheManagersOfAnInstalledUser()
        {
            var user = Pilot;
            Assert.Equal("secret", user.Password);
            Assert.Equal("ABC", user.CurrentAccount.ICAO_ID);
            // UserInstance keeps one repository per user, so a second call for the same user
            // returns the same object.
            var repository = EApplication.UserInstance(user);
            Assert.Same(user, repository.User);
            Assert.Same(repository, EApplication.UserInstance(user));
            // DefaultUserInstance follows CurrentUser. The assignment stays on the shared settings
            // for any test that runs later.
            EApplication.GenericInstance.ApplicationSettings.CurrentUser = user;
            Assert.Same(user, EApplication.DefaultUserInstance.User);
        }

        [Fact]
        public void Nav2DataSetIsChosenByDate()
        {
            var settings = EApplication.GenericInstance.ApplicationSettings;
            // A date inside the first set's validity picks that set, even though the second set is
            // more recent.
            Assert.Equal("2401", settings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(new DateTime(2024, 2, 1)).Name);
            // The connection string's catalog is the Database attribute of the set that is valid
            // on the given date.
            Assert.Contains("Initial Catalog=NAV2_2402", settings.GetNAV2ConnectionString(null, new DateTime(2024, 3, 1), true));
            // When no set is valid on the date, the last argument decides the result: false gives
            // an empty string and true throws.
            Assert.Equal("", settings.GetNAV2ConnectionString(null, new DateTime(2030, 1, 1), false));
            Assert.ThrowsAny<Exception>(() => settings.GetNAV2ConnectionString(null, new DateTime(2030, 1, 1), true));
        }

        [Fact]
        public void OfflineLoginUsesTheCacheForThirtyDays()
        {
            var settings = EApplication.GenericInstance.ApplicationSettings;
            // With offline mode on, the check is answered from the cache that CacheUserLocally
            // filled, so the right password passes and a wrong one fails. Offline mode stays on
            // for later tests.
            settings.OfflineModeEnabled = true;
            new UserCaching().CacheUserLocally(Pilot);
            Assert.True(settings.CheckUserValidity(Pilot, "secret").UserCheckSucceeded);
            Assert.False(settings.CheckUserValidity(Pilot, "wrong").UserCheckSucceeded);

            var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The cache file is in the System subfolder of the AppVersionPath folder under local
            // application data, so each fixture's GUID name gives it its own cache.
            var cacheFile = Path.Combine(new SelnoTix.Utility.ASIoUtility.ASDirectory(appData + "\\" + settings.AppVersionPath + "\\").Path, "System", "UserCache.puc");
            // A cache entry is a timestamp in yyyyMMddTHHmmssff form, the user name and the
            // password, joined by semicolons. Dating it 31 days back puts it past the thirty-day
            // limit.
            var old = DateTime.UtcNow.AddDays(-31).ToString("yyyyMMddTHHmmssff") + ";ABCOLD;pw";
            // Each entry is Unicode text protected with DPAPI for the current user, written as
            // Base64 on a line of its own.
            File.AppendAllText(cacheFile, Environment.NewLine + Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(old), null, DataProtectionScope.CurrentUser)));
            Assert.Contains("too long ago", new UserCaching().CheckUsernamePasswordValidFromLocalCache("ABCOLD", "pw"));
        }

        [Fact]
        public void MissingCsvColumnIsFoundAndRepairedFromTemplate()
        {
            // The repair takes the values of missing columns from the second row of the same-named
            // file in this template folder.
            var template = Directory.CreateDirectory(Path.Combine(m_Installation.Root, "ProgramFiles", "System", "PPS Default Config")).FullName;
            var integrity = Path.Combine(m_Installation.Root, "ProgramData", "Configuration", "fuel.csc");
            var csv = Path.Combine(Pilot.CurrentAccount.Path.Path, "fuel.csv");
            // The .csc file gives the expected header. The account's CSV lacks CURRENCY, so the
            // check reports it under the FUEL prefix.
            File.WriteAllText(integrity, "ICAO;FROM;TO;PRICE;CURRENCY;UNIT\nvalidation\n");
            File.WriteAllText(Path.Combine(template, "fuel.csv"), "ICAO;FROM;TO;PRICE;CURRENCY;UNIT\n;;;0;USD;USG\n");
            File.WriteAllText(csv, "ICAO;FROM;TO;PRICE;UNIT\nEKCH;20240101;20241231;2.5;LTR\n");

            var settings = EApplication.GenericInstance.ApplicationSettings;
            Assert.Contains("FUEL: Missing columns: CURRENCY", settings.ExecuteIntegrityCheck(Pilot));
            // After the repair, no output line starts with FUEL:, and the CSV passes the check for
            // six columns.
            Assert.DoesNotContain(settings.ExecuteIntegrityRepairing(Pilot).Split('\n'), line => line.StartsWith("FUEL:"));
            Assert.Equal(CSVIntegrityEnum.Succeeded, ASCSVHelper.CheckForValidCSVData(csv, integrity, 6).Severity);
            // The missing column is put back at its place in the header and filled with the
            // template's value, so PRICE 2.5 is followed by USD and then by the row's own LTR.
            Assert.Equal("EKCH;20240101;20241231;2.5;USD;LTR", File.ReadAllLines(csv)[1]);
        }

        [Fact]
        public void PrinterSettingsAreReadFromJsonEnvelope()
        {
            // WebPrinterSettings is found by its full name in IntegrityChecker's assembly and is
            // used only through reflection, so that name and namespace must stay as written here.
            var type = typeof(IntegrityChecker).Assembly.GetType("SelnoTix.Domain.Configurations.Entity.Settings.WebPrinterSettings");
            // GetValue maps each printer settings code to one field of the matching block. For
            // example, PortraitPrinterPageWidthCharacters reads PortraitPrinter.PageWidthChar,
            // which is 80.
            var body = "{\"TimeStamp\":\"2024-05-01T10:00:00\",\"Configuration\":{" +
                       "\"LandscapePrinter\":{\"PageWidthChar\":132,\"PageLengthLines\":60,\"FontSize\":8,\"MarginLeft\":2}," +
                       "\"PortraitPrinter\":{\"PageWidthChar\":80,\"PageLengthLines\":72,\"FontSize\":10,\"MarginLeft\":3}," +
                       "\"PriceOfferPrinter\":{\"PageWidthChar\":90,\"PageLengthLines\":66,\"FontSize\":9,\"MarginLeft\":1}}}";
            object settings = Activator.CreateInstance(type, new WebConfigurationWithEnvelope { Body = body });
            var getValue = type.GetMethod("GetValue");
            Assert.Equal(80, getValue.Invoke(settings, new object[] { SelnoTix.Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PortraitPrinterPageWidthCharacters }));
            Assert.Equal(8, getValue.Invoke(settings, new object[] { SelnoTix.Domain.Configurations.Adapters.PPSPrinterSettingsCodes.LandscapePrinterFontSize }));
            // TimeStamp is read from the top of the envelope body as a DateTime.
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), type.GetProperty("TimeStamp").GetValue(settings));
        }
        [Fact]
        public void ActiveDataVersionIsReadFromTheRegistry()
        {
            var keyPath = @"Software\SelnoTixTests\" + Path.GetFileName(m_Installation.Root);
            // The key path ends in the fixture's directory name, so each run writes its own key.
            // One leaf is given for both of the versioner's leaf arguments.
            var tree = new SelnoTix.Foundation.ConfigurationsFoundation.FSettingsTree { KeyPath = keyPath };
            var active = new SelnoTix.Foundation.ConfigurationsFoundation.FSettingsLeaf("Active", null, tree);
            var versioner = new MDataVersioner(active, active, "mutex");
            active.UpdateValue("B");
            Assert.Equal(SelnoTix.Domain.Configurations.Adapters.DataVersion.B, versioner.GetActiveVersion());
            // Only the exact letter maps to a version: a lower-case b gives NotAppliable rather
            // than B.
            active.UpdateValue("b");
            Assert.Equal(SelnoTix.Domain.Configurations.Adapters.DataVersion.NotAppliable, versioner.GetActiveVersion());
        }

        /// <summary>
        /// Parts that are missing become zero: "8.2.15" gains a fourth part and "12" becomes 12.0.
        /// Text with no number gives 0.0, and an SP part becomes its number times 10000, so SP2
        /// gives 20000.
        /// </summary>
        [Theory]
        [InlineData("8.2.15", "8.2.15.0")]
        [InlineData("12", "12.0")]
        [InlineData("beta", "0.0")]
        [InlineData("5.1.SP2", "5.1.20000.0")]
        public void VersionTextIsParsed(string text, string expected)
        {
            Assert.Equal(Version.Parse(expected), ApplicationVersionHelper.ParseVersion(text));
        }
    }
}
