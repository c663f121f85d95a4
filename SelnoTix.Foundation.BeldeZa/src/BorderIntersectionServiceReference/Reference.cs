namespace SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BorderIntersectionRequest", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Cont" +
        "racts")]
    [System.SerializableAttribute()]
    public partial class BorderIntersectionRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CalculateAllFIRIntersectionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CalculateCountryBorderIntersectionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.Airspace[] FirsToCalculateIntersectionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.FlightSpecification FlightSpecificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PPSNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PPSUserNameField;
        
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
        public bool CalculateAllFIRIntersections {
            get {
                return this.CalculateAllFIRIntersectionsField;
            }
            set {
                if ((this.CalculateAllFIRIntersectionsField.Equals(value) != true)) {
                    this.CalculateAllFIRIntersectionsField = value;
                    this.RaisePropertyChanged("CalculateAllFIRIntersections");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CalculateCountryBorderIntersections {
            get {
                return this.CalculateCountryBorderIntersectionsField;
            }
            set {
                if ((this.CalculateCountryBorderIntersectionsField.Equals(value) != true)) {
                    this.CalculateCountryBorderIntersectionsField = value;
                    this.RaisePropertyChanged("CalculateCountryBorderIntersections");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.Airspace[] FirsToCalculateIntersections {
            get {
                return this.FirsToCalculateIntersectionsField;
            }
            set {
                if ((object.ReferenceEquals(this.FirsToCalculateIntersectionsField, value) != true)) {
                    this.FirsToCalculateIntersectionsField = value;
                    this.RaisePropertyChanged("FirsToCalculateIntersections");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.FlightSpecification FlightSpecification {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PPSUserName {
            get {
                return this.PPSUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PPSUserNameField, value) != true)) {
                    this.PPSUserNameField = value;
                    this.RaisePropertyChanged("PPSUserName");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightSpecification", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Cont" +
        "racts")]
    [System.SerializableAttribute()]
    public partial class FlightSpecification : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ATCRouteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AircraftTailNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.FlightCalculationOptions CalculationOptionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepartureAirportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinationAirportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> FlightLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ICAOIdentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ScheduledTimeOfDepartureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeOfAircraftField;
        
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
        public string ATCRoute {
            get {
                return this.ATCRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.ATCRouteField, value) != true)) {
                    this.ATCRouteField = value;
                    this.RaisePropertyChanged("ATCRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftTailNumber {
            get {
                return this.AircraftTailNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftTailNumberField, value) != true)) {
                    this.AircraftTailNumberField = value;
                    this.RaisePropertyChanged("AircraftTailNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.FlightCalculationOptions CalculationOptions {
            get {
                return this.CalculationOptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.CalculationOptionsField, value) != true)) {
                    this.CalculationOptionsField = value;
                    this.RaisePropertyChanged("CalculationOptions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartureAirport {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DestinationAirport {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> FlightLevel {
            get {
                return this.FlightLevelField;
            }
            set {
                if ((this.FlightLevelField.Equals(value) != true)) {
                    this.FlightLevelField = value;
                    this.RaisePropertyChanged("FlightLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ICAOIdent {
            get {
                return this.ICAOIdentField;
            }
            set {
                if ((object.ReferenceEquals(this.ICAOIdentField, value) != true)) {
                    this.ICAOIdentField = value;
                    this.RaisePropertyChanged("ICAOIdent");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeOfAircraft {
            get {
                return this.TypeOfAircraftField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeOfAircraftField, value) != true)) {
                    this.TypeOfAircraftField = value;
                    this.RaisePropertyChanged("TypeOfAircraft");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Airspace", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Cont" +
        "racts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.NationalAirspace))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.SpecialActivityAirspace))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.TemporaryFlightRestrictedAirspace))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.FIR))]
    [System.SerializableAttribute()]
    public partial class Airspace : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LowerFLLimitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShapeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpperFLLimitField;
        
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
        public int LowerFLLimit {
            get {
                return this.LowerFLLimitField;
            }
            set {
                if ((this.LowerFLLimitField.Equals(value) != true)) {
                    this.LowerFLLimitField = value;
                    this.RaisePropertyChanged("LowerFLLimit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Shape {
            get {
                return this.ShapeField;
            }
            set {
                if ((object.ReferenceEquals(this.ShapeField, value) != true)) {
                    this.ShapeField = value;
                    this.RaisePropertyChanged("Shape");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UpperFLLimit {
            get {
                return this.UpperFLLimitField;
            }
            set {
                if ((this.UpperFLLimitField.Equals(value) != true)) {
                    this.UpperFLLimitField = value;
                    this.RaisePropertyChanged("UpperFLLimit");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NationalAirspace", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Cont" +
        "racts")]
    [System.SerializableAttribute()]
    public partial class NationalAirspace : SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.Airspace {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryCode {
            get {
                return this.CountryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryCodeField, value) != true)) {
                    this.CountryCodeField = value;
                    this.RaisePropertyChanged("CountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryName {
            get {
                return this.CountryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryNameField, value) != true)) {
                    this.CountryNameField = value;
                    this.RaisePropertyChanged("CountryName");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpecialActivityAirspace", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Cont" +
        "racts")]
    [System.SerializableAttribute()]
    public partial class SpecialActivityAirspace : SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.Airspace {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemporaryFlightRestrictedAirspace", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Cont" +
        "racts")]
    [System.SerializableAttribute()]
    public partial class TemporaryFlightRestrictedAirspace : SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.Airspace {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FIR", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Cont" +
        "racts")]
    [System.SerializableAttribute()]
    public partial class FIR : SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.Airspace {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ICAOCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ICAOCode {
            get {
                return this.ICAOCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ICAOCodeField, value) != true)) {
                    this.ICAOCodeField = value;
                    this.RaisePropertyChanged("ICAOCode");
                }
            }
        }
    }
}
