namespace SelnoTix.Legacy
{
    /// <summary>
    /// The entries PPSIniFileBase.AddFileContent can write to a PPS INI file.
    /// </summary>
    public enum FileContentType
    {
        AcftName, AcftDirectoryPath, TempDirectoryPath, PdfProgram, PPSShareDirBase, CommonAppDataDir, UserTempDir,
        InputDataDir, PPSNameIcaoId, PPSCommand, PPSSharedMutex, WxDataDir, MetDataDir, NavDataDir,
        FastRoutingExeFilePath, UniqueId, FullAccountName, DepartureTime, PPSProgramFiles
    }
}
