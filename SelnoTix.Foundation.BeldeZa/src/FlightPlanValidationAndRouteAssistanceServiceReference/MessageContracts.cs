namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference
{
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FPLValidationRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FPLValidation", Namespace="http://SelnoTix/TrayWS/NMService/201312", Order=0)]
        public FPLValidationRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FPLValidationResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FPLValidationResponse", Namespace="http://SelnoTix/TrayWS/NMService/201312", Order=0)]
        public FPLValidationResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class FPLValidationRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PPSName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOFlightLog FlightLog;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string FPLText;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class FPLValidationResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public clsFlightPlanValidationReply FPLValidationResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RouteAssistanceRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RouteAssistance", Namespace="http://SelnoTix/TrayWS/NMService/201312", Order=0)]
        public RouteAssistanceRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RouteAssistanceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RouteAssistanceResponse", Namespace="http://SelnoTix/TrayWS/NMService/201312", Order=0)]
        public RouteAssistanceResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class RouteAssistanceRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EDTOFlightLog FlightLog;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int Speed;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public ArrayOfString ViaPoints;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ArrayOfString NotViaPoints;
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int NumberOfRoutes;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class RouteAssistanceResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public clsRouteAssistanceReply RouteAssistanceResult;
    }
}
