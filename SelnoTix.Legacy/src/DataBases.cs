namespace SelnoTix.Legacy
{
    /// <summary>
    /// The SQL Server databases whose connection strings DataBase.SqlConnStr reads from the
    /// local-machine AppVars.
    /// </summary>
    public enum DataBases
    {
        selnotix, brarafen, files, hotline, sms, wx, ftplog, fax, aftn, CB_BraraFenMaxPcktSz, acukwik, apg, FPL,
        TELREREX, CB_PPSData, SelnoTix00, SelnoTix_PPS, PPS_ATR72_Dev, PilotsPortal
    }
}
