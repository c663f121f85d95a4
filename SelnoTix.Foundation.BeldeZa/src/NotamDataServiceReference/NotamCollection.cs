namespace SelnoTix.Foundation.BeldeZa.NotamDataServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotamCollection", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataService.Co" +
        "ntract.Data")]
    public class NotamCollection : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocationIcaoIdentifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumberOfItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OmittedNotamMetadata[] ExcludedNotamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private NotamItem[] NotamItemListField;
        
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
        public string LocationIcaoIdentifier {
            get {
                return this.LocationIcaoIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationIcaoIdentifierField, value) != true)) {
                    this.LocationIcaoIdentifierField = value;
                    this.RaisePropertyChanged("LocationIcaoIdentifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfItems {
            get {
                return this.NumberOfItemsField;
            }
            set {
                if ((this.NumberOfItemsField.Equals(value) != true)) {
                    this.NumberOfItemsField = value;
                    this.RaisePropertyChanged("NumberOfItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public OmittedNotamMetadata[] ExcludedNotams {
            get {
                return this.ExcludedNotamsField;
            }
            set {
                if ((object.ReferenceEquals(this.ExcludedNotamsField, value) != true)) {
                    this.ExcludedNotamsField = value;
                    this.RaisePropertyChanged("ExcludedNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public NotamItem[] NotamItemList {
            get {
                return this.NotamItemListField;
            }
            set {
                if ((object.ReferenceEquals(this.NotamItemListField, value) != true)) {
                    this.NotamItemListField = value;
                    this.RaisePropertyChanged("NotamItemList");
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
