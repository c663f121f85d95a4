namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisAeroDataServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogRequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public class LogRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid GufiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IcaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid LogLinkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogTypeField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Icao {
            get {
                return this.IcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.IcaoField, value) != true)) {
                    this.IcaoField = value;
                    this.RaisePropertyChanged("Icao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid LogLink {
            get {
                return this.LogLinkField;
            }
            set {
                if ((this.LogLinkField.Equals(value) != true)) {
                    this.LogLinkField = value;
                    this.RaisePropertyChanged("LogLink");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogType {
            get {
                return this.LogTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.LogTypeField, value) != true)) {
                    this.LogTypeField = value;
                    this.RaisePropertyChanged("LogType");
                }
            }
        }
        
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
}
