namespace SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightValidationFault", Namespace="http://www.selnotix.dk/scheduledflight")]
    public partial class FlightValidationFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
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
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FlightCollection", Namespace="http://www.selnotix.dk/scheduledflight", ItemName="Flight")]
    public partial class FlightCollection : System.Collections.Generic.List<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.Flight> {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightFilingInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.ScheduledFlight.Contract")]
    public partial class FlightFilingInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CalculatedTakeOfTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightFilingStatus[] DetailedFilingStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EstimatedOffBlockTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FilingStatus FilingStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid GufiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCancelledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDelayedField;
        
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
        public System.DateTime CalculatedTakeOfTime {
            get {
                return this.CalculatedTakeOfTimeField;
            }
            set {
                if ((this.CalculatedTakeOfTimeField.Equals(value) != true)) {
                    this.CalculatedTakeOfTimeField = value;
                    this.RaisePropertyChanged("CalculatedTakeOfTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentField, value) != true)) {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightFilingStatus[] DetailedFilingStatus {
            get {
                return this.DetailedFilingStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.DetailedFilingStatusField, value) != true)) {
                    this.DetailedFilingStatusField = value;
                    this.RaisePropertyChanged("DetailedFilingStatus");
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
        public SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FilingStatus FilingStatus {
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
        public bool IsCancelled {
            get {
                return this.IsCancelledField;
            }
            set {
                if ((this.IsCancelledField.Equals(value) != true)) {
                    this.IsCancelledField = value;
                    this.RaisePropertyChanged("IsCancelled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDelayed {
            get {
                return this.IsDelayedField;
            }
            set {
                if ((this.IsDelayedField.Equals(value) != true)) {
                    this.IsDelayedField = value;
                    this.RaisePropertyChanged("IsDelayed");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightFilingStatus", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.ScheduledFlight.Contract")]
    public partial class FlightFilingStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ATCUnitNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FilingStatus FilingStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid GufiField;
        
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
        public string ATCUnitName {
            get {
                return this.ATCUnitNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ATCUnitNameField, value) != true)) {
                    this.ATCUnitNameField = value;
                    this.RaisePropertyChanged("ATCUnitName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FilingStatus FilingStatus {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BasicFlightInfo", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.ScheduledFlight.Contract")]
    public partial class BasicFlightInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Alt1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Alt2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CfmuStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CtotField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepTafField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestTafField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FltField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid GufiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PPSNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StdField;
        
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
        public string Alt1 {
            get {
                return this.Alt1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Alt1Field, value) != true)) {
                    this.Alt1Field = value;
                    this.RaisePropertyChanged("Alt1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alt2 {
            get {
                return this.Alt2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Alt2Field, value) != true)) {
                    this.Alt2Field = value;
                    this.RaisePropertyChanged("Alt2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CfmuStatus {
            get {
                return this.CfmuStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.CfmuStatusField, value) != true)) {
                    this.CfmuStatusField = value;
                    this.RaisePropertyChanged("CfmuStatus");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ctot {
            get {
                return this.CtotField;
            }
            set {
                if ((object.ReferenceEquals(this.CtotField, value) != true)) {
                    this.CtotField = value;
                    this.RaisePropertyChanged("Ctot");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dep {
            get {
                return this.DepField;
            }
            set {
                if ((object.ReferenceEquals(this.DepField, value) != true)) {
                    this.DepField = value;
                    this.RaisePropertyChanged("Dep");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepTaf {
            get {
                return this.DepTafField;
            }
            set {
                if ((object.ReferenceEquals(this.DepTafField, value) != true)) {
                    this.DepTafField = value;
                    this.RaisePropertyChanged("DepTaf");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dest {
            get {
                return this.DestField;
            }
            set {
                if ((object.ReferenceEquals(this.DestField, value) != true)) {
                    this.DestField = value;
                    this.RaisePropertyChanged("Dest");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DestTaf {
            get {
                return this.DestTafField;
            }
            set {
                if ((object.ReferenceEquals(this.DestTafField, value) != true)) {
                    this.DestTafField = value;
                    this.RaisePropertyChanged("DestTaf");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fl {
            get {
                return this.FlField;
            }
            set {
                if ((object.ReferenceEquals(this.FlField, value) != true)) {
                    this.FlField = value;
                    this.RaisePropertyChanged("Fl");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Flt {
            get {
                return this.FltField;
            }
            set {
                if ((object.ReferenceEquals(this.FltField, value) != true)) {
                    this.FltField = value;
                    this.RaisePropertyChanged("Flt");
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Std {
            get {
                return this.StdField;
            }
            set {
                if ((this.StdField.Equals(value) != true)) {
                    this.StdField = value;
                    this.RaisePropertyChanged("Std");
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

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UploadScheduledFlightsServiceClient : System.ServiceModel.ClientBase<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.IUploadScheduledFlightsService>, SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.IUploadScheduledFlightsService {
        
        public UploadScheduledFlightsServiceClient() {
        }
        
        public UploadScheduledFlightsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UploadScheduledFlightsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UploadScheduledFlightsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UploadScheduledFlightsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightChanges UploadScheduledFlights(SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.Flight[] Flights) {
            return base.Channel.UploadScheduledFlights(Flights);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightChanges> UploadScheduledFlightsAsync(SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.Flight[] Flights) {
            return base.Channel.UploadScheduledFlightsAsync(Flights);
        }
        
        public SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightCollection GetScheduledFlights(System.DateTime From, System.DateTime To) {
            return base.Channel.GetScheduledFlights(From, To);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightCollection> GetScheduledFlightsAsync(System.DateTime From, System.DateTime To) {
            return base.Channel.GetScheduledFlightsAsync(From, To);
        }
        
        public SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightFilingInformation[] GetFilingInformationForFlights(System.Guid[] FlightIdentifications) {
            return base.Channel.GetFilingInformationForFlights(FlightIdentifications);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightFilingInformation[]> GetFilingInformationForFlightsAsync(System.Guid[] FlightIdentifications) {
            return base.Channel.GetFilingInformationForFlightsAsync(FlightIdentifications);
        }
        
        public SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.BasicFlightInfo[] GetBasicFlightInfo() {
            return base.Channel.GetBasicFlightInfo();
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.BasicFlightInfo[]> GetBasicFlightInfoAsync() {
            return base.Channel.GetBasicFlightInfoAsync();
        }
    }
}
