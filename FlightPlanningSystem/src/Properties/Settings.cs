using System.Configuration;

namespace FlightPlanningSystem.Properties
{
    /// <summary>
    /// The shell's user settings (user.config): the light or dark display mode and the log folder,
    /// in which %ApplicationName% and environment variables are expanded.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("Light")]
        public string DisplayMode
        {
            get { return (string)this["DisplayMode"]; }
            set { this["DisplayMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(@"%temp%\CONTOSO\PPS8\%ApplicationName%")]
        public string LogFilePath
        {
            get { return (string)this["LogFilePath"]; }
            set { this["LogFilePath"] = value; }
        }

        /// <summary>The time of the last clean exit, cleared at start (ErrorReportHelper); a fresh installation counts as cleanly shut down.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("Installed")]
        public string PPS8ShutdownState
        {
            get { return (string)this["PPS8ShutdownState"]; }
            set { this["PPS8ShutdownState"] = value; }
        }
    }
}
