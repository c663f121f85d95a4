namespace SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomerCodesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCustomerCodes", Namespace="http://www.briefingservice.example", Order=0)]
        public GetCustomerCodesRequestBody Body;
        public GetCustomerCodesRequest() { }
        public GetCustomerCodesRequest(GetCustomerCodesRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.briefingservice.example")]
    public partial class GetCustomerCodesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PPSName;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomerCodesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCustomerCodesResponse", Namespace="http://www.briefingservice.example", Order=0)]
        public GetCustomerCodesResponseBody Body;
        public GetCustomerCodesResponse() { }
        public GetCustomerCodesResponse(GetCustomerCodesResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.briefingservice.example")]
    public partial class GetCustomerCodesResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CustomerCodes GetCustomerCodesResult;
    }
}
