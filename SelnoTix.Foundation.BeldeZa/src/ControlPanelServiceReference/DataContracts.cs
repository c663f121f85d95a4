namespace SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.flightpanel.example/ControlPanel")]
    public partial class ASFileInfo {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.flightpanel.example/ControlPanel")]
    public partial class MissionInfo : SelnoTix.Legacy.PPS2CBService.MissionInfo {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ControlPanelSoapClient : System.ServiceModel.ClientBase<ControlPanelSoap>, ControlPanelSoap {
        public ControlPanelSoapClient() { }
        public ControlPanelSoapClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public ControlPanelSoapClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public ControlPanelSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public ControlPanelSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public System.Data.DataSet Group_GetGroupInfo(string Username, string Password) { return base.Channel.Group_GetGroupInfo(Username, Password); }
        public System.Threading.Tasks.Task<System.Data.DataSet> Group_GetGroupInfoAsync(string Username, string Password) { return base.Channel.Group_GetGroupInfoAsync(Username, Password); }
        public string[] GetWindFilesAvailableForDownload() { return base.Channel.GetWindFilesAvailableForDownload(); }
        public System.Threading.Tasks.Task<string[]> GetWindFilesAvailableForDownloadAsync() { return base.Channel.GetWindFilesAvailableForDownloadAsync(); }
        public SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.ASFileInfo[] GetZipFilesAvailableForDownload() { return base.Channel.GetZipFilesAvailableForDownload(); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.ASFileInfo[]> GetZipFilesAvailableForDownloadAsync() { return base.Channel.GetZipFilesAvailableForDownloadAsync(); }
        public string TestConnect(string InputOutput) { return base.Channel.TestConnect(InputOutput); }
        public System.Threading.Tasks.Task<string> TestConnectAsync(string InputOutput) { return base.Channel.TestConnectAsync(InputOutput); }
        public string ValidatePasswordAdmin(string Username, string Password) { return base.Channel.ValidatePasswordAdmin(Username, Password); }
        public System.Threading.Tasks.Task<string> ValidatePasswordAdminAsync(string Username, string Password) { return base.Channel.ValidatePasswordAdminAsync(Username, Password); }
        public string ValidatePassword(string Username, string Password) { return base.Channel.ValidatePassword(Username, Password); }
        public System.Threading.Tasks.Task<string> ValidatePasswordAsync(string Username, string Password) { return base.Channel.ValidatePasswordAsync(Username, Password); }
        public string GetIcaoCode(string Username, string Password) { return base.Channel.GetIcaoCode(Username, Password); }
        public System.Threading.Tasks.Task<string> GetIcaoCodeAsync(string Username, string Password) { return base.Channel.GetIcaoCodeAsync(Username, Password); }
        public string GetCBLinkGUID(string username, string password) { return base.Channel.GetCBLinkGUID(username, password); }
        public System.Threading.Tasks.Task<string> GetCBLinkGUIDAsync(string username, string password) { return base.Channel.GetCBLinkGUIDAsync(username, password); }
        public System.Data.DataSet SpecialUpload_GetUploadTypes() { return base.Channel.SpecialUpload_GetUploadTypes(); }
        public System.Threading.Tasks.Task<System.Data.DataSet> SpecialUpload_GetUploadTypesAsync() { return base.Channel.SpecialUpload_GetUploadTypesAsync(); }
        public System.Data.DataSet SpecialUpload_GetAvailableDownloads(string username, string password) { return base.Channel.SpecialUpload_GetAvailableDownloads(username, password); }
        public System.Threading.Tasks.Task<System.Data.DataSet> SpecialUpload_GetAvailableDownloadsAsync(string username, string password) { return base.Channel.SpecialUpload_GetAvailableDownloadsAsync(username, password); }
        public void SpeciaUpload_UploadDocumentPart(string ID, string Chunk, bool FirstPart, bool LastPart) { base.Channel.SpeciaUpload_UploadDocumentPart(ID, Chunk, FirstPart, LastPart); }
        public System.Threading.Tasks.Task SpeciaUpload_UploadDocumentPartAsync(string ID, string Chunk, bool FirstPart, bool LastPart) { return base.Channel.SpeciaUpload_UploadDocumentPartAsync(ID, Chunk, FirstPart, LastPart); }
        public void SpecialUpload_SaveUploadInfo(string GUID, string ppsname, string description) { base.Channel.SpecialUpload_SaveUploadInfo(GUID, ppsname, description); }
        public System.Threading.Tasks.Task SpecialUpload_SaveUploadInfoAsync(string GUID, string ppsname, string description) { return base.Channel.SpecialUpload_SaveUploadInfoAsync(GUID, ppsname, description); }
        public void SpecialUpload_DeleteFile(string GUID) { base.Channel.SpecialUpload_DeleteFile(GUID); }
        public System.Threading.Tasks.Task SpecialUpload_DeleteFileAsync(string GUID) { return base.Channel.SpecialUpload_DeleteFileAsync(GUID); }
        public System.Data.DataSet MMGetMissions(string Username, string Password) { return base.Channel.MMGetMissions(Username, Password); }
        public System.Threading.Tasks.Task<System.Data.DataSet> MMGetMissionsAsync(string Username, string Password) { return base.Channel.MMGetMissionsAsync(Username, Password); }
        public string MMGetMissionStatus(string username, string password) { return base.Channel.MMGetMissionStatus(username, password); }
        public System.Threading.Tasks.Task<string> MMGetMissionStatusAsync(string username, string password) { return base.Channel.MMGetMissionStatusAsync(username, password); }
        public int MMSaveMission(string Username, string password, SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.MissionInfo NewMission) { return base.Channel.MMSaveMission(Username, password, NewMission); }
        public System.Threading.Tasks.Task<int> MMSaveMissionAsync(string Username, string password, SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.MissionInfo NewMission) { return base.Channel.MMSaveMissionAsync(Username, password, NewMission); }
        public bool MMDeleteMission(string username, string password, int MissionID) { return base.Channel.MMDeleteMission(username, password, MissionID); }
        public System.Threading.Tasks.Task<bool> MMDeleteMissionAsync(string username, string password, int MissionID) { return base.Channel.MMDeleteMissionAsync(username, password, MissionID); }
        public object CBGetAcuquickLink(string username, string password, string AptICAOs) { return base.Channel.CBGetAcuquickLink(username, password, AptICAOs); }
        public System.Threading.Tasks.Task<object> CBGetAcuquickLinkAsync(string username, string password, string AptICAOs) { return base.Channel.CBGetAcuquickLinkAsync(username, password, AptICAOs); }
        public string CBGetFlightMenuLink(string username, string password) { return base.Channel.CBGetFlightMenuLink(username, password); }
        public System.Threading.Tasks.Task<string> CBGetFlightMenuLinkAsync(string username, string password) { return base.Channel.CBGetFlightMenuLinkAsync(username, password); }
        public string CBGetExtraLink(string username, string password) { return base.Channel.CBGetExtraLink(username, password); }
        public System.Threading.Tasks.Task<string> CBGetExtraLinkAsync(string username, string password) { return base.Channel.CBGetExtraLinkAsync(username, password); }
        public System.Data.DataSet GetMissionsDataset(string username, string password) { return base.Channel.GetMissionsDataset(username, password); }
        public System.Threading.Tasks.Task<System.Data.DataSet> GetMissionsDatasetAsync(string username, string password) { return base.Channel.GetMissionsDatasetAsync(username, password); }
        public System.Data.DataSet GetFlightsDataset(string username, string password) { return base.Channel.GetFlightsDataset(username, password); }
        public System.Threading.Tasks.Task<System.Data.DataSet> GetFlightsDatasetAsync(string username, string password) { return base.Channel.GetFlightsDatasetAsync(username, password); }
        public System.Data.DataSet GetPPSFlightListDataset(string username, string password) { return base.Channel.GetPPSFlightListDataset(username, password); }
        public System.Threading.Tasks.Task<System.Data.DataSet> GetPPSFlightListDatasetAsync(string username, string password) { return base.Channel.GetPPSFlightListDatasetAsync(username, password); }
        public System.Data.DataSet GetSinglePPSFlightDataset(string username, string password, int Id) { return base.Channel.GetSinglePPSFlightDataset(username, password, Id); }
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSinglePPSFlightDatasetAsync(string username, string password, int Id) { return base.Channel.GetSinglePPSFlightDatasetAsync(username, password, Id); }
        public System.Data.DataSet GetPPSFlightListDatasetWithCriteria(string username, string password, string Criteria) { return base.Channel.GetPPSFlightListDatasetWithCriteria(username, password, Criteria); }
        public System.Threading.Tasks.Task<System.Data.DataSet> GetPPSFlightListDatasetWithCriteriaAsync(string username, string password, string Criteria) { return base.Channel.GetPPSFlightListDatasetWithCriteriaAsync(username, password, Criteria); }
        public System.Data.DataSet GetPPSFlightListDatasetWithoutFLT(string username, string password) { return base.Channel.GetPPSFlightListDatasetWithoutFLT(username, password); }
        public System.Threading.Tasks.Task<System.Data.DataSet> GetPPSFlightListDatasetWithoutFLTAsync(string username, string password) { return base.Channel.GetPPSFlightListDatasetWithoutFLTAsync(username, password); }
        public string GetMissionStatus(string PPSName) { return base.Channel.GetMissionStatus(PPSName); }
        public System.Threading.Tasks.Task<string> GetMissionStatusAsync(string PPSName) { return base.Channel.GetMissionStatusAsync(PPSName); }
        public string GetHub(string PPSName, string Dep, string Dest) { return base.Channel.GetHub(PPSName, Dep, Dest); }
        public System.Threading.Tasks.Task<string> GetHubAsync(string PPSName, string Dep, string Dest) { return base.Channel.GetHubAsync(PPSName, Dep, Dest); }
        public string GetHubs(string PPSName, string Dep, string Dest) { return base.Channel.GetHubs(PPSName, Dep, Dest); }
        public System.Threading.Tasks.Task<string> GetHubsAsync(string PPSName, string Dep, string Dest) { return base.Channel.GetHubsAsync(PPSName, Dep, Dest); }
        public int GetHubID(string ppsname, string hubname) { return base.Channel.GetHubID(ppsname, hubname); }
        public System.Threading.Tasks.Task<int> GetHubIDAsync(string ppsname, string hubname) { return base.Channel.GetHubIDAsync(ppsname, hubname); }
        public string InsertFlightLog(string username, string password, System.Data.DataSet ds) { return base.Channel.InsertFlightLog(username, password, ds); }
        public System.Threading.Tasks.Task<string> InsertFlightLogAsync(string username, string password, System.Data.DataSet ds) { return base.Channel.InsertFlightLogAsync(username, password, ds); }
        public System.DateTime GetDMIFileTimeStamp() { return base.Channel.GetDMIFileTimeStamp(); }
        public System.Threading.Tasks.Task<System.DateTime> GetDMIFileTimeStampAsync() { return base.Channel.GetDMIFileTimeStampAsync(); }
    }
}
