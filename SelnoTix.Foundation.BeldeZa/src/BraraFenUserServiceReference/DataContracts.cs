namespace SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CBUser", Namespace="http://www.briefingservice.example/")]
    public partial class CBUser {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UserAdminRights { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool CompanySettingsAdminRights { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WebServiceCBUserSoapClient : System.ServiceModel.ClientBase<WebServiceCBUserSoap>, WebServiceCBUserSoap {
        public WebServiceCBUserSoapClient() { }
        public WebServiceCBUserSoapClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public WebServiceCBUserSoapClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public WebServiceCBUserSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public WebServiceCBUserSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectResponse WebServiceCBUserSoap.TestConnect(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectRequest request) { return base.Channel.TestConnect(request); }
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectResponse> WebServiceCBUserSoap.TestConnectAsync(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectRequest request) { return base.Channel.TestConnectAsync(request); }
        SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserResponse WebServiceCBUserSoap.GetCBUser(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserRequest request) { return base.Channel.GetCBUser(request); }
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserResponse> WebServiceCBUserSoap.GetCBUserAsync(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserRequest request) { return base.Channel.GetCBUserAsync(request); }
        public string TestConnect(string InputOutput)
        {
            TestConnectRequest inValue = new TestConnectRequest();
            inValue.Body = new TestConnectRequestBody();
            inValue.Body.InputOutput = InputOutput;
            TestConnectResponse retVal = ((WebServiceCBUserSoap)(this)).TestConnect(inValue);
            return retVal.Body.TestConnectResult;
        }
        public CBUser GetCBUser(string Username, string Password)
        {
            GetCBUserRequest inValue = new GetCBUserRequest();
            inValue.Body = new GetCBUserRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            GetCBUserResponse retVal = ((WebServiceCBUserSoap)(this)).GetCBUser(inValue);
            return retVal.Body.GetCBUserResult;
        }
    }
}
