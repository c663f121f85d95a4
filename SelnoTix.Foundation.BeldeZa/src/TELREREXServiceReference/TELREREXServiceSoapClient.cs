using System;

namespace SelnoTix.Foundation.BeldeZa.TELREREXServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TELREREXServiceSoapClient : System.ServiceModel.ClientBase<TELREREXServiceSoap>, TELREREXServiceSoap
    {
        public TELREREXServiceSoapClient()
        {
        }

        public TELREREXServiceSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public TELREREXServiceSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public TELREREXServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public TELREREXServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadFPLResponse TELREREXServiceSoap.UploadFPL(UploadFPLRequest request)
        {
            return base.Channel.UploadFPL(request);
        }

        public int UploadFPL(string Username, string Password, System.Guid gufi, FPL FPL)
        {
            UploadFPLRequest inValue = new UploadFPLRequest();
            inValue.Body = new UploadFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.gufi = gufi;
            inValue.Body.FPL = FPL;
            UploadFPLResponse retVal = ((TELREREXServiceSoap)(this)).UploadFPL(inValue);
            return retVal.Body.UploadFPLResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadFPLResponse> TELREREXServiceSoap.UploadFPLAsync(UploadFPLRequest request)
        {
            return base.Channel.UploadFPLAsync(request);
        }

        public System.Threading.Tasks.Task<UploadFPLResponse> UploadFPLAsync(string Username, string Password, System.Guid gufi, FPL FPL)
        {
            UploadFPLRequest inValue = new UploadFPLRequest();
            inValue.Body = new UploadFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.gufi = gufi;
            inValue.Body.FPL = FPL;
            return ((TELREREXServiceSoap)(this)).UploadFPLAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileFlightPlanResponse TELREREXServiceSoap.FileFlightPlan(FileFlightPlanRequest request)
        {
            return base.Channel.FileFlightPlan(request);
        }

        public int FileFlightPlan(string Username, string Password, System.Guid gufi, FPL FPL)
        {
            FileFlightPlanRequest inValue = new FileFlightPlanRequest();
            inValue.Body = new FileFlightPlanRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.gufi = gufi;
            inValue.Body.FPL = FPL;
            FileFlightPlanResponse retVal = ((TELREREXServiceSoap)(this)).FileFlightPlan(inValue);
            return retVal.Body.FileFlightPlanResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FileFlightPlanResponse> TELREREXServiceSoap.FileFlightPlanAsync(FileFlightPlanRequest request)
        {
            return base.Channel.FileFlightPlanAsync(request);
        }

        public System.Threading.Tasks.Task<FileFlightPlanResponse> FileFlightPlanAsync(string Username, string Password, System.Guid gufi, FPL FPL)
        {
            FileFlightPlanRequest inValue = new FileFlightPlanRequest();
            inValue.Body = new FileFlightPlanRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.gufi = gufi;
            inValue.Body.FPL = FPL;
            return ((TELREREXServiceSoap)(this)).FileFlightPlanAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestATCFPLResponse TELREREXServiceSoap.RequestATCFPL(RequestATCFPLRequest request)
        {
            return base.Channel.RequestATCFPL(request);
        }

        public string RequestATCFPL(string Username, string Password, int Id)
        {
            RequestATCFPLRequest inValue = new RequestATCFPLRequest();
            inValue.Body = new RequestATCFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            RequestATCFPLResponse retVal = ((TELREREXServiceSoap)(this)).RequestATCFPL(inValue);
            return retVal.Body.RequestATCFPLResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestATCFPLResponse> TELREREXServiceSoap.RequestATCFPLAsync(RequestATCFPLRequest request)
        {
            return base.Channel.RequestATCFPLAsync(request);
        }

        public System.Threading.Tasks.Task<RequestATCFPLResponse> RequestATCFPLAsync(string Username, string Password, int Id)
        {
            RequestATCFPLRequest inValue = new RequestATCFPLRequest();
            inValue.Body = new RequestATCFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            return ((TELREREXServiceSoap)(this)).RequestATCFPLAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestATCFPLWithAdditionalInfoResponse TELREREXServiceSoap.RequestATCFPLWithAdditionalInfo(RequestATCFPLWithAdditionalInfoRequest request)
        {
            return base.Channel.RequestATCFPLWithAdditionalInfo(request);
        }

        public string RequestATCFPLWithAdditionalInfo(string Username, string Password, int Id)
        {
            RequestATCFPLWithAdditionalInfoRequest inValue = new RequestATCFPLWithAdditionalInfoRequest();
            inValue.Body = new RequestATCFPLWithAdditionalInfoRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            RequestATCFPLWithAdditionalInfoResponse retVal = ((TELREREXServiceSoap)(this)).RequestATCFPLWithAdditionalInfo(inValue);
            return retVal.Body.RequestATCFPLWithAdditionalInfoResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestATCFPLWithAdditionalInfoResponse> TELREREXServiceSoap.RequestATCFPLWithAdditionalInfoAsync(RequestATCFPLWithAdditionalInfoRequest request)
        {
            return base.Channel.RequestATCFPLWithAdditionalInfoAsync(request);
        }

        public System.Threading.Tasks.Task<RequestATCFPLWithAdditionalInfoResponse> RequestATCFPLWithAdditionalInfoAsync(string Username, string Password, int Id)
        {
            RequestATCFPLWithAdditionalInfoRequest inValue = new RequestATCFPLWithAdditionalInfoRequest();
            inValue.Body = new RequestATCFPLWithAdditionalInfoRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            return ((TELREREXServiceSoap)(this)).RequestATCFPLWithAdditionalInfoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestTestATCFPLResponse TELREREXServiceSoap.RequestTestATCFPL(RequestTestATCFPLRequest request)
        {
            return base.Channel.RequestTestATCFPL(request);
        }

        public string RequestTestATCFPL(string Username, string Password, int Id)
        {
            RequestTestATCFPLRequest inValue = new RequestTestATCFPLRequest();
            inValue.Body = new RequestTestATCFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            RequestTestATCFPLResponse retVal = ((TELREREXServiceSoap)(this)).RequestTestATCFPL(inValue);
            return retVal.Body.RequestTestATCFPLResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestTestATCFPLResponse> TELREREXServiceSoap.RequestTestATCFPLAsync(RequestTestATCFPLRequest request)
        {
            return base.Channel.RequestTestATCFPLAsync(request);
        }

        public System.Threading.Tasks.Task<RequestTestATCFPLResponse> RequestTestATCFPLAsync(string Username, string Password, int Id)
        {
            RequestTestATCFPLRequest inValue = new RequestTestATCFPLRequest();
            inValue.Body = new RequestTestATCFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            return ((TELREREXServiceSoap)(this)).RequestTestATCFPLAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestTestATCFPLWithAdditionalInfoResponse TELREREXServiceSoap.RequestTestATCFPLWithAdditionalInfo(RequestTestATCFPLWithAdditionalInfoRequest request)
        {
            return base.Channel.RequestTestATCFPLWithAdditionalInfo(request);
        }

        public string RequestTestATCFPLWithAdditionalInfo(string Username, string Password, int Id)
        {
            RequestTestATCFPLWithAdditionalInfoRequest inValue = new RequestTestATCFPLWithAdditionalInfoRequest();
            inValue.Body = new RequestTestATCFPLWithAdditionalInfoRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            RequestTestATCFPLWithAdditionalInfoResponse retVal = ((TELREREXServiceSoap)(this)).RequestTestATCFPLWithAdditionalInfo(inValue);
            return retVal.Body.RequestTestATCFPLWithAdditionalInfoResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestTestATCFPLWithAdditionalInfoResponse> TELREREXServiceSoap.RequestTestATCFPLWithAdditionalInfoAsync(RequestTestATCFPLWithAdditionalInfoRequest request)
        {
            return base.Channel.RequestTestATCFPLWithAdditionalInfoAsync(request);
        }

        public System.Threading.Tasks.Task<RequestTestATCFPLWithAdditionalInfoResponse> RequestTestATCFPLWithAdditionalInfoAsync(string Username, string Password, int Id)
        {
            RequestTestATCFPLWithAdditionalInfoRequest inValue = new RequestTestATCFPLWithAdditionalInfoRequest();
            inValue.Body = new RequestTestATCFPLWithAdditionalInfoRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            return ((TELREREXServiceSoap)(this)).RequestTestATCFPLWithAdditionalInfoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestATCCNLResponse TELREREXServiceSoap.RequestATCCNL(RequestATCCNLRequest request)
        {
            return base.Channel.RequestATCCNL(request);
        }

        public string RequestATCCNL(string Username, string Password, int Id)
        {
            RequestATCCNLRequest inValue = new RequestATCCNLRequest();
            inValue.Body = new RequestATCCNLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            RequestATCCNLResponse retVal = ((TELREREXServiceSoap)(this)).RequestATCCNL(inValue);
            return retVal.Body.RequestATCCNLResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestATCCNLResponse> TELREREXServiceSoap.RequestATCCNLAsync(RequestATCCNLRequest request)
        {
            return base.Channel.RequestATCCNLAsync(request);
        }

        public System.Threading.Tasks.Task<RequestATCCNLResponse> RequestATCCNLAsync(string Username, string Password, int Id)
        {
            RequestATCCNLRequest inValue = new RequestATCCNLRequest();
            inValue.Body = new RequestATCCNLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            return ((TELREREXServiceSoap)(this)).RequestATCCNLAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestATCDLAResponse TELREREXServiceSoap.RequestATCDLA(RequestATCDLARequest request)
        {
            return base.Channel.RequestATCDLA(request);
        }

        public string RequestATCDLA(string Username, string Password, int Id, string NewEobt)
        {
            RequestATCDLARequest inValue = new RequestATCDLARequest();
            inValue.Body = new RequestATCDLARequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            inValue.Body.NewEobt = NewEobt;
            RequestATCDLAResponse retVal = ((TELREREXServiceSoap)(this)).RequestATCDLA(inValue);
            return retVal.Body.RequestATCDLAResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestATCDLAResponse> TELREREXServiceSoap.RequestATCDLAAsync(RequestATCDLARequest request)
        {
            return base.Channel.RequestATCDLAAsync(request);
        }

        public System.Threading.Tasks.Task<RequestATCDLAResponse> RequestATCDLAAsync(string Username, string Password, int Id, string NewEobt)
        {
            RequestATCDLARequest inValue = new RequestATCDLARequest();
            inValue.Body = new RequestATCDLARequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            inValue.Body.NewEobt = NewEobt;
            return ((TELREREXServiceSoap)(this)).RequestATCDLAAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateEOBTResponse TELREREXServiceSoap.UpdateEOBT(UpdateEOBTRequest request)
        {
            return base.Channel.UpdateEOBT(request);
        }

        public bool UpdateEOBT(string Username, string Password, int Id, string NewEobt, int DayAdd)
        {
            UpdateEOBTRequest inValue = new UpdateEOBTRequest();
            inValue.Body = new UpdateEOBTRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            inValue.Body.NewEobt = NewEobt;
            inValue.Body.DayAdd = DayAdd;
            UpdateEOBTResponse retVal = ((TELREREXServiceSoap)(this)).UpdateEOBT(inValue);
            return retVal.Body.UpdateEOBTResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateEOBTResponse> TELREREXServiceSoap.UpdateEOBTAsync(UpdateEOBTRequest request)
        {
            return base.Channel.UpdateEOBTAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateEOBTResponse> UpdateEOBTAsync(string Username, string Password, int Id, string NewEobt, int DayAdd)
        {
            UpdateEOBTRequest inValue = new UpdateEOBTRequest();
            inValue.Body = new UpdateEOBTRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Id = Id;
            inValue.Body.NewEobt = NewEobt;
            inValue.Body.DayAdd = DayAdd;
            return ((TELREREXServiceSoap)(this)).UpdateEOBTAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTestFPLPPSNameResponse TELREREXServiceSoap.GetTestFPLPPSName(GetTestFPLPPSNameRequest request)
        {
            return base.Channel.GetTestFPLPPSName(request);
        }

        public string GetTestFPLPPSName()
        {
            GetTestFPLPPSNameRequest inValue = new GetTestFPLPPSNameRequest();
            inValue.Body = new GetTestFPLPPSNameRequestBody();
            GetTestFPLPPSNameResponse retVal = ((TELREREXServiceSoap)(this)).GetTestFPLPPSName(inValue);
            return retVal.Body.GetTestFPLPPSNameResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTestFPLPPSNameResponse> TELREREXServiceSoap.GetTestFPLPPSNameAsync(GetTestFPLPPSNameRequest request)
        {
            return base.Channel.GetTestFPLPPSNameAsync(request);
        }

        public System.Threading.Tasks.Task<GetTestFPLPPSNameResponse> GetTestFPLPPSNameAsync()
        {
            GetTestFPLPPSNameRequest inValue = new GetTestFPLPPSNameRequest();
            inValue.Body = new GetTestFPLPPSNameRequestBody();
            return ((TELREREXServiceSoap)(this)).GetTestFPLPPSNameAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestResponse TELREREXServiceSoap.Test(TestRequest request)
        {
            return base.Channel.Test(request);
        }

        public bool Test(string Username, string Password, string Text, int FPLId)
        {
            TestRequest inValue = new TestRequest();
            inValue.Body = new TestRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Text = Text;
            inValue.Body.FPLId = FPLId;
            TestResponse retVal = ((TELREREXServiceSoap)(this)).Test(inValue);
            return retVal.Body.TestResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TestResponse> TELREREXServiceSoap.TestAsync(TestRequest request)
        {
            return base.Channel.TestAsync(request);
        }

        public System.Threading.Tasks.Task<TestResponse> TestAsync(string Username, string Password, string Text, int FPLId)
        {
            TestRequest inValue = new TestRequest();
            inValue.Body = new TestRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Text = Text;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).TestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendResponse TELREREXServiceSoap.Send(SendRequest request)
        {
            return base.Channel.Send(request);
        }

        public bool Send(string Username, string Password, string Text, int FPLId)
        {
            SendRequest inValue = new SendRequest();
            inValue.Body = new SendRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Text = Text;
            inValue.Body.FPLId = FPLId;
            SendResponse retVal = ((TELREREXServiceSoap)(this)).Send(inValue);
            return retVal.Body.SendResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendResponse> TELREREXServiceSoap.SendAsync(SendRequest request)
        {
            return base.Channel.SendAsync(request);
        }

        public System.Threading.Tasks.Task<SendResponse> SendAsync(string Username, string Password, string Text, int FPLId)
        {
            SendRequest inValue = new SendRequest();
            inValue.Body = new SendRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Text = Text;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).SendAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendToResponse TELREREXServiceSoap.SendTo(SendToRequest request)
        {
            return base.Channel.SendTo(request);
        }

        public bool SendTo(string Username, string Password, string Address, string Text, int FPLId)
        {
            SendToRequest inValue = new SendToRequest();
            inValue.Body = new SendToRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Address = Address;
            inValue.Body.Text = Text;
            inValue.Body.FPLId = FPLId;
            SendToResponse retVal = ((TELREREXServiceSoap)(this)).SendTo(inValue);
            return retVal.Body.SendToResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendToResponse> TELREREXServiceSoap.SendToAsync(SendToRequest request)
        {
            return base.Channel.SendToAsync(request);
        }

        public System.Threading.Tasks.Task<SendToResponse> SendToAsync(string Username, string Password, string Address, string Text, int FPLId)
        {
            SendToRequest inValue = new SendToRequest();
            inValue.Body = new SendToRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Address = Address;
            inValue.Body.Text = Text;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).SendToAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPPSUserFPLListResponse TELREREXServiceSoap.GetPPSUserFPLList(GetPPSUserFPLListRequest request)
        {
            return base.Channel.GetPPSUserFPLList(request);
        }

        public FPLListItem[] GetPPSUserFPLList(string Username, string Password)
        {
            GetPPSUserFPLListRequest inValue = new GetPPSUserFPLListRequest();
            inValue.Body = new GetPPSUserFPLListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetPPSUserFPLListResponse retVal = ((TELREREXServiceSoap)(this)).GetPPSUserFPLList(inValue);
            return retVal.Body.GetPPSUserFPLListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPPSUserFPLListResponse> TELREREXServiceSoap.GetPPSUserFPLListAsync(GetPPSUserFPLListRequest request)
        {
            return base.Channel.GetPPSUserFPLListAsync(request);
        }

        public System.Threading.Tasks.Task<GetPPSUserFPLListResponse> GetPPSUserFPLListAsync(string Username, string Password)
        {
            GetPPSUserFPLListRequest inValue = new GetPPSUserFPLListRequest();
            inValue.Body = new GetPPSUserFPLListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((TELREREXServiceSoap)(this)).GetPPSUserFPLListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPPSUserFPLListWithIntervalResponse TELREREXServiceSoap.GetPPSUserFPLListWithInterval(GetPPSUserFPLListWithIntervalRequest request)
        {
            return base.Channel.GetPPSUserFPLListWithInterval(request);
        }

        public FPLListItem[] GetPPSUserFPLListWithInterval(string Username, string Password, string Interval)
        {
            GetPPSUserFPLListWithIntervalRequest inValue = new GetPPSUserFPLListWithIntervalRequest();
            inValue.Body = new GetPPSUserFPLListWithIntervalRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Interval = Interval;
            GetPPSUserFPLListWithIntervalResponse retVal = ((TELREREXServiceSoap)(this)).GetPPSUserFPLListWithInterval(inValue);
            return retVal.Body.GetPPSUserFPLListWithIntervalResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPPSUserFPLListWithIntervalResponse> TELREREXServiceSoap.GetPPSUserFPLListWithIntervalAsync(GetPPSUserFPLListWithIntervalRequest request)
        {
            return base.Channel.GetPPSUserFPLListWithIntervalAsync(request);
        }

        public System.Threading.Tasks.Task<GetPPSUserFPLListWithIntervalResponse> GetPPSUserFPLListWithIntervalAsync(string Username, string Password, string Interval)
        {
            GetPPSUserFPLListWithIntervalRequest inValue = new GetPPSUserFPLListWithIntervalRequest();
            inValue.Body = new GetPPSUserFPLListWithIntervalRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Interval = Interval;
            return ((TELREREXServiceSoap)(this)).GetPPSUserFPLListWithIntervalAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMsgsForFlightResponse TELREREXServiceSoap.GetMsgsForFlight(GetMsgsForFlightRequest request)
        {
            return base.Channel.GetMsgsForFlight(request);
        }

        public FPLMessage[] GetMsgsForFlight(string Username, string Password, int FPLId)
        {
            GetMsgsForFlightRequest inValue = new GetMsgsForFlightRequest();
            inValue.Body = new GetMsgsForFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            GetMsgsForFlightResponse retVal = ((TELREREXServiceSoap)(this)).GetMsgsForFlight(inValue);
            return retVal.Body.GetMsgsForFlightResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMsgsForFlightResponse> TELREREXServiceSoap.GetMsgsForFlightAsync(GetMsgsForFlightRequest request)
        {
            return base.Channel.GetMsgsForFlightAsync(request);
        }

        public System.Threading.Tasks.Task<GetMsgsForFlightResponse> GetMsgsForFlightAsync(string Username, string Password, int FPLId)
        {
            GetMsgsForFlightRequest inValue = new GetMsgsForFlightRequest();
            inValue.Body = new GetMsgsForFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).GetMsgsForFlightAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTestMsgsForFlightResponse TELREREXServiceSoap.GetTestMsgsForFlight(GetTestMsgsForFlightRequest request)
        {
            return base.Channel.GetTestMsgsForFlight(request);
        }

        public FPLMessage[] GetTestMsgsForFlight(string Username, string Password, int FPLId)
        {
            GetTestMsgsForFlightRequest inValue = new GetTestMsgsForFlightRequest();
            inValue.Body = new GetTestMsgsForFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            GetTestMsgsForFlightResponse retVal = ((TELREREXServiceSoap)(this)).GetTestMsgsForFlight(inValue);
            return retVal.Body.GetTestMsgsForFlightResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTestMsgsForFlightResponse> TELREREXServiceSoap.GetTestMsgsForFlightAsync(GetTestMsgsForFlightRequest request)
        {
            return base.Channel.GetTestMsgsForFlightAsync(request);
        }

        public System.Threading.Tasks.Task<GetTestMsgsForFlightResponse> GetTestMsgsForFlightAsync(string Username, string Password, int FPLId)
        {
            GetTestMsgsForFlightRequest inValue = new GetTestMsgsForFlightRequest();
            inValue.Body = new GetTestMsgsForFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).GetTestMsgsForFlightAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllOutgoingFPLAddressesForFlightResponse TELREREXServiceSoap.GetAllOutgoingFPLAddressesForFlight(GetAllOutgoingFPLAddressesForFlightRequest request)
        {
            return base.Channel.GetAllOutgoingFPLAddressesForFlight(request);
        }

        public string GetAllOutgoingFPLAddressesForFlight(string Username, string Password, int FPLId)
        {
            GetAllOutgoingFPLAddressesForFlightRequest inValue = new GetAllOutgoingFPLAddressesForFlightRequest();
            inValue.Body = new GetAllOutgoingFPLAddressesForFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            GetAllOutgoingFPLAddressesForFlightResponse retVal = ((TELREREXServiceSoap)(this)).GetAllOutgoingFPLAddressesForFlight(inValue);
            return retVal.Body.GetAllOutgoingFPLAddressesForFlightResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllOutgoingFPLAddressesForFlightResponse> TELREREXServiceSoap.GetAllOutgoingFPLAddressesForFlightAsync(GetAllOutgoingFPLAddressesForFlightRequest request)
        {
            return base.Channel.GetAllOutgoingFPLAddressesForFlightAsync(request);
        }

        public System.Threading.Tasks.Task<GetAllOutgoingFPLAddressesForFlightResponse> GetAllOutgoingFPLAddressesForFlightAsync(string Username, string Password, int FPLId)
        {
            GetAllOutgoingFPLAddressesForFlightRequest inValue = new GetAllOutgoingFPLAddressesForFlightRequest();
            inValue.Body = new GetAllOutgoingFPLAddressesForFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).GetAllOutgoingFPLAddressesForFlightAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCBFlightLogsNotFiledResponse TELREREXServiceSoap.GetCBFlightLogsNotFiled(GetCBFlightLogsNotFiledRequest request)
        {
            return base.Channel.GetCBFlightLogsNotFiled(request);
        }

        public CBFlightLog[] GetCBFlightLogsNotFiled(string Username, string Password)
        {
            GetCBFlightLogsNotFiledRequest inValue = new GetCBFlightLogsNotFiledRequest();
            inValue.Body = new GetCBFlightLogsNotFiledRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetCBFlightLogsNotFiledResponse retVal = ((TELREREXServiceSoap)(this)).GetCBFlightLogsNotFiled(inValue);
            return retVal.Body.GetCBFlightLogsNotFiledResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCBFlightLogsNotFiledResponse> TELREREXServiceSoap.GetCBFlightLogsNotFiledAsync(GetCBFlightLogsNotFiledRequest request)
        {
            return base.Channel.GetCBFlightLogsNotFiledAsync(request);
        }

        public System.Threading.Tasks.Task<GetCBFlightLogsNotFiledResponse> GetCBFlightLogsNotFiledAsync(string Username, string Password)
        {
            GetCBFlightLogsNotFiledRequest inValue = new GetCBFlightLogsNotFiledRequest();
            inValue.Body = new GetCBFlightLogsNotFiledRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((TELREREXServiceSoap)(this)).GetCBFlightLogsNotFiledAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCBFlightLogNotFiledDisregardResponse TELREREXServiceSoap.SetCBFlightLogNotFiledDisregard(SetCBFlightLogNotFiledDisregardRequest request)
        {
            return base.Channel.SetCBFlightLogNotFiledDisregard(request);
        }

        public void SetCBFlightLogNotFiledDisregard(string Username, string Password, int CB_Id, bool DisregardValue)
        {
            SetCBFlightLogNotFiledDisregardRequest inValue = new SetCBFlightLogNotFiledDisregardRequest();
            inValue.Body = new SetCBFlightLogNotFiledDisregardRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.CB_Id = CB_Id;
            inValue.Body.DisregardValue = DisregardValue;
            ((TELREREXServiceSoap)(this)).SetCBFlightLogNotFiledDisregard(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetCBFlightLogNotFiledDisregardResponse> TELREREXServiceSoap.SetCBFlightLogNotFiledDisregardAsync(SetCBFlightLogNotFiledDisregardRequest request)
        {
            return base.Channel.SetCBFlightLogNotFiledDisregardAsync(request);
        }

        public System.Threading.Tasks.Task<SetCBFlightLogNotFiledDisregardResponse> SetCBFlightLogNotFiledDisregardAsync(string Username, string Password, int CB_Id, bool DisregardValue)
        {
            SetCBFlightLogNotFiledDisregardRequest inValue = new SetCBFlightLogNotFiledDisregardRequest();
            inValue.Body = new SetCBFlightLogNotFiledDisregardRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.CB_Id = CB_Id;
            inValue.Body.DisregardValue = DisregardValue;
            return ((TELREREXServiceSoap)(this)).SetCBFlightLogNotFiledDisregardAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMsgsForArcIdResponse TELREREXServiceSoap.GetMsgsForArcId(GetMsgsForArcIdRequest request)
        {
            return base.Channel.GetMsgsForArcId(request);
        }

        public FPLMessage[] GetMsgsForArcId(string Username, string Password, string ArcId, bool ShowArchived, System.DateTime FromDate)
        {
            GetMsgsForArcIdRequest inValue = new GetMsgsForArcIdRequest();
            inValue.Body = new GetMsgsForArcIdRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ArcId = ArcId;
            inValue.Body.ShowArchived = ShowArchived;
            inValue.Body.FromDate = FromDate;
            GetMsgsForArcIdResponse retVal = ((TELREREXServiceSoap)(this)).GetMsgsForArcId(inValue);
            return retVal.Body.GetMsgsForArcIdResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMsgsForArcIdResponse> TELREREXServiceSoap.GetMsgsForArcIdAsync(GetMsgsForArcIdRequest request)
        {
            return base.Channel.GetMsgsForArcIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetMsgsForArcIdResponse> GetMsgsForArcIdAsync(string Username, string Password, string ArcId, bool ShowArchived, System.DateTime FromDate)
        {
            GetMsgsForArcIdRequest inValue = new GetMsgsForArcIdRequest();
            inValue.Body = new GetMsgsForArcIdRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ArcId = ArcId;
            inValue.Body.ShowArchived = ShowArchived;
            inValue.Body.FromDate = FromDate;
            return ((TELREREXServiceSoap)(this)).GetMsgsForArcIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTestAddressListResponse TELREREXServiceSoap.GetTestAddressList(GetTestAddressListRequest request)
        {
            return base.Channel.GetTestAddressList(request);
        }

        public ArrayOfString GetTestAddressList()
        {
            GetTestAddressListRequest inValue = new GetTestAddressListRequest();
            inValue.Body = new GetTestAddressListRequestBody();
            GetTestAddressListResponse retVal = ((TELREREXServiceSoap)(this)).GetTestAddressList(inValue);
            return retVal.Body.GetTestAddressListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTestAddressListResponse> TELREREXServiceSoap.GetTestAddressListAsync(GetTestAddressListRequest request)
        {
            return base.Channel.GetTestAddressListAsync(request);
        }

        public System.Threading.Tasks.Task<GetTestAddressListResponse> GetTestAddressListAsync()
        {
            GetTestAddressListRequest inValue = new GetTestAddressListRequest();
            inValue.Body = new GetTestAddressListRequestBody();
            return ((TELREREXServiceSoap)(this)).GetTestAddressListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEUROCONTROLAddressListResponse TELREREXServiceSoap.GetEUROCONTROLAddressList(GetEUROCONTROLAddressListRequest request)
        {
            return base.Channel.GetEUROCONTROLAddressList(request);
        }

        public ArrayOfString GetEUROCONTROLAddressList()
        {
            GetEUROCONTROLAddressListRequest inValue = new GetEUROCONTROLAddressListRequest();
            inValue.Body = new GetEUROCONTROLAddressListRequestBody();
            GetEUROCONTROLAddressListResponse retVal = ((TELREREXServiceSoap)(this)).GetEUROCONTROLAddressList(inValue);
            return retVal.Body.GetEUROCONTROLAddressListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEUROCONTROLAddressListResponse> TELREREXServiceSoap.GetEUROCONTROLAddressListAsync(GetEUROCONTROLAddressListRequest request)
        {
            return base.Channel.GetEUROCONTROLAddressListAsync(request);
        }

        public System.Threading.Tasks.Task<GetEUROCONTROLAddressListResponse> GetEUROCONTROLAddressListAsync()
        {
            GetEUROCONTROLAddressListRequest inValue = new GetEUROCONTROLAddressListRequest();
            inValue.Body = new GetEUROCONTROLAddressListRequestBody();
            return ((TELREREXServiceSoap)(this)).GetEUROCONTROLAddressListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetATCUnitAddressListResponse TELREREXServiceSoap.GetATCUnitAddressList(GetATCUnitAddressListRequest request)
        {
            return base.Channel.GetATCUnitAddressList(request);
        }

        public ArrayOfString GetATCUnitAddressList()
        {
            GetATCUnitAddressListRequest inValue = new GetATCUnitAddressListRequest();
            inValue.Body = new GetATCUnitAddressListRequestBody();
            GetATCUnitAddressListResponse retVal = ((TELREREXServiceSoap)(this)).GetATCUnitAddressList(inValue);
            return retVal.Body.GetATCUnitAddressListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetATCUnitAddressListResponse> TELREREXServiceSoap.GetATCUnitAddressListAsync(GetATCUnitAddressListRequest request)
        {
            return base.Channel.GetATCUnitAddressListAsync(request);
        }

        public System.Threading.Tasks.Task<GetATCUnitAddressListResponse> GetATCUnitAddressListAsync()
        {
            GetATCUnitAddressListRequest inValue = new GetATCUnitAddressListRequest();
            inValue.Body = new GetATCUnitAddressListRequestBody();
            return ((TELREREXServiceSoap)(this)).GetATCUnitAddressListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTELREREXSettingsResponse TELREREXServiceSoap.GetTELREREXSettings(GetTELREREXSettingsRequest request)
        {
            return base.Channel.GetTELREREXSettings(request);
        }

        public TELREREXSettings GetTELREREXSettings(string Username, string Password)
        {
            GetTELREREXSettingsRequest inValue = new GetTELREREXSettingsRequest();
            inValue.Body = new GetTELREREXSettingsRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetTELREREXSettingsResponse retVal = ((TELREREXServiceSoap)(this)).GetTELREREXSettings(inValue);
            return retVal.Body.GetTELREREXSettingsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTELREREXSettingsResponse> TELREREXServiceSoap.GetTELREREXSettingsAsync(GetTELREREXSettingsRequest request)
        {
            return base.Channel.GetTELREREXSettingsAsync(request);
        }

        public System.Threading.Tasks.Task<GetTELREREXSettingsResponse> GetTELREREXSettingsAsync(string Username, string Password)
        {
            GetTELREREXSettingsRequest inValue = new GetTELREREXSettingsRequest();
            inValue.Body = new GetTELREREXSettingsRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((TELREREXServiceSoap)(this)).GetTELREREXSettingsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetTELREREXSettingsResponse TELREREXServiceSoap.SetTELREREXSettings(SetTELREREXSettingsRequest request)
        {
            return base.Channel.SetTELREREXSettings(request);
        }

        public string SetTELREREXSettings(string Username, string Password, TELREREXSettings TELREREXSettings)
        {
            SetTELREREXSettingsRequest inValue = new SetTELREREXSettingsRequest();
            inValue.Body = new SetTELREREXSettingsRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.TELREREXSettings = TELREREXSettings;
            SetTELREREXSettingsResponse retVal = ((TELREREXServiceSoap)(this)).SetTELREREXSettings(inValue);
            return retVal.Body.SetTELREREXSettingsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetTELREREXSettingsResponse> TELREREXServiceSoap.SetTELREREXSettingsAsync(SetTELREREXSettingsRequest request)
        {
            return base.Channel.SetTELREREXSettingsAsync(request);
        }

        public System.Threading.Tasks.Task<SetTELREREXSettingsResponse> SetTELREREXSettingsAsync(string Username, string Password, TELREREXSettings TELREREXSettings)
        {
            SetTELREREXSettingsRequest inValue = new SetTELREREXSettingsRequest();
            inValue.Body = new SetTELREREXSettingsRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.TELREREXSettings = TELREREXSettings;
            return ((TELREREXServiceSoap)(this)).SetTELREREXSettingsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveFPLItemActionResponse TELREREXServiceSoap.SaveFPLItemAction(SaveFPLItemActionRequest request)
        {
            return base.Channel.SaveFPLItemAction(request);
        }

        public string SaveFPLItemAction(string Username, string Password, FPLListItem FPLItem)
        {
            SaveFPLItemActionRequest inValue = new SaveFPLItemActionRequest();
            inValue.Body = new SaveFPLItemActionRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLItem = FPLItem;
            SaveFPLItemActionResponse retVal = ((TELREREXServiceSoap)(this)).SaveFPLItemAction(inValue);
            return retVal.Body.SaveFPLItemActionResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveFPLItemActionResponse> TELREREXServiceSoap.SaveFPLItemActionAsync(SaveFPLItemActionRequest request)
        {
            return base.Channel.SaveFPLItemActionAsync(request);
        }

        public System.Threading.Tasks.Task<SaveFPLItemActionResponse> SaveFPLItemActionAsync(string Username, string Password, FPLListItem FPLItem)
        {
            SaveFPLItemActionRequest inValue = new SaveFPLItemActionRequest();
            inValue.Body = new SaveFPLItemActionRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLItem = FPLItem;
            return ((TELREREXServiceSoap)(this)).SaveFPLItemActionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTELREREXNotifyTypesResponse TELREREXServiceSoap.GetTELREREXNotifyTypes(GetTELREREXNotifyTypesRequest request)
        {
            return base.Channel.GetTELREREXNotifyTypes(request);
        }

        public ArrayOfString GetTELREREXNotifyTypes(string Username, string Password)
        {
            GetTELREREXNotifyTypesRequest inValue = new GetTELREREXNotifyTypesRequest();
            inValue.Body = new GetTELREREXNotifyTypesRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetTELREREXNotifyTypesResponse retVal = ((TELREREXServiceSoap)(this)).GetTELREREXNotifyTypes(inValue);
            return retVal.Body.GetTELREREXNotifyTypesResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTELREREXNotifyTypesResponse> TELREREXServiceSoap.GetTELREREXNotifyTypesAsync(GetTELREREXNotifyTypesRequest request)
        {
            return base.Channel.GetTELREREXNotifyTypesAsync(request);
        }

        public System.Threading.Tasks.Task<GetTELREREXNotifyTypesResponse> GetTELREREXNotifyTypesAsync(string Username, string Password)
        {
            GetTELREREXNotifyTypesRequest inValue = new GetTELREREXNotifyTypesRequest();
            inValue.Body = new GetTELREREXNotifyTypesRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((TELREREXServiceSoap)(this)).GetTELREREXNotifyTypesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTELREREXMsgTypeHelpResponse TELREREXServiceSoap.GetTELREREXMsgTypeHelp(GetTELREREXMsgTypeHelpRequest request)
        {
            return base.Channel.GetTELREREXMsgTypeHelp(request);
        }

        public string GetTELREREXMsgTypeHelp(string MsgType)
        {
            GetTELREREXMsgTypeHelpRequest inValue = new GetTELREREXMsgTypeHelpRequest();
            inValue.Body = new GetTELREREXMsgTypeHelpRequestBody();
            inValue.Body.MsgType = MsgType;
            GetTELREREXMsgTypeHelpResponse retVal = ((TELREREXServiceSoap)(this)).GetTELREREXMsgTypeHelp(inValue);
            return retVal.Body.GetTELREREXMsgTypeHelpResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTELREREXMsgTypeHelpResponse> TELREREXServiceSoap.GetTELREREXMsgTypeHelpAsync(GetTELREREXMsgTypeHelpRequest request)
        {
            return base.Channel.GetTELREREXMsgTypeHelpAsync(request);
        }

        public System.Threading.Tasks.Task<GetTELREREXMsgTypeHelpResponse> GetTELREREXMsgTypeHelpAsync(string MsgType)
        {
            GetTELREREXMsgTypeHelpRequest inValue = new GetTELREREXMsgTypeHelpRequest();
            inValue.Body = new GetTELREREXMsgTypeHelpRequestBody();
            inValue.Body.MsgType = MsgType;
            return ((TELREREXServiceSoap)(this)).GetTELREREXMsgTypeHelpAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAMEXSYFPLStatusResponse TELREREXServiceSoap.GetAMEXSYFPLStatus(GetAMEXSYFPLStatusRequest request)
        {
            return base.Channel.GetAMEXSYFPLStatus(request);
        }

        public string GetAMEXSYFPLStatus(string Username, string Password, int FPLId)
        {
            GetAMEXSYFPLStatusRequest inValue = new GetAMEXSYFPLStatusRequest();
            inValue.Body = new GetAMEXSYFPLStatusRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            GetAMEXSYFPLStatusResponse retVal = ((TELREREXServiceSoap)(this)).GetAMEXSYFPLStatus(inValue);
            return retVal.Body.GetAMEXSYFPLStatusResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAMEXSYFPLStatusResponse> TELREREXServiceSoap.GetAMEXSYFPLStatusAsync(GetAMEXSYFPLStatusRequest request)
        {
            return base.Channel.GetAMEXSYFPLStatusAsync(request);
        }

        public System.Threading.Tasks.Task<GetAMEXSYFPLStatusResponse> GetAMEXSYFPLStatusAsync(string Username, string Password, int FPLId)
        {
            GetAMEXSYFPLStatusRequest inValue = new GetAMEXSYFPLStatusRequest();
            inValue.Body = new GetAMEXSYFPLStatusRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).GetAMEXSYFPLStatusAsync(inValue);
        }

        public int IntervalSinceLastMessage()
        {
            return base.Channel.IntervalSinceLastMessage();
        }

        public System.Threading.Tasks.Task<int> IntervalSinceLastMessageAsync()
        {
            return base.Channel.IntervalSinceLastMessageAsync();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPPSUserFPLValidationModeListResponse TELREREXServiceSoap.GetPPSUserFPLValidationModeList(GetPPSUserFPLValidationModeListRequest request)
        {
            return base.Channel.GetPPSUserFPLValidationModeList(request);
        }

        public ArrayOfInt GetPPSUserFPLValidationModeList(string Username, string Password)
        {
            GetPPSUserFPLValidationModeListRequest inValue = new GetPPSUserFPLValidationModeListRequest();
            inValue.Body = new GetPPSUserFPLValidationModeListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetPPSUserFPLValidationModeListResponse retVal = ((TELREREXServiceSoap)(this)).GetPPSUserFPLValidationModeList(inValue);
            return retVal.Body.GetPPSUserFPLValidationModeListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPPSUserFPLValidationModeListResponse> TELREREXServiceSoap.GetPPSUserFPLValidationModeListAsync(GetPPSUserFPLValidationModeListRequest request)
        {
            return base.Channel.GetPPSUserFPLValidationModeListAsync(request);
        }

        public System.Threading.Tasks.Task<GetPPSUserFPLValidationModeListResponse> GetPPSUserFPLValidationModeListAsync(string Username, string Password)
        {
            GetPPSUserFPLValidationModeListRequest inValue = new GetPPSUserFPLValidationModeListRequest();
            inValue.Body = new GetPPSUserFPLValidationModeListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((TELREREXServiceSoap)(this)).GetPPSUserFPLValidationModeListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAddressGroupListResponse TELREREXServiceSoap.GetAddressGroupList(GetAddressGroupListRequest request)
        {
            return base.Channel.GetAddressGroupList(request);
        }

        public ArrayOfString GetAddressGroupList(string Username, string Password, string Addr)
        {
            GetAddressGroupListRequest inValue = new GetAddressGroupListRequest();
            inValue.Body = new GetAddressGroupListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Addr = Addr;
            GetAddressGroupListResponse retVal = ((TELREREXServiceSoap)(this)).GetAddressGroupList(inValue);
            return retVal.Body.GetAddressGroupListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAddressGroupListResponse> TELREREXServiceSoap.GetAddressGroupListAsync(GetAddressGroupListRequest request)
        {
            return base.Channel.GetAddressGroupListAsync(request);
        }

        public System.Threading.Tasks.Task<GetAddressGroupListResponse> GetAddressGroupListAsync(string Username, string Password, string Addr)
        {
            GetAddressGroupListRequest inValue = new GetAddressGroupListRequest();
            inValue.Body = new GetAddressGroupListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.Addr = Addr;
            return ((TELREREXServiceSoap)(this)).GetAddressGroupListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEncryptedPasswordResponse TELREREXServiceSoap.GetEncryptedPassword(GetEncryptedPasswordRequest request)
        {
            return base.Channel.GetEncryptedPassword(request);
        }

        public string GetEncryptedPassword(string PPSName, string Username)
        {
            GetEncryptedPasswordRequest inValue = new GetEncryptedPasswordRequest();
            inValue.Body = new GetEncryptedPasswordRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Username = Username;
            GetEncryptedPasswordResponse retVal = ((TELREREXServiceSoap)(this)).GetEncryptedPassword(inValue);
            return retVal.Body.GetEncryptedPasswordResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEncryptedPasswordResponse> TELREREXServiceSoap.GetEncryptedPasswordAsync(GetEncryptedPasswordRequest request)
        {
            return base.Channel.GetEncryptedPasswordAsync(request);
        }

        public System.Threading.Tasks.Task<GetEncryptedPasswordResponse> GetEncryptedPasswordAsync(string PPSName, string Username)
        {
            GetEncryptedPasswordRequest inValue = new GetEncryptedPasswordRequest();
            inValue.Body = new GetEncryptedPasswordRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Username = Username;
            return ((TELREREXServiceSoap)(this)).GetEncryptedPasswordAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEUROCONTROLTestAddressResponse TELREREXServiceSoap.GetEUROCONTROLTestAddress(GetEUROCONTROLTestAddressRequest request)
        {
            return base.Channel.GetEUROCONTROLTestAddress(request);
        }

        public string GetEUROCONTROLTestAddress()
        {
            GetEUROCONTROLTestAddressRequest inValue = new GetEUROCONTROLTestAddressRequest();
            inValue.Body = new GetEUROCONTROLTestAddressRequestBody();
            GetEUROCONTROLTestAddressResponse retVal = ((TELREREXServiceSoap)(this)).GetEUROCONTROLTestAddress(inValue);
            return retVal.Body.GetEUROCONTROLTestAddressResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEUROCONTROLTestAddressResponse> TELREREXServiceSoap.GetEUROCONTROLTestAddressAsync(GetEUROCONTROLTestAddressRequest request)
        {
            return base.Channel.GetEUROCONTROLTestAddressAsync(request);
        }

        public System.Threading.Tasks.Task<GetEUROCONTROLTestAddressResponse> GetEUROCONTROLTestAddressAsync()
        {
            GetEUROCONTROLTestAddressRequest inValue = new GetEUROCONTROLTestAddressRequest();
            inValue.Body = new GetEUROCONTROLTestAddressRequestBody();
            return ((TELREREXServiceSoap)(this)).GetEUROCONTROLTestAddressAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExistsPendingMessageResponse TELREREXServiceSoap.ExistsPendingMessage(ExistsPendingMessageRequest request)
        {
            return base.Channel.ExistsPendingMessage(request);
        }

        public bool ExistsPendingMessage(int FPLId, string Type)
        {
            ExistsPendingMessageRequest inValue = new ExistsPendingMessageRequest();
            inValue.Body = new ExistsPendingMessageRequestBody();
            inValue.Body.FPLId = FPLId;
            inValue.Body.Type = Type;
            ExistsPendingMessageResponse retVal = ((TELREREXServiceSoap)(this)).ExistsPendingMessage(inValue);
            return retVal.Body.ExistsPendingMessageResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ExistsPendingMessageResponse> TELREREXServiceSoap.ExistsPendingMessageAsync(ExistsPendingMessageRequest request)
        {
            return base.Channel.ExistsPendingMessageAsync(request);
        }

        public System.Threading.Tasks.Task<ExistsPendingMessageResponse> ExistsPendingMessageAsync(int FPLId, string Type)
        {
            ExistsPendingMessageRequest inValue = new ExistsPendingMessageRequest();
            inValue.Body = new ExistsPendingMessageRequestBody();
            inValue.Body.FPLId = FPLId;
            inValue.Body.Type = Type;
            return ((TELREREXServiceSoap)(this)).ExistsPendingMessageAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetChangeTextResponse TELREREXServiceSoap.GetChangeText(GetChangeTextRequest request)
        {
            return base.Channel.GetChangeText(request);
        }

        public string GetChangeText(int FPLId, string ATCRule, string ATCType, string ATCTOA, string ATCNum, string ATCWake, string ATCEqui, string ATCSSR, string ATCTime, string ATCSpeed, string ATCFL, string ATCRoute, string ATCEET, string ATCAlt1, string ATCAlt2, string ATCInfo)
        {
            GetChangeTextRequest inValue = new GetChangeTextRequest();
            inValue.Body = new GetChangeTextRequestBody();
            inValue.Body.FPLId = FPLId;
            inValue.Body.ATCRule = ATCRule;
            inValue.Body.ATCType = ATCType;
            inValue.Body.ATCTOA = ATCTOA;
            inValue.Body.ATCNum = ATCNum;
            inValue.Body.ATCWake = ATCWake;
            inValue.Body.ATCEqui = ATCEqui;
            inValue.Body.ATCSSR = ATCSSR;
            inValue.Body.ATCTime = ATCTime;
            inValue.Body.ATCSpeed = ATCSpeed;
            inValue.Body.ATCFL = ATCFL;
            inValue.Body.ATCRoute = ATCRoute;
            inValue.Body.ATCEET = ATCEET;
            inValue.Body.ATCAlt1 = ATCAlt1;
            inValue.Body.ATCAlt2 = ATCAlt2;
            inValue.Body.ATCInfo = ATCInfo;
            GetChangeTextResponse retVal = ((TELREREXServiceSoap)(this)).GetChangeText(inValue);
            return retVal.Body.GetChangeTextResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangeTextResponse> TELREREXServiceSoap.GetChangeTextAsync(GetChangeTextRequest request)
        {
            return base.Channel.GetChangeTextAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangeTextResponse> GetChangeTextAsync(int FPLId, string ATCRule, string ATCType, string ATCTOA, string ATCNum, string ATCWake, string ATCEqui, string ATCSSR, string ATCTime, string ATCSpeed, string ATCFL, string ATCRoute, string ATCEET, string ATCAlt1, string ATCAlt2, string ATCInfo)
        {
            GetChangeTextRequest inValue = new GetChangeTextRequest();
            inValue.Body = new GetChangeTextRequestBody();
            inValue.Body.FPLId = FPLId;
            inValue.Body.ATCRule = ATCRule;
            inValue.Body.ATCType = ATCType;
            inValue.Body.ATCTOA = ATCTOA;
            inValue.Body.ATCNum = ATCNum;
            inValue.Body.ATCWake = ATCWake;
            inValue.Body.ATCEqui = ATCEqui;
            inValue.Body.ATCSSR = ATCSSR;
            inValue.Body.ATCTime = ATCTime;
            inValue.Body.ATCSpeed = ATCSpeed;
            inValue.Body.ATCFL = ATCFL;
            inValue.Body.ATCRoute = ATCRoute;
            inValue.Body.ATCEET = ATCEET;
            inValue.Body.ATCAlt1 = ATCAlt1;
            inValue.Body.ATCAlt2 = ATCAlt2;
            inValue.Body.ATCInfo = ATCInfo;
            return ((TELREREXServiceSoap)(this)).GetChangeTextAsync(inValue);
        }

        public int CheckRQPRQS()
        {
            return base.Channel.CheckRQPRQS();
        }

        public System.Threading.Tasks.Task<int> CheckRQPRQSAsync()
        {
            return base.Channel.CheckRQPRQSAsync();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRQPRQSMsgResponse TELREREXServiceSoap.GetRQPRQSMsg(GetRQPRQSMsgRequest request)
        {
            return base.Channel.GetRQPRQSMsg(request);
        }

        public FPLMessage GetRQPRQSMsg(int RQPRQSId)
        {
            GetRQPRQSMsgRequest inValue = new GetRQPRQSMsgRequest();
            inValue.Body = new GetRQPRQSMsgRequestBody();
            inValue.Body.RQPRQSId = RQPRQSId;
            GetRQPRQSMsgResponse retVal = ((TELREREXServiceSoap)(this)).GetRQPRQSMsg(inValue);
            return retVal.Body.GetRQPRQSMsgResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRQPRQSMsgResponse> TELREREXServiceSoap.GetRQPRQSMsgAsync(GetRQPRQSMsgRequest request)
        {
            return base.Channel.GetRQPRQSMsgAsync(request);
        }

        public System.Threading.Tasks.Task<GetRQPRQSMsgResponse> GetRQPRQSMsgAsync(int RQPRQSId)
        {
            GetRQPRQSMsgRequest inValue = new GetRQPRQSMsgRequest();
            inValue.Body = new GetRQPRQSMsgRequestBody();
            inValue.Body.RQPRQSId = RQPRQSId;
            return ((TELREREXServiceSoap)(this)).GetRQPRQSMsgAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFPLIdListResponse TELREREXServiceSoap.GetFPLIdList(GetFPLIdListRequest request)
        {
            return base.Channel.GetFPLIdList(request);
        }

        public ArrayOfInt GetFPLIdList(string ArcId, string Adep, string Dest, string ATCTime, string DOF)
        {
            GetFPLIdListRequest inValue = new GetFPLIdListRequest();
            inValue.Body = new GetFPLIdListRequestBody();
            inValue.Body.ArcId = ArcId;
            inValue.Body.Adep = Adep;
            inValue.Body.Dest = Dest;
            inValue.Body.ATCTime = ATCTime;
            inValue.Body.DOF = DOF;
            GetFPLIdListResponse retVal = ((TELREREXServiceSoap)(this)).GetFPLIdList(inValue);
            return retVal.Body.GetFPLIdListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFPLIdListResponse> TELREREXServiceSoap.GetFPLIdListAsync(GetFPLIdListRequest request)
        {
            return base.Channel.GetFPLIdListAsync(request);
        }

        public System.Threading.Tasks.Task<GetFPLIdListResponse> GetFPLIdListAsync(string ArcId, string Adep, string Dest, string ATCTime, string DOF)
        {
            GetFPLIdListRequest inValue = new GetFPLIdListRequest();
            inValue.Body = new GetFPLIdListRequestBody();
            inValue.Body.ArcId = ArcId;
            inValue.Body.Adep = Adep;
            inValue.Body.Dest = Dest;
            inValue.Body.ATCTime = ATCTime;
            inValue.Body.DOF = DOF;
            return ((TELREREXServiceSoap)(this)).GetFPLIdListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLatestFPLMsgItemFromFPLIdResponse TELREREXServiceSoap.GetLatestFPLMsgItemFromFPLId(GetLatestFPLMsgItemFromFPLIdRequest request)
        {
            return base.Channel.GetLatestFPLMsgItemFromFPLId(request);
        }

        public FPLMessage GetLatestFPLMsgItemFromFPLId(string Username, string Password, int FPLId, bool InclACK, string Address)
        {
            GetLatestFPLMsgItemFromFPLIdRequest inValue = new GetLatestFPLMsgItemFromFPLIdRequest();
            inValue.Body = new GetLatestFPLMsgItemFromFPLIdRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            inValue.Body.InclACK = InclACK;
            inValue.Body.Address = Address;
            GetLatestFPLMsgItemFromFPLIdResponse retVal = ((TELREREXServiceSoap)(this)).GetLatestFPLMsgItemFromFPLId(inValue);
            return retVal.Body.GetLatestFPLMsgItemFromFPLIdResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLatestFPLMsgItemFromFPLIdResponse> TELREREXServiceSoap.GetLatestFPLMsgItemFromFPLIdAsync(GetLatestFPLMsgItemFromFPLIdRequest request)
        {
            return base.Channel.GetLatestFPLMsgItemFromFPLIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetLatestFPLMsgItemFromFPLIdResponse> GetLatestFPLMsgItemFromFPLIdAsync(string Username, string Password, int FPLId, bool InclACK, string Address)
        {
            GetLatestFPLMsgItemFromFPLIdRequest inValue = new GetLatestFPLMsgItemFromFPLIdRequest();
            inValue.Body = new GetLatestFPLMsgItemFromFPLIdRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            inValue.Body.InclACK = InclACK;
            inValue.Body.Address = Address;
            return ((TELREREXServiceSoap)(this)).GetLatestFPLMsgItemFromFPLIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLatestFPLMsgItemResponse TELREREXServiceSoap.GetLatestFPLMsgItem(GetLatestFPLMsgItemRequest request)
        {
            return base.Channel.GetLatestFPLMsgItem(request);
        }

        public FPLMessage GetLatestFPLMsgItem(string Username, string Password, FPLMessage[] MsgItems, bool InclACK, string Address)
        {
            GetLatestFPLMsgItemRequest inValue = new GetLatestFPLMsgItemRequest();
            inValue.Body = new GetLatestFPLMsgItemRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.MsgItems = MsgItems;
            inValue.Body.InclACK = InclACK;
            inValue.Body.Address = Address;
            GetLatestFPLMsgItemResponse retVal = ((TELREREXServiceSoap)(this)).GetLatestFPLMsgItem(inValue);
            return retVal.Body.GetLatestFPLMsgItemResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLatestFPLMsgItemResponse> TELREREXServiceSoap.GetLatestFPLMsgItemAsync(GetLatestFPLMsgItemRequest request)
        {
            return base.Channel.GetLatestFPLMsgItemAsync(request);
        }

        public System.Threading.Tasks.Task<GetLatestFPLMsgItemResponse> GetLatestFPLMsgItemAsync(string Username, string Password, FPLMessage[] MsgItems, bool InclACK, string Address)
        {
            GetLatestFPLMsgItemRequest inValue = new GetLatestFPLMsgItemRequest();
            inValue.Body = new GetLatestFPLMsgItemRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.MsgItems = MsgItems;
            inValue.Body.InclACK = InclACK;
            inValue.Body.Address = Address;
            return ((TELREREXServiceSoap)(this)).GetLatestFPLMsgItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSPLTextResponse TELREREXServiceSoap.GetSPLText(GetSPLTextRequest request)
        {
            return base.Channel.GetSPLText(request);
        }

        public string GetSPLText(string Username, string Password, int FPLId)
        {
            GetSPLTextRequest inValue = new GetSPLTextRequest();
            inValue.Body = new GetSPLTextRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            GetSPLTextResponse retVal = ((TELREREXServiceSoap)(this)).GetSPLText(inValue);
            return retVal.Body.GetSPLTextResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSPLTextResponse> TELREREXServiceSoap.GetSPLTextAsync(GetSPLTextRequest request)
        {
            return base.Channel.GetSPLTextAsync(request);
        }

        public System.Threading.Tasks.Task<GetSPLTextResponse> GetSPLTextAsync(string Username, string Password, int FPLId)
        {
            GetSPLTextRequest inValue = new GetSPLTextRequest();
            inValue.Body = new GetSPLTextRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).GetSPLTextAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLatestSPLMsgItemFromFPLIdResponse TELREREXServiceSoap.GetLatestSPLMsgItemFromFPLId(GetLatestSPLMsgItemFromFPLIdRequest request)
        {
            return base.Channel.GetLatestSPLMsgItemFromFPLId(request);
        }

        public FPLMessage GetLatestSPLMsgItemFromFPLId(string Username, string Password, int FPLId, string Address)
        {
            GetLatestSPLMsgItemFromFPLIdRequest inValue = new GetLatestSPLMsgItemFromFPLIdRequest();
            inValue.Body = new GetLatestSPLMsgItemFromFPLIdRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            inValue.Body.Address = Address;
            GetLatestSPLMsgItemFromFPLIdResponse retVal = ((TELREREXServiceSoap)(this)).GetLatestSPLMsgItemFromFPLId(inValue);
            return retVal.Body.GetLatestSPLMsgItemFromFPLIdResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLatestSPLMsgItemFromFPLIdResponse> TELREREXServiceSoap.GetLatestSPLMsgItemFromFPLIdAsync(GetLatestSPLMsgItemFromFPLIdRequest request)
        {
            return base.Channel.GetLatestSPLMsgItemFromFPLIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetLatestSPLMsgItemFromFPLIdResponse> GetLatestSPLMsgItemFromFPLIdAsync(string Username, string Password, int FPLId, string Address)
        {
            GetLatestSPLMsgItemFromFPLIdRequest inValue = new GetLatestSPLMsgItemFromFPLIdRequest();
            inValue.Body = new GetLatestSPLMsgItemFromFPLIdRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLId = FPLId;
            inValue.Body.Address = Address;
            return ((TELREREXServiceSoap)(this)).GetLatestSPLMsgItemFromFPLIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLatestSPLMsgItemResponse TELREREXServiceSoap.GetLatestSPLMsgItem(GetLatestSPLMsgItemRequest request)
        {
            return base.Channel.GetLatestSPLMsgItem(request);
        }

        public FPLMessage GetLatestSPLMsgItem(string Username, string Password, FPLMessage[] MsgItems, string Address)
        {
            GetLatestSPLMsgItemRequest inValue = new GetLatestSPLMsgItemRequest();
            inValue.Body = new GetLatestSPLMsgItemRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.MsgItems = MsgItems;
            inValue.Body.Address = Address;
            GetLatestSPLMsgItemResponse retVal = ((TELREREXServiceSoap)(this)).GetLatestSPLMsgItem(inValue);
            return retVal.Body.GetLatestSPLMsgItemResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLatestSPLMsgItemResponse> TELREREXServiceSoap.GetLatestSPLMsgItemAsync(GetLatestSPLMsgItemRequest request)
        {
            return base.Channel.GetLatestSPLMsgItemAsync(request);
        }

        public System.Threading.Tasks.Task<GetLatestSPLMsgItemResponse> GetLatestSPLMsgItemAsync(string Username, string Password, FPLMessage[] MsgItems, string Address)
        {
            GetLatestSPLMsgItemRequest inValue = new GetLatestSPLMsgItemRequest();
            inValue.Body = new GetLatestSPLMsgItemRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.MsgItems = MsgItems;
            inValue.Body.Address = Address;
            return ((TELREREXServiceSoap)(this)).GetLatestSPLMsgItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetRQPRQSMessageProcessedResponse TELREREXServiceSoap.SetRQPRQSMessageProcessed(SetRQPRQSMessageProcessedRequest request)
        {
            return base.Channel.SetRQPRQSMessageProcessed(request);
        }

        public bool SetRQPRQSMessageProcessed(string Username, string Password, int RQPRQSId)
        {
            SetRQPRQSMessageProcessedRequest inValue = new SetRQPRQSMessageProcessedRequest();
            inValue.Body = new SetRQPRQSMessageProcessedRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.RQPRQSId = RQPRQSId;
            SetRQPRQSMessageProcessedResponse retVal = ((TELREREXServiceSoap)(this)).SetRQPRQSMessageProcessed(inValue);
            return retVal.Body.SetRQPRQSMessageProcessedResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetRQPRQSMessageProcessedResponse> TELREREXServiceSoap.SetRQPRQSMessageProcessedAsync(SetRQPRQSMessageProcessedRequest request)
        {
            return base.Channel.SetRQPRQSMessageProcessedAsync(request);
        }

        public System.Threading.Tasks.Task<SetRQPRQSMessageProcessedResponse> SetRQPRQSMessageProcessedAsync(string Username, string Password, int RQPRQSId)
        {
            SetRQPRQSMessageProcessedRequest inValue = new SetRQPRQSMessageProcessedRequest();
            inValue.Body = new SetRQPRQSMessageProcessedRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.RQPRQSId = RQPRQSId;
            return ((TELREREXServiceSoap)(this)).SetRQPRQSMessageProcessedAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTELREREXRouteListResponse TELREREXServiceSoap.GetTELREREXRouteList(GetTELREREXRouteListRequest request)
        {
            return base.Channel.GetTELREREXRouteList(request);
        }

        public TELREREXStoredRoute[] GetTELREREXRouteList(string Username, string Password, string ADEP, string DEST, System.DateTime STD)
        {
            GetTELREREXRouteListRequest inValue = new GetTELREREXRouteListRequest();
            inValue.Body = new GetTELREREXRouteListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ADEP = ADEP;
            inValue.Body.DEST = DEST;
            inValue.Body.STD = STD;
            GetTELREREXRouteListResponse retVal = ((TELREREXServiceSoap)(this)).GetTELREREXRouteList(inValue);
            return retVal.Body.GetTELREREXRouteListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTELREREXRouteListResponse> TELREREXServiceSoap.GetTELREREXRouteListAsync(GetTELREREXRouteListRequest request)
        {
            return base.Channel.GetTELREREXRouteListAsync(request);
        }

        public System.Threading.Tasks.Task<GetTELREREXRouteListResponse> GetTELREREXRouteListAsync(string Username, string Password, string ADEP, string DEST, System.DateTime STD)
        {
            GetTELREREXRouteListRequest inValue = new GetTELREREXRouteListRequest();
            inValue.Body = new GetTELREREXRouteListRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ADEP = ADEP;
            inValue.Body.DEST = DEST;
            inValue.Body.STD = STD;
            return ((TELREREXServiceSoap)(this)).GetTELREREXRouteListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLatestTELREREXRouteResponse TELREREXServiceSoap.GetLatestTELREREXRoute(GetLatestTELREREXRouteRequest request)
        {
            return base.Channel.GetLatestTELREREXRoute(request);
        }

        public TELREREXStoredRoute GetLatestTELREREXRoute(string Username, string Password, string ADEP, string DEST, int FL, System.DateTime STD)
        {
            GetLatestTELREREXRouteRequest inValue = new GetLatestTELREREXRouteRequest();
            inValue.Body = new GetLatestTELREREXRouteRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ADEP = ADEP;
            inValue.Body.DEST = DEST;
            inValue.Body.FL = FL;
            inValue.Body.STD = STD;
            GetLatestTELREREXRouteResponse retVal = ((TELREREXServiceSoap)(this)).GetLatestTELREREXRoute(inValue);
            return retVal.Body.GetLatestTELREREXRouteResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLatestTELREREXRouteResponse> TELREREXServiceSoap.GetLatestTELREREXRouteAsync(GetLatestTELREREXRouteRequest request)
        {
            return base.Channel.GetLatestTELREREXRouteAsync(request);
        }

        public System.Threading.Tasks.Task<GetLatestTELREREXRouteResponse> GetLatestTELREREXRouteAsync(string Username, string Password, string ADEP, string DEST, int FL, System.DateTime STD)
        {
            GetLatestTELREREXRouteRequest inValue = new GetLatestTELREREXRouteRequest();
            inValue.Body = new GetLatestTELREREXRouteRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ADEP = ADEP;
            inValue.Body.DEST = DEST;
            inValue.Body.FL = FL;
            inValue.Body.STD = STD;
            return ((TELREREXServiceSoap)(this)).GetLatestTELREREXRouteAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDOFFromFPLResponse TELREREXServiceSoap.GetDOFFromFPL(GetDOFFromFPLRequest request)
        {
            return base.Channel.GetDOFFromFPL(request);
        }

        public string GetDOFFromFPL(int FPLId)
        {
            GetDOFFromFPLRequest inValue = new GetDOFFromFPLRequest();
            inValue.Body = new GetDOFFromFPLRequestBody();
            inValue.Body.FPLId = FPLId;
            GetDOFFromFPLResponse retVal = ((TELREREXServiceSoap)(this)).GetDOFFromFPL(inValue);
            return retVal.Body.GetDOFFromFPLResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDOFFromFPLResponse> TELREREXServiceSoap.GetDOFFromFPLAsync(GetDOFFromFPLRequest request)
        {
            return base.Channel.GetDOFFromFPLAsync(request);
        }

        public System.Threading.Tasks.Task<GetDOFFromFPLResponse> GetDOFFromFPLAsync(int FPLId)
        {
            GetDOFFromFPLRequest inValue = new GetDOFFromFPLRequest();
            inValue.Body = new GetDOFFromFPLRequestBody();
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).GetDOFFromFPLAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEOBTFromFPLResponse TELREREXServiceSoap.GetEOBTFromFPL(GetEOBTFromFPLRequest request)
        {
            return base.Channel.GetEOBTFromFPL(request);
        }

        public string GetEOBTFromFPL(int FPLId)
        {
            GetEOBTFromFPLRequest inValue = new GetEOBTFromFPLRequest();
            inValue.Body = new GetEOBTFromFPLRequestBody();
            inValue.Body.FPLId = FPLId;
            GetEOBTFromFPLResponse retVal = ((TELREREXServiceSoap)(this)).GetEOBTFromFPL(inValue);
            return retVal.Body.GetEOBTFromFPLResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEOBTFromFPLResponse> TELREREXServiceSoap.GetEOBTFromFPLAsync(GetEOBTFromFPLRequest request)
        {
            return base.Channel.GetEOBTFromFPLAsync(request);
        }

        public System.Threading.Tasks.Task<GetEOBTFromFPLResponse> GetEOBTFromFPLAsync(int FPLId)
        {
            GetEOBTFromFPLRequest inValue = new GetEOBTFromFPLRequest();
            inValue.Body = new GetEOBTFromFPLRequestBody();
            inValue.Body.FPLId = FPLId;
            return ((TELREREXServiceSoap)(this)).GetEOBTFromFPLAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterRouteRequestResponse TELREREXServiceSoap.RegisterRouteRequest(RegisterRouteRequestRequest request)
        {
            return base.Channel.RegisterRouteRequest(request);
        }

        public void RegisterRouteRequest(string PPSName, string Type)
        {
            RegisterRouteRequestRequest inValue = new RegisterRouteRequestRequest();
            inValue.Body = new RegisterRouteRequestRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Type = Type;
            ((TELREREXServiceSoap)(this)).RegisterRouteRequest(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RegisterRouteRequestResponse> TELREREXServiceSoap.RegisterRouteRequestAsync(RegisterRouteRequestRequest request)
        {
            return base.Channel.RegisterRouteRequestAsync(request);
        }

        public System.Threading.Tasks.Task<RegisterRouteRequestResponse> RegisterRouteRequestAsync(string PPSName, string Type)
        {
            RegisterRouteRequestRequest inValue = new RegisterRouteRequestRequest();
            inValue.Body = new RegisterRouteRequestRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.Type = Type;
            return ((TELREREXServiceSoap)(this)).RegisterRouteRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebCheckItem18FieldOrderResponse TELREREXServiceSoap.WebCheckItem18FieldOrder(WebCheckItem18FieldOrderRequest request)
        {
            return base.Channel.WebCheckItem18FieldOrder(request);
        }

        public bool WebCheckItem18FieldOrder(string Item18)
        {
            WebCheckItem18FieldOrderRequest inValue = new WebCheckItem18FieldOrderRequest();
            inValue.Body = new WebCheckItem18FieldOrderRequestBody();
            inValue.Body.Item18 = Item18;
            WebCheckItem18FieldOrderResponse retVal = ((TELREREXServiceSoap)(this)).WebCheckItem18FieldOrder(inValue);
            return retVal.Body.WebCheckItem18FieldOrderResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebCheckItem18FieldOrderResponse> TELREREXServiceSoap.WebCheckItem18FieldOrderAsync(WebCheckItem18FieldOrderRequest request)
        {
            return base.Channel.WebCheckItem18FieldOrderAsync(request);
        }

        public System.Threading.Tasks.Task<WebCheckItem18FieldOrderResponse> WebCheckItem18FieldOrderAsync(string Item18)
        {
            WebCheckItem18FieldOrderRequest inValue = new WebCheckItem18FieldOrderRequest();
            inValue.Body = new WebCheckItem18FieldOrderRequestBody();
            inValue.Body.Item18 = Item18;
            return ((TELREREXServiceSoap)(this)).WebCheckItem18FieldOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebReorderItem18FieldsResponse TELREREXServiceSoap.WebReorderItem18Fields(WebReorderItem18FieldsRequest request)
        {
            return base.Channel.WebReorderItem18Fields(request);
        }

        public string WebReorderItem18Fields(string Item18)
        {
            WebReorderItem18FieldsRequest inValue = new WebReorderItem18FieldsRequest();
            inValue.Body = new WebReorderItem18FieldsRequestBody();
            inValue.Body.Item18 = Item18;
            WebReorderItem18FieldsResponse retVal = ((TELREREXServiceSoap)(this)).WebReorderItem18Fields(inValue);
            return retVal.Body.WebReorderItem18FieldsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebReorderItem18FieldsResponse> TELREREXServiceSoap.WebReorderItem18FieldsAsync(WebReorderItem18FieldsRequest request)
        {
            return base.Channel.WebReorderItem18FieldsAsync(request);
        }

        public System.Threading.Tasks.Task<WebReorderItem18FieldsResponse> WebReorderItem18FieldsAsync(string Item18)
        {
            WebReorderItem18FieldsRequest inValue = new WebReorderItem18FieldsRequest();
            inValue.Body = new WebReorderItem18FieldsRequestBody();
            inValue.Body.Item18 = Item18;
            return ((TELREREXServiceSoap)(this)).WebReorderItem18FieldsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubscribeDataEventResponse TELREREXServiceSoap.SubscribeDataEvent(SubscribeDataEventRequest request)
        {
            return base.Channel.SubscribeDataEvent(request);
        }

        public TELREREXDataEventSubscribeResponse SubscribeDataEvent(string Username, string Password, string PPSName, int AccountID, string Topic, string EventType)
        {
            SubscribeDataEventRequest inValue = new SubscribeDataEventRequest();
            inValue.Body = new SubscribeDataEventRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.PPSName = PPSName;
            inValue.Body.AccountID = AccountID;
            inValue.Body.Topic = Topic;
            inValue.Body.EventType = EventType;
            SubscribeDataEventResponse retVal = ((TELREREXServiceSoap)(this)).SubscribeDataEvent(inValue);
            return retVal.Body.SubscribeDataEventResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubscribeDataEventResponse> TELREREXServiceSoap.SubscribeDataEventAsync(SubscribeDataEventRequest request)
        {
            return base.Channel.SubscribeDataEventAsync(request);
        }

        public System.Threading.Tasks.Task<SubscribeDataEventResponse> SubscribeDataEventAsync(string Username, string Password, string PPSName, int AccountID, string Topic, string EventType)
        {
            SubscribeDataEventRequest inValue = new SubscribeDataEventRequest();
            inValue.Body = new SubscribeDataEventRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.PPSName = PPSName;
            inValue.Body.AccountID = AccountID;
            inValue.Body.Topic = Topic;
            inValue.Body.EventType = EventType;
            return ((TELREREXServiceSoap)(this)).SubscribeDataEventAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UnsubscribeDataEventResponse TELREREXServiceSoap.UnsubscribeDataEvent(UnsubscribeDataEventRequest request)
        {
            return base.Channel.UnsubscribeDataEvent(request);
        }

        public TELREREXDataEventUnsubscribeResponse UnsubscribeDataEvent(string Username, string Password, string PPSName, int AccountID, string Topic, int SubscriptionID)
        {
            UnsubscribeDataEventRequest inValue = new UnsubscribeDataEventRequest();
            inValue.Body = new UnsubscribeDataEventRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.PPSName = PPSName;
            inValue.Body.AccountID = AccountID;
            inValue.Body.Topic = Topic;
            inValue.Body.SubscriptionID = SubscriptionID;
            UnsubscribeDataEventResponse retVal = ((TELREREXServiceSoap)(this)).UnsubscribeDataEvent(inValue);
            return retVal.Body.UnsubscribeDataEventResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UnsubscribeDataEventResponse> TELREREXServiceSoap.UnsubscribeDataEventAsync(UnsubscribeDataEventRequest request)
        {
            return base.Channel.UnsubscribeDataEventAsync(request);
        }

        public System.Threading.Tasks.Task<UnsubscribeDataEventResponse> UnsubscribeDataEventAsync(string Username, string Password, string PPSName, int AccountID, string Topic, int SubscriptionID)
        {
            UnsubscribeDataEventRequest inValue = new UnsubscribeDataEventRequest();
            inValue.Body = new UnsubscribeDataEventRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.PPSName = PPSName;
            inValue.Body.AccountID = AccountID;
            inValue.Body.Topic = Topic;
            inValue.Body.SubscriptionID = SubscriptionID;
            return ((TELREREXServiceSoap)(this)).UnsubscribeDataEventAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DelayFlightResponse TELREREXServiceSoap.DelayFlight(DelayFlightRequest request)
        {
            return base.Channel.DelayFlight(request);
        }

        public bool DelayFlight(string Username, string Password, int FPLID, string EndOfBoardingTimeUtc)
        {
            DelayFlightRequest inValue = new DelayFlightRequest();
            inValue.Body = new DelayFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLID = FPLID;
            inValue.Body.EndOfBoardingTimeUtc = EndOfBoardingTimeUtc;
            DelayFlightResponse retVal = ((TELREREXServiceSoap)(this)).DelayFlight(inValue);
            return retVal.Body.DelayFlightResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DelayFlightResponse> TELREREXServiceSoap.DelayFlightAsync(DelayFlightRequest request)
        {
            return base.Channel.DelayFlightAsync(request);
        }

        public System.Threading.Tasks.Task<DelayFlightResponse> DelayFlightAsync(string Username, string Password, int FPLID, string EndOfBoardingTimeUtc)
        {
            DelayFlightRequest inValue = new DelayFlightRequest();
            inValue.Body = new DelayFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPLID = FPLID;
            inValue.Body.EndOfBoardingTimeUtc = EndOfBoardingTimeUtc;
            return ((TELREREXServiceSoap)(this)).DelayFlightAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelFlightResponse TELREREXServiceSoap.CancelFlight(CancelFlightRequest request)
        {
            return base.Channel.CancelFlight(request);
        }

        public bool CancelFlight(string Username, string Password, int fplID)
        {
            CancelFlightRequest inValue = new CancelFlightRequest();
            inValue.Body = new CancelFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.fplID = fplID;
            CancelFlightResponse retVal = ((TELREREXServiceSoap)(this)).CancelFlight(inValue);
            return retVal.Body.CancelFlightResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelFlightResponse> TELREREXServiceSoap.CancelFlightAsync(CancelFlightRequest request)
        {
            return base.Channel.CancelFlightAsync(request);
        }

        public System.Threading.Tasks.Task<CancelFlightResponse> CancelFlightAsync(string Username, string Password, int fplID)
        {
            CancelFlightRequest inValue = new CancelFlightRequest();
            inValue.Body = new CancelFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.fplID = fplID;
            return ((TELREREXServiceSoap)(this)).CancelFlightAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TryCancelRefileFlightResponse TELREREXServiceSoap.TryCancelRefileFlight(TryCancelRefileFlightRequest request)
        {
            return base.Channel.TryCancelRefileFlight(request);
        }

        public bool TryCancelRefileFlight(string Username, string Password, FPL FPL)
        {
            TryCancelRefileFlightRequest inValue = new TryCancelRefileFlightRequest();
            inValue.Body = new TryCancelRefileFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPL = FPL;
            TryCancelRefileFlightResponse retVal = ((TELREREXServiceSoap)(this)).TryCancelRefileFlight(inValue);
            return retVal.Body.TryCancelRefileFlightResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TryCancelRefileFlightResponse> TELREREXServiceSoap.TryCancelRefileFlightAsync(TryCancelRefileFlightRequest request)
        {
            return base.Channel.TryCancelRefileFlightAsync(request);
        }

        public System.Threading.Tasks.Task<TryCancelRefileFlightResponse> TryCancelRefileFlightAsync(string Username, string Password, FPL FPL)
        {
            TryCancelRefileFlightRequest inValue = new TryCancelRefileFlightRequest();
            inValue.Body = new TryCancelRefileFlightRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.FPL = FPL;
            return ((TELREREXServiceSoap)(this)).TryCancelRefileFlightAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFlightPlanResponse TELREREXServiceSoap.GetFlightPlan(GetFlightPlanRequest request)
        {
            return base.Channel.GetFlightPlan(request);
        }

        public FPL GetFlightPlan(string Username, string Password, int fplId)
        {
            GetFlightPlanRequest inValue = new GetFlightPlanRequest();
            inValue.Body = new GetFlightPlanRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.fplId = fplId;
            GetFlightPlanResponse retVal = ((TELREREXServiceSoap)(this)).GetFlightPlan(inValue);
            return retVal.Body.GetFlightPlanResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFlightPlanResponse> TELREREXServiceSoap.GetFlightPlanAsync(GetFlightPlanRequest request)
        {
            return base.Channel.GetFlightPlanAsync(request);
        }

        public System.Threading.Tasks.Task<GetFlightPlanResponse> GetFlightPlanAsync(string Username, string Password, int fplId)
        {
            GetFlightPlanRequest inValue = new GetFlightPlanRequest();
            inValue.Body = new GetFlightPlanRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.fplId = fplId;
            return ((TELREREXServiceSoap)(this)).GetFlightPlanAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadAndSendFPLResponse TELREREXServiceSoap.UploadAndSendFPL(UploadAndSendFPLRequest request)
        {
            return base.Channel.UploadAndSendFPL(request);
        }

        public UploadFPLResult UploadAndSendFPL(string Username, string Password, System.Guid gufi, FPL FPL)
        {
            UploadAndSendFPLRequest inValue = new UploadAndSendFPLRequest();
            inValue.Body = new UploadAndSendFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.gufi = gufi;
            inValue.Body.FPL = FPL;
            UploadAndSendFPLResponse retVal = ((TELREREXServiceSoap)(this)).UploadAndSendFPL(inValue);
            return retVal.Body.UploadAndSendFPLResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadAndSendFPLResponse> TELREREXServiceSoap.UploadAndSendFPLAsync(UploadAndSendFPLRequest request)
        {
            return base.Channel.UploadAndSendFPLAsync(request);
        }

        public System.Threading.Tasks.Task<UploadAndSendFPLResponse> UploadAndSendFPLAsync(string Username, string Password, System.Guid gufi, FPL FPL)
        {
            UploadAndSendFPLRequest inValue = new UploadAndSendFPLRequest();
            inValue.Body = new UploadAndSendFPLRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.gufi = gufi;
            inValue.Body.FPL = FPL;
            return ((TELREREXServiceSoap)(this)).UploadAndSendFPLAsync(inValue);
        }
    }
}
