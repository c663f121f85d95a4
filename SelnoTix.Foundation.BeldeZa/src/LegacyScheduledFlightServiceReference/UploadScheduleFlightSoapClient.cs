namespace SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference {
    using System;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
        public class UploadScheduleFlightSoapClient : System.ServiceModel.ClientBase<UploadScheduleFlightSoap>, UploadScheduleFlightSoap {
        
        public UploadScheduleFlightSoapClient() {
        }
        
        public UploadScheduleFlightSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public UploadScheduleFlightSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UploadScheduleFlightSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
         public UploadScheduleFlightSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadFlightsResponse UploadScheduleFlightSoap.UploadFlights(UploadFlightsRequest request) {
            return base.Channel.UploadFlights(request);
        }
        
        public clsResponse UploadFlights(string PartnerUserName, string PartnerPassword, string Username, string Password, ArrayOfClsUploadFlight Flights) {
            UploadFlightsRequest inValue = new UploadFlightsRequest();
            inValue.Body = new UploadFlightsRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Flights = Flights;
            UploadFlightsResponse retVal = ((UploadScheduleFlightSoap)(this)).UploadFlights(inValue);
            return retVal.Body.UploadFlightsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadFlightsResponse> UploadScheduleFlightSoap.UploadFlightsAsync(UploadFlightsRequest request) {
            return base.Channel.UploadFlightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadFlightsResponse> UploadFlightsAsync(string PartnerUserName, string PartnerPassword, string Username, string Password, ArrayOfClsUploadFlight Flights) {
            UploadFlightsRequest inValue = new UploadFlightsRequest();
            inValue.Body = new UploadFlightsRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Flights = Flights;
            return ((UploadScheduleFlightSoap)(this)).UploadFlightsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadFlightsInKilogramResponse UploadScheduleFlightSoap.UploadFlightsInKilogram(UploadFlightsInKilogramRequest request) {
            return base.Channel.UploadFlightsInKilogram(request);
        }
        
        public clsResponse UploadFlightsInKilogram(string PartnerUserName, string PartnerPassword, string Username, string Password, ArrayOfClsUploadFlight Flights) {
            UploadFlightsInKilogramRequest inValue = new UploadFlightsInKilogramRequest();
            inValue.Body = new UploadFlightsInKilogramRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Flights = Flights;
            UploadFlightsInKilogramResponse retVal = ((UploadScheduleFlightSoap)(this)).UploadFlightsInKilogram(inValue);
            return retVal.Body.UploadFlightsInKilogramResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadFlightsInKilogramResponse> UploadScheduleFlightSoap.UploadFlightsInKilogramAsync(UploadFlightsInKilogramRequest request) {
            return base.Channel.UploadFlightsInKilogramAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadFlightsInKilogramResponse> UploadFlightsInKilogramAsync(string PartnerUserName, string PartnerPassword, string Username, string Password, ArrayOfClsUploadFlight Flights) {
            UploadFlightsInKilogramRequest inValue = new UploadFlightsInKilogramRequest();
            inValue.Body = new UploadFlightsInKilogramRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Flights = Flights;
            return ((UploadScheduleFlightSoap)(this)).UploadFlightsInKilogramAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUploadedFlightListResponse UploadScheduleFlightSoap.GetUploadedFlightList(GetUploadedFlightListRequest request) {
            return base.Channel.GetUploadedFlightList(request);
        }
        
        public ArrayOfClsUploadFlight GetUploadedFlightList(string PartnerUserName, string PartnerPassword, string Username, string Password) {
            GetUploadedFlightListRequest inValue = new GetUploadedFlightListRequest();
            inValue.Body = new GetUploadedFlightListRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetUploadedFlightListResponse retVal = ((UploadScheduleFlightSoap)(this)).GetUploadedFlightList(inValue);
            return retVal.Body.GetUploadedFlightListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUploadedFlightListResponse> UploadScheduleFlightSoap.GetUploadedFlightListAsync(GetUploadedFlightListRequest request) {
            return base.Channel.GetUploadedFlightListAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUploadedFlightListResponse> GetUploadedFlightListAsync(string PartnerUserName, string PartnerPassword, string Username, string Password) {
            GetUploadedFlightListRequest inValue = new GetUploadedFlightListRequest();
            inValue.Body = new GetUploadedFlightListRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((UploadScheduleFlightSoap)(this)).GetUploadedFlightListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUploadedFlightsResponse UploadScheduleFlightSoap.GetUploadedFlights(GetUploadedFlightsRequest request) {
            return base.Channel.GetUploadedFlights(request);
        }
        
        public ArrayOfClsUploadFlight GetUploadedFlights(string PPSName, string Password) {
            GetUploadedFlightsRequest inValue = new GetUploadedFlightsRequest();
            inValue.Body = new GetUploadedFlightsRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            GetUploadedFlightsResponse retVal = ((UploadScheduleFlightSoap)(this)).GetUploadedFlights(inValue);
            return retVal.Body.GetUploadedFlightsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUploadedFlightsResponse> UploadScheduleFlightSoap.GetUploadedFlightsAsync(GetUploadedFlightsRequest request) {
            return base.Channel.GetUploadedFlightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUploadedFlightsResponse> GetUploadedFlightsAsync(string PPSName, string Password) {
            GetUploadedFlightsRequest inValue = new GetUploadedFlightsRequest();
            inValue.Body = new GetUploadedFlightsRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            return ((UploadScheduleFlightSoap)(this)).GetUploadedFlightsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNextLegFlightsPPSResponse UploadScheduleFlightSoap.GetNextLegFlightsPPS(GetNextLegFlightsPPSRequest request) {
            return base.Channel.GetNextLegFlightsPPS(request);
        }
        
        public ArrayOfClsFlightInfoPPS GetNextLegFlightsPPS(string PPSName, string Password, string ACFT, System.DateTime STD) {
            GetNextLegFlightsPPSRequest inValue = new GetNextLegFlightsPPSRequest();
            inValue.Body = new GetNextLegFlightsPPSRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            inValue.Body.ACFT = ACFT;
            inValue.Body.STD = STD;
            GetNextLegFlightsPPSResponse retVal = ((UploadScheduleFlightSoap)(this)).GetNextLegFlightsPPS(inValue);
            return retVal.Body.GetNextLegFlightsPPSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNextLegFlightsPPSResponse> UploadScheduleFlightSoap.GetNextLegFlightsPPSAsync(GetNextLegFlightsPPSRequest request) {
            return base.Channel.GetNextLegFlightsPPSAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetNextLegFlightsPPSResponse> GetNextLegFlightsPPSAsync(string PPSName, string Password, string ACFT, System.DateTime STD) {
            GetNextLegFlightsPPSRequest inValue = new GetNextLegFlightsPPSRequest();
            inValue.Body = new GetNextLegFlightsPPSRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            inValue.Body.ACFT = ACFT;
            inValue.Body.STD = STD;
            return ((UploadScheduleFlightSoap)(this)).GetNextLegFlightsPPSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFlightsPPSResponse UploadScheduleFlightSoap.GetFlightsPPS(GetFlightsPPSRequest request) {
            return base.Channel.GetFlightsPPS(request);
        }
        
        public ArrayOfClsFlightInfoPPS GetFlightsPPS(string PPSName, string Password) {
            GetFlightsPPSRequest inValue = new GetFlightsPPSRequest();
            inValue.Body = new GetFlightsPPSRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            GetFlightsPPSResponse retVal = ((UploadScheduleFlightSoap)(this)).GetFlightsPPS(inValue);
            return retVal.Body.GetFlightsPPSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFlightsPPSResponse> UploadScheduleFlightSoap.GetFlightsPPSAsync(GetFlightsPPSRequest request) {
            return base.Channel.GetFlightsPPSAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetFlightsPPSResponse> GetFlightsPPSAsync(string PPSName, string Password) {
            GetFlightsPPSRequest inValue = new GetFlightsPPSRequest();
            inValue.Body = new GetFlightsPPSRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            return ((UploadScheduleFlightSoap)(this)).GetFlightsPPSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ChangeAutoManOrphanedCBFlightsResponse UploadScheduleFlightSoap.ChangeAutoManOrphanedCBFlights(ChangeAutoManOrphanedCBFlightsRequest request) {
            return base.Channel.ChangeAutoManOrphanedCBFlights(request);
        }
        
        public string ChangeAutoManOrphanedCBFlights(int UserID, string PPSName, string Password, string AutoMan) {
            ChangeAutoManOrphanedCBFlightsRequest inValue = new ChangeAutoManOrphanedCBFlightsRequest();
            inValue.Body = new ChangeAutoManOrphanedCBFlightsRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            inValue.Body.AutoMan = AutoMan;
            ChangeAutoManOrphanedCBFlightsResponse retVal = ((UploadScheduleFlightSoap)(this)).ChangeAutoManOrphanedCBFlights(inValue);
            return retVal.Body.ChangeAutoManOrphanedCBFlightsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ChangeAutoManOrphanedCBFlightsResponse> UploadScheduleFlightSoap.ChangeAutoManOrphanedCBFlightsAsync(ChangeAutoManOrphanedCBFlightsRequest request) {
            return base.Channel.ChangeAutoManOrphanedCBFlightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ChangeAutoManOrphanedCBFlightsResponse> ChangeAutoManOrphanedCBFlightsAsync(int UserID, string PPSName, string Password, string AutoMan) {
            ChangeAutoManOrphanedCBFlightsRequest inValue = new ChangeAutoManOrphanedCBFlightsRequest();
            inValue.Body = new ChangeAutoManOrphanedCBFlightsRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            inValue.Body.AutoMan = AutoMan;
            return ((UploadScheduleFlightSoap)(this)).ChangeAutoManOrphanedCBFlightsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveOrphanedCBFlightsResponse UploadScheduleFlightSoap.RemoveOrphanedCBFlights(RemoveOrphanedCBFlightsRequest request) {
            return base.Channel.RemoveOrphanedCBFlights(request);
        }
        
        public string RemoveOrphanedCBFlights(int UserID, string PPSName, string Password) {
            RemoveOrphanedCBFlightsRequest inValue = new RemoveOrphanedCBFlightsRequest();
            inValue.Body = new RemoveOrphanedCBFlightsRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            RemoveOrphanedCBFlightsResponse retVal = ((UploadScheduleFlightSoap)(this)).RemoveOrphanedCBFlights(inValue);
            return retVal.Body.RemoveOrphanedCBFlightsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveOrphanedCBFlightsResponse> UploadScheduleFlightSoap.RemoveOrphanedCBFlightsAsync(RemoveOrphanedCBFlightsRequest request) {
            return base.Channel.RemoveOrphanedCBFlightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveOrphanedCBFlightsResponse> RemoveOrphanedCBFlightsAsync(int UserID, string PPSName, string Password) {
            RemoveOrphanedCBFlightsRequest inValue = new RemoveOrphanedCBFlightsRequest();
            inValue.Body = new RemoveOrphanedCBFlightsRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PPSName = PPSName;
            inValue.Body.Password = Password;
            return ((UploadScheduleFlightSoap)(this)).RemoveOrphanedCBFlightsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetUniqueIDResponse UploadScheduleFlightSoap.SetUniqueID(SetUniqueIDRequest request) {
            return base.Channel.SetUniqueID(request);
        }
        
        public string SetUniqueID(string Password, int ID, System.Guid UniqueID) {
            SetUniqueIDRequest inValue = new SetUniqueIDRequest();
            inValue.Body = new SetUniqueIDRequestBody();
            inValue.Body.Password = Password;
            inValue.Body.ID = ID;
            inValue.Body.UniqueID = UniqueID;
            SetUniqueIDResponse retVal = ((UploadScheduleFlightSoap)(this)).SetUniqueID(inValue);
            return retVal.Body.SetUniqueIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetUniqueIDResponse> UploadScheduleFlightSoap.SetUniqueIDAsync(SetUniqueIDRequest request) {
            return base.Channel.SetUniqueIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetUniqueIDResponse> SetUniqueIDAsync(string Password, int ID, System.Guid UniqueID) {
            SetUniqueIDRequest inValue = new SetUniqueIDRequest();
            inValue.Body = new SetUniqueIDRequestBody();
            inValue.Body.Password = Password;
            inValue.Body.ID = ID;
            inValue.Body.UniqueID = UniqueID;
            return ((UploadScheduleFlightSoap)(this)).SetUniqueIDAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAUTOMANResponse UploadScheduleFlightSoap.SetAUTOMAN(SetAUTOMANRequest request) {
            return base.Channel.SetAUTOMAN(request);
        }
        
        public string SetAUTOMAN(string Password, int ID, string AUTOMAN) {
            SetAUTOMANRequest inValue = new SetAUTOMANRequest();
            inValue.Body = new SetAUTOMANRequestBody();
            inValue.Body.Password = Password;
            inValue.Body.ID = ID;
            inValue.Body.AUTOMAN = AUTOMAN;
            SetAUTOMANResponse retVal = ((UploadScheduleFlightSoap)(this)).SetAUTOMAN(inValue);
            return retVal.Body.SetAUTOMANResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetAUTOMANResponse> UploadScheduleFlightSoap.SetAUTOMANAsync(SetAUTOMANRequest request) {
            return base.Channel.SetAUTOMANAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetAUTOMANResponse> SetAUTOMANAsync(string Password, int ID, string AUTOMAN) {
            SetAUTOMANRequest inValue = new SetAUTOMANRequest();
            inValue.Body = new SetAUTOMANRequestBody();
            inValue.Body.Password = Password;
            inValue.Body.ID = ID;
            inValue.Body.AUTOMAN = AUTOMAN;
            return ((UploadScheduleFlightSoap)(this)).SetAUTOMANAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBasicFlightInfoResponse UploadScheduleFlightSoap.GetBasicFlightInfo(GetBasicFlightInfoRequest request) {
            return base.Channel.GetBasicFlightInfo(request);
        }
        
        public ArrayOfClsBasicFlightInfo GetBasicFlightInfo(string PartnerUserName, string PartnerPassword, string Username, string Password) {
            GetBasicFlightInfoRequest inValue = new GetBasicFlightInfoRequest();
            inValue.Body = new GetBasicFlightInfoRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetBasicFlightInfoResponse retVal = ((UploadScheduleFlightSoap)(this)).GetBasicFlightInfo(inValue);
            return retVal.Body.GetBasicFlightInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetBasicFlightInfoResponse> UploadScheduleFlightSoap.GetBasicFlightInfoAsync(GetBasicFlightInfoRequest request) {
            return base.Channel.GetBasicFlightInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetBasicFlightInfoResponse> GetBasicFlightInfoAsync(string PartnerUserName, string PartnerPassword, string Username, string Password) {
            GetBasicFlightInfoRequest inValue = new GetBasicFlightInfoRequest();
            inValue.Body = new GetBasicFlightInfoRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((UploadScheduleFlightSoap)(this)).GetBasicFlightInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFlightInfoResponse UploadScheduleFlightSoap.GetFlightInfo(GetFlightInfoRequest request) {
            return base.Channel.GetFlightInfo(request);
        }
        
        public ArrayOfClsFlightInfo GetFlightInfo(string PartnerUserName, string PartnerPassword, string Username, string Password) {
            GetFlightInfoRequest inValue = new GetFlightInfoRequest();
            inValue.Body = new GetFlightInfoRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetFlightInfoResponse retVal = ((UploadScheduleFlightSoap)(this)).GetFlightInfo(inValue);
            return retVal.Body.GetFlightInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFlightInfoResponse> UploadScheduleFlightSoap.GetFlightInfoAsync(GetFlightInfoRequest request) {
            return base.Channel.GetFlightInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetFlightInfoResponse> GetFlightInfoAsync(string PartnerUserName, string PartnerPassword, string Username, string Password) {
            GetFlightInfoRequest inValue = new GetFlightInfoRequest();
            inValue.Body = new GetFlightInfoRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((UploadScheduleFlightSoap)(this)).GetFlightInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNotamResponse UploadScheduleFlightSoap.GetNotam(GetNotamRequest request) {
            return base.Channel.GetNotam(request);
        }
        
        public ArrayOfString GetNotam(string PartnerUserName, string PartnerPassword, string Username, string Password, string ICAO) {
            GetNotamRequest inValue = new GetNotamRequest();
            inValue.Body = new GetNotamRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ICAO = ICAO;
            GetNotamResponse retVal = ((UploadScheduleFlightSoap)(this)).GetNotam(inValue);
            return retVal.Body.GetNotamResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNotamResponse> UploadScheduleFlightSoap.GetNotamAsync(GetNotamRequest request) {
            return base.Channel.GetNotamAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetNotamResponse> GetNotamAsync(string PartnerUserName, string PartnerPassword, string Username, string Password, string ICAO) {
            GetNotamRequest inValue = new GetNotamRequest();
            inValue.Body = new GetNotamRequestBody();
            inValue.Body.PartnerUserName = PartnerUserName;
            inValue.Body.PartnerPassword = PartnerPassword;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ICAO = ICAO;
            return ((UploadScheduleFlightSoap)(this)).GetNotamAsync(inValue);
        }
    }
}
