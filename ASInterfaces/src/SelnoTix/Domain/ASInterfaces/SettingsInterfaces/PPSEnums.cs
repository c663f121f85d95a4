namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    /// <summary>
    /// The kinds of data the product keeps in its data directories.
    /// </summary>
    public enum PPSDataType
    {
        Assets,
        ChartProject,
        Common,
        CompanySettings,
        Configuration,
        Crew,
        Gis,
        Logo,
        OperationsCommon,
        PPS8Manual,
        PilotCsvData,
        Signatures,
        UserCode,
        UserData
    }

    /// <summary>
    /// The installed programs, each in its own program files directory.
    /// </summary>
    public enum PPSPrograms
    {
        ASAutoDispatchWorker,
        FlightProfile,
        Library,
        PPS8ExtraWizard,
        PPS8Program,
        PPSSettingsManager,
        PPSTray,
        PPSWizards,
        TelrerexViewer
    }
}
