/*
 * Two implementations of ISettingsSelector decide which legacy settings layout applies. One always
 * answers PPS8, and the other reads a marker value from the local machine registry and defaults to
 * PrePPS8.
 */
namespace SelnoTix.Legacy
{
    using SelnoTix.Foundation;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.Win32;
    using System;

    public class PPS8StaticSettingsSelectorType : ISettingsSelector
    {
        public SettingsLegacyTypes GetSettingsType()
        {
            return SettingsLegacyTypes.PPS8;
        }
    }

    public class RegistrySettingsSelector : ISettingsSelector
    {
        // Fields
        private static bool hasWrittenSettingsType;

        // Methods
        public SettingsLegacyTypes GetSettingsType()
        {
            SettingsLegacyTypes pPSLegacyType = SettingsLegacyTypes.PrePPS8;
            // When Disable54Redirect is set, the 64-bit registry view is opened explicitly;
            // otherwise the process's default view is used.
            RegistryView view = SelnoTix.Foundation.ConfigurationsFoundation.FSettingsController.Disable54Redirect ? RegistryView.Registry64 : RegistryView.Default;
            RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey("SOFTWARE");
            RegistryKey selnotixKey = null;
            try
            {
                // A key that cannot be opened is treated like a missing one, which leaves the
                // result PrePPS8.
                selnotixKey = key.OpenSubKey("SELNOTIX", false);
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            if (selnotixKey != null)
            {
                string legacyType = Conversions.ToString(selnotixKey.GetValue("SettingsLegacyType"));
                // Only a numeric value equal to 200 selects PPS8. An empty, missing or non-numeric
                // value, or any other number, keeps PrePPS8.
                if (!(string.IsNullOrEmpty(legacyType) || (!Information.IsNumeric(legacyType) || (Conversions.ToInteger(legacyType) != 200))))
                {
                    if (!hasWrittenSettingsType)
                    {
                        hasWrittenSettingsType = true;
                    }
                    pPSLegacyType = SettingsLegacyTypes.PPS8;
                }
            }
            return pPSLegacyType;
        }
    }
}
