namespace SelnoTix.Foundation.BeldeZa.GoogleEarthFlightServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomerAirborneFlightsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCustomerAirborneFlights", Namespace="http://tempuri.org/", Order=0)]
        public GetCustomerAirborneFlightsRequestBody Body;
        public GetCustomerAirborneFlightsRequest() { }
        public GetCustomerAirborneFlightsRequest(GetCustomerAirborneFlightsRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetCustomerAirborneFlightsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string userName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string psw;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomerAirborneFlightsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCustomerAirborneFlightsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetCustomerAirborneFlightsResponseBody Body;
        public GetCustomerAirborneFlightsResponse() { }
        public GetCustomerAirborneFlightsResponse(GetCustomerAirborneFlightsResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetCustomerAirborneFlightsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetCustomerAirborneFlightsResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomerTodayFlightsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCustomerTodayFlights", Namespace="http://tempuri.org/", Order=0)]
        public GetCustomerTodayFlightsRequestBody Body;
        public GetCustomerTodayFlightsRequest() { }
        public GetCustomerTodayFlightsRequest(GetCustomerTodayFlightsRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetCustomerTodayFlightsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string userName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string psw;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCustomerTodayFlightsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCustomerTodayFlightsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetCustomerTodayFlightsResponseBody Body;
        public GetCustomerTodayFlightsResponse() { }
        public GetCustomerTodayFlightsResponse(GetCustomerTodayFlightsResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetCustomerTodayFlightsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetCustomerTodayFlightsResult;
    }
}
