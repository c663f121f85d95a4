/*
 * Static front for application settings. Each method forwards to the MSettingsManager singleton,
 * reading or writing values of the AppVars section under the AS key, or per-user app variables.
 * Returned objects are converted to strings.
 */
namespace SelnoTix.Legacy
{
    using SelnoTix.Foundation;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    public class SelnoTixSettings
    {
        public static string CeTeDynamicPdfLicenceKey
        {
            get
            {
                return "YOUR-DYNAMICPDF-LICENCE-KEY";
            }
        }

        public static string GetSelnoTixSetting(string SettingName, string XMLPath)
        {
            // Both branches read through the single-argument overload, so XMLPath does not change
            // which value comes back.
            if (string.IsNullOrEmpty(XMLPath))
            {
                return GetSelnoTixSetting(SettingName);
            }
            return GetSelnoTixSetting(SettingName);
        }

        public static string GetSelnoTixSetting(string SettingName)
        {
            // The last argument passes an empty string as the default, and Conversions.ToString
            // turns the returned object into a string.
            return Conversions.ToString(MSettingsManager.Instance().GetSetting("AS", "AppVars", SettingName, ""));
        }

        public static void SaveSelnoTixSetting(string SettingName, string Value, string XMLPath)
        {
            // Either branch saves through the two-argument overload, so the value lands in AppVars
            // whatever XMLPath holds.
            if (string.IsNullOrEmpty(XMLPath))
            {
                SaveSelnoTixSetting(SettingName, Value);
            }
            else
            {
                SaveSelnoTixSetting(SettingName, Value);
            }
        }

        public static void SaveSelnoTixSetting(string SettingName, string Value)
        {
            MSettingsManager.Instance().SaveSetting("AS", "AppVars", SettingName, Value);
        }

        public static string GetCurrentUserAppVarSetting(string Key, string Default)
        {
            // Default is handed to the settings manager, and its result goes through the Visual
            // Basic string conversion.
            return Conversions.ToString(MSettingsManager.Instance().GetCurrentUserAppVarSetting(Key, Default));
        }

        public static void SaveCurrentUserAppVarSetting(string Key, string Setting)
        {
            MSettingsManager.Instance().SaveCurrentUserAppVarSetting(Key, Setting);
        }

        public static SettingsLegacyTypes GetPPSSettingsLegacyType()
        {
            return MSettingsManager.Instance().GetSettingsLegacyType();
        }
    }
}
