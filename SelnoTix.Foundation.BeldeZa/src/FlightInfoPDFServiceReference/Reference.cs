namespace SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotamBriefingCustomerSettings", Namespace="localhost")]
    public class NotamBriefingCustomerSettings : CustomerSettings {
        
        private bool HideFIRNOTAMsField;
        
        private bool IncludeUsDomesticNotamsField;
        
        private bool IncludeUsTFRField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HideFIRNOTAMs {
            get {
                return this.HideFIRNOTAMsField;
            }
            set {
                if ((this.HideFIRNOTAMsField.Equals(value) != true)) {
                    this.HideFIRNOTAMsField = value;
                    this.RaisePropertyChanged("HideFIRNOTAMs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IncludeUsDomesticNotams {
            get {
                return this.IncludeUsDomesticNotamsField;
            }
            set {
                if ((this.IncludeUsDomesticNotamsField.Equals(value) != true)) {
                    this.IncludeUsDomesticNotamsField = value;
                    this.RaisePropertyChanged("IncludeUsDomesticNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IncludeUsTFR {
            get {
                return this.IncludeUsTFRField;
            }
            set {
                if ((this.IncludeUsTFRField.Equals(value) != true)) {
                    this.IncludeUsTFRField = value;
                    this.RaisePropertyChanged("IncludeUsTFR");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public class GetFlightLogRequestBody
    {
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
        
        public GetFlightLogRequestBody()
        {
        }
        
        public GetFlightLogRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID)
        {
            this.sCBUser = sCBUser;
            this.sPW = sPW;
            this.sPPSName = sPPSName;
            this.sFltName = sFltName;
            this.sSTD = sSTD;
            this.sFltIDInt = sFltIDInt;
            this.sMissionID = sMissionID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public class GetWXRequestBody
    {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool boHalfSizePages;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string sMissionID;
        
        public GetWXRequestBody()
        {
        }
        
        public GetWXRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, bool boHalfSizePages, string sMissionID)
        {
            this.sCBUser = sCBUser;
            this.sPW = sPW;
            this.sPPSName = sPPSName;
            this.sFltName = sFltName;
            this.sSTD = sSTD;
            this.sFltIDInt = sFltIDInt;
            this.boHalfSizePages = boHalfSizePages;
            this.sMissionID = sMissionID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public class GetWX_AdHocFltRequestBody
    {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public bool boHalfSizePages;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string sEXOPSAltAptICAOs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string sAdeqAptICAOs;
        
        public GetWX_AdHocFltRequestBody()
        {
        }
        
        public GetWX_AdHocFltRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, bool boHalfSizePages, string sEXOPSAltAptICAOs, string sAdeqAptICAOs)
        {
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
            this.boHalfSizePages = boHalfSizePages;
            this.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            this.sAdeqAptICAOs = sAdeqAptICAOs;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public class GetNOTAMsRequestBody
    {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool boHideFIRNOTAMs;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool boHalfSizePages;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string sMissionID;
        
        public GetNOTAMsRequestBody()
        {
        }
        
        public GetNOTAMsRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, bool boHideFIRNOTAMs, bool boHalfSizePages, string sMissionID)
        {
            this.sCBUser = sCBUser;
            this.sPW = sPW;
            this.sPPSName = sPPSName;
            this.sFltName = sFltName;
            this.sSTD = sSTD;
            this.sFltIDInt = sFltIDInt;
            this.boHideFIRNOTAMs = boHideFIRNOTAMs;
            this.boHalfSizePages = boHalfSizePages;
            this.sMissionID = sMissionID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="localhost")]
    public class GetNOTAMs_AdHocFltRequestBody
    {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public bool boHalfSizePages;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string sEXOPSAltAptICAOs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string sAdeqAptICAOs;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public bool boHideFIRNOTAMs;
        
        public GetNOTAMs_AdHocFltRequestBody()
        {
        }
        
        public GetNOTAMs_AdHocFltRequestBody(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, bool boHalfSizePages, string sEXOPSAltAptICAOs, string sAdeqAptICAOs, bool boHideFIRNOTAMs)
        {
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
            this.boHalfSizePages = boHalfSizePages;
            this.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            this.sAdeqAptICAOs = sAdeqAptICAOs;
            this.boHideFIRNOTAMs = boHideFIRNOTAMs;
        }
    }
}
