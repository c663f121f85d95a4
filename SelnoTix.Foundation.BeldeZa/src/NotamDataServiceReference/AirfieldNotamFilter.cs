namespace SelnoTix.Foundation.BeldeZa.NotamDataServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirfieldNotamFilter", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataService.Co" +
        "ntract.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirNotamFilter))]
    public class AirfieldNotamFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeInternationalNotamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeUsDomesticNotamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeUsFdcNotamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeCanadianDomesticNotamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeMilitaryNotamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FaaNotamsPreferredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] OmitTrafficQualifiersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OmittedNotamKey[] OmitIndividualNotamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] OmitQCodesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] OmitPurposeQualifiersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RequestedValidityStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RequestedValidityEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EffectiveAgeDaysField;
        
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
        public bool IncludeInternationalNotams {
            get {
                return this.IncludeInternationalNotamsField;
            }
            set {
                if ((this.IncludeInternationalNotamsField.Equals(value) != true)) {
                    this.IncludeInternationalNotamsField = value;
                    this.RaisePropertyChanged("IncludeInternationalNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeUsDomesticNotams {
            get {
                return this.IncludeUsDomesticNotamsField;
            }
            set {
                if ((this.IncludeUsDomesticNotamsField.Equals(value) != true)) {
                    this.IncludeUsDomesticNotamsField = value;
                    this.RaisePropertyChanged("IncludeUsDomesticNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeUsFdcNotams {
            get {
                return this.IncludeUsFdcNotamsField;
            }
            set {
                if ((this.IncludeUsFdcNotamsField.Equals(value) != true)) {
                    this.IncludeUsFdcNotamsField = value;
                    this.RaisePropertyChanged("IncludeUsFdcNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IncludeCanadianDomesticNotams {
            get {
                return this.IncludeCanadianDomesticNotamsField;
            }
            set {
                if ((this.IncludeCanadianDomesticNotamsField.Equals(value) != true)) {
                    this.IncludeCanadianDomesticNotamsField = value;
                    this.RaisePropertyChanged("IncludeCanadianDomesticNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IncludeMilitaryNotams {
            get {
                return this.IncludeMilitaryNotamsField;
            }
            set {
                if ((this.IncludeMilitaryNotamsField.Equals(value) != true)) {
                    this.IncludeMilitaryNotamsField = value;
                    this.RaisePropertyChanged("IncludeMilitaryNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool FaaNotamsPreferred {
            get {
                return this.FaaNotamsPreferredField;
            }
            set {
                if ((this.FaaNotamsPreferredField.Equals(value) != true)) {
                    this.FaaNotamsPreferredField = value;
                    this.RaisePropertyChanged("FaaNotamsPreferred");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string[] OmitTrafficQualifiers {
            get {
                return this.OmitTrafficQualifiersField;
            }
            set {
                if ((object.ReferenceEquals(this.OmitTrafficQualifiersField, value) != true)) {
                    this.OmitTrafficQualifiersField = value;
                    this.RaisePropertyChanged("OmitTrafficQualifiers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public OmittedNotamKey[] OmitIndividualNotams {
            get {
                return this.OmitIndividualNotamsField;
            }
            set {
                if ((object.ReferenceEquals(this.OmitIndividualNotamsField, value) != true)) {
                    this.OmitIndividualNotamsField = value;
                    this.RaisePropertyChanged("OmitIndividualNotams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string[] OmitQCodes {
            get {
                return this.OmitQCodesField;
            }
            set {
                if ((object.ReferenceEquals(this.OmitQCodesField, value) != true)) {
                    this.OmitQCodesField = value;
                    this.RaisePropertyChanged("OmitQCodes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string[] OmitPurposeQualifiers {
            get {
                return this.OmitPurposeQualifiersField;
            }
            set {
                if ((object.ReferenceEquals(this.OmitPurposeQualifiersField, value) != true)) {
                    this.OmitPurposeQualifiersField = value;
                    this.RaisePropertyChanged("OmitPurposeQualifiers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.DateTime RequestedValidityStart {
            get {
                return this.RequestedValidityStartField;
            }
            set {
                if ((this.RequestedValidityStartField.Equals(value) != true)) {
                    this.RequestedValidityStartField = value;
                    this.RaisePropertyChanged("RequestedValidityStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.DateTime RequestedValidityEnd {
            get {
                return this.RequestedValidityEndField;
            }
            set {
                if ((this.RequestedValidityEndField.Equals(value) != true)) {
                    this.RequestedValidityEndField = value;
                    this.RaisePropertyChanged("RequestedValidityEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int EffectiveAgeDays {
            get {
                return this.EffectiveAgeDaysField;
            }
            set {
                if ((this.EffectiveAgeDaysField.Equals(value) != true)) {
                    this.EffectiveAgeDaysField = value;
                    this.RaisePropertyChanged("EffectiveAgeDays");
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
