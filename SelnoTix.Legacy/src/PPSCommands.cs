namespace SelnoTix.Legacy
{
    /// <summary>
    /// The DOS PPS commands an INI file is written for; the name is the INI file's name.
    /// </summary>
    public enum PPSCommands
    {
        PPSWin, PPSFLT, PPSAcft, PPSAcftStandAlone, PPSMisc, PPSPrSet, PPSPriceWin
    }
}
