namespace SelnoTix.Legacy
{
    /// <summary>
    /// The settings layout a program runs under; ISettingsSelector.GetSettingsType picks one.
    /// </summary>
    public enum SettingsLegacyTypes
    {
        PrePPS8, PPS8, RegistryTypePPS8, PPS, PPS2CB, PPSControlPanel, ASConfigWhenSupported
    }
}
