/*
 * Checks the module-licence verification in PPSCodeVerify's Verify against the web-services
 * fixture, both online and offline. The constructor wraps the running application in proxies so
 * its settings report one installed account and place profile folders under a unique temp Home. It
 * also clears the file-locations singleton so that it is rebuilt on those settings, and Dispose
 * puts both back. Online, the fetched codes must grant no module and be cached as a dated XML file
 * plus a two-line CO6 file. Offline, no module is granted even when a cache file exists, and that
 * file is left untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Serialization;
using ASInterfaces.UserInterfaces;
using PPSCodeVerify;
using SelnoTix.Domain.ASInterfaces.ApplicationInterface;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;
using SelnoTix.Legacy.Connectivity;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>The module-licence check against the back-end stand-in, whose customer-code service
    /// always refuses.</summary>
    [Collection("WebServices")]
    public class PPSCodeVerifyTests : IClassFixture<WebServicesFixture>, IDisposable
    {
        /// <summary>
        /// Static, so every test of this class shares one temp root for profile data.
        /// </summary>
        private static readonly string Home = Path.Combine(Path.GetTempPath(), "selnotix-052-" + Guid.NewGuid().ToString("N"));
        private static readonly IAccount Acme = new LegacyPPSAccount(1, "ACM", true, "ACME", null);
        /// <summary>
        /// Reflection handle on MFileLocationsManager's private static m_Instance, used to clear
        /// the singleton and to put it back.
        /// </summary>
        private static readonly FieldInfo FileLocations = typeof(MFileLocationsManager).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly WebServicesFixture _ws;
        private readonly IASApplication _previous;
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the singleton
        /// before the constructor clears it.
        /// </summary>
        private readonly object _previousFileLocations = FileLocations.GetValue(null);

        /// <summary>An interface answered by name from a dictionary, the rest by the object it wraps.</summary>
        private class Over<T> : RealProxy
        {
            private readonly T _inner;
            private readonly Dictionary<string, Func<object[], object>> _answers;
            private Over(T inner, Dictionary<string, Func<object[], object>> answers) : base(typeof(T)) { _inner = inner; _answers = answers; }
            public static T Of(T inner, Dictionary<string, Func<object[], object>> answers) => (T)new Over<T>(inner, answers).GetTransparentProxy();
            /// <summary>
            /// A named answer wins. Otherwise the call goes to the wrapped object, and with no
            /// object wrapped it throws NotSupportedException naming the method. Property reads
            /// arrive under their accessor names, such as get_ApplicationSettings.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object answer = _answers.TryGetValue(call.MethodName, out var f) ? f(call.Args)
                    : _inner != null ? call.MethodBase.Invoke(_inner, call.Args) : throw new NotSupportedException(call.MethodName);
                // Returns the answer as the call's result; no out arguments are passed back.
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>The running application (if any) with the installed account and its profile
        /// folders added; the previous one and its file-locations manager come back on Dispose.</summary>
        public PPSCodeVerifyTests(WebServicesFixture ws)
        {
            _ws = ws;
            // Reading the accessor can throw when no application is set, and that case is treated
            // as none, so the proxies answer only the named members.
            try { _previous = EApplicationAccessor.ApplicationInstance; } catch (Exception) { _previous = null; }
            var generic = _previous?.GenericManagerRepository;
            var settings = Over<IDomainSettings>.Of(generic?.ApplicationSettings, new Dictionary<string, Func<object[], object>>
            {
                ["GetInstalledAccounts"] = a => new List<IAccount> { Acme },
                ["GetLocalProfileDataDir"] = a => new ASDirectory(Path.Combine(Home, ((IAccount)a[a.Length - 1]).Name, a.Length > 1 ? a[0].ToString() : "")),
            });
            // The proxies nest: the application returns this repository, and the repository
            // returns the settings above. Every other call passes through to the previous objects.
            var repository = Over<IGenericManagersRepository>.Of(generic, new Dictionary<string, Func<object[], object>> { ["get_ApplicationSettings"] = a => settings });
            EApplicationAccessor.SetApplicationInstance(Over<IASApplication>.Of(_previous, new Dictionary<string, Func<object[], object>> { ["get_GenericManagerRepository"] = a => repository }));
            // The file-locations manager keeps the settings it was made with: make it again on these.
            FileLocations.SetValue(null, null);
        }

        public void Dispose()
        {
            EApplicationAccessor.SetApplicationInstance(_previous);
            FileLocations.SetValue(null, _previousFileLocations);
        }

        private static void AssertNoModule(ILicensedModules modules)
        {
            // Every bool property of ILicensedModules must be false, with the property name as the
            // failure message, so a newly added flag is covered without changing this helper.
            Assert.All(typeof(ILicensedModules).GetProperties().Where(p => p.PropertyType == typeof(bool)), p => Assert.False((bool)p.GetValue(modules), p.Name));
            Assert.Equal(0, modules.MaxWeight);
            Assert.Equal("", modules.GeoCoverage);
        }

        [Fact]
        public void OnlineTheCodesAreFetchedAndCachedAndLicenseNoModule()
        {
            // The service address is a static setting. It is pointed at the fixture and restored
            // in finally, so other tests keep their own.
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                var verify = new Verify("ACME", true);
                Assert.True(verify.Succeded, verify.ErrorMessage);
                AssertNoModule(verify);
            }
            finally { PPS2CBSettings.HTTPPath = old; }
            // Reads the cache through the same rebuilt file-locations manager that Verify used,
            // and expects it to be dated today in UTC.
            var cached = (CodesType)new XmlSerializer(typeof(CodesType)).Deserialize(new StringReader(File.ReadAllText(MFileLocationsManager.Instance().UserCodeXMLFilePath(Acme))));
            Assert.Equal(DateTime.UtcNow.Date, cached.CreatedDate.Date);
            Assert.Equal(2, File.ReadAllLines(MFileLocationsManager.Instance().UserCodeCO6FilePath(Acme)).Length);
        }

        [Fact]
        public void OfflineNoModuleEvenWithACacheOfToday()
        {
            string cache = MFileLocationsManager.Instance().UserCodeXMLFilePath(Acme);
            // Writes a cache whose codes set TELREREX and a MaxWeight of 5700, so a module granted
            // from the cache would show.
            using (var writer = new StreamWriter(cache)) new XmlSerializer(typeof(CodesType)).Serialize(writer, new CodesType { TELREREX = true, MaxWeight = 5700 });
            string before = File.ReadAllText(cache);
            // Network.IsConnected is static and is restored in finally.
            Network.IsConnected = false;
            try { AssertNoModule(new Verify("ACME")); }
            finally { Network.IsConnected = true; }
            // Offline, the cache file is neither rewritten nor removed.
            Assert.Equal(before, File.ReadAllText(cache));
        }
    }
}
