namespace SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetNOTAMs_AdHocFlightRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sCBUser;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sPW;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sPPSName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sFltName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sSTD;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sDepAPT;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string sDestAPT;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string sAlternAptICAOs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string sFIRICAOs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string sMinFL;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string sMaxFL;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string sEXOPSAltAptICAOs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string sAdeqAptICAOs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public NotamBriefingCustomerSettings settings;
        
        public GetNOTAMs_AdHocFlightRequestBody() {
        }
        
        public GetNOTAMs_AdHocFlightRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, string sEXOPSAltAptICAOs, string sAdeqAptICAOs, NotamBriefingCustomerSettings settings) {
            this.sCBUser = sCBUser;
            this.sPW = sPW;
            this.sPPSName = sPPSName;
            this.sFltName = sFltName;
            this.sSTD = sSTD;
            this.sDepAPT = sDepAPT;
            this.sDestAPT = sDestAPT;
            this.sAlternAptICAOs = sAlternAptICAOs;
            this.sFIRICAOs = sFIRICAOs;
            this.sMinFL = sMinFL;
            this.sMaxFL = sMaxFL;
            this.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            this.sAdeqAptICAOs = sAdeqAptICAOs;
            this.settings = settings;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetShortATCRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sCBUser;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sPW;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sPPSName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sFltName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sSTD;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sFltIDInt;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string sMissionID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool boUseCompanyICAOFlightLogPrefix;
        
        public GetShortATCRequestBody() {
        }
        
        public GetShortATCRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID, bool boUseCompanyICAOFlightLogPrefix) {
            this.sCBUser = sCBUser;
            this.sPW = sPW;
            this.sPPSName = sPPSName;
            this.sFltName = sFltName;
            this.sSTD = sSTD;
            this.sFltIDInt = sFltIDInt;
            this.sMissionID = sMissionID;
            this.boUseCompanyICAOFlightLogPrefix = boUseCompanyICAOFlightLogPrefix;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public partial class GetFullATCRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sCBUser;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sPW;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sPPSName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sFltName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sSTD;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sFltIDInt;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string sMissionID;
        
        public GetFullATCRequestBody() {
        }
        
        public GetFullATCRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID) {
            this.sCBUser = sCBUser;
            this.sPW = sPW;
            this.sPPSName = sPPSName;
            this.sFltName = sFltName;
            this.sSTD = sSTD;
            this.sFltIDInt = sFltIDInt;
            this.sMissionID = sMissionID;
        }
    }
}
