namespace SelnoTix.Foundation.BeldeZa.NotamDataServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OmittedNotamMetadata", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataService.Co" +
        "ntract.Data")]
    public class OmittedNotamMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AirportIcaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirIcaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IcaoFormatNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OmittedNotamRule RuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private NotamType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int YearField;
        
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
        public string AirportIcao {
            get {
                return this.AirportIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportIcaoField, value) != true)) {
                    this.AirportIcaoField = value;
                    this.RaisePropertyChanged("AirportIcao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirIcao {
            get {
                return this.FirIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.FirIcaoField, value) != true)) {
                    this.FirIcaoField = value;
                    this.RaisePropertyChanged("FirIcao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IcaoFormatNumber {
            get {
                return this.IcaoFormatNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.IcaoFormatNumberField, value) != true)) {
                    this.IcaoFormatNumberField = value;
                    this.RaisePropertyChanged("IcaoFormatNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberField, value) != true)) {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OmittedNotamRule Rule {
            get {
                return this.RuleField;
            }
            set {
                if ((this.RuleField.Equals(value) != true)) {
                    this.RuleField = value;
                    this.RaisePropertyChanged("Rule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotamType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Year {
            get {
                return this.YearField;
            }
            set {
                if ((this.YearField.Equals(value) != true)) {
                    this.YearField = value;
                    this.RaisePropertyChanged("Year");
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
