namespace SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PPS2CBSoapClient : System.ServiceModel.ClientBase<PPS2CBSoap>, PPS2CBSoap
    {
        public PPS2CBSoapClient()
        {
        }

        public PPS2CBSoapClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public PPS2CBSoapClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public PPS2CBSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public PPS2CBSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public string GetCBVersion(string username, string password)
        {
            return base.Channel.GetCBVersion(username, password);
        }
        
        public System.Threading.Tasks.Task<string> GetCBVersionAsync(string username, string password)
        {
            return base.Channel.GetCBVersionAsync(username, password);
        }
        
        public short GetUniqueFspUploadNumberCounter(string username, string password)
        {
            return base.Channel.GetUniqueFspUploadNumberCounter(username, password);
        }
        
        public System.Threading.Tasks.Task<short> GetUniqueFspUploadNumberCounterAsync(string username, string password)
        {
            return base.Channel.GetUniqueFspUploadNumberCounterAsync(username, password);
        }
        
        public string UploadFMS(string username, string password, string Provider, string PPSNAME, string Text)
        {
            return base.Channel.UploadFMS(username, password, Provider, PPSNAME, Text);
        }
        
        public System.Threading.Tasks.Task<string> UploadFMSAsync(string username, string password, string Provider, string PPSNAME, string Text)
        {
            return base.Channel.UploadFMSAsync(username, password, Provider, PPSNAME, Text);
        }
        
        public UploadFMSResult PPS8UploadFMS(string username, string password, string Provider, string PPSNAME, string Text)
        {
            return base.Channel.PPS8UploadFMS(username, password, Provider, PPSNAME, Text);
        }
        
        public System.Threading.Tasks.Task<UploadFMSResult> PPS8UploadFMSAsync(string username, string password, string Provider, string PPSNAME, string Text)
        {
            return base.Channel.PPS8UploadFMSAsync(username, password, Provider, PPSNAME, Text);
        }
        
        public bool TestConectivity()
        {
            return base.Channel.TestConectivity();
        }
        
        public System.Threading.Tasks.Task<bool> TestConectivityAsync()
        {
            return base.Channel.TestConectivityAsync();
        }
        
        public bool IsGuidBlocked(string guid)
        {
            return base.Channel.IsGuidBlocked(guid);
        }
        
        public System.Threading.Tasks.Task<bool> IsGuidBlockedAsync(string guid)
        {
            return base.Channel.IsGuidBlockedAsync(guid);
        }
        
        public void SaveUserInfo(string GUID, string WorkstationDescription, string ContactName, string ContactPhone, string MachineName, string UserName, string OSVersion, string Drives, string PPSPath, string TrayVersion)
        {
            base.Channel.SaveUserInfo(GUID, WorkstationDescription, ContactName, ContactPhone, MachineName, UserName, OSVersion, Drives, PPSPath, TrayVersion);
        }
        
        public System.Threading.Tasks.Task SaveUserInfoAsync(string GUID, string WorkstationDescription, string ContactName, string ContactPhone, string MachineName, string UserName, string OSVersion, string Drives, string PPSPath, string TrayVersion)
        {
            return base.Channel.SaveUserInfoAsync(GUID, WorkstationDescription, ContactName, ContactPhone, MachineName, UserName, OSVersion, Drives, PPSPath, TrayVersion);
        }
        
        public bool UploadTrayLogLine(string LogLine)
        {
            return base.Channel.UploadTrayLogLine(LogLine);
        }
        
        public System.Threading.Tasks.Task<bool> UploadTrayLogLineAsync(string LogLine)
        {
            return base.Channel.UploadTrayLogLineAsync(LogLine);
        }
        
        public void UploadTrayLog(string ppsname, string serverguid, string clientguid, System.DateTime dtime, string acft, string acfttype, string tail, int maxtakeoff, string FlightLogID, string dep, string dest, string LogNo, string STD, string NavData, string ProgramVer, int FreeMem, string FlightLogType)
        {
            base.Channel.UploadTrayLog(ppsname, serverguid, clientguid, dtime, acft, acfttype, tail, maxtakeoff, FlightLogID, dep, dest, LogNo, STD, NavData, ProgramVer, FreeMem, FlightLogType);
        }
        
        public System.Threading.Tasks.Task UploadTrayLogAsync(string ppsname, string serverguid, string clientguid, System.DateTime dtime, string acft, string acfttype, string tail, int maxtakeoff, string FlightLogID, string dep, string dest, string LogNo, string STD, string NavData, string ProgramVer, int FreeMem, string FlightLogType)
        {
            return base.Channel.UploadTrayLogAsync(ppsname, serverguid, clientguid, dtime, acft, acfttype, tail, maxtakeoff, FlightLogID, dep, dest, LogNo, STD, NavData, ProgramVer, FreeMem, FlightLogType);
        }
        
        public void DeleteEtopsData(System.Guid GuidID)
        {
            base.Channel.DeleteEtopsData(GuidID);
        }
        
        public System.Threading.Tasks.Task DeleteEtopsDataAsync(System.Guid GuidID)
        {
            return base.Channel.DeleteEtopsDataAsync(GuidID);
        }
        
        public void SetEtopsData(int FlightID, System.Guid GuidID, string Type, string ICAO, string Name, string AirportPair, string OpenTime, string CloseTime, string EET, double LAT, double LON, int Distance, int MinutsApproval)
        {
            base.Channel.SetEtopsData(FlightID, GuidID, Type, ICAO, Name, AirportPair, OpenTime, CloseTime, EET, LAT, LON, Distance, MinutsApproval);
        }
        
        public System.Threading.Tasks.Task SetEtopsDataAsync(int FlightID, System.Guid GuidID, string Type, string ICAO, string Name, string AirportPair, string OpenTime, string CloseTime, string EET, double LAT, double LON, int Distance, int MinutsApproval)
        {
            return base.Channel.SetEtopsDataAsync(FlightID, GuidID, Type, ICAO, Name, AirportPair, OpenTime, CloseTime, EET, LAT, LON, Distance, MinutsApproval);
        }
        
        public System.Data.DataSet MMGetMissions(string Username, string Password)
        {
            return base.Channel.MMGetMissions(Username, Password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> MMGetMissionsAsync(string Username, string Password)
        {
            return base.Channel.MMGetMissionsAsync(Username, Password);
        }
        
        public string MMGetMissionStatus(string username, string password)
        {
            return base.Channel.MMGetMissionStatus(username, password);
        }
        
        public System.Threading.Tasks.Task<string> MMGetMissionStatusAsync(string username, string password)
        {
            return base.Channel.MMGetMissionStatusAsync(username, password);
        }
        
        public string GetMetar(string ICAO)
        {
            return base.Channel.GetMetar(ICAO);
        }
        
        public System.Threading.Tasks.Task<string> GetMetarAsync(string ICAO)
        {
            return base.Channel.GetMetarAsync(ICAO);
        }
        
        public string GetAllMetars()
        {
            return base.Channel.GetAllMetars();
        }
        
        public System.Threading.Tasks.Task<string> GetAllMetarsAsync()
        {
            return base.Channel.GetAllMetarsAsync();
        }
        
        public string GetAllMetarsExcludeInvalidChars()
        {
            return base.Channel.GetAllMetarsExcludeInvalidChars();
        }
        
        public System.Threading.Tasks.Task<string> GetAllMetarsExcludeInvalidCharsAsync()
        {
            return base.Channel.GetAllMetarsExcludeInvalidCharsAsync();
        }
        
        public string GetTaf(string ICAO)
        {
            return base.Channel.GetTaf(ICAO);
        }
        
        public System.Threading.Tasks.Task<string> GetTafAsync(string ICAO)
        {
            return base.Channel.GetTafAsync(ICAO);
        }
        
        public string GetAllTafs()
        {
            return base.Channel.GetAllTafs();
        }
        
        public System.Threading.Tasks.Task<string> GetAllTafsAsync()
        {
            return base.Channel.GetAllTafsAsync();
        }
        
        public string GetLta(string ICAO)
        {
            return base.Channel.GetLta(ICAO);
        }
        
        public System.Threading.Tasks.Task<string> GetLtaAsync(string ICAO)
        {
            return base.Channel.GetLtaAsync(ICAO);
        }
        
        public string GetAllLtas()
        {
            return base.Channel.GetAllLtas();
        }
        
        public System.Threading.Tasks.Task<string> GetAllLtasAsync()
        {
            return base.Channel.GetAllLtasAsync();
        }
        
        public object GetAPGReport(string Request, string PPSName, string FlightLogID, string STD, short MissionID)
        {
            return base.Channel.GetAPGReport(Request, PPSName, FlightLogID, STD, MissionID);
        }
        
        public System.Threading.Tasks.Task<object> GetAPGReportAsync(string Request, string PPSName, string FlightLogID, string STD, short MissionID)
        {
            return base.Channel.GetAPGReportAsync(Request, PPSName, FlightLogID, STD, MissionID);
        }
        
        public string GetAPG(string Request)
        {
            return base.Channel.GetAPG(Request);
        }
        
        public System.Threading.Tasks.Task<string> GetAPGAsync(string Request)
        {
            return base.Channel.GetAPGAsync(Request);
        }
        
        public string APGRequestACFTXML(string Username)
        {
            return base.Channel.APGRequestACFTXML(Username);
        }
        
        public System.Threading.Tasks.Task<string> APGRequestACFTXMLAsync(string Username)
        {
            return base.Channel.APGRequestACFTXMLAsync(Username);
        }
        
        public System.Data.DataSet GetMissions(string Username, string Password, string PPSName, FlightInfo ThisFlight)
        {
            return base.Channel.GetMissions(Username, Password, PPSName, ThisFlight);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetMissionsAsync(string Username, string Password, string PPSName, FlightInfo ThisFlight)
        {
            return base.Channel.GetMissionsAsync(Username, Password, PPSName, ThisFlight);
        }
        
        public string GetHubs(string Username, string Password, FlightInfo ThisFlight)
        {
            return base.Channel.GetHubs(Username, Password, ThisFlight);
        }
        
        public System.Threading.Tasks.Task<string> GetHubsAsync(string Username, string Password, FlightInfo ThisFlight)
        {
            return base.Channel.GetHubsAsync(Username, Password, ThisFlight);
        }
        
        public bool DeleteMission(string username, string password, int MissionID)
        {
            return base.Channel.DeleteMission(username, password, MissionID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteMissionAsync(string username, string password, int MissionID)
        {
            return base.Channel.DeleteMissionAsync(username, password, MissionID);
        }
        
        public int SaveMission(string Username, string password, MissionInfo NewMission)
        {
            return base.Channel.SaveMission(Username, password, NewMission);
        }
        
        public System.Threading.Tasks.Task<int> SaveMissionAsync(string Username, string password, MissionInfo NewMission)
        {
            return base.Channel.SaveMissionAsync(Username, password, NewMission);
        }
        
        public int GetHubID(string ppsname, string hubname)
        {
            return base.Channel.GetHubID(ppsname, hubname);
        }
        
        public System.Threading.Tasks.Task<int> GetHubIDAsync(string ppsname, string hubname)
        {
            return base.Channel.GetHubIDAsync(ppsname, hubname);
        }
        
        public UploadFlightResult PPS8CommitFlight(string Username, string Password, FlightInfo ThisFlight)
        {
            return base.Channel.PPS8CommitFlight(Username, Password, ThisFlight);
        }
        
        public System.Threading.Tasks.Task<UploadFlightResult> PPS8CommitFlightAsync(string Username, string Password, FlightInfo ThisFlight)
        {
            return base.Channel.PPS8CommitFlightAsync(Username, Password, ThisFlight);
        }
        
        public bool UploadRecalcRoute(string username, string password, string ppsname, string flightlogid, string std, short missionid, string RecalcRouteXML)
        {
            return base.Channel.UploadRecalcRoute(username, password, ppsname, flightlogid, std, missionid, RecalcRouteXML);
        }
        
        public System.Threading.Tasks.Task<bool> UploadRecalcRouteAsync(string username, string password, string ppsname, string flightlogid, string std, short missionid, string RecalcRouteXML)
        {
            return base.Channel.UploadRecalcRouteAsync(username, password, ppsname, flightlogid, std, missionid, RecalcRouteXML);
        }
        
        public string GetUniqueIDFromFlightLog(string FlightLogID, string PPSName, string SchTimeDep, int MissionID)
        {
            return base.Channel.GetUniqueIDFromFlightLog(FlightLogID, PPSName, SchTimeDep, MissionID);
        }
        
        public System.Threading.Tasks.Task<string> GetUniqueIDFromFlightLogAsync(string FlightLogID, string PPSName, string SchTimeDep, int MissionID)
        {
            return base.Channel.GetUniqueIDFromFlightLogAsync(FlightLogID, PPSName, SchTimeDep, MissionID);
        }
        
        public bool LookUpUniqueString(string UNIQUE)
        {
            return base.Channel.LookUpUniqueString(UNIQUE);
        }
        
        public System.Threading.Tasks.Task<bool> LookUpUniqueStringAsync(string UNIQUE)
        {
            return base.Channel.LookUpUniqueStringAsync(UNIQUE);
        }
        
        public bool SendEmail(string username, string password, string ToAddress, string ReturnAddress, string subject, string body)
        {
            return base.Channel.SendEmail(username, password, ToAddress, ReturnAddress, subject, body);
        }
        
        public System.Threading.Tasks.Task<bool> SendEmailAsync(string username, string password, string ToAddress, string ReturnAddress, string subject, string body)
        {
            return base.Channel.SendEmailAsync(username, password, ToAddress, ReturnAddress, subject, body);
        }
        
        public bool SendEmailWithMachineAndAppName(string username, string password, string ToAddress, string ReturnAddress, string subject, string body, string MachineName, string AppName)
        {
            return base.Channel.SendEmailWithMachineAndAppName(username, password, ToAddress, ReturnAddress, subject, body, MachineName, AppName);
        }
        
        public System.Threading.Tasks.Task<bool> SendEmailWithMachineAndAppNameAsync(string username, string password, string ToAddress, string ReturnAddress, string subject, string body, string MachineName, string AppName)
        {
            return base.Channel.SendEmailWithMachineAndAppNameAsync(username, password, ToAddress, ReturnAddress, subject, body, MachineName, AppName);
        }
        
        public string GetSimilarFlights(string Username, string Password, FlightInfo ThisFlight)
        {
            return base.Channel.GetSimilarFlights(Username, Password, ThisFlight);
        }
        
        public System.Threading.Tasks.Task<string> GetSimilarFlightsAsync(string Username, string Password, FlightInfo ThisFlight)
        {
            return base.Channel.GetSimilarFlightsAsync(Username, Password, ThisFlight);
        }
        
        public FlightInfo TestAddFlight(string username, string password, string mainlog)
        {
            return base.Channel.TestAddFlight(username, password, mainlog);
        }
        
        public System.Threading.Tasks.Task<FlightInfo> TestAddFlightAsync(string username, string password, string mainlog)
        {
            return base.Channel.TestAddFlightAsync(username, password, mainlog);
        }
        
        public FlightStatus GetFlightStatus(FlightInfo flight)
        {
            return base.Channel.GetFlightStatus(flight);
        }
        
        public System.Threading.Tasks.Task<FlightStatus> GetFlightStatusAsync(FlightInfo flight)
        {
            return base.Channel.GetFlightStatusAsync(flight);
        }
        
        public System.Data.DataSet GetFlightListFlightlogsWithCriteria(string username, string password, System.DateTime fromDate, System.DateTime toDate)
        {
            return base.Channel.GetFlightListFlightlogsWithCriteria(username, password, fromDate, toDate);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetFlightListFlightlogsWithCriteriaAsync(string username, string password, System.DateTime fromDate, System.DateTime toDate)
        {
            return base.Channel.GetFlightListFlightlogsWithCriteriaAsync(username, password, fromDate, toDate);
        }
        
        public FlightInfo AddFlight(string Username, string Password, FlightUploadData data)
        {
            return base.Channel.AddFlight(Username, Password, data);
        }
        
        public System.Threading.Tasks.Task<FlightInfo> AddFlightAsync(string Username, string Password, FlightUploadData data)
        {
            return base.Channel.AddFlightAsync(Username, Password, data);
        }
        
        public string ValidatePassword(string Username, string Password)
        {
            return base.Channel.ValidatePassword(Username, Password);
        }
        
        public System.Threading.Tasks.Task<string> ValidatePasswordAsync(string Username, string Password)
        {
            return base.Channel.ValidatePasswordAsync(Username, Password);
        }
        
        public bool ValidatePPSName(string PPSName)
        {
            return base.Channel.ValidatePPSName(PPSName);
        }
        
        public System.Threading.Tasks.Task<bool> ValidatePPSNameAsync(string PPSName)
        {
            return base.Channel.ValidatePPSNameAsync(PPSName);
        }
        
        public bool IsMissionUser(string username, string password)
        {
            return base.Channel.IsMissionUser(username, password);
        }
        
        public System.Threading.Tasks.Task<bool> IsMissionUserAsync(string username, string password)
        {
            return base.Channel.IsMissionUserAsync(username, password);
        }
        
        public string GetAPGUsername(string username, string password)
        {
            return base.Channel.GetAPGUsername(username, password);
        }
        
        public System.Threading.Tasks.Task<string> GetAPGUsernameAsync(string username, string password)
        {
            return base.Channel.GetAPGUsernameAsync(username, password);
        }
        
        public bool PPSTrayVersionTooOld(string Version)
        {
            return base.Channel.PPSTrayVersionTooOld(Version);
        }
        
        public System.Threading.Tasks.Task<bool> PPSTrayVersionTooOldAsync(string Version)
        {
            return base.Channel.PPSTrayVersionTooOldAsync(Version);
        }
        
        public int TrayVersionWarningDays(string Version)
        {
            return base.Channel.TrayVersionWarningDays(Version);
        }
        
        public System.Threading.Tasks.Task<int> TrayVersionWarningDaysAsync(string Version)
        {
            return base.Channel.TrayVersionWarningDaysAsync(Version);
        }
        
        public bool ExistsTooOldTrayVersions(string Username, string Password)
        {
            return base.Channel.ExistsTooOldTrayVersions(Username, Password);
        }
        
        public System.Threading.Tasks.Task<bool> ExistsTooOldTrayVersionsAsync(string Username, string Password)
        {
            return base.Channel.ExistsTooOldTrayVersionsAsync(Username, Password);
        }
        
        public System.Data.DataSet GetOldTrayVersionsIdList(string Username, string Password)
        {
            return base.Channel.GetOldTrayVersionsIdList(Username, Password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetOldTrayVersionsIdListAsync(string Username, string Password)
        {
            return base.Channel.GetOldTrayVersionsIdListAsync(Username, Password);
        }
        
        public bool CreateBraraFenUser(string AdminUserName, string AdminPassword, string NewUserName, string NewUserPassword)
        {
            return base.Channel.CreateBraraFenUser(AdminUserName, AdminPassword, NewUserName, NewUserPassword);
        }
        
        public System.Threading.Tasks.Task<bool> CreateBraraFenUserAsync(string AdminUserName, string AdminPassword, string NewUserName, string NewUserPassword)
        {
            return base.Channel.CreateBraraFenUserAsync(AdminUserName, AdminPassword, NewUserName, NewUserPassword);
        }
        
        public bool BraraFenUserExists(string AdminUserName, string AdminPassword, string RequestedUserName)
        {
            return base.Channel.BraraFenUserExists(AdminUserName, AdminPassword, RequestedUserName);
        }
        
        public System.Threading.Tasks.Task<bool> BraraFenUserExistsAsync(string AdminUserName, string AdminPassword, string RequestedUserName)
        {
            return base.Channel.BraraFenUserExistsAsync(AdminUserName, AdminPassword, RequestedUserName);
        }
        
        public RouteOptimizationSettings GetRouteOptimizationSettings(string AdminUserName, string AdminPassword, string PPSName)
        {
            return base.Channel.GetRouteOptimizationSettings(AdminUserName, AdminPassword, PPSName);
        }
        
        public System.Threading.Tasks.Task<RouteOptimizationSettings> GetRouteOptimizationSettingsAsync(string AdminUserName, string AdminPassword, string PPSName)
        {
            return base.Channel.GetRouteOptimizationSettingsAsync(AdminUserName, AdminPassword, PPSName);
        }
        
        public SaveRouteOptimizationSettingsReply SaveRouteOptimizationSettings(string AdminUserName, string AdminPassword, RouteOptimizationSettings Settings)
        {
            return base.Channel.SaveRouteOptimizationSettings(AdminUserName, AdminPassword, Settings);
        }
        
        public System.Threading.Tasks.Task<SaveRouteOptimizationSettingsReply> SaveRouteOptimizationSettingsAsync(string AdminUserName, string AdminPassword, RouteOptimizationSettings Settings)
        {
            return base.Channel.SaveRouteOptimizationSettingsAsync(AdminUserName, AdminPassword, Settings);
        }
        
        public RouteOptimizationStatusCode[] GetRouteOptimizationStatusCodes()
        {
            return base.Channel.GetRouteOptimizationStatusCodes();
        }
        
        public System.Threading.Tasks.Task<RouteOptimizationStatusCode[]> GetRouteOptimizationStatusCodesAsync()
        {
            return base.Channel.GetRouteOptimizationStatusCodesAsync();
        }
        
        public RouteOptimizationResultCode[] GetRouteOptimizationResultCodes()
        {
            return base.Channel.GetRouteOptimizationResultCodes();
        }
        
        public System.Threading.Tasks.Task<RouteOptimizationResultCode[]> GetRouteOptimizationResultCodesAsync()
        {
            return base.Channel.GetRouteOptimizationResultCodesAsync();
        }

        public RouteOptimizationUnit[] GetRouteOptimizationUnits()
        {
            return base.Channel.GetRouteOptimizationUnits();
        }

        public System.Threading.Tasks.Task<RouteOptimizationUnit[]> GetRouteOptimizationUnitsAsync()
        {
            return base.Channel.GetRouteOptimizationUnitsAsync();
        }

        public OptimizedRoute[] GetOptimizedRoutesList(string Username, string Password, string PPSName)
        {
            return base.Channel.GetOptimizedRoutesList(Username, Password, PPSName);
        }
        
        public System.Threading.Tasks.Task<OptimizedRoute[]> GetOptimizedRoutesListAsync(string Username, string Password, string PPSName)
        {
            return base.Channel.GetOptimizedRoutesListAsync(Username, Password, PPSName);
        }
        
        public OptimizedRoute GetOptimizedRoute(string Username, string Password, int FlightLogId)
        {
            return base.Channel.GetOptimizedRoute(Username, Password, FlightLogId);
        }
        
        public System.Threading.Tasks.Task<OptimizedRoute> GetOptimizedRouteAsync(string Username, string Password, int FlightLogId)
        {
            return base.Channel.GetOptimizedRouteAsync(Username, Password, FlightLogId);
        }
        
        public string SetCBAUTOMAN(string Password, int ID, string AUTOMAN)
        {
            return base.Channel.SetCBAUTOMAN(Password, ID, AUTOMAN);
        }
        
        public System.Threading.Tasks.Task<string> SetCBAUTOMANAsync(string Password, int ID, string AUTOMAN)
        {
            return base.Channel.SetCBAUTOMANAsync(Password, ID, AUTOMAN);
        }
    }
}
