namespace SelnoTix.Foundation.BeldeZa.GoogleEarthFlightServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GEFlightsSoapClient : System.ServiceModel.ClientBase<GEFlightsSoap>, GEFlightsSoap {
        
        public GEFlightsSoapClient() {
        }
        
        public GEFlightsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GEFlightsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GEFlightsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GEFlightsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCustomerAirborneFlightsResponse GEFlightsSoap.GetCustomerAirborneFlights(GetCustomerAirborneFlightsRequest request) {
            return base.Channel.GetCustomerAirborneFlights(request);
        }
        
        public string GetCustomerAirborneFlights(string userName, string psw) {
            GetCustomerAirborneFlightsRequest inValue = new GetCustomerAirborneFlightsRequest();
            inValue.Body = new GetCustomerAirborneFlightsRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.psw = psw;
            GetCustomerAirborneFlightsResponse retVal = ((GEFlightsSoap)(this)).GetCustomerAirborneFlights(inValue);
            return retVal.Body.GetCustomerAirborneFlightsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCustomerAirborneFlightsResponse> GEFlightsSoap.GetCustomerAirborneFlightsAsync(GetCustomerAirborneFlightsRequest request) {
            return base.Channel.GetCustomerAirborneFlightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCustomerAirborneFlightsResponse> GetCustomerAirborneFlightsAsync(string userName, string psw) {
            GetCustomerAirborneFlightsRequest inValue = new GetCustomerAirborneFlightsRequest();
            inValue.Body = new GetCustomerAirborneFlightsRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.psw = psw;
            return ((GEFlightsSoap)(this)).GetCustomerAirborneFlightsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCustomerTodayFlightsResponse GEFlightsSoap.GetCustomerTodayFlights(GetCustomerTodayFlightsRequest request) {
            return base.Channel.GetCustomerTodayFlights(request);
        }
        
        public string GetCustomerTodayFlights(string userName, string psw) {
            GetCustomerTodayFlightsRequest inValue = new GetCustomerTodayFlightsRequest();
            inValue.Body = new GetCustomerTodayFlightsRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.psw = psw;
            GetCustomerTodayFlightsResponse retVal = ((GEFlightsSoap)(this)).GetCustomerTodayFlights(inValue);
            return retVal.Body.GetCustomerTodayFlightsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCustomerTodayFlightsResponse> GEFlightsSoap.GetCustomerTodayFlightsAsync(GetCustomerTodayFlightsRequest request) {
            return base.Channel.GetCustomerTodayFlightsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCustomerTodayFlightsResponse> GetCustomerTodayFlightsAsync(string userName, string psw) {
            GetCustomerTodayFlightsRequest inValue = new GetCustomerTodayFlightsRequest();
            inValue.Body = new GetCustomerTodayFlightsRequestBody();
            inValue.Body.userName = userName;
            inValue.Body.psw = psw;
            return ((GEFlightsSoap)(this)).GetCustomerTodayFlightsAsync(inValue);
        }
    }
}
namespace SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegisteredFlight", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.D" +
        "ataContracts")]
    public class RegisteredFlight : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FlightPlan FlightPlanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PPSNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationVersion {
            get {
                return this.ApplicationVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationVersionField, value) != true)) {
                    this.ApplicationVersionField = value;
                    this.RaisePropertyChanged("ApplicationVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FlightPlan FlightPlan {
            get {
                return this.FlightPlanField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightPlanField, value) != true)) {
                    this.FlightPlanField = value;
                    this.RaisePropertyChanged("FlightPlan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PPSName {
            get {
                return this.PPSNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PPSNameField, value) != true)) {
                    this.PPSNameField = value;
                    this.RaisePropertyChanged("PPSName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightPlan", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.D" +
        "ataContracts")]
    public class FlightPlan : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.AdditionalFlightPlanInformation AdditionalFlightPlanInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.AircraftInformation AircraftInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Airport[] AirportsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.BraraFenInformation BraraFenInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.CrewInformation CrewInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FilingInformation FilingInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FlightIdentification FlightIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FlightPlanSummary FlightPlanSummaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FuelInformation FuelInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Load[] LoadListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Mass[] MassListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.RecalculationInformation RecalculationInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.RouteInformation RouteInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.ScheduleFlightInformation ScheduleFlightInformationField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.AdditionalFlightPlanInformation AdditionalFlightPlanInformation {
            get {
                return this.AdditionalFlightPlanInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalFlightPlanInformationField, value) != true)) {
                    this.AdditionalFlightPlanInformationField = value;
                    this.RaisePropertyChanged("AdditionalFlightPlanInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.AircraftInformation AircraftInformation {
            get {
                return this.AircraftInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftInformationField, value) != true)) {
                    this.AircraftInformationField = value;
                    this.RaisePropertyChanged("AircraftInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Airport[] Airports {
            get {
                return this.AirportsField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportsField, value) != true)) {
                    this.AirportsField = value;
                    this.RaisePropertyChanged("Airports");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.BraraFenInformation BraraFenInformation {
            get {
                return this.BraraFenInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.BraraFenInformationField, value) != true)) {
                    this.BraraFenInformationField = value;
                    this.RaisePropertyChanged("BraraFenInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.CrewInformation CrewInformation {
            get {
                return this.CrewInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.CrewInformationField, value) != true)) {
                    this.CrewInformationField = value;
                    this.RaisePropertyChanged("CrewInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FilingInformation FilingInformation {
            get {
                return this.FilingInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.FilingInformationField, value) != true)) {
                    this.FilingInformationField = value;
                    this.RaisePropertyChanged("FilingInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FlightIdentification FlightIdentification {
            get {
                return this.FlightIdentificationField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightIdentificationField, value) != true)) {
                    this.FlightIdentificationField = value;
                    this.RaisePropertyChanged("FlightIdentification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FlightPlanSummary FlightPlanSummary {
            get {
                return this.FlightPlanSummaryField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightPlanSummaryField, value) != true)) {
                    this.FlightPlanSummaryField = value;
                    this.RaisePropertyChanged("FlightPlanSummary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FuelInformation FuelInformation {
            get {
                return this.FuelInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.FuelInformationField, value) != true)) {
                    this.FuelInformationField = value;
                    this.RaisePropertyChanged("FuelInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Load[] LoadList {
            get {
                return this.LoadListField;
            }
            set {
                if ((object.ReferenceEquals(this.LoadListField, value) != true)) {
                    this.LoadListField = value;
                    this.RaisePropertyChanged("LoadList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Mass[] MassList {
            get {
                return this.MassListField;
            }
            set {
                if ((object.ReferenceEquals(this.MassListField, value) != true)) {
                    this.MassListField = value;
                    this.RaisePropertyChanged("MassList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.RecalculationInformation RecalculationInformation {
            get {
                return this.RecalculationInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.RecalculationInformationField, value) != true)) {
                    this.RecalculationInformationField = value;
                    this.RaisePropertyChanged("RecalculationInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.RouteInformation RouteInformation {
            get {
                return this.RouteInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.RouteInformationField, value) != true)) {
                    this.RouteInformationField = value;
                    this.RaisePropertyChanged("RouteInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.ScheduleFlightInformation ScheduleFlightInformation {
            get {
                return this.ScheduleFlightInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleFlightInformationField, value) != true)) {
                    this.ScheduleFlightInformationField = value;
                    this.RaisePropertyChanged("ScheduleFlightInformation");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalFlightPlanInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.D" +
        "ataContracts")]
    public class AdditionalFlightPlanInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLTAsStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double GainLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GainLossDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.PassThroughData[] PassThroughInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.PassengerInformation PassengerInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.ATCTypeOfFlight TypeOfFlightField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FLTAsString {
            get {
                return this.FLTAsStringField;
            }
            set {
                if ((object.ReferenceEquals(this.FLTAsStringField, value) != true)) {
                    this.FLTAsStringField = value;
                    this.RaisePropertyChanged("FLTAsString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GainLoss {
            get {
                return this.GainLossField;
            }
            set {
                if ((this.GainLossField.Equals(value) != true)) {
                    this.GainLossField = value;
                    this.RaisePropertyChanged("GainLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GainLossDescription {
            get {
                return this.GainLossDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.GainLossDescriptionField, value) != true)) {
                    this.GainLossDescriptionField = value;
                    this.RaisePropertyChanged("GainLossDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.PassThroughData[] PassThroughInformation {
            get {
                return this.PassThroughInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.PassThroughInformationField, value) != true)) {
                    this.PassThroughInformationField = value;
                    this.RaisePropertyChanged("PassThroughInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.PassengerInformation PassengerInformation {
            get {
                return this.PassengerInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.PassengerInformationField, value) != true)) {
                    this.PassengerInformationField = value;
                    this.RaisePropertyChanged("PassengerInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.ATCTypeOfFlight TypeOfFlight {
            get {
                return this.TypeOfFlightField;
            }
            set {
                if ((this.TypeOfFlightField.Equals(value) != true)) {
                    this.TypeOfFlightField = value;
                    this.RaisePropertyChanged("TypeOfFlight");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.D" +
        "ataContracts")]
    public class AircraftInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AircraftConfigurationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AircraftIcaoTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AircraftRegistrationField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AircraftConfigurationId {
            get {
                return this.AircraftConfigurationIdField;
            }
            set {
                if ((this.AircraftConfigurationIdField.Equals(value) != true)) {
                    this.AircraftConfigurationIdField = value;
                    this.RaisePropertyChanged("AircraftConfigurationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftIcaoType {
            get {
                return this.AircraftIcaoTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftIcaoTypeField, value) != true)) {
                    this.AircraftIcaoTypeField = value;
                    this.RaisePropertyChanged("AircraftIcaoType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftRegistration {
            get {
                return this.AircraftRegistrationField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftRegistrationField, value) != true)) {
                    this.AircraftRegistrationField = value;
                    this.RaisePropertyChanged("AircraftRegistration");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BraraFenInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.D" +
        "ataContracts")]
    public class BraraFenInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DownloadTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DownloadedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlightLogIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UploadTimeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DownloadTime {
            get {
                return this.DownloadTimeField;
            }
            set {
                if ((this.DownloadTimeField.Equals(value) != true)) {
                    this.DownloadTimeField = value;
                    this.RaisePropertyChanged("DownloadTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DownloadedBy {
            get {
                return this.DownloadedByField;
            }
            set {
                if ((object.ReferenceEquals(this.DownloadedByField, value) != true)) {
                    this.DownloadedByField = value;
                    this.RaisePropertyChanged("DownloadedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlightLogId {
            get {
                return this.FlightLogIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightLogIdField, value) != true)) {
                    this.FlightLogIdField = value;
                    this.RaisePropertyChanged("FlightLogId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UploadTime {
            get {
                return this.UploadTimeField;
            }
            set {
                if ((this.UploadTimeField.Equals(value) != true)) {
                    this.UploadTimeField = value;
                    this.RaisePropertyChanged("UploadTime");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CrewInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.D" +
        "ataContracts")]
    public class CrewInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Crew[] CrewListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CrewTotalField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Crew[] CrewList {
            get {
                return this.CrewListField;
            }
            set {
                if ((object.ReferenceEquals(this.CrewListField, value) != true)) {
                    this.CrewListField = value;
                    this.RaisePropertyChanged("CrewList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CrewTotal {
            get {
                return this.CrewTotalField;
            }
            set {
                if ((this.CrewTotalField.Equals(value) != true)) {
                    this.CrewTotalField = value;
                    this.RaisePropertyChanged("CrewTotal");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FilingInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.D" +
        "ataContracts")]
    public class FilingInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ASFilingRouteKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FiledFlightPlanIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Airport[] FilingAirportsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FilingStatus FilingStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FilingTimeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ASFilingRouteKey {
            get {
                return this.ASFilingRouteKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ASFilingRouteKeyField, value) != true)) {
                    this.ASFilingRouteKeyField = value;
                    this.RaisePropertyChanged("ASFilingRouteKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FiledFlightPlanId {
            get {
                return this.FiledFlightPlanIdField;
            }
            set {
                if ((this.FiledFlightPlanIdField.Equals(value) != true)) {
                    this.FiledFlightPlanIdField = value;
                    this.RaisePropertyChanged("FiledFlightPlanId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.Airport[] FilingAirports {
            get {
                return this.FilingAirportsField;
            }
            set {
                if ((object.ReferenceEquals(this.FilingAirportsField, value) != true)) {
                    this.FilingAirportsField = value;
                    this.RaisePropertyChanged("FilingAirports");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference.FilingStatus FilingStatus {
            get {
                return this.FilingStatusField;
            }
            set {
                if ((this.FilingStatusField.Equals(value) != true)) {
                    this.FilingStatusField = value;
                    this.RaisePropertyChanged("FilingStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FilingTime {
            get {
                return this.FilingTimeField;
            }
            set {
                if ((this.FilingTimeField.Equals(value) != true)) {
                    this.FilingTimeField = value;
                    this.RaisePropertyChanged("FilingTime");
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
