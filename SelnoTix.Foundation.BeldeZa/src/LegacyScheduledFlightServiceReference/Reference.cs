namespace SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference {
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfClsBasicFlightInfo", Namespace="http://www.brarafen.com/", ItemName="clsBasicFlightInfo")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ArrayOfClsBasicFlightInfo : System.Collections.Generic.List<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.clsBasicFlightInfo> {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="clsBasicFlightInfo", Namespace="http://www.brarafen.com/")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class clsBasicFlightInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PPSNAMEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DEPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT2Field;
        
        private System.DateTime STDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AMEXYSTATUSField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CTOTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CFMUSTATUSField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBSTATUSField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBDOWNLOADSTATUSField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBDOWNLOADUSERField;
        
        private System.DateTime CBDOWNLOADDATEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DEPTAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESTTAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT1TAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT2TAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DEPMETARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESTMETARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT1METARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT2METARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RefNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CUSTOMERIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ATCCallsignField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerMetaField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PPSNAME {
            get {
                return this.PPSNAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.PPSNAMEField, value) != true)) {
                    this.PPSNAMEField = value;
                    this.RaisePropertyChanged("PPSNAME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string FLT {
            get {
                return this.FLTField;
            }
            set {
                if ((object.ReferenceEquals(this.FLTField, value) != true)) {
                    this.FLTField = value;
                    this.RaisePropertyChanged("FLT");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string FL {
            get {
                return this.FLField;
            }
            set {
                if ((object.ReferenceEquals(this.FLField, value) != true)) {
                    this.FLField = value;
                    this.RaisePropertyChanged("FL");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string DEP {
            get {
                return this.DEPField;
            }
            set {
                if ((object.ReferenceEquals(this.DEPField, value) != true)) {
                    this.DEPField = value;
                    this.RaisePropertyChanged("DEP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string DEST {
            get {
                return this.DESTField;
            }
            set {
                if ((object.ReferenceEquals(this.DESTField, value) != true)) {
                    this.DESTField = value;
                    this.RaisePropertyChanged("DEST");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ALT1 {
            get {
                return this.ALT1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ALT1Field, value) != true)) {
                    this.ALT1Field = value;
                    this.RaisePropertyChanged("ALT1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string ALT2 {
            get {
                return this.ALT2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ALT2Field, value) != true)) {
                    this.ALT2Field = value;
                    this.RaisePropertyChanged("ALT2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.DateTime STD {
            get {
                return this.STDField;
            }
            set {
                if ((this.STDField.Equals(value) != true)) {
                    this.STDField = value;
                    this.RaisePropertyChanged("STD");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string AMEXYSTATUS {
            get {
                return this.AMEXYSTATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.AMEXYSTATUSField, value) != true)) {
                    this.AMEXYSTATUSField = value;
                    this.RaisePropertyChanged("AMEXYSTATUS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string CTOT {
            get {
                return this.CTOTField;
            }
            set {
                if ((object.ReferenceEquals(this.CTOTField, value) != true)) {
                    this.CTOTField = value;
                    this.RaisePropertyChanged("CTOT");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string CFMUSTATUS {
            get {
                return this.CFMUSTATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.CFMUSTATUSField, value) != true)) {
                    this.CFMUSTATUSField = value;
                    this.RaisePropertyChanged("CFMUSTATUS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string CBSTATUS {
            get {
                return this.CBSTATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.CBSTATUSField, value) != true)) {
                    this.CBSTATUSField = value;
                    this.RaisePropertyChanged("CBSTATUS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string CBDOWNLOADSTATUS {
            get {
                return this.CBDOWNLOADSTATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.CBDOWNLOADSTATUSField, value) != true)) {
                    this.CBDOWNLOADSTATUSField = value;
                    this.RaisePropertyChanged("CBDOWNLOADSTATUS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string CBDOWNLOADUSER {
            get {
                return this.CBDOWNLOADUSERField;
            }
            set {
                if ((object.ReferenceEquals(this.CBDOWNLOADUSERField, value) != true)) {
                    this.CBDOWNLOADUSERField = value;
                    this.RaisePropertyChanged("CBDOWNLOADUSER");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public System.DateTime CBDOWNLOADDATE {
            get {
                return this.CBDOWNLOADDATEField;
            }
            set {
                if ((this.CBDOWNLOADDATEField.Equals(value) != true)) {
                    this.CBDOWNLOADDATEField = value;
                    this.RaisePropertyChanged("CBDOWNLOADDATE");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string DEPTAF {
            get {
                return this.DEPTAFField;
            }
            set {
                if ((object.ReferenceEquals(this.DEPTAFField, value) != true)) {
                    this.DEPTAFField = value;
                    this.RaisePropertyChanged("DEPTAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string DESTTAF {
            get {
                return this.DESTTAFField;
            }
            set {
                if ((object.ReferenceEquals(this.DESTTAFField, value) != true)) {
                    this.DESTTAFField = value;
                    this.RaisePropertyChanged("DESTTAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string ALT1TAF {
            get {
                return this.ALT1TAFField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT1TAFField, value) != true)) {
                    this.ALT1TAFField = value;
                    this.RaisePropertyChanged("ALT1TAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string ALT2TAF {
            get {
                return this.ALT2TAFField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT2TAFField, value) != true)) {
                    this.ALT2TAFField = value;
                    this.RaisePropertyChanged("ALT2TAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string DEPMETAR {
            get {
                return this.DEPMETARField;
            }
            set {
                if ((object.ReferenceEquals(this.DEPMETARField, value) != true)) {
                    this.DEPMETARField = value;
                    this.RaisePropertyChanged("DEPMETAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string DESTMETAR {
            get {
                return this.DESTMETARField;
            }
            set {
                if ((object.ReferenceEquals(this.DESTMETARField, value) != true)) {
                    this.DESTMETARField = value;
                    this.RaisePropertyChanged("DESTMETAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string ALT1METAR {
            get {
                return this.ALT1METARField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT1METARField, value) != true)) {
                    this.ALT1METARField = value;
                    this.RaisePropertyChanged("ALT1METAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string ALT2METAR {
            get {
                return this.ALT2METARField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT2METARField, value) != true)) {
                    this.ALT2METARField = value;
                    this.RaisePropertyChanged("ALT2METAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string RefNumber {
            get {
                return this.RefNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.RefNumberField, value) != true)) {
                    this.RefNumberField = value;
                    this.RaisePropertyChanged("RefNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string CUSTOMERID {
            get {
                return this.CUSTOMERIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CUSTOMERIDField, value) != true)) {
                    this.CUSTOMERIDField = value;
                    this.RaisePropertyChanged("CUSTOMERID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string ATCCallsign {
            get {
                return this.ATCCallsignField;
            }
            set {
                if ((object.ReferenceEquals(this.ATCCallsignField, value) != true)) {
                    this.ATCCallsignField = value;
                    this.RaisePropertyChanged("ATCCallsign");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string CustomerMeta {
            get {
                return this.CustomerMetaField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerMetaField, value) != true)) {
                    this.CustomerMetaField = value;
                    this.RaisePropertyChanged("CustomerMeta");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfClsFlightInfo", Namespace="http://www.brarafen.com/", ItemName="clsFlightInfo")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ArrayOfClsFlightInfo : System.Collections.Generic.List<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.clsFlightInfo> {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="clsFlightInfo", Namespace="http://www.brarafen.com/")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class clsFlightInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PPSNAMEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DEPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT2Field;
        
        private System.DateTime STDField;
        
        private int PAXField;
        
        private int FUELField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TOAField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AcftField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLField;
        
        private int DISTDESTField;
        
        private int DISTALT1Field;
        
        private int DISTALT2Field;
        
        private int TIMEDESTField;
        
        private int TIMEALT1Field;
        
        private int TIMEALT2Field;
        
        private int CargoField;
        
        private int ElwField;
        
        private int MLWField;
        
        private int ATOWField;
        
        private int MTOWField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AUTOMANField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private clsATC ATCField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DEPTAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESTTAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT1TAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT2TAFField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DEPMETARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESTMETARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT1METARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT2METARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RefNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CUSTOMERIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ATCCallsignField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerMetaField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PPSNAME {
            get {
                return this.PPSNAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.PPSNAMEField, value) != true)) {
                    this.PPSNAMEField = value;
                    this.RaisePropertyChanged("PPSNAME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string DEP {
            get {
                return this.DEPField;
            }
            set {
                if ((object.ReferenceEquals(this.DEPField, value) != true)) {
                    this.DEPField = value;
                    this.RaisePropertyChanged("DEP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string DEST {
            get {
                return this.DESTField;
            }
            set {
                if ((object.ReferenceEquals(this.DESTField, value) != true)) {
                    this.DESTField = value;
                    this.RaisePropertyChanged("DEST");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ALT1 {
            get {
                return this.ALT1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ALT1Field, value) != true)) {
                    this.ALT1Field = value;
                    this.RaisePropertyChanged("ALT1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ALT2 {
            get {
                return this.ALT2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ALT2Field, value) != true)) {
                    this.ALT2Field = value;
                    this.RaisePropertyChanged("ALT2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime STD {
            get {
                return this.STDField;
            }
            set {
                if ((this.STDField.Equals(value) != true)) {
                    this.STDField = value;
                    this.RaisePropertyChanged("STD");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int PAX {
            get {
                return this.PAXField;
            }
            set {
                if ((this.PAXField.Equals(value) != true)) {
                    this.PAXField = value;
                    this.RaisePropertyChanged("PAX");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int FUEL {
            get {
                return this.FUELField;
            }
            set {
                if ((this.FUELField.Equals(value) != true)) {
                    this.FUELField = value;
                    this.RaisePropertyChanged("FUEL");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string TOA {
            get {
                return this.TOAField;
            }
            set {
                if ((object.ReferenceEquals(this.TOAField, value) != true)) {
                    this.TOAField = value;
                    this.RaisePropertyChanged("TOA");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string Acft {
            get {
                return this.AcftField;
            }
            set {
                if ((object.ReferenceEquals(this.AcftField, value) != true)) {
                    this.AcftField = value;
                    this.RaisePropertyChanged("Acft");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string FL {
            get {
                return this.FLField;
            }
            set {
                if ((object.ReferenceEquals(this.FLField, value) != true)) {
                    this.FLField = value;
                    this.RaisePropertyChanged("FL");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int DISTDEST {
            get {
                return this.DISTDESTField;
            }
            set {
                if ((this.DISTDESTField.Equals(value) != true)) {
                    this.DISTDESTField = value;
                    this.RaisePropertyChanged("DISTDEST");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int DISTALT1 {
            get {
                return this.DISTALT1Field;
            }
            set {
                if ((this.DISTALT1Field.Equals(value) != true)) {
                    this.DISTALT1Field = value;
                    this.RaisePropertyChanged("DISTALT1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public int DISTALT2 {
            get {
                return this.DISTALT2Field;
            }
            set {
                if ((this.DISTALT2Field.Equals(value) != true)) {
                    this.DISTALT2Field = value;
                    this.RaisePropertyChanged("DISTALT2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int TIMEDEST {
            get {
                return this.TIMEDESTField;
            }
            set {
                if ((this.TIMEDESTField.Equals(value) != true)) {
                    this.TIMEDESTField = value;
                    this.RaisePropertyChanged("TIMEDEST");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int TIMEALT1 {
            get {
                return this.TIMEALT1Field;
            }
            set {
                if ((this.TIMEALT1Field.Equals(value) != true)) {
                    this.TIMEALT1Field = value;
                    this.RaisePropertyChanged("TIMEALT1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public int TIMEALT2 {
            get {
                return this.TIMEALT2Field;
            }
            set {
                if ((this.TIMEALT2Field.Equals(value) != true)) {
                    this.TIMEALT2Field = value;
                    this.RaisePropertyChanged("TIMEALT2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public int Cargo {
            get {
                return this.CargoField;
            }
            set {
                if ((this.CargoField.Equals(value) != true)) {
                    this.CargoField = value;
                    this.RaisePropertyChanged("Cargo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public int Elw {
            get {
                return this.ElwField;
            }
            set {
                if ((this.ElwField.Equals(value) != true)) {
                    this.ElwField = value;
                    this.RaisePropertyChanged("Elw");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public int MLW {
            get {
                return this.MLWField;
            }
            set {
                if ((this.MLWField.Equals(value) != true)) {
                    this.MLWField = value;
                    this.RaisePropertyChanged("MLW");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public int ATOW {
            get {
                return this.ATOWField;
            }
            set {
                if ((this.ATOWField.Equals(value) != true)) {
                    this.ATOWField = value;
                    this.RaisePropertyChanged("ATOW");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public int MTOW {
            get {
                return this.MTOWField;
            }
            set {
                if ((this.MTOWField.Equals(value) != true)) {
                    this.MTOWField = value;
                    this.RaisePropertyChanged("MTOW");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string AUTOMAN {
            get {
                return this.AUTOMANField;
            }
            set {
                if ((object.ReferenceEquals(this.AUTOMANField, value) != true)) {
                    this.AUTOMANField = value;
                    this.RaisePropertyChanged("AUTOMAN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public clsATC ATC {
            get {
                return this.ATCField;
            }
            set {
                if ((object.ReferenceEquals(this.ATCField, value) != true)) {
                    this.ATCField = value;
                    this.RaisePropertyChanged("ATC");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string DEPTAF {
            get {
                return this.DEPTAFField;
            }
            set {
                if ((object.ReferenceEquals(this.DEPTAFField, value) != true)) {
                    this.DEPTAFField = value;
                    this.RaisePropertyChanged("DEPTAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string DESTTAF {
            get {
                return this.DESTTAFField;
            }
            set {
                if ((object.ReferenceEquals(this.DESTTAFField, value) != true)) {
                    this.DESTTAFField = value;
                    this.RaisePropertyChanged("DESTTAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string ALT1TAF {
            get {
                return this.ALT1TAFField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT1TAFField, value) != true)) {
                    this.ALT1TAFField = value;
                    this.RaisePropertyChanged("ALT1TAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string ALT2TAF {
            get {
                return this.ALT2TAFField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT2TAFField, value) != true)) {
                    this.ALT2TAFField = value;
                    this.RaisePropertyChanged("ALT2TAF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string DEPMETAR {
            get {
                return this.DEPMETARField;
            }
            set {
                if ((object.ReferenceEquals(this.DEPMETARField, value) != true)) {
                    this.DEPMETARField = value;
                    this.RaisePropertyChanged("DEPMETAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string DESTMETAR {
            get {
                return this.DESTMETARField;
            }
            set {
                if ((object.ReferenceEquals(this.DESTMETARField, value) != true)) {
                    this.DESTMETARField = value;
                    this.RaisePropertyChanged("DESTMETAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string ALT1METAR {
            get {
                return this.ALT1METARField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT1METARField, value) != true)) {
                    this.ALT1METARField = value;
                    this.RaisePropertyChanged("ALT1METAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string ALT2METAR {
            get {
                return this.ALT2METARField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT2METARField, value) != true)) {
                    this.ALT2METARField = value;
                    this.RaisePropertyChanged("ALT2METAR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string RefNumber {
            get {
                return this.RefNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.RefNumberField, value) != true)) {
                    this.RefNumberField = value;
                    this.RaisePropertyChanged("RefNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string CUSTOMERID {
            get {
                return this.CUSTOMERIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CUSTOMERIDField, value) != true)) {
                    this.CUSTOMERIDField = value;
                    this.RaisePropertyChanged("CUSTOMERID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string ATCCallsign {
            get {
                return this.ATCCallsignField;
            }
            set {
                if ((object.ReferenceEquals(this.ATCCallsignField, value) != true)) {
                    this.ATCCallsignField = value;
                    this.RaisePropertyChanged("ATCCallsign");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string CustomerMeta {
            get {
                return this.CustomerMetaField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerMetaField, value) != true)) {
                    this.CustomerMetaField = value;
                    this.RaisePropertyChanged("CustomerMeta");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
