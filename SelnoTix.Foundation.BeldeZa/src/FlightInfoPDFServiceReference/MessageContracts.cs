namespace SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference
{
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFlightLogRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFlightLog", Namespace="localhost", Order=0)]
        public GetFlightLogRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFlightLogResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFlightLogResponse", Namespace="localhost", Order=0)]
        public GetFlightLogResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetFlightLogResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetFlightLogResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFullATCRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFullATC", Namespace="localhost", Order=0)]
        public GetFullATCRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFullATCResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFullATCResponse", Namespace="localhost", Order=0)]
        public GetFullATCResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetFullATCResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetFullATCResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNOTAMsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNOTAMs", Namespace="localhost", Order=0)]
        public GetNOTAMsRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNOTAMsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNOTAMsResponse", Namespace="localhost", Order=0)]
        public GetNOTAMsResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetNOTAMsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetNOTAMsResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNOTAMs_AdHocFlightRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNOTAMs_AdHocFlight", Namespace="localhost", Order=0)]
        public GetNOTAMs_AdHocFlightRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNOTAMs_AdHocFlightResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNOTAMs_AdHocFlightResponse", Namespace="localhost", Order=0)]
        public GetNOTAMs_AdHocFlightResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetNOTAMs_AdHocFlightResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetNOTAMs_AdHocFlightResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNOTAMs_AdHocFltRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNOTAMs_AdHocFlt", Namespace="localhost", Order=0)]
        public GetNOTAMs_AdHocFltRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNOTAMs_AdHocFltResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNOTAMs_AdHocFltResponse", Namespace="localhost", Order=0)]
        public GetNOTAMs_AdHocFltResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetNOTAMs_AdHocFltResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetNOTAMs_AdHocFltResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetShortATCRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetShortATC", Namespace="localhost", Order=0)]
        public GetShortATCRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetShortATCResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetShortATCResponse", Namespace="localhost", Order=0)]
        public GetShortATCResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetShortATCResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetShortATCResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWXRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetWX", Namespace="localhost", Order=0)]
        public GetWXRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWXResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetWXResponse", Namespace="localhost", Order=0)]
        public GetWXResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetWXResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetWXResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWX_AdHocFltRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetWX_AdHocFlt", Namespace="localhost", Order=0)]
        public GetWX_AdHocFltRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWX_AdHocFltResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetWX_AdHocFltResponse", Namespace="localhost", Order=0)]
        public GetWX_AdHocFltResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetWX_AdHocFltResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetWX_AdHocFltResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestConnectRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestConnect", Namespace="localhost", Order=0)]
        public TestConnectRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestConnectResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestConnectResponse", Namespace="localhost", Order=0)]
        public TestConnectResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class TestConnectRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sInputOutput;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class TestConnectResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TestConnectResult;
    }
}
