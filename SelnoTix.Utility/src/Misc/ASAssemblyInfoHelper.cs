using System.Reflection;

namespace SelnoTix.Utility.ASAssemblyInfoHelper
{
    /// <summary>Facts about the running application's assembly.</summary>
    public class ASAssemblyInfoHelper
    {
        private readonly Assembly m_Assembly;

        /// <summary>Describes the entry assembly (the program started).</summary>
        public ASAssemblyInfoHelper() : this(Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly())
        {
        }

        public ASAssemblyInfoHelper(Assembly assembly)
        {
            m_Assembly = assembly;
        }

        /// <summary>The assembly version, as "major.minor.build.revision".</summary>
        public string Version => m_Assembly.GetName().Version?.ToString();
    }

    /// <summary>Where the application puts the helper all others read.</summary>
    public static class ASAssemblyInfoHelperLocator
    {
        public static ASAssemblyInfoHelper Helper { get; set; } = new ASAssemblyInfoHelper();
    }
}
