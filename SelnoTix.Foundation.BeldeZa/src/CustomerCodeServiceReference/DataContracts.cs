namespace SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerCodes", Namespace="http://www.briefingservice.example")]
    public partial class CustomerCodes {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CustomerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string TreeLetterCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public CustomerCode[] Items { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerCode", Namespace="http://www.briefingservice.example")]
    public partial class CustomerCode {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int PriceListID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AreaCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int PPSRoule { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int MaxWeight { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CustomerCodeServiceSoapClient : System.ServiceModel.ClientBase<CustomerCodeServiceSoap>, CustomerCodeServiceSoap {
        public CustomerCodeServiceSoapClient() { }
        public CustomerCodeServiceSoapClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public CustomerCodeServiceSoapClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public CustomerCodeServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public CustomerCodeServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesResponse CustomerCodeServiceSoap.GetCustomerCodes(SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesRequest request) { return base.Channel.GetCustomerCodes(request); }
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesResponse> CustomerCodeServiceSoap.GetCustomerCodesAsync(SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesRequest request) { return base.Channel.GetCustomerCodesAsync(request); }
        public bool isConnected() { return base.Channel.isConnected(); }
        public System.Threading.Tasks.Task<bool> isConnectedAsync() { return base.Channel.isConnectedAsync(); }
        public CustomerCodes GetCustomerCodes(string PPSName)
        {
            GetCustomerCodesRequest inValue = new GetCustomerCodesRequest();
            inValue.Body = new GetCustomerCodesRequestBody();
            inValue.Body.PPSName = PPSName;
            GetCustomerCodesResponse retVal = ((CustomerCodeServiceSoap)(this)).GetCustomerCodes(inValue);
            return retVal.Body.GetCustomerCodesResult;
        }
    }
}
