namespace SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="clsFlightInfoPPS", Namespace="http://www.brarafen.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class clsFlightInfoPPS : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid UNIQUEGUIDField;
        
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PPSNAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ACFTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DEPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ALT2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string STDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string STAField;
        
        private int PAXField;
        
        private int MALEField;
        
        private int FEMALEField;
        
        private int CHILDField;
        
        private int INFANTField;
        
        private int CARGOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CMDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string COPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CA1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CA2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CA3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CA4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CA5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CA6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ACMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ACM2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AUTOMANField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBFlightLogIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBFLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBACFTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBDEPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBDESTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBALT1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBALT2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBSTDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBSTAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBPAXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBMALEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBFEMALEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCHILDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBINFANTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCARGOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCMDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCOPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCA1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCA2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCA3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCA4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCA5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBCA6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBACMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBACM2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBATCFLField;
        
        private int CBDESTMINField;
        
        private int CBDESTBFLField;
        
        private int CBDESTBFUELField;
        
        private int CBDESTCUSTDIFFField;
        
        private int CBDESTMINFUELField;
        
        private int CBDESTGLField;
        
        private int CBDESTMAXFUELField;
        
        private int CBDESTACTFUELField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBDESTROUTEIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBGuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBUploadTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBTimeDestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPFLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPACFTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPDEPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPDESTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPALT1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPALT2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPSTDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPRouteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FPSTATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ATCCallsignField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBAutoManField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBRouteKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TelrerexRouteKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptimizedATCRouteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RouteSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBLastOptimizedRouteTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBATCRouteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBRouteIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBRouteNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CBRouteRemarksField;
        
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
        public System.Guid UNIQUEGUID {
            get {
                return this.UNIQUEGUIDField;
            }
            set {
                if ((this.UNIQUEGUIDField.Equals(value) != true)) {
                    this.UNIQUEGUIDField = value;
                    this.RaisePropertyChanged("UNIQUEGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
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
        public string ACFT {
            get {
                return this.ACFTField;
            }
            set {
                if ((object.ReferenceEquals(this.ACFTField, value) != true)) {
                    this.ACFTField = value;
                    this.RaisePropertyChanged("ACFT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string STD {
            get {
                return this.STDField;
            }
            set {
                if ((object.ReferenceEquals(this.STDField, value) != true)) {
                    this.STDField = value;
                    this.RaisePropertyChanged("STD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string STA {
            get {
                return this.STAField;
            }
            set {
                if ((object.ReferenceEquals(this.STAField, value) != true)) {
                    this.STAField = value;
                    this.RaisePropertyChanged("STA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int MALE {
            get {
                return this.MALEField;
            }
            set {
                if ((this.MALEField.Equals(value) != true)) {
                    this.MALEField = value;
                    this.RaisePropertyChanged("MALE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public int FEMALE {
            get {
                return this.FEMALEField;
            }
            set {
                if ((this.FEMALEField.Equals(value) != true)) {
                    this.FEMALEField = value;
                    this.RaisePropertyChanged("FEMALE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int CHILD {
            get {
                return this.CHILDField;
            }
            set {
                if ((this.CHILDField.Equals(value) != true)) {
                    this.CHILDField = value;
                    this.RaisePropertyChanged("CHILD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int INFANT {
            get {
                return this.INFANTField;
            }
            set {
                if ((this.INFANTField.Equals(value) != true)) {
                    this.INFANTField = value;
                    this.RaisePropertyChanged("INFANT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public int CARGO {
            get {
                return this.CARGOField;
            }
            set {
                if ((this.CARGOField.Equals(value) != true)) {
                    this.CARGOField = value;
                    this.RaisePropertyChanged("CARGO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string CMD {
            get {
                return this.CMDField;
            }
            set {
                if ((object.ReferenceEquals(this.CMDField, value) != true)) {
                    this.CMDField = value;
                    this.RaisePropertyChanged("CMD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string COP {
            get {
                return this.COPField;
            }
            set {
                if ((object.ReferenceEquals(this.COPField, value) != true)) {
                    this.COPField = value;
                    this.RaisePropertyChanged("COP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string CA1 {
            get {
                return this.CA1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CA1Field, value) != true)) {
                    this.CA1Field = value;
                    this.RaisePropertyChanged("CA1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string CA2 {
            get {
                return this.CA2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CA2Field, value) != true)) {
                    this.CA2Field = value;
                    this.RaisePropertyChanged("CA2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string CA3 {
            get {
                return this.CA3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CA3Field, value) != true)) {
                    this.CA3Field = value;
                    this.RaisePropertyChanged("CA3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string CA4 {
            get {
                return this.CA4Field;
            }
            set {
                if ((object.ReferenceEquals(this.CA4Field, value) != true)) {
                    this.CA4Field = value;
                    this.RaisePropertyChanged("CA4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string CA5 {
            get {
                return this.CA5Field;
            }
            set {
                if ((object.ReferenceEquals(this.CA5Field, value) != true)) {
                    this.CA5Field = value;
                    this.RaisePropertyChanged("CA5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string CA6 {
            get {
                return this.CA6Field;
            }
            set {
                if ((object.ReferenceEquals(this.CA6Field, value) != true)) {
                    this.CA6Field = value;
                    this.RaisePropertyChanged("CA6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string ACM {
            get {
                return this.ACMField;
            }
            set {
                if ((object.ReferenceEquals(this.ACMField, value) != true)) {
                    this.ACMField = value;
                    this.RaisePropertyChanged("ACM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string ACM2 {
            get {
                return this.ACM2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ACM2Field, value) != true)) {
                    this.ACM2Field = value;
                    this.RaisePropertyChanged("ACM2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string CBFlightLogID {
            get {
                return this.CBFlightLogIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CBFlightLogIDField, value) != true)) {
                    this.CBFlightLogIDField = value;
                    this.RaisePropertyChanged("CBFlightLogID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string CBFL {
            get {
                return this.CBFLField;
            }
            set {
                if ((object.ReferenceEquals(this.CBFLField, value) != true)) {
                    this.CBFLField = value;
                    this.RaisePropertyChanged("CBFL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string CBACFT {
            get {
                return this.CBACFTField;
            }
            set {
                if ((object.ReferenceEquals(this.CBACFTField, value) != true)) {
                    this.CBACFTField = value;
                    this.RaisePropertyChanged("CBACFT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string CBDEP {
            get {
                return this.CBDEPField;
            }
            set {
                if ((object.ReferenceEquals(this.CBDEPField, value) != true)) {
                    this.CBDEPField = value;
                    this.RaisePropertyChanged("CBDEP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string CBDEST {
            get {
                return this.CBDESTField;
            }
            set {
                if ((object.ReferenceEquals(this.CBDESTField, value) != true)) {
                    this.CBDESTField = value;
                    this.RaisePropertyChanged("CBDEST");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string CBALT1 {
            get {
                return this.CBALT1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBALT1Field, value) != true)) {
                    this.CBALT1Field = value;
                    this.RaisePropertyChanged("CBALT1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string CBALT2 {
            get {
                return this.CBALT2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBALT2Field, value) != true)) {
                    this.CBALT2Field = value;
                    this.RaisePropertyChanged("CBALT2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string CBSTD {
            get {
                return this.CBSTDField;
            }
            set {
                if ((object.ReferenceEquals(this.CBSTDField, value) != true)) {
                    this.CBSTDField = value;
                    this.RaisePropertyChanged("CBSTD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string CBSTA {
            get {
                return this.CBSTAField;
            }
            set {
                if ((object.ReferenceEquals(this.CBSTAField, value) != true)) {
                    this.CBSTAField = value;
                    this.RaisePropertyChanged("CBSTA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public string CBPAX {
            get {
                return this.CBPAXField;
            }
            set {
                if ((object.ReferenceEquals(this.CBPAXField, value) != true)) {
                    this.CBPAXField = value;
                    this.RaisePropertyChanged("CBPAX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public string CBMALE {
            get {
                return this.CBMALEField;
            }
            set {
                if ((object.ReferenceEquals(this.CBMALEField, value) != true)) {
                    this.CBMALEField = value;
                    this.RaisePropertyChanged("CBMALE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string CBFEMALE {
            get {
                return this.CBFEMALEField;
            }
            set {
                if ((object.ReferenceEquals(this.CBFEMALEField, value) != true)) {
                    this.CBFEMALEField = value;
                    this.RaisePropertyChanged("CBFEMALE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string CBCHILD {
            get {
                return this.CBCHILDField;
            }
            set {
                if ((object.ReferenceEquals(this.CBCHILDField, value) != true)) {
                    this.CBCHILDField = value;
                    this.RaisePropertyChanged("CBCHILD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public string CBINFANT {
            get {
                return this.CBINFANTField;
            }
            set {
                if ((object.ReferenceEquals(this.CBINFANTField, value) != true)) {
                    this.CBINFANTField = value;
                    this.RaisePropertyChanged("CBINFANT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public string CBCARGO {
            get {
                return this.CBCARGOField;
            }
            set {
                if ((object.ReferenceEquals(this.CBCARGOField, value) != true)) {
                    this.CBCARGOField = value;
                    this.RaisePropertyChanged("CBCARGO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string CBCMD {
            get {
                return this.CBCMDField;
            }
            set {
                if ((object.ReferenceEquals(this.CBCMDField, value) != true)) {
                    this.CBCMDField = value;
                    this.RaisePropertyChanged("CBCMD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=45)]
        public string CBCOP {
            get {
                return this.CBCOPField;
            }
            set {
                if ((object.ReferenceEquals(this.CBCOPField, value) != true)) {
                    this.CBCOPField = value;
                    this.RaisePropertyChanged("CBCOP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string CBCA1 {
            get {
                return this.CBCA1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBCA1Field, value) != true)) {
                    this.CBCA1Field = value;
                    this.RaisePropertyChanged("CBCA1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string CBCA2 {
            get {
                return this.CBCA2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBCA2Field, value) != true)) {
                    this.CBCA2Field = value;
                    this.RaisePropertyChanged("CBCA2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string CBCA3 {
            get {
                return this.CBCA3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBCA3Field, value) != true)) {
                    this.CBCA3Field = value;
                    this.RaisePropertyChanged("CBCA3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string CBCA4 {
            get {
                return this.CBCA4Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBCA4Field, value) != true)) {
                    this.CBCA4Field = value;
                    this.RaisePropertyChanged("CBCA4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string CBCA5 {
            get {
                return this.CBCA5Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBCA5Field, value) != true)) {
                    this.CBCA5Field = value;
                    this.RaisePropertyChanged("CBCA5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=51)]
        public string CBCA6 {
            get {
                return this.CBCA6Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBCA6Field, value) != true)) {
                    this.CBCA6Field = value;
                    this.RaisePropertyChanged("CBCA6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=52)]
        public string CBACM {
            get {
                return this.CBACMField;
            }
            set {
                if ((object.ReferenceEquals(this.CBACMField, value) != true)) {
                    this.CBACMField = value;
                    this.RaisePropertyChanged("CBACM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=53)]
        public string CBACM2 {
            get {
                return this.CBACM2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CBACM2Field, value) != true)) {
                    this.CBACM2Field = value;
                    this.RaisePropertyChanged("CBACM2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=54)]
        public string CBATCFL {
            get {
                return this.CBATCFLField;
            }
            set {
                if ((object.ReferenceEquals(this.CBATCFLField, value) != true)) {
                    this.CBATCFLField = value;
                    this.RaisePropertyChanged("CBATCFL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=55)]
        public int CBDESTMIN {
            get {
                return this.CBDESTMINField;
            }
            set {
                if ((this.CBDESTMINField.Equals(value) != true)) {
                    this.CBDESTMINField = value;
                    this.RaisePropertyChanged("CBDESTMIN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=56)]
        public int CBDESTBFL {
            get {
                return this.CBDESTBFLField;
            }
            set {
                if ((this.CBDESTBFLField.Equals(value) != true)) {
                    this.CBDESTBFLField = value;
                    this.RaisePropertyChanged("CBDESTBFL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=57)]
        public int CBDESTBFUEL {
            get {
                return this.CBDESTBFUELField;
            }
            set {
                if ((this.CBDESTBFUELField.Equals(value) != true)) {
                    this.CBDESTBFUELField = value;
                    this.RaisePropertyChanged("CBDESTBFUEL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public int CBDESTCUSTDIFF {
            get {
                return this.CBDESTCUSTDIFFField;
            }
            set {
                if ((this.CBDESTCUSTDIFFField.Equals(value) != true)) {
                    this.CBDESTCUSTDIFFField = value;
                    this.RaisePropertyChanged("CBDESTCUSTDIFF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=59)]
        public int CBDESTMINFUEL {
            get {
                return this.CBDESTMINFUELField;
            }
            set {
                if ((this.CBDESTMINFUELField.Equals(value) != true)) {
                    this.CBDESTMINFUELField = value;
                    this.RaisePropertyChanged("CBDESTMINFUEL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=60)]
        public int CBDESTGL {
            get {
                return this.CBDESTGLField;
            }
            set {
                if ((this.CBDESTGLField.Equals(value) != true)) {
                    this.CBDESTGLField = value;
                    this.RaisePropertyChanged("CBDESTGL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=61)]
        public int CBDESTMAXFUEL {
            get {
                return this.CBDESTMAXFUELField;
            }
            set {
                if ((this.CBDESTMAXFUELField.Equals(value) != true)) {
                    this.CBDESTMAXFUELField = value;
                    this.RaisePropertyChanged("CBDESTMAXFUEL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=62)]
        public int CBDESTACTFUEL {
            get {
                return this.CBDESTACTFUELField;
            }
            set {
                if ((this.CBDESTACTFUELField.Equals(value) != true)) {
                    this.CBDESTACTFUELField = value;
                    this.RaisePropertyChanged("CBDESTACTFUEL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=63)]
        public string CBDESTROUTEID {
            get {
                return this.CBDESTROUTEIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CBDESTROUTEIDField, value) != true)) {
                    this.CBDESTROUTEIDField = value;
                    this.RaisePropertyChanged("CBDESTROUTEID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=64)]
        public string CBGuid {
            get {
                return this.CBGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.CBGuidField, value) != true)) {
                    this.CBGuidField = value;
                    this.RaisePropertyChanged("CBGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=65)]
        public string CBUploadTime {
            get {
                return this.CBUploadTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CBUploadTimeField, value) != true)) {
                    this.CBUploadTimeField = value;
                    this.RaisePropertyChanged("CBUploadTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=66)]
        public string CBTimeDest {
            get {
                return this.CBTimeDestField;
            }
            set {
                if ((object.ReferenceEquals(this.CBTimeDestField, value) != true)) {
                    this.CBTimeDestField = value;
                    this.RaisePropertyChanged("CBTimeDest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=67)]
        public string FPFL {
            get {
                return this.FPFLField;
            }
            set {
                if ((object.ReferenceEquals(this.FPFLField, value) != true)) {
                    this.FPFLField = value;
                    this.RaisePropertyChanged("FPFL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=68)]
        public string FPACFT {
            get {
                return this.FPACFTField;
            }
            set {
                if ((object.ReferenceEquals(this.FPACFTField, value) != true)) {
                    this.FPACFTField = value;
                    this.RaisePropertyChanged("FPACFT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=69)]
        public string FPDEP {
            get {
                return this.FPDEPField;
            }
            set {
                if ((object.ReferenceEquals(this.FPDEPField, value) != true)) {
                    this.FPDEPField = value;
                    this.RaisePropertyChanged("FPDEP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=70)]
        public string FPDEST {
            get {
                return this.FPDESTField;
            }
            set {
                if ((object.ReferenceEquals(this.FPDESTField, value) != true)) {
                    this.FPDESTField = value;
                    this.RaisePropertyChanged("FPDEST");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=71)]
        public string FPALT1 {
            get {
                return this.FPALT1Field;
            }
            set {
                if ((object.ReferenceEquals(this.FPALT1Field, value) != true)) {
                    this.FPALT1Field = value;
                    this.RaisePropertyChanged("FPALT1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=72)]
        public string FPALT2 {
            get {
                return this.FPALT2Field;
            }
            set {
                if ((object.ReferenceEquals(this.FPALT2Field, value) != true)) {
                    this.FPALT2Field = value;
                    this.RaisePropertyChanged("FPALT2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=73)]
        public string FPSTD {
            get {
                return this.FPSTDField;
            }
            set {
                if ((object.ReferenceEquals(this.FPSTDField, value) != true)) {
                    this.FPSTDField = value;
                    this.RaisePropertyChanged("FPSTD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=74)]
        public string FPRoute {
            get {
                return this.FPRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.FPRouteField, value) != true)) {
                    this.FPRouteField = value;
                    this.RaisePropertyChanged("FPRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=75)]
        public string FPSTATUS {
            get {
                return this.FPSTATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.FPSTATUSField, value) != true)) {
                    this.FPSTATUSField = value;
                    this.RaisePropertyChanged("FPSTATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=76)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=77)]
        public string CBAutoMan {
            get {
                return this.CBAutoManField;
            }
            set {
                if ((object.ReferenceEquals(this.CBAutoManField, value) != true)) {
                    this.CBAutoManField = value;
                    this.RaisePropertyChanged("CBAutoMan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=78)]
        public string CBRouteKey {
            get {
                return this.CBRouteKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.CBRouteKeyField, value) != true)) {
                    this.CBRouteKeyField = value;
                    this.RaisePropertyChanged("CBRouteKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=79)]
        public string TelrerexRouteKey {
            get {
                return this.TelrerexRouteKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.TelrerexRouteKeyField, value) != true)) {
                    this.TelrerexRouteKeyField = value;
                    this.RaisePropertyChanged("TelrerexRouteKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=80)]
        public string OptimizedATCRoute {
            get {
                return this.OptimizedATCRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.OptimizedATCRouteField, value) != true)) {
                    this.OptimizedATCRouteField = value;
                    this.RaisePropertyChanged("OptimizedATCRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=81)]
        public string RouteSource {
            get {
                return this.RouteSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.RouteSourceField, value) != true)) {
                    this.RouteSourceField = value;
                    this.RaisePropertyChanged("RouteSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=82)]
        public string CBLastOptimizedRouteTime {
            get {
                return this.CBLastOptimizedRouteTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CBLastOptimizedRouteTimeField, value) != true)) {
                    this.CBLastOptimizedRouteTimeField = value;
                    this.RaisePropertyChanged("CBLastOptimizedRouteTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=83)]
        public string CBATCRoute {
            get {
                return this.CBATCRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.CBATCRouteField, value) != true)) {
                    this.CBATCRouteField = value;
                    this.RaisePropertyChanged("CBATCRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=84)]
        public string CBRouteId {
            get {
                return this.CBRouteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CBRouteIdField, value) != true)) {
                    this.CBRouteIdField = value;
                    this.RaisePropertyChanged("CBRouteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=85)]
        public string CBRouteName {
            get {
                return this.CBRouteNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CBRouteNameField, value) != true)) {
                    this.CBRouteNameField = value;
                    this.RaisePropertyChanged("CBRouteName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=86)]
        public string CBRouteRemarks {
            get {
                return this.CBRouteRemarksField;
            }
            set {
                if ((object.ReferenceEquals(this.CBRouteRemarksField, value) != true)) {
                    this.CBRouteRemarksField = value;
                    this.RaisePropertyChanged("CBRouteRemarks");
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
