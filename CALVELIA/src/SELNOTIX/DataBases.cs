namespace CALVELIA.SELNOTIX
{
    /// <summary>
    /// The databases DataBase connects to on the SELNOTIX SQL server.
    /// </summary>
    public enum DataBases
    {
        selnotix, brarafen, files, hotline, sms, wx, ftplog, fax
    }
}
