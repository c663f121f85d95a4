namespace SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="localhost", ConfigurationName="FlightInfoPDFServiceReference.FltInfoPdf_WSSoap")]
    public interface FltInfoPdf_WSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/TestConnect", ReplyAction="*")]
        TestConnectResponse TestConnect(TestConnectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/TestConnect", ReplyAction="*")]
        System.Threading.Tasks.Task<TestConnectResponse> TestConnectAsync(TestConnectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetFlightLog", ReplyAction="*")]
        GetFlightLogResponse GetFlightLog(GetFlightLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetFlightLog", ReplyAction="*")]
        System.Threading.Tasks.Task<GetFlightLogResponse> GetFlightLogAsync(GetFlightLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetWX", ReplyAction="*")]
        GetWXResponse GetWX(GetWXRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetWX", ReplyAction="*")]
        System.Threading.Tasks.Task<GetWXResponse> GetWXAsync(GetWXRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetWX_AdHocFlt", ReplyAction="*")]
        GetWX_AdHocFltResponse GetWX_AdHocFlt(GetWX_AdHocFltRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetWX_AdHocFlt", ReplyAction="*")]
        System.Threading.Tasks.Task<GetWX_AdHocFltResponse> GetWX_AdHocFltAsync(GetWX_AdHocFltRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetNOTAMs", ReplyAction="*")]
        GetNOTAMsResponse GetNOTAMs(GetNOTAMsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetNOTAMs", ReplyAction="*")]
        System.Threading.Tasks.Task<GetNOTAMsResponse> GetNOTAMsAsync(GetNOTAMsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetNOTAMs_AdHocFlt", ReplyAction="*")]
        GetNOTAMs_AdHocFltResponse GetNOTAMs_AdHocFlt(GetNOTAMs_AdHocFltRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetNOTAMs_AdHocFlt", ReplyAction="*")]
        System.Threading.Tasks.Task<GetNOTAMs_AdHocFltResponse> GetNOTAMs_AdHocFltAsync(GetNOTAMs_AdHocFltRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetNOTAMs_AdHocFlight", ReplyAction="*")]
        GetNOTAMs_AdHocFlightResponse GetNOTAMs_AdHocFlight(GetNOTAMs_AdHocFlightRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetNOTAMs_AdHocFlight", ReplyAction="*")]
        System.Threading.Tasks.Task<GetNOTAMs_AdHocFlightResponse> GetNOTAMs_AdHocFlightAsync(GetNOTAMs_AdHocFlightRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetShortATC", ReplyAction="*")]
        GetShortATCResponse GetShortATC(GetShortATCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetShortATC", ReplyAction="*")]
        System.Threading.Tasks.Task<GetShortATCResponse> GetShortATCAsync(GetShortATCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetFullATC", ReplyAction="*")]
        GetFullATCResponse GetFullATC(GetFullATCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="localhost/GetFullATC", ReplyAction="*")]
        System.Threading.Tasks.Task<GetFullATCResponse> GetFullATCAsync(GetFullATCRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class FlightNotamInfo : object {
        
        private string iD_CHECKField;
        
        private string dEPARTURE_AERODROMEField;
        
        private string sTD_PLANNEDField;
        
        private string eOBTField;
        
        private string dESTINATION_AERODROMEField;
        
        private string aRCTField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ID_CHECK {
            get {
                return this.iD_CHECKField;
            }
            set {
                this.iD_CHECKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DEPARTURE_AERODROME {
            get {
                return this.dEPARTURE_AERODROMEField;
            }
            set {
                this.dEPARTURE_AERODROMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string STD_PLANNED {
            get {
                return this.sTD_PLANNEDField;
            }
            set {
                this.sTD_PLANNEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string EOBT {
            get {
                return this.eOBTField;
            }
            set {
                this.eOBTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string DESTINATION_AERODROME {
            get {
                return this.dESTINATION_AERODROMEField;
            }
            set {
                this.dESTINATION_AERODROMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ARCT {
            get {
                return this.aRCTField;
            }
            set {
                this.aRCTField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class TestConnectRequest {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class TestConnectResponse {
        
        private string testConnectResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TestConnectResult {
            get {
                return this.testConnectResultField;
            }
            set {
                this.testConnectResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetFlightLogRequest {
        
        private string flightLogIDField;
        
        private string serverTimeField;
        
        /// <remarks/>
        public string FlightLogID {
            get {
                return this.flightLogIDField;
            }
            set {
                this.flightLogIDField = value;
            }
        }
        
        /// <remarks/>
        public string ServerTime {
            get {
                return this.serverTimeField;
            }
            set {
                this.serverTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetFlightLogResponse {
        
        private string getFlightLogResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetFlightLogResult {
            get {
                return this.getFlightLogResultField;
            }
            set {
                this.getFlightLogResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetWXRequest {
        
        private string airportsField;
        
        private string hotSpotRadiusKmField;
        
        private string getTAFField;
        
        private string trendMinutesField;
        
        /// <remarks/>
        public string Airports {
            get {
                return this.airportsField;
            }
            set {
                this.airportsField = value;
            }
        }
        
        /// <remarks/>
        public string HotSpotRadiusKm {
            get {
                return this.hotSpotRadiusKmField;
            }
            set {
                this.hotSpotRadiusKmField = value;
            }
        }
        
        /// <remarks/>
        public string GetTAF {
            get {
                return this.getTAFField;
            }
            set {
                this.getTAFField = value;
            }
        }
        
        /// <remarks/>
        public string TrendMinutes {
            get {
                return this.trendMinutesField;
            }
            set {
                this.trendMinutesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetWXResponse {
        
        private string getWXResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetWXResult {
            get {
                return this.getWXResultField;
            }
            set {
                this.getWXResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetWX_AdHocFltRequest {
        
        private string xmlFlightPlanField;
        
        private string hotSpotRadiusKmField;
        
        private string getTAFField;
        
        private string trendMinutesField;
        
        /// <remarks/>
        public string XMLFlightPlan {
            get {
                return this.xmlFlightPlanField;
            }
            set {
                this.xmlFlightPlanField = value;
            }
        }
        
        /// <remarks/>
        public string HotSpotRadiusKm {
            get {
                return this.hotSpotRadiusKmField;
            }
            set {
                this.hotSpotRadiusKmField = value;
            }
        }
        
        /// <remarks/>
        public string GetTAF {
            get {
                return this.getTAFField;
            }
            set {
                this.getTAFField = value;
            }
        }
        
        /// <remarks/>
        public string TrendMinutes {
            get {
                return this.trendMinutesField;
            }
            set {
                this.trendMinutesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetWX_AdHocFltResponse {
        
        private string getWX_AdHocFltResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetWX_AdHocFltResult {
            get {
                return this.getWX_AdHocFltResultField;
            }
            set {
                this.getWX_AdHocFltResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetNOTAMsRequest {
        
        private string flightLogIDField;
        
        private string serverTimeField;
        
        /// <remarks/>
        public string FlightLogID {
            get {
                return this.flightLogIDField;
            }
            set {
                this.flightLogIDField = value;
            }
        }
        
        /// <remarks/>
        public string ServerTime {
            get {
                return this.serverTimeField;
            }
            set {
                this.serverTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetNOTAMsResponse {
        
        private string getNOTAMsResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetNOTAMsResult {
            get {
                return this.getNOTAMsResultField;
            }
            set {
                this.getNOTAMsResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetNOTAMs_AdHocFltRequest {
        
        private string xmlFlightPlanField;
        
        /// <remarks/>
        public string XMLFlightPlan {
            get {
                return this.xmlFlightPlanField;
            }
            set {
                this.xmlFlightPlanField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetNOTAMs_AdHocFltResponse {
        
        private string getNOTAMs_AdHocFltResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetNOTAMs_AdHocFltResult {
            get {
                return this.getNOTAMs_AdHocFltResultField;
            }
            set {
                this.getNOTAMs_AdHocFltResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetNOTAMs_AdHocFlightRequest {
        
        private string xmlFlightPlanField;
        
        /// <remarks/>
        public string XMLFlightPlan {
            get {
                return this.xmlFlightPlanField;
            }
            set {
                this.xmlFlightPlanField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetNOTAMs_AdHocFlightResponse {
        
        private string getNOTAMs_AdHocFlightResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetNOTAMs_AdHocFlightResult {
            get {
                return this.getNOTAMs_AdHocFlightResultField;
            }
            set {
                this.getNOTAMs_AdHocFlightResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetShortATCRequest {
        
        private string flightLogIDField;
        
        private string serverTimeField;
        
        /// <remarks/>
        public string FlightLogID {
            get {
                return this.flightLogIDField;
            }
            set {
                this.flightLogIDField = value;
            }
        }
        
        /// <remarks/>
        public string ServerTime {
            get {
                return this.serverTimeField;
            }
            set {
                this.serverTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetShortATCResponse {
        
        private string getShortATCResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetShortATCResult {
            get {
                return this.getShortATCResultField;
            }
            set {
                this.getShortATCResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="localhost", IsNullable=false)]
    public partial class GetFullATCRequest {
        
        private string fromTimeField;
        
        private string toTimeField;
        
        private string ICAOField;
        
        /// <remarks/>
        public string FromTime {
            get {
                return this.fromTimeField;
            }
            set {
                this.fromTimeField = value;
            }
        }
        
        /// <remarks/>
        public string ToTime {
            get {
                return this.toTimeField;
            }
            set {
                this.toTimeField = value;
            }
        }
        
        /// <remarks/>
        public string ICAO {
            get {
                return this.ICAOField;
            }
            set {
                this.ICAOField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="localhost")]
    public partial class GetFullATCResponse {
        
        private string getFullATCResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetFullATCResult {
            get {
                return this.getFullATCResultField;
            }
            set {
                this.getFullATCResultField = value;
            }
        }
    }
}
