namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOFlightLog", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public class EDTOFlightLog : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOFlightSpecification FlightSpecificationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOFlightTimes FlightTimesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOPathwayData PathwayDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOAircraftWeights AircraftWeightsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOLegacyFlightData LegacyFlightDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExtensionDataObject ExtensionData1Field;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public EDTOFlightSpecification FlightSpecification {
            get {
                return this.FlightSpecificationField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightSpecificationField, value) != true)) {
                    this.FlightSpecificationField = value;
                    this.RaisePropertyChanged("FlightSpecification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public EDTOFlightTimes FlightTimes {
            get {
                return this.FlightTimesField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightTimesField, value) != true)) {
                    this.FlightTimesField = value;
                    this.RaisePropertyChanged("FlightTimes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public EDTOPathwayData PathwayData {
            get {
                return this.PathwayDataField;
            }
            set {
                if ((object.ReferenceEquals(this.PathwayDataField, value) != true)) {
                    this.PathwayDataField = value;
                    this.RaisePropertyChanged("PathwayData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public EDTOAircraftWeights AircraftWeights {
            get {
                return this.AircraftWeightsField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftWeightsField, value) != true)) {
                    this.AircraftWeightsField = value;
                    this.RaisePropertyChanged("AircraftWeights");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public EDTOLegacyFlightData LegacyFlightData {
            get {
                return this.LegacyFlightDataField;
            }
            set {
                if ((object.ReferenceEquals(this.LegacyFlightDataField, value) != true)) {
                    this.LegacyFlightDataField = value;
                    this.RaisePropertyChanged("LegacyFlightData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ExtensionData", EmitDefaultValue=false, Order=5)]
        public SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference.ExtensionDataObject ExtensionData1 {
            get {
                return this.ExtensionData1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ExtensionData1Field, value) != true)) {
                    this.ExtensionData1Field = value;
                    this.RaisePropertyChanged("ExtensionData1");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOFlightSpecification", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOFlightSpecification : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private DraftFlightStatus DraftFlightStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DraftNoteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOAircraft AircraftField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ATCCallsignField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOFlightATCData ATCDataField;

        private bool IsVFRFlightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SchGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AutoManualField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CMDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string COPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLTNumberField;

        private System.DateTime DepartureTimeField;

        private System.DateTime EstimatedDepartureTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOAirport DepartureAirportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOAirport DestinationAirportField;

        private int FlightlevelField;

        private EDTOFlightLevelUnit FilingFlightLevelUnitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTORoute FlightRouteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTORoute ALT1RouteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTORoute ALT2RouteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTORoute DALTRouteField;

        private System.Nullable<int> MassAndBalanceConfigurationIdField;

        private int ClimbProfileIdField;

        private int CruiseProfileIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOCruiseProfile CruiseProfileField;

        private int DescendProfileIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOAirport ALT1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOAirport ALT2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOAirport DALTField;

        private int FlightlevelAlt1Field;

        private int FlightlevelAlt2Field;

        private int FlightlevelDAltField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOPaxCompartmentList PaxCompartmentListField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOCargoCompartmentList CargoCompartmentListField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOWindType SelectedWindTypeField;

        private int SelectedWindTypeValueField;

        private bool ShouldCarryMaxCargoField;

        private bool AllowCargoOffloadField;

        private bool UseETOPSField;

        private bool IncludeEETInATCRemarksField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeOfFlightEnumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ATCItem18CodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOUser UserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountICAOField;

        private int NumberOfAircraftsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOCrewCompartmentList CrewField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EDTOFuel FuelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExtensionDataObject ExtensionData1Field;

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
        public DraftFlightStatus DraftFlightStatus {
            get {
                return this.DraftFlightStatusField;
            }
            set {
                if ((this.DraftFlightStatusField.Equals(value) != true)) {
                    this.DraftFlightStatusField = value;
                    this.RaisePropertyChanged("DraftFlightStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string DraftNote {
            get {
                return this.DraftNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.DraftNoteField, value) != true)) {
                    this.DraftNoteField = value;
                    this.RaisePropertyChanged("DraftNote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public EDTOAircraft Aircraft {
            get {
                return this.AircraftField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftField, value) != true)) {
                    this.AircraftField = value;
                    this.RaisePropertyChanged("Aircraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public EDTOFlightATCData ATCData {
            get {
                return this.ATCDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ATCDataField, value) != true)) {
                    this.ATCDataField = value;
                    this.RaisePropertyChanged("ATCData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool IsVFRFlight {
            get {
                return this.IsVFRFlightField;
            }
            set {
                if ((this.IsVFRFlightField.Equals(value) != true)) {
                    this.IsVFRFlightField = value;
                    this.RaisePropertyChanged("IsVFRFlight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string SchGuid {
            get {
                return this.SchGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.SchGuidField, value) != true)) {
                    this.SchGuidField = value;
                    this.RaisePropertyChanged("SchGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string AutoManual {
            get {
                return this.AutoManualField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoManualField, value) != true)) {
                    this.AutoManualField = value;
                    this.RaisePropertyChanged("AutoManual");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string FLTNumber {
            get {
                return this.FLTNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.FLTNumberField, value) != true)) {
                    this.FLTNumberField = value;
                    this.RaisePropertyChanged("FLTNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime DepartureTime {
            get {
                return this.DepartureTimeField;
            }
            set {
                if ((this.DepartureTimeField.Equals(value) != true)) {
                    this.DepartureTimeField = value;
                    this.RaisePropertyChanged("DepartureTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.DateTime EstimatedDepartureTime {
            get {
                return this.EstimatedDepartureTimeField;
            }
            set {
                if ((this.EstimatedDepartureTimeField.Equals(value) != true)) {
                    this.EstimatedDepartureTimeField = value;
                    this.RaisePropertyChanged("EstimatedDepartureTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public EDTOAirport DepartureAirport {
            get {
                return this.DepartureAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartureAirportField, value) != true)) {
                    this.DepartureAirportField = value;
                    this.RaisePropertyChanged("DepartureAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public EDTOAirport DestinationAirport {
            get {
                return this.DestinationAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinationAirportField, value) != true)) {
                    this.DestinationAirportField = value;
                    this.RaisePropertyChanged("DestinationAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int Flightlevel {
            get {
                return this.FlightlevelField;
            }
            set {
                if ((this.FlightlevelField.Equals(value) != true)) {
                    this.FlightlevelField = value;
                    this.RaisePropertyChanged("Flightlevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public EDTOFlightLevelUnit FilingFlightLevelUnit {
            get {
                return this.FilingFlightLevelUnitField;
            }
            set {
                if ((this.FilingFlightLevelUnitField.Equals(value) != true)) {
                    this.FilingFlightLevelUnitField = value;
                    this.RaisePropertyChanged("FilingFlightLevelUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public EDTORoute FlightRoute {
            get {
                return this.FlightRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightRouteField, value) != true)) {
                    this.FlightRouteField = value;
                    this.RaisePropertyChanged("FlightRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public EDTORoute ALT1Route {
            get {
                return this.ALT1RouteField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT1RouteField, value) != true)) {
                    this.ALT1RouteField = value;
                    this.RaisePropertyChanged("ALT1Route");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public EDTORoute ALT2Route {
            get {
                return this.ALT2RouteField;
            }
            set {
                if ((object.ReferenceEquals(this.ALT2RouteField, value) != true)) {
                    this.ALT2RouteField = value;
                    this.RaisePropertyChanged("ALT2Route");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public EDTORoute DALTRoute {
            get {
                return this.DALTRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.DALTRouteField, value) != true)) {
                    this.DALTRouteField = value;
                    this.RaisePropertyChanged("DALTRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public System.Nullable<int> MassAndBalanceConfigurationId {
            get {
                return this.MassAndBalanceConfigurationIdField;
            }
            set {
                if ((this.MassAndBalanceConfigurationIdField.Equals(value) != true)) {
                    this.MassAndBalanceConfigurationIdField = value;
                    this.RaisePropertyChanged("MassAndBalanceConfigurationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public int ClimbProfileId {
            get {
                return this.ClimbProfileIdField;
            }
            set {
                if ((this.ClimbProfileIdField.Equals(value) != true)) {
                    this.ClimbProfileIdField = value;
                    this.RaisePropertyChanged("ClimbProfileId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public int CruiseProfileId {
            get {
                return this.CruiseProfileIdField;
            }
            set {
                if ((this.CruiseProfileIdField.Equals(value) != true)) {
                    this.CruiseProfileIdField = value;
                    this.RaisePropertyChanged("CruiseProfileId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public EDTOCruiseProfile CruiseProfile {
            get {
                return this.CruiseProfileField;
            }
            set {
                if ((object.ReferenceEquals(this.CruiseProfileField, value) != true)) {
                    this.CruiseProfileField = value;
                    this.RaisePropertyChanged("CruiseProfile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public int DescendProfileId {
            get {
                return this.DescendProfileIdField;
            }
            set {
                if ((this.DescendProfileIdField.Equals(value) != true)) {
                    this.DescendProfileIdField = value;
                    this.RaisePropertyChanged("DescendProfileId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public EDTOAirport ALT1 {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public EDTOAirport ALT2 {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public EDTOAirport DALT {
            get {
                return this.DALTField;
            }
            set {
                if ((object.ReferenceEquals(this.DALTField, value) != true)) {
                    this.DALTField = value;
                    this.RaisePropertyChanged("DALT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public int FlightlevelAlt1 {
            get {
                return this.FlightlevelAlt1Field;
            }
            set {
                if ((this.FlightlevelAlt1Field.Equals(value) != true)) {
                    this.FlightlevelAlt1Field = value;
                    this.RaisePropertyChanged("FlightlevelAlt1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public int FlightlevelAlt2 {
            get {
                return this.FlightlevelAlt2Field;
            }
            set {
                if ((this.FlightlevelAlt2Field.Equals(value) != true)) {
                    this.FlightlevelAlt2Field = value;
                    this.RaisePropertyChanged("FlightlevelAlt2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public int FlightlevelDAlt {
            get {
                return this.FlightlevelDAltField;
            }
            set {
                if ((this.FlightlevelDAltField.Equals(value) != true)) {
                    this.FlightlevelDAltField = value;
                    this.RaisePropertyChanged("FlightlevelDAlt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public EDTOPaxCompartmentList PaxCompartmentList {
            get {
                return this.PaxCompartmentListField;
            }
            set {
                if ((object.ReferenceEquals(this.PaxCompartmentListField, value) != true)) {
                    this.PaxCompartmentListField = value;
                    this.RaisePropertyChanged("PaxCompartmentList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public EDTOCargoCompartmentList CargoCompartmentList {
            get {
                return this.CargoCompartmentListField;
            }
            set {
                if ((object.ReferenceEquals(this.CargoCompartmentListField, value) != true)) {
                    this.CargoCompartmentListField = value;
                    this.RaisePropertyChanged("CargoCompartmentList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public EDTOWindType SelectedWindType {
            get {
                return this.SelectedWindTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SelectedWindTypeField, value) != true)) {
                    this.SelectedWindTypeField = value;
                    this.RaisePropertyChanged("SelectedWindType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public int SelectedWindTypeValue {
            get {
                return this.SelectedWindTypeValueField;
            }
            set {
                if ((this.SelectedWindTypeValueField.Equals(value) != true)) {
                    this.SelectedWindTypeValueField = value;
                    this.RaisePropertyChanged("SelectedWindTypeValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public bool ShouldCarryMaxCargo {
            get {
                return this.ShouldCarryMaxCargoField;
            }
            set {
                if ((this.ShouldCarryMaxCargoField.Equals(value) != true)) {
                    this.ShouldCarryMaxCargoField = value;
                    this.RaisePropertyChanged("ShouldCarryMaxCargo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public bool AllowCargoOffload {
            get {
                return this.AllowCargoOffloadField;
            }
            set {
                if ((this.AllowCargoOffloadField.Equals(value) != true)) {
                    this.AllowCargoOffloadField = value;
                    this.RaisePropertyChanged("AllowCargoOffload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public bool UseETOPS {
            get {
                return this.UseETOPSField;
            }
            set {
                if ((this.UseETOPSField.Equals(value) != true)) {
                    this.UseETOPSField = value;
                    this.RaisePropertyChanged("UseETOPS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public bool IncludeEETInATCRemarks {
            get {
                return this.IncludeEETInATCRemarksField;
            }
            set {
                if ((this.IncludeEETInATCRemarksField.Equals(value) != true)) {
                    this.IncludeEETInATCRemarksField = value;
                    this.RaisePropertyChanged("IncludeEETInATCRemarks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string TypeOfFlightEnum {
            get {
                return this.TypeOfFlightEnumField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeOfFlightEnumField, value) != true)) {
                    this.TypeOfFlightEnumField = value;
                    this.RaisePropertyChanged("TypeOfFlightEnum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string ATCItem18Code {
            get {
                return this.ATCItem18CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ATCItem18CodeField, value) != true)) {
                    this.ATCItem18CodeField = value;
                    this.RaisePropertyChanged("ATCItem18Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public EDTOUser User {
            get {
                return this.UserField;
            }
            set {
                if ((object.ReferenceEquals(this.UserField, value) != true)) {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string AccountICAO {
            get {
                return this.AccountICAOField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountICAOField, value) != true)) {
                    this.AccountICAOField = value;
                    this.RaisePropertyChanged("AccountICAO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public int NumberOfAircrafts {
            get {
                return this.NumberOfAircraftsField;
            }
            set {
                if ((this.NumberOfAircraftsField.Equals(value) != true)) {
                    this.NumberOfAircraftsField = value;
                    this.RaisePropertyChanged("NumberOfAircrafts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public EDTOCrewCompartmentList Crew {
            get {
                return this.CrewField;
            }
            set {
                if ((object.ReferenceEquals(this.CrewField, value) != true)) {
                    this.CrewField = value;
                    this.RaisePropertyChanged("Crew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public EDTOFuel Fuel {
            get {
                return this.FuelField;
            }
            set {
                if ((object.ReferenceEquals(this.FuelField, value) != true)) {
                    this.FuelField = value;
                    this.RaisePropertyChanged("Fuel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ExtensionData", EmitDefaultValue=false, Order=48)]
        public SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference.ExtensionDataObject ExtensionData1 {
            get {
                return this.ExtensionData1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ExtensionData1Field, value) != true)) {
                    this.ExtensionData1Field = value;
                    this.RaisePropertyChanged("ExtensionData1");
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
