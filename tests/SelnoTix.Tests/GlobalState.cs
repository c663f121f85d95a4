using System;
using System.Linq;
using System.Reflection;
using SelnoTix.Domain.ASInterfaces.ApplicationInterface;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Legacy;
using Unity;

namespace SelnoTix.Tests
{
    /// <summary>
    /// The process-wide state a test sets up: the running application, the settings and file-locations
    /// managers (made again, on first use, on what is installed now) and the service locator (a child
    /// container takes the test's registrations). All that was there comes back on Dispose.
    /// </summary>
    public sealed class GlobalState : IDisposable
    {
        private const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
        private static readonly FieldInfo[] Fields =
        {
            typeof(EApplicationAccessor).GetField("s_ApplicationInstance", Static),
            typeof(MSettingsManager).GetField("m_Instance", Static),
            typeof(MSettingsManager).GetField("m_Adapter", Static),
            typeof(MFileLocationsManager).GetField("m_Instance", Static),
            typeof(ASServiceLocator).GetField("<Services>k__BackingField", Static),
        };
        private readonly object[] _saved = Fields.Select(f => f.GetValue(null)).ToArray();

        public GlobalState(IASApplication application = null)
        {
            Fields[1].SetValue(null, null);
            Fields[3].SetValue(null, null);
            Fields[4].SetValue(null, ASServiceLocator.Services.CreateChildContainer());
            if (application != null) EApplicationAccessor.SetApplicationInstance(application);
        }

        public void Dispose()
        {
            for (int i = 0; i < Fields.Length; i++) Fields[i].SetValue(null, _saved[i]);
        }
    }
}
