namespace SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangeAutoManOrphanedCBFlightsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ChangeAutoManOrphanedCBFlights", Namespace="http://www.flightdesk.example/", Order=0)]
        public ChangeAutoManOrphanedCBFlightsRequestBody Body;
        public ChangeAutoManOrphanedCBFlightsRequest() { }
        public ChangeAutoManOrphanedCBFlightsRequest(ChangeAutoManOrphanedCBFlightsRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class ChangeAutoManOrphanedCBFlightsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UserID;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PPSName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Password;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string AutoMan;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangeAutoManOrphanedCBFlightsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ChangeAutoManOrphanedCBFlightsResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public ChangeAutoManOrphanedCBFlightsResponseBody Body;
        public ChangeAutoManOrphanedCBFlightsResponse() { }
        public ChangeAutoManOrphanedCBFlightsResponse(ChangeAutoManOrphanedCBFlightsResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class ChangeAutoManOrphanedCBFlightsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ChangeAutoManOrphanedCBFlightsResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetBasicFlightInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetBasicFlightInfo", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetBasicFlightInfoRequestBody Body;
        public GetBasicFlightInfoRequest() { }
        public GetBasicFlightInfoRequest(GetBasicFlightInfoRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetBasicFlightInfoRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PartnerUserName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PartnerPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Password;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetBasicFlightInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetBasicFlightInfoResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetBasicFlightInfoResponseBody Body;
        public GetBasicFlightInfoResponse() { }
        public GetBasicFlightInfoResponse(GetBasicFlightInfoResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetBasicFlightInfoResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfClsBasicFlightInfo GetBasicFlightInfoResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFlightInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFlightInfo", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetFlightInfoRequestBody Body;
        public GetFlightInfoRequest() { }
        public GetFlightInfoRequest(GetFlightInfoRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetFlightInfoRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PartnerUserName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PartnerPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Password;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFlightInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFlightInfoResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetFlightInfoResponseBody Body;
        public GetFlightInfoResponse() { }
        public GetFlightInfoResponse(GetFlightInfoResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetFlightInfoResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfClsFlightInfo GetFlightInfoResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFlightsPPSRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFlightsPPS", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetFlightsPPSRequestBody Body;
        public GetFlightsPPSRequest() { }
        public GetFlightsPPSRequest(GetFlightsPPSRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetFlightsPPSRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PPSName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFlightsPPSResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFlightsPPSResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetFlightsPPSResponseBody Body;
        public GetFlightsPPSResponse() { }
        public GetFlightsPPSResponse(GetFlightsPPSResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetFlightsPPSResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfClsFlightInfoPPS GetFlightsPPSResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNextLegFlightsPPSRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNextLegFlightsPPS", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetNextLegFlightsPPSRequestBody Body;
        public GetNextLegFlightsPPSRequest() { }
        public GetNextLegFlightsPPSRequest(GetNextLegFlightsPPSRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetNextLegFlightsPPSRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PPSName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ACFT;
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime STD;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNextLegFlightsPPSResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNextLegFlightsPPSResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetNextLegFlightsPPSResponseBody Body;
        public GetNextLegFlightsPPSResponse() { }
        public GetNextLegFlightsPPSResponse(GetNextLegFlightsPPSResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetNextLegFlightsPPSResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfClsFlightInfoPPS GetNextLegFlightsPPSResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNotamRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNotam", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetNotamRequestBody Body;
        public GetNotamRequest() { }
        public GetNotamRequest(GetNotamRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetNotamRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PartnerUserName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PartnerPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Password;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ICAO;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNotamResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNotamResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetNotamResponseBody Body;
        public GetNotamResponse() { }
        public GetNotamResponse(GetNotamResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetNotamResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString GetNotamResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUploadedFlightListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUploadedFlightList", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetUploadedFlightListRequestBody Body;
        public GetUploadedFlightListRequest() { }
        public GetUploadedFlightListRequest(GetUploadedFlightListRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetUploadedFlightListRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PartnerUserName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PartnerPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Password;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUploadedFlightListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUploadedFlightListResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetUploadedFlightListResponseBody Body;
        public GetUploadedFlightListResponse() { }
        public GetUploadedFlightListResponse(GetUploadedFlightListResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetUploadedFlightListResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfClsUploadFlight GetUploadedFlightListResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUploadedFlightsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUploadedFlights", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetUploadedFlightsRequestBody Body;
        public GetUploadedFlightsRequest() { }
        public GetUploadedFlightsRequest(GetUploadedFlightsRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetUploadedFlightsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PPSName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUploadedFlightsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUploadedFlightsResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public GetUploadedFlightsResponseBody Body;
        public GetUploadedFlightsResponse() { }
        public GetUploadedFlightsResponse(GetUploadedFlightsResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class GetUploadedFlightsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfClsUploadFlight GetUploadedFlightsResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveOrphanedCBFlightsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RemoveOrphanedCBFlights", Namespace="http://www.flightdesk.example/", Order=0)]
        public RemoveOrphanedCBFlightsRequestBody Body;
        public RemoveOrphanedCBFlightsRequest() { }
        public RemoveOrphanedCBFlightsRequest(RemoveOrphanedCBFlightsRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class RemoveOrphanedCBFlightsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UserID;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PPSName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Password;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RemoveOrphanedCBFlightsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RemoveOrphanedCBFlightsResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public RemoveOrphanedCBFlightsResponseBody Body;
        public RemoveOrphanedCBFlightsResponse() { }
        public RemoveOrphanedCBFlightsResponse(RemoveOrphanedCBFlightsResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class RemoveOrphanedCBFlightsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RemoveOrphanedCBFlightsResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetAUTOMANRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetAUTOMAN", Namespace="http://www.flightdesk.example/", Order=0)]
        public SetAUTOMANRequestBody Body;
        public SetAUTOMANRequest() { }
        public SetAUTOMANRequest(SetAUTOMANRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class SetAUTOMANRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Password;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ID;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AUTOMAN;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetAUTOMANResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetAUTOMANResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public SetAUTOMANResponseBody Body;
        public SetAUTOMANResponse() { }
        public SetAUTOMANResponse(SetAUTOMANResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class SetAUTOMANResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SetAUTOMANResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetUniqueIDRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetUniqueID", Namespace="http://www.flightdesk.example/", Order=0)]
        public SetUniqueIDRequestBody Body;
        public SetUniqueIDRequest() { }
        public SetUniqueIDRequest(SetUniqueIDRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class SetUniqueIDRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Password;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ID;
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid UniqueID;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetUniqueIDResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetUniqueIDResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public SetUniqueIDResponseBody Body;
        public SetUniqueIDResponse() { }
        public SetUniqueIDResponse(SetUniqueIDResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class SetUniqueIDResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SetUniqueIDResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadFlightsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadFlights", Namespace="http://www.flightdesk.example/", Order=0)]
        public UploadFlightsRequestBody Body;
        public UploadFlightsRequest() { }
        public UploadFlightsRequest(UploadFlightsRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class UploadFlightsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PartnerUserName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PartnerPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Password;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public ArrayOfClsUploadFlight Flights;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadFlightsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadFlightsResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public UploadFlightsResponseBody Body;
        public UploadFlightsResponse() { }
        public UploadFlightsResponse(UploadFlightsResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class UploadFlightsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public clsResponse UploadFlightsResult;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadFlightsInKilogramRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadFlightsInKilogram", Namespace="http://www.flightdesk.example/", Order=0)]
        public UploadFlightsInKilogramRequestBody Body;
        public UploadFlightsInKilogramRequest() { }
        public UploadFlightsInKilogramRequest(UploadFlightsInKilogramRequestBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class UploadFlightsInKilogramRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PartnerUserName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PartnerPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Password;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public ArrayOfClsUploadFlight Flights;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadFlightsInKilogramResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadFlightsInKilogramResponse", Namespace="http://www.flightdesk.example/", Order=0)]
        public UploadFlightsInKilogramResponseBody Body;
        public UploadFlightsInKilogramResponse() { }
        public UploadFlightsInKilogramResponse(UploadFlightsInKilogramResponseBody Body) { this.Body = Body; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.flightdesk.example/")]
    public partial class UploadFlightsInKilogramResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public clsResponse UploadFlightsInKilogramResult;
    }
}
