namespace SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference {
    using System.Data;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.flightpanel.example/ControlPanel", ConfigurationName="ControlPanelServiceReference.ControlPanelSoap")]
    public interface ControlPanelSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/Group_GetGroupInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet Group_GetGroupInfo(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/Group_GetGroupInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> Group_GetGroupInfoAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetWindFilesAvailableForDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetWindFilesAvailableForDownload();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetWindFilesAvailableForDownload", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetWindFilesAvailableForDownloadAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetZipFilesAvailableForDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.ASFileInfo[] GetZipFilesAvailableForDownload();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetZipFilesAvailableForDownload", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.ASFileInfo[]> GetZipFilesAvailableForDownloadAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/TestConnect", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TestConnect(string InputOutput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/TestConnect", ReplyAction="*")]
        System.Threading.Tasks.Task<string> TestConnectAsync(string InputOutput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/ValidatePasswordAdmin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ValidatePasswordAdmin(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/ValidatePasswordAdmin", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ValidatePasswordAdminAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/ValidatePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ValidatePassword(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/ValidatePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ValidatePasswordAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetIcaoCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetIcaoCode(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetIcaoCode", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetIcaoCodeAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetCBLinkGUID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetCBLinkGUID(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetCBLinkGUID", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetCBLinkGUIDAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_GetUploadTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SpecialUpload_GetUploadTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_GetUploadTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> SpecialUpload_GetUploadTypesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_GetAvailableDownloads", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SpecialUpload_GetAvailableDownloads(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_GetAvailableDownloads", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> SpecialUpload_GetAvailableDownloadsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpeciaUpload_UploadDocumentPart", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SpeciaUpload_UploadDocumentPart(string ID, string Chunk, bool FirstPart, bool LastPart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpeciaUpload_UploadDocumentPart", ReplyAction="*")]
        System.Threading.Tasks.Task SpeciaUpload_UploadDocumentPartAsync(string ID, string Chunk, bool FirstPart, bool LastPart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_SaveUploadInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SpecialUpload_SaveUploadInfo(string GUID, string ppsname, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_SaveUploadInfo", ReplyAction="*")]
        System.Threading.Tasks.Task SpecialUpload_SaveUploadInfoAsync(string GUID, string ppsname, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_DeleteFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SpecialUpload_DeleteFile(string GUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/SpecialUpload_DeleteFile", ReplyAction="*")]
        System.Threading.Tasks.Task SpecialUpload_DeleteFileAsync(string GUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMGetMissions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet MMGetMissions(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMGetMissions", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> MMGetMissionsAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMGetMissionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string MMGetMissionStatus(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMGetMissionStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<string> MMGetMissionStatusAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMSaveMission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int MMSaveMission(string Username, string password, SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.MissionInfo NewMission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMSaveMission", ReplyAction="*")]
        System.Threading.Tasks.Task<int> MMSaveMissionAsync(string Username, string password, SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference.MissionInfo NewMission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMDeleteMission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool MMDeleteMission(string username, string password, int MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/MMDeleteMission", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> MMDeleteMissionAsync(string username, string password, int MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/CBGetAcuquickLink", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object CBGetAcuquickLink(string username, string password, string AptICAOs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/CBGetAcuquickLink", ReplyAction="*")]
        System.Threading.Tasks.Task<object> CBGetAcuquickLinkAsync(string username, string password, string AptICAOs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/CBGetFlightMenuLink", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CBGetFlightMenuLink(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/CBGetFlightMenuLink", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CBGetFlightMenuLinkAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/CBGetExtraLink", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CBGetExtraLink(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/CBGetExtraLink", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CBGetExtraLinkAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetMissionsDataset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMissionsDataset(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetMissionsDataset", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetMissionsDatasetAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetFlightsDataset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetFlightsDataset(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetFlightsDataset", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetFlightsDatasetAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetPPSFlightListDataset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPPSFlightListDataset(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetPPSFlightListDataset", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetPPSFlightListDatasetAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetSinglePPSFlightDataset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSinglePPSFlightDataset(string username, string password, int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetSinglePPSFlightDataset", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSinglePPSFlightDatasetAsync(string username, string password, int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetPPSFlightListDatasetWithCriteria", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPPSFlightListDatasetWithCriteria(string username, string password, string Criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetPPSFlightListDatasetWithCriteria", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetPPSFlightListDatasetWithCriteriaAsync(string username, string password, string Criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetPPSFlightListDatasetWithoutFLT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPPSFlightListDatasetWithoutFLT(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetPPSFlightListDatasetWithoutFLT", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetPPSFlightListDatasetWithoutFLTAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetMissionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetMissionStatus(string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetMissionStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetMissionStatusAsync(string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetHub", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetHub(string PPSName, string Dep, string Dest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetHub", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetHubAsync(string PPSName, string Dep, string Dest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetHubs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetHubs(string PPSName, string Dep, string Dest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetHubs", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetHubsAsync(string PPSName, string Dep, string Dest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetHubID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetHubID(string ppsname, string hubname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetHubID", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetHubIDAsync(string ppsname, string hubname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/InsertFlightLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string InsertFlightLog(string username, string password, System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/InsertFlightLog", ReplyAction="*")]
        System.Threading.Tasks.Task<string> InsertFlightLogAsync(string username, string password, System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetDMIFileTimeStamp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime GetDMIFileTimeStamp();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightpanel.example/ControlPanel/GetDMIFileTimeStamp", ReplyAction="*")]
        System.Threading.Tasks.Task<System.DateTime> GetDMIFileTimeStampAsync();
    }
}
