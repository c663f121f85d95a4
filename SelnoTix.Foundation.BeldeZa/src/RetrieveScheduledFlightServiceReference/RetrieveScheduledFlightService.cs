namespace SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ScheduledFlightCollection", Namespace="http://www.selnotix.dk/scheduledflight/internal", ItemName="ScheduledFlight")]
    public partial class ScheduledFlightCollection : System.Collections.Generic.List<SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.ScheduledFlight> {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduledFlight", Namespace="http://www.selnotix.dk/scheduledflight/internal")]
    public partial class ScheduledFlight : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.AdditionalFlightInfo AdditionalFlightPlanInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Load[] AircraftLoadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Mass[] AircraftMassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AircraftRegistrationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Airport[] AirportsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AutomaticProcessingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommercialFlightNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Crew[] CrewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.CustomReferences CustomReferencesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EstimatedOffBlockTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalFlightIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid GufiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IcaoFlightNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.PassThrough[] PassThroughField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Pax[] PassengerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ScheduledFlightIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ScheduledTimeOfArrivalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ScheduledTimeOfDepartureField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.AdditionalFlightInfo AdditionalFlightPlanInfo {
            get {
                return this.AdditionalFlightPlanInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalFlightPlanInfoField, value) != true)) {
                    this.AdditionalFlightPlanInfoField = value;
                    this.RaisePropertyChanged("AdditionalFlightPlanInfo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Load[] AircraftLoad {
            get {
                return this.AircraftLoadField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftLoadField, value) != true)) {
                    this.AircraftLoadField = value;
                    this.RaisePropertyChanged("AircraftLoad");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Mass[] AircraftMass {
            get {
                return this.AircraftMassField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftMassField, value) != true)) {
                    this.AircraftMassField = value;
                    this.RaisePropertyChanged("AircraftMass");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Airport[] Airports {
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AutomaticProcessing {
            get {
                return this.AutomaticProcessingField;
            }
            set {
                if ((this.AutomaticProcessingField.Equals(value) != true)) {
                    this.AutomaticProcessingField = value;
                    this.RaisePropertyChanged("AutomaticProcessing");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommercialFlightNumber {
            get {
                return this.CommercialFlightNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CommercialFlightNumberField, value) != true)) {
                    this.CommercialFlightNumberField = value;
                    this.RaisePropertyChanged("CommercialFlightNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Crew[] Crew {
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.CustomReferences CustomReferences {
            get {
                return this.CustomReferencesField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomReferencesField, value) != true)) {
                    this.CustomReferencesField = value;
                    this.RaisePropertyChanged("CustomReferences");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EstimatedOffBlockTime {
            get {
                return this.EstimatedOffBlockTimeField;
            }
            set {
                if ((this.EstimatedOffBlockTimeField.Equals(value) != true)) {
                    this.EstimatedOffBlockTimeField = value;
                    this.RaisePropertyChanged("EstimatedOffBlockTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalFlightId {
            get {
                return this.ExternalFlightIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalFlightIdField, value) != true)) {
                    this.ExternalFlightIdField = value;
                    this.RaisePropertyChanged("ExternalFlightId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Gufi {
            get {
                return this.GufiField;
            }
            set {
                if ((this.GufiField.Equals(value) != true)) {
                    this.GufiField = value;
                    this.RaisePropertyChanged("Gufi");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IcaoFlightNumber {
            get {
                return this.IcaoFlightNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.IcaoFlightNumberField, value) != true)) {
                    this.IcaoFlightNumberField = value;
                    this.RaisePropertyChanged("IcaoFlightNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.PassThrough[] PassThrough {
            get {
                return this.PassThroughField;
            }
            set {
                if ((object.ReferenceEquals(this.PassThroughField, value) != true)) {
                    this.PassThroughField = value;
                    this.RaisePropertyChanged("PassThrough");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.Pax[] Passenger {
            get {
                return this.PassengerField;
            }
            set {
                if ((object.ReferenceEquals(this.PassengerField, value) != true)) {
                    this.PassengerField = value;
                    this.RaisePropertyChanged("Passenger");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ScheduledFlightId {
            get {
                return this.ScheduledFlightIdField;
            }
            set {
                if ((this.ScheduledFlightIdField.Equals(value) != true)) {
                    this.ScheduledFlightIdField = value;
                    this.RaisePropertyChanged("ScheduledFlightId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeOfArrival {
            get {
                return this.ScheduledTimeOfArrivalField;
            }
            set {
                if ((this.ScheduledTimeOfArrivalField.Equals(value) != true)) {
                    this.ScheduledTimeOfArrivalField = value;
                    this.RaisePropertyChanged("ScheduledTimeOfArrival");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeOfDeparture {
            get {
                return this.ScheduledTimeOfDepartureField;
            }
            set {
                if ((this.ScheduledTimeOfDepartureField.Equals(value) != true)) {
                    this.ScheduledTimeOfDepartureField = value;
                    this.RaisePropertyChanged("ScheduledTimeOfDeparture");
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalFlightInfo", Namespace="http://www.selnotix.dk/scheduledflight/internal")]
    public partial class AdditionalFlightInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.ATCFlightType AirTrafficControlTypeOfFlightField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference.ATCFlightType AirTrafficControlTypeOfFlight {
            get {
                return this.AirTrafficControlTypeOfFlightField;
            }
            set {
                if ((this.AirTrafficControlTypeOfFlightField.Equals(value) != true)) {
                    this.AirTrafficControlTypeOfFlightField = value;
                    this.RaisePropertyChanged("AirTrafficControlTypeOfFlight");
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomReferences", Namespace="http://www.selnotix.dk/scheduledflight/internal")]
    public partial class CustomReferences : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MilIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RefIDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MilID {
            get {
                return this.MilIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MilIDField, value) != true)) {
                    this.MilIDField = value;
                    this.RaisePropertyChanged("MilID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string RefID {
            get {
                return this.RefIDField;
            }
            set {
                if ((object.ReferenceEquals(this.RefIDField, value) != true)) {
                    this.RefIDField = value;
                    this.RaisePropertyChanged("RefID");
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
