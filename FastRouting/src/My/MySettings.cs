/*
 * Holds the program's settings in an ApplicationSettingsBase subclass, reached through one
 * synchronized shared instance.
 */
using System.Configuration;

namespace FastRouting.My
{
    /// <summary>The application settings of the program (VB My.Settings).</summary>
    internal sealed class MySettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a thread-synchronized wrapper, and every caller shares this one
        /// object.
        /// </summary>
        internal static MySettings Default { get; } = (MySettings)Synchronized(new MySettings());

        /// <summary>
        /// Application scope makes this setting read-only at run time, hence no setter; the indexer
        /// key must match the property name.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("FastRouting")]
        public string FastroutingApplicationTitle => (string)this["FastroutingApplicationTitle"];

        /// <summary>The main window's bounds and state when it last closed.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0, 0, 0")]
        public System.Drawing.Rectangle MainBounds
        {
            get => (System.Drawing.Rectangle)this["MainBounds"];
            // Changes stay in memory until Save is called on the instance.
            set => this["MainBounds"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MainMaximized
        {
            get => (bool)this["MainMaximized"];
            set => this["MainMaximized"] = value;
        }
    }

    internal static class MySettingsProperty
    {
        internal static MySettings Settings => MySettings.Default;
    }
}
