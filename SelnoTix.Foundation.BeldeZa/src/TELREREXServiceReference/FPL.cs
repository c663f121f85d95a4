namespace SelnoTix.Foundation.BeldeZa.TELREREXServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FPL", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public class FPL : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int iDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flightLogIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string pPSNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string schTimeDepField;
        
        private int validHrsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCRuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCTOAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCWakeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCEquiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCSSRField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCDepField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCSpeedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCFLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCRouteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCDestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCEETField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCAlt1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCAlt2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCEnduField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCPersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCRadiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCSurvField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCJackField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCDingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aCFTRegNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCCapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCCoverField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCColoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCAccoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCRemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCRMKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCPICField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCAddrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCRVRField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCOPRField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sMSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string emailField;
        
        private int missionIDIntField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aTCCtotField;
        
        private System.DateTime aTCDOFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string pPSUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string pPSOriginatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string pPSRemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string autoManField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string routeKeyField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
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
                return this.iDField;
            }
            set {
                if (!this.iDField.Equals(value)) {
                    this.iDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string FlightLogID {
            get {
                return this.flightLogIDField;
            }
            set {
                if (!object.ReferenceEquals(this.flightLogIDField, value)) {
                    this.flightLogIDField = value;
                    this.RaisePropertyChanged("FlightLogID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PPSName {
            get {
                return this.pPSNameField;
            }
            set {
                if (!object.ReferenceEquals(this.pPSNameField, value)) {
                    this.pPSNameField = value;
                    this.RaisePropertyChanged("PPSName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string SchTimeDep {
            get {
                return this.schTimeDepField;
            }
            set {
                if (!object.ReferenceEquals(this.schTimeDepField, value)) {
                    this.schTimeDepField = value;
                    this.RaisePropertyChanged("SchTimeDep");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int ValidHrs {
            get {
                return this.validHrsField;
            }
            set {
                if (!this.validHrsField.Equals(value)) {
                    this.validHrsField = value;
                    this.RaisePropertyChanged("ValidHrs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ATCID {
            get {
                return this.aTCIDField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCIDField, value)) {
                    this.aTCIDField = value;
                    this.RaisePropertyChanged("ATCID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ATCRule {
            get {
                return this.aTCRuleField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCRuleField, value)) {
                    this.aTCRuleField = value;
                    this.RaisePropertyChanged("ATCRule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string ATCType {
            get {
                return this.aTCTypeField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCTypeField, value)) {
                    this.aTCTypeField = value;
                    this.RaisePropertyChanged("ATCType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ATCTOA {
            get {
                return this.aTCTOAField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCTOAField, value)) {
                    this.aTCTOAField = value;
                    this.RaisePropertyChanged("ATCTOA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string ATCNum {
            get {
                return this.aTCNumField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCNumField, value)) {
                    this.aTCNumField = value;
                    this.RaisePropertyChanged("ATCNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ATCWake {
            get {
                return this.aTCWakeField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCWakeField, value)) {
                    this.aTCWakeField = value;
                    this.RaisePropertyChanged("ATCWake");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string ATCEqui {
            get {
                return this.aTCEquiField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCEquiField, value)) {
                    this.aTCEquiField = value;
                    this.RaisePropertyChanged("ATCEqui");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string ATCSSR {
            get {
                return this.aTCSSRField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCSSRField, value)) {
                    this.aTCSSRField = value;
                    this.RaisePropertyChanged("ATCSSR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string ATCDep {
            get {
                return this.aTCDepField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCDepField, value)) {
                    this.aTCDepField = value;
                    this.RaisePropertyChanged("ATCDep");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string ATCTime {
            get {
                return this.aTCTimeField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCTimeField, value)) {
                    this.aTCTimeField = value;
                    this.RaisePropertyChanged("ATCTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string ATCSpeed {
            get {
                return this.aTCSpeedField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCSpeedField, value)) {
                    this.aTCSpeedField = value;
                    this.RaisePropertyChanged("ATCSpeed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string ATCFL {
            get {
                return this.aTCFLField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCFLField, value)) {
                    this.aTCFLField = value;
                    this.RaisePropertyChanged("ATCFL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string ATCRoute {
            get {
                return this.aTCRouteField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCRouteField, value)) {
                    this.aTCRouteField = value;
                    this.RaisePropertyChanged("ATCRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string ATCDest {
            get {
                return this.aTCDestField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCDestField, value)) {
                    this.aTCDestField = value;
                    this.RaisePropertyChanged("ATCDest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string ATCEET {
            get {
                return this.aTCEETField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCEETField, value)) {
                    this.aTCEETField = value;
                    this.RaisePropertyChanged("ATCEET");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string ATCAlt1 {
            get {
                return this.aTCAlt1Field;
            }
            set {
                if (!object.ReferenceEquals(this.aTCAlt1Field, value)) {
                    this.aTCAlt1Field = value;
                    this.RaisePropertyChanged("ATCAlt1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string ATCAlt2 {
            get {
                return this.aTCAlt2Field;
            }
            set {
                if (!object.ReferenceEquals(this.aTCAlt2Field, value)) {
                    this.aTCAlt2Field = value;
                    this.RaisePropertyChanged("ATCAlt2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string ATCInfo {
            get {
                return this.aTCInfoField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCInfoField, value)) {
                    this.aTCInfoField = value;
                    this.RaisePropertyChanged("ATCInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string ATCEndu {
            get {
                return this.aTCEnduField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCEnduField, value)) {
                    this.aTCEnduField = value;
                    this.RaisePropertyChanged("ATCEndu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string ATCPers {
            get {
                return this.aTCPersField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCPersField, value)) {
                    this.aTCPersField = value;
                    this.RaisePropertyChanged("ATCPers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string ATCRadi {
            get {
                return this.aTCRadiField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCRadiField, value)) {
                    this.aTCRadiField = value;
                    this.RaisePropertyChanged("ATCRadi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string ATCSurv {
            get {
                return this.aTCSurvField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCSurvField, value)) {
                    this.aTCSurvField = value;
                    this.RaisePropertyChanged("ATCSurv");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string ATCJack {
            get {
                return this.aTCJackField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCJackField, value)) {
                    this.aTCJackField = value;
                    this.RaisePropertyChanged("ATCJack");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string ATCDing {
            get {
                return this.aTCDingField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCDingField, value)) {
                    this.aTCDingField = value;
                    this.RaisePropertyChanged("ATCDing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string ACFTRegNumber {
            get {
                return this.aCFTRegNumberField;
            }
            set {
                if (!object.ReferenceEquals(this.aCFTRegNumberField, value)) {
                    this.aCFTRegNumberField = value;
                    this.RaisePropertyChanged("ACFTRegNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string ATCCap {
            get {
                return this.aTCCapField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCCapField, value)) {
                    this.aTCCapField = value;
                    this.RaisePropertyChanged("ATCCap");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string ATCCover {
            get {
                return this.aTCCoverField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCCoverField, value)) {
                    this.aTCCoverField = value;
                    this.RaisePropertyChanged("ATCCover");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string ATCColo {
            get {
                return this.aTCColoField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCColoField, value)) {
                    this.aTCColoField = value;
                    this.RaisePropertyChanged("ATCColo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string ATCAcco {
            get {
                return this.aTCAccoField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCAccoField, value)) {
                    this.aTCAccoField = value;
                    this.RaisePropertyChanged("ATCAcco");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string ATCRem {
            get {
                return this.aTCRemField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCRemField, value)) {
                    this.aTCRemField = value;
                    this.RaisePropertyChanged("ATCRem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string ATCRMK {
            get {
                return this.aTCRMKField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCRMKField, value)) {
                    this.aTCRMKField = value;
                    this.RaisePropertyChanged("ATCRMK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string ATCPIC {
            get {
                return this.aTCPICField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCPICField, value)) {
                    this.aTCPICField = value;
                    this.RaisePropertyChanged("ATCPIC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string ATCAddr {
            get {
                return this.aTCAddrField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCAddrField, value)) {
                    this.aTCAddrField = value;
                    this.RaisePropertyChanged("ATCAddr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public string ATCRVR {
            get {
                return this.aTCRVRField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCRVRField, value)) {
                    this.aTCRVRField = value;
                    this.RaisePropertyChanged("ATCRVR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public string ATCOPR {
            get {
                return this.aTCOPRField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCOPRField, value)) {
                    this.aTCOPRField = value;
                    this.RaisePropertyChanged("ATCOPR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string SMS {
            get {
                return this.sMSField;
            }
            set {
                if (!object.ReferenceEquals(this.sMSField, value)) {
                    this.sMSField = value;
                    this.RaisePropertyChanged("SMS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                if (!object.ReferenceEquals(this.emailField, value)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=42)]
        public int MissionIDInt {
            get {
                return this.missionIDIntField;
            }
            set {
                if (!this.missionIDIntField.Equals(value)) {
                    this.missionIDIntField = value;
                    this.RaisePropertyChanged("MissionIDInt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public string ATCCtot {
            get {
                return this.aTCCtotField;
            }
            set {
                if (!object.ReferenceEquals(this.aTCCtotField, value)) {
                    this.aTCCtotField = value;
                    this.RaisePropertyChanged("ATCCtot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
        public System.DateTime ATCDOF {
            get {
                return this.aTCDOFField;
            }
            set {
                if (!this.aTCDOFField.Equals(value)) {
                    this.aTCDOFField = value;
                    this.RaisePropertyChanged("ATCDOF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=45)]
        public string PPSUserName {
            get {
                return this.pPSUserNameField;
            }
            set {
                if (!object.ReferenceEquals(this.pPSUserNameField, value)) {
                    this.pPSUserNameField = value;
                    this.RaisePropertyChanged("PPSUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string PPSOriginator {
            get {
                return this.pPSOriginatorField;
            }
            set {
                if (!object.ReferenceEquals(this.pPSOriginatorField, value)) {
                    this.pPSOriginatorField = value;
                    this.RaisePropertyChanged("PPSOriginator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string PPSRemark {
            get {
                return this.pPSRemarkField;
            }
            set {
                if (!object.ReferenceEquals(this.pPSRemarkField, value)) {
                    this.pPSRemarkField = value;
                    this.RaisePropertyChanged("PPSRemark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string AutoMan {
            get {
                return this.autoManField;
            }
            set {
                if (!object.ReferenceEquals(this.autoManField, value)) {
                    this.autoManField = value;
                    this.RaisePropertyChanged("AutoMan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string RouteKey {
            get {
                return this.routeKeyField;
            }
            set {
                if (!object.ReferenceEquals(this.routeKeyField, value)) {
                    this.routeKeyField = value;
                    this.RaisePropertyChanged("RouteKey");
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
