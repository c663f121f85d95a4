#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SaveRouteOptimizationSettingsResult {
        
        NotSet,
        
        SettingsInserted,
        
        SettingsUpdated,
        
        Failed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PPSToBraraFenServiceReference.PPS2CBSoap")]
    public interface PPS2CBSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCBVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetCBVersion(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCBVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetCBVersionAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUniqueFspUploadNumberCounter", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        short GetUniqueFspUploadNumberCounter(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUniqueFspUploadNumberCounter", ReplyAction="*")]
        System.Threading.Tasks.Task<short> GetUniqueFspUploadNumberCounterAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadFMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UploadFMS(string username, string password, string Provider, string PPSNAME, string Text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadFMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> UploadFMSAsync(string username, string password, string Provider, string PPSNAME, string Text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PPS8UploadFMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadFMSResult PPS8UploadFMS(string username, string password, string Provider, string PPSNAME, string Text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PPS8UploadFMS", ReplyAction="*")]
        System.Threading.Tasks.Task<UploadFMSResult> PPS8UploadFMSAsync(string username, string password, string Provider, string PPSNAME, string Text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestConectivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TestConectivity();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestConectivity", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TestConectivityAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsGuidBlocked", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsGuidBlocked(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsGuidBlocked", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsGuidBlockedAsync(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveUserInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SaveUserInfo(string GUID, string WorkstationDescription, string ContactName, string ContactPhone, string MachineName, string UserName, string OSVersion, string Drives, string PPSPath, string TrayVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveUserInfo", ReplyAction="*")]
        System.Threading.Tasks.Task SaveUserInfoAsync(string GUID, string WorkstationDescription, string ContactName, string ContactPhone, string MachineName, string UserName, string OSVersion, string Drives, string PPSPath, string TrayVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadTrayLogLine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UploadTrayLogLine(string LogLine);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadTrayLogLine", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UploadTrayLogLineAsync(string LogLine);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadTrayLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UploadTrayLog(string ppsname, string serverguid, string clientguid, System.DateTime dtime, string acft, string acfttype, string tail, int maxtakeoff, string FlightLogID, string dep, string dest, string LogNo, string STD, string NavData, string ProgramVer, int FreeMem, string FlightLogType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadTrayLog", ReplyAction="*")]
        System.Threading.Tasks.Task UploadTrayLogAsync(string ppsname, string serverguid, string clientguid, System.DateTime dtime, string acft, string acfttype, string tail, int maxtakeoff, string FlightLogID, string dep, string dest, string LogNo, string STD, string NavData, string ProgramVer, int FreeMem, string FlightLogType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteEtopsData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteEtopsData(System.Guid GuidID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteEtopsData", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteEtopsDataAsync(System.Guid GuidID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetEtopsData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetEtopsData(int FlightID, System.Guid GuidID, string Type, string ICAO, string Name, string AirportPair, string OpenTime, string CloseTime, string EET, double LAT, double LON, int Distance, int MinutsApproval);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetEtopsData", ReplyAction="*")]
        System.Threading.Tasks.Task SetEtopsDataAsync(int FlightID, System.Guid GuidID, string Type, string ICAO, string Name, string AirportPair, string OpenTime, string CloseTime, string EET, double LAT, double LON, int Distance, int MinutsApproval);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MMGetMissions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet MMGetMissions(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MMGetMissions", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> MMGetMissionsAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MMGetMissionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string MMGetMissionStatus(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MMGetMissionStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<string> MMGetMissionStatusAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMetar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetMetar(string ICAO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMetar", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetMetarAsync(string ICAO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllMetars", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAllMetars();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllMetars", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetAllMetarsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllMetarsExcludeInvalidChars", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAllMetarsExcludeInvalidChars();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllMetarsExcludeInvalidChars", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetAllMetarsExcludeInvalidCharsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTaf", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetTaf(string ICAO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTaf", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetTafAsync(string ICAO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllTafs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAllTafs();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllTafs", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetAllTafsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetLta(string ICAO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLta", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetLtaAsync(string ICAO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllLtas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAllLtas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllLtas", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetAllLtasAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAPGReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object GetAPGReport(string Request, string PPSName, string FlightLogID, string STD, short MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAPGReport", ReplyAction="*")]
        System.Threading.Tasks.Task<object> GetAPGReportAsync(string Request, string PPSName, string FlightLogID, string STD, short MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAPG", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAPG(string Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAPG", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetAPGAsync(string Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/APGRequestACFTXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string APGRequestACFTXML(string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/APGRequestACFTXML", ReplyAction="*")]
        System.Threading.Tasks.Task<string> APGRequestACFTXMLAsync(string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMissions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMissions(string Username, string Password, string PPSName, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMissions", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetMissionsAsync(string Username, string Password, string PPSName, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHubs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetHubs(string Username, string Password, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHubs", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetHubsAsync(string Username, string Password, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteMission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteMission(string username, string password, int MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteMission", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteMissionAsync(string username, string password, int MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveMission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SaveMission(string Username, string password, MissionInfo NewMission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveMission", ReplyAction="*")]
        System.Threading.Tasks.Task<int> SaveMissionAsync(string Username, string password, MissionInfo NewMission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHubID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetHubID(string ppsname, string hubname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHubID", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetHubIDAsync(string ppsname, string hubname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PPS8CommitFlight", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadFlightResult PPS8CommitFlight(string Username, string Password, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PPS8CommitFlight", ReplyAction="*")]
        System.Threading.Tasks.Task<UploadFlightResult> PPS8CommitFlightAsync(string Username, string Password, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadRecalcRoute", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UploadRecalcRoute(string username, string password, string ppsname, string flightlogid, string std, short missionid, string RecalcRouteXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadRecalcRoute", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UploadRecalcRouteAsync(string username, string password, string ppsname, string flightlogid, string std, short missionid, string RecalcRouteXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUniqueIDFromFlightLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetUniqueIDFromFlightLog(string FlightLogID, string PPSName, string SchTimeDep, int MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUniqueIDFromFlightLog", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetUniqueIDFromFlightLogAsync(string FlightLogID, string PPSName, string SchTimeDep, int MissionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LookUpUniqueString", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LookUpUniqueString(string UNIQUE);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LookUpUniqueString", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> LookUpUniqueStringAsync(string UNIQUE);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SendEmail(string username, string password, string ToAddress, string ReturnAddress, string subject, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEmail", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SendEmailAsync(string username, string password, string ToAddress, string ReturnAddress, string subject, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEmailWithMachineAndAppName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SendEmailWithMachineAndAppName(string username, string password, string ToAddress, string ReturnAddress, string subject, string body, string MachineName, string AppName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEmailWithMachineAndAppName", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SendEmailWithMachineAndAppNameAsync(string username, string password, string ToAddress, string ReturnAddress, string subject, string body, string MachineName, string AppName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSimilarFlights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSimilarFlights(string Username, string Password, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSimilarFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetSimilarFlightsAsync(string Username, string Password, FlightInfo ThisFlight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestAddFlight", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FlightInfo TestAddFlight(string username, string password, string mainlog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestAddFlight", ReplyAction="*")]
        System.Threading.Tasks.Task<FlightInfo> TestAddFlightAsync(string username, string password, string mainlog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFlightStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FlightStatus GetFlightStatus(FlightInfo flight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFlightStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<FlightStatus> GetFlightStatusAsync(FlightInfo flight);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFlightListFlightlogsWithCriteria", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetFlightListFlightlogsWithCriteria(string username, string password, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFlightListFlightlogsWithCriteria", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetFlightListFlightlogsWithCriteriaAsync(string username, string password, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddFlight", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FlightInfo AddFlight(string Username, string Password, FlightUploadData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddFlight", ReplyAction="*")]
        System.Threading.Tasks.Task<FlightInfo> AddFlightAsync(string Username, string Password, FlightUploadData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidatePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ValidatePassword(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidatePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ValidatePasswordAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidatePPSName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ValidatePPSName(string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidatePPSName", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ValidatePPSNameAsync(string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsMissionUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsMissionUser(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsMissionUser", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsMissionUserAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAPGUsername", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAPGUsername(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAPGUsername", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetAPGUsernameAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PPSTrayVersionTooOld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool PPSTrayVersionTooOld(string Version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PPSTrayVersionTooOld", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> PPSTrayVersionTooOldAsync(string Version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TrayVersionWarningDays", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int TrayVersionWarningDays(string Version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TrayVersionWarningDays", ReplyAction="*")]
        System.Threading.Tasks.Task<int> TrayVersionWarningDaysAsync(string Version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ExistsTooOldTrayVersions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ExistsTooOldTrayVersions(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ExistsTooOldTrayVersions", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ExistsTooOldTrayVersionsAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOldTrayVersionsIdList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetOldTrayVersionsIdList(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOldTrayVersionsIdList", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetOldTrayVersionsIdListAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateBraraFenUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CreateBraraFenUser(string AdminUserName, string AdminPassword, string NewUserName, string NewUserPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateBraraFenUser", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CreateBraraFenUserAsync(string AdminUserName, string AdminPassword, string NewUserName, string NewUserPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BraraFenUserExists", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool BraraFenUserExists(string AdminUserName, string AdminPassword, string RequestedUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BraraFenUserExists", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> BraraFenUserExistsAsync(string AdminUserName, string AdminPassword, string RequestedUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RouteOptimizationSettings GetRouteOptimizationSettings(string AdminUserName, string AdminPassword, string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<RouteOptimizationSettings> GetRouteOptimizationSettingsAsync(string AdminUserName, string AdminPassword, string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveRouteOptimizationSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveRouteOptimizationSettingsReply SaveRouteOptimizationSettings(string AdminUserName, string AdminPassword, RouteOptimizationSettings Settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveRouteOptimizationSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveRouteOptimizationSettingsReply> SaveRouteOptimizationSettingsAsync(string AdminUserName, string AdminPassword, RouteOptimizationSettings Settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationStatusCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RouteOptimizationStatusCode[] GetRouteOptimizationStatusCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationStatusCodes", ReplyAction="*")]
        System.Threading.Tasks.Task<RouteOptimizationStatusCode[]> GetRouteOptimizationStatusCodesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationResultCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RouteOptimizationResultCode[] GetRouteOptimizationResultCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationResultCodes", ReplyAction="*")]
        System.Threading.Tasks.Task<RouteOptimizationResultCode[]> GetRouteOptimizationResultCodesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationUnits", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RouteOptimizationUnit[] GetRouteOptimizationUnits();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRouteOptimizationUnits", ReplyAction="*")]
        System.Threading.Tasks.Task<RouteOptimizationUnit[]> GetRouteOptimizationUnitsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOptimizedRoutesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        OptimizedRoute[] GetOptimizedRoutesList(string Username, string Password, string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOptimizedRoutesList", ReplyAction="*")]
        System.Threading.Tasks.Task<OptimizedRoute[]> GetOptimizedRoutesListAsync(string Username, string Password, string PPSName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOptimizedRoute", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        OptimizedRoute GetOptimizedRoute(string Username, string Password, int FlightLogId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOptimizedRoute", ReplyAction="*")]
        System.Threading.Tasks.Task<OptimizedRoute> GetOptimizedRouteAsync(string Username, string Password, int FlightLogId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetCBAUTOMAN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SetCBAUTOMAN(string Password, int ID, string AUTOMAN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetCBAUTOMAN", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SetCBAUTOMANAsync(string Password, int ID, string AUTOMAN);
    }
}

#pragma warning restore 1591
