namespace SelnoTix.Foundation.BeldeZa.GenerateRouteServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PerformanceBasedNavigation", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    [System.SerializableAttribute()]
    public partial class PerformanceBasedNavigation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool RNAV10Field;
        
        private bool RNAV1AllField;
        
        private bool RNAV1DMEDMEField;
        
        private bool RNAV1DMEDMEIRUField;
        
        private bool RNAV1GNSSField;
        
        private bool RNAV2AllField;
        
        private bool RNAV2DMEDMEField;
        
        private bool RNAV2DMEDMEIRUField;
        
        private bool RNAV2GNSSField;
        
        private bool RNAV5AllField;
        
        private bool RNAV5DMEField;
        
        private bool RNAV5GNSSField;
        
        private bool RNAV5INSOrIRSField;
        
        private bool RNAV5LoranCField;
        
        private bool RNAV5VORDMEField;
        
        private bool RNP1AllField;
        
        private bool RNP1DMEField;
        
        private bool RNP1DMEIRUField;
        
        private bool RNP1GNSSField;
        
        private bool RNP4Field;
        
        private bool RNPARApproachWithRFField;
        
        private bool RNPARApproachWithoutRFField;
        
        private bool RNPApproachField;
        
        private bool RNPApproachBAROVNAVField;
        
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
        public bool RNAV10 {
            get {
                return this.RNAV10Field;
            }
            set {
                if ((this.RNAV10Field.Equals(value) != true)) {
                    this.RNAV10Field = value;
                    this.RaisePropertyChanged("RNAV10");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV1All {
            get {
                return this.RNAV1AllField;
            }
            set {
                if ((this.RNAV1AllField.Equals(value) != true)) {
                    this.RNAV1AllField = value;
                    this.RaisePropertyChanged("RNAV1All");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV1DMEDME {
            get {
                return this.RNAV1DMEDMEField;
            }
            set {
                if ((this.RNAV1DMEDMEField.Equals(value) != true)) {
                    this.RNAV1DMEDMEField = value;
                    this.RaisePropertyChanged("RNAV1DMEDME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV1DMEDMEIRU {
            get {
                return this.RNAV1DMEDMEIRUField;
            }
            set {
                if ((this.RNAV1DMEDMEIRUField.Equals(value) != true)) {
                    this.RNAV1DMEDMEIRUField = value;
                    this.RaisePropertyChanged("RNAV1DMEDMEIRU");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV1GNSS {
            get {
                return this.RNAV1GNSSField;
            }
            set {
                if ((this.RNAV1GNSSField.Equals(value) != true)) {
                    this.RNAV1GNSSField = value;
                    this.RaisePropertyChanged("RNAV1GNSS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV2All {
            get {
                return this.RNAV2AllField;
            }
            set {
                if ((this.RNAV2AllField.Equals(value) != true)) {
                    this.RNAV2AllField = value;
                    this.RaisePropertyChanged("RNAV2All");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV2DMEDME {
            get {
                return this.RNAV2DMEDMEField;
            }
            set {
                if ((this.RNAV2DMEDMEField.Equals(value) != true)) {
                    this.RNAV2DMEDMEField = value;
                    this.RaisePropertyChanged("RNAV2DMEDME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV2DMEDMEIRU {
            get {
                return this.RNAV2DMEDMEIRUField;
            }
            set {
                if ((this.RNAV2DMEDMEIRUField.Equals(value) != true)) {
                    this.RNAV2DMEDMEIRUField = value;
                    this.RaisePropertyChanged("RNAV2DMEDMEIRU");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV2GNSS {
            get {
                return this.RNAV2GNSSField;
            }
            set {
                if ((this.RNAV2GNSSField.Equals(value) != true)) {
                    this.RNAV2GNSSField = value;
                    this.RaisePropertyChanged("RNAV2GNSS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV5All {
            get {
                return this.RNAV5AllField;
            }
            set {
                if ((this.RNAV5AllField.Equals(value) != true)) {
                    this.RNAV5AllField = value;
                    this.RaisePropertyChanged("RNAV5All");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV5DME {
            get {
                return this.RNAV5DMEField;
            }
            set {
                if ((this.RNAV5DMEField.Equals(value) != true)) {
                    this.RNAV5DMEField = value;
                    this.RaisePropertyChanged("RNAV5DME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV5GNSS {
            get {
                return this.RNAV5GNSSField;
            }
            set {
                if ((this.RNAV5GNSSField.Equals(value) != true)) {
                    this.RNAV5GNSSField = value;
                    this.RaisePropertyChanged("RNAV5GNSS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV5INSOrIRS {
            get {
                return this.RNAV5INSOrIRSField;
            }
            set {
                if ((this.RNAV5INSOrIRSField.Equals(value) != true)) {
                    this.RNAV5INSOrIRSField = value;
                    this.RaisePropertyChanged("RNAV5INSOrIRS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV5LoranC {
            get {
                return this.RNAV5LoranCField;
            }
            set {
                if ((this.RNAV5LoranCField.Equals(value) != true)) {
                    this.RNAV5LoranCField = value;
                    this.RaisePropertyChanged("RNAV5LoranC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNAV5VORDME {
            get {
                return this.RNAV5VORDMEField;
            }
            set {
                if ((this.RNAV5VORDMEField.Equals(value) != true)) {
                    this.RNAV5VORDMEField = value;
                    this.RaisePropertyChanged("RNAV5VORDME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNP1All {
            get {
                return this.RNP1AllField;
            }
            set {
                if ((this.RNP1AllField.Equals(value) != true)) {
                    this.RNP1AllField = value;
                    this.RaisePropertyChanged("RNP1All");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNP1DME {
            get {
                return this.RNP1DMEField;
            }
            set {
                if ((this.RNP1DMEField.Equals(value) != true)) {
                    this.RNP1DMEField = value;
                    this.RaisePropertyChanged("RNP1DME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNP1DMEIRU {
            get {
                return this.RNP1DMEIRUField;
            }
            set {
                if ((this.RNP1DMEIRUField.Equals(value) != true)) {
                    this.RNP1DMEIRUField = value;
                    this.RaisePropertyChanged("RNP1DMEIRU");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNP1GNSS {
            get {
                return this.RNP1GNSSField;
            }
            set {
                if ((this.RNP1GNSSField.Equals(value) != true)) {
                    this.RNP1GNSSField = value;
                    this.RaisePropertyChanged("RNP1GNSS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNP4 {
            get {
                return this.RNP4Field;
            }
            set {
                if ((this.RNP4Field.Equals(value) != true)) {
                    this.RNP4Field = value;
                    this.RaisePropertyChanged("RNP4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNPARApproachWithRF {
            get {
                return this.RNPARApproachWithRFField;
            }
            set {
                if ((this.RNPARApproachWithRFField.Equals(value) != true)) {
                    this.RNPARApproachWithRFField = value;
                    this.RaisePropertyChanged("RNPARApproachWithRF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNPARApproachWithoutRF {
            get {
                return this.RNPARApproachWithoutRFField;
            }
            set {
                if ((this.RNPARApproachWithoutRFField.Equals(value) != true)) {
                    this.RNPARApproachWithoutRFField = value;
                    this.RaisePropertyChanged("RNPARApproachWithoutRF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNPApproach {
            get {
                return this.RNPApproachField;
            }
            set {
                if ((this.RNPApproachField.Equals(value) != true)) {
                    this.RNPApproachField = value;
                    this.RaisePropertyChanged("RNPApproach");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RNPApproachBAROVNAV {
            get {
                return this.RNPApproachBAROVNAVField;
            }
            set {
                if ((this.RNPApproachBAROVNAVField.Equals(value) != true)) {
                    this.RNPApproachBAROVNAVField = value;
                    this.RaisePropertyChanged("RNPApproachBAROVNAV");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RadioAndNavEquipment", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    [System.SerializableAttribute()]
    public partial class RadioAndNavEquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ACARSEquipment ACARSEquipmentField;
        
        private bool ADFField;
        
        private CPDLCEquipment CPDLCEquipmentField;
        
        private bool DMEField;
        
        private bool GBASLandingSystemField;
        
        private bool GNSSField;
        
        private bool HFRTFField;
        
        private bool ILSField;
        
        private bool INSField;
        
        private bool LORANField;
        
        private bool LPVField;
        
        private bool MLSField;
        
        private bool MNPSField;
        
        private bool OtherField;
        
        private bool PBNField;
        
        private RCPEquipment RCPEquipmentField;
        
        private RTFEquipment RTFEquipmentField;
        
        private bool RVSMField;
        
        private bool StandardEquipmentField;
        
        private bool TACANField;
        
        private bool UHFField;
        
        private bool VHFField;
        
        private bool VHF833SpacingField;
        
        private bool VORField;
        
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
        public ACARSEquipment ACARSEquipment {
            get {
                return this.ACARSEquipmentField;
            }
            set {
                if ((object.ReferenceEquals(this.ACARSEquipmentField, value) != true)) {
                    this.ACARSEquipmentField = value;
                    this.RaisePropertyChanged("ACARSEquipment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool ADF {
            get {
                return this.ADFField;
            }
            set {
                if ((this.ADFField.Equals(value) != true)) {
                    this.ADFField = value;
                    this.RaisePropertyChanged("ADF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CPDLCEquipment CPDLCEquipment {
            get {
                return this.CPDLCEquipmentField;
            }
            set {
                if ((object.ReferenceEquals(this.CPDLCEquipmentField, value) != true)) {
                    this.CPDLCEquipmentField = value;
                    this.RaisePropertyChanged("CPDLCEquipment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool DME {
            get {
                return this.DMEField;
            }
            set {
                if ((this.DMEField.Equals(value) != true)) {
                    this.DMEField = value;
                    this.RaisePropertyChanged("DME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GBASLandingSystem {
            get {
                return this.GBASLandingSystemField;
            }
            set {
                if ((this.GBASLandingSystemField.Equals(value) != true)) {
                    this.GBASLandingSystemField = value;
                    this.RaisePropertyChanged("GBASLandingSystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GNSS {
            get {
                return this.GNSSField;
            }
            set {
                if ((this.GNSSField.Equals(value) != true)) {
                    this.GNSSField = value;
                    this.RaisePropertyChanged("GNSS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HFRTF {
            get {
                return this.HFRTFField;
            }
            set {
                if ((this.HFRTFField.Equals(value) != true)) {
                    this.HFRTFField = value;
                    this.RaisePropertyChanged("HFRTF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool ILS {
            get {
                return this.ILSField;
            }
            set {
                if ((this.ILSField.Equals(value) != true)) {
                    this.ILSField = value;
                    this.RaisePropertyChanged("ILS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool INS {
            get {
                return this.INSField;
            }
            set {
                if ((this.INSField.Equals(value) != true)) {
                    this.INSField = value;
                    this.RaisePropertyChanged("INS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool LORAN {
            get {
                return this.LORANField;
            }
            set {
                if ((this.LORANField.Equals(value) != true)) {
                    this.LORANField = value;
                    this.RaisePropertyChanged("LORAN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool LPV {
            get {
                return this.LPVField;
            }
            set {
                if ((this.LPVField.Equals(value) != true)) {
                    this.LPVField = value;
                    this.RaisePropertyChanged("LPV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool MLS {
            get {
                return this.MLSField;
            }
            set {
                if ((this.MLSField.Equals(value) != true)) {
                    this.MLSField = value;
                    this.RaisePropertyChanged("MLS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool MNPS {
            get {
                return this.MNPSField;
            }
            set {
                if ((this.MNPSField.Equals(value) != true)) {
                    this.MNPSField = value;
                    this.RaisePropertyChanged("MNPS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Other {
            get {
                return this.OtherField;
            }
            set {
                if ((this.OtherField.Equals(value) != true)) {
                    this.OtherField = value;
                    this.RaisePropertyChanged("Other");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool PBN {
            get {
                return this.PBNField;
            }
            set {
                if ((this.PBNField.Equals(value) != true)) {
                    this.PBNField = value;
                    this.RaisePropertyChanged("PBN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public RCPEquipment RCPEquipment {
            get {
                return this.RCPEquipmentField;
            }
            set {
                if ((object.ReferenceEquals(this.RCPEquipmentField, value) != true)) {
                    this.RCPEquipmentField = value;
                    this.RaisePropertyChanged("RCPEquipment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public RTFEquipment RTFEquipment {
            get {
                return this.RTFEquipmentField;
            }
            set {
                if ((object.ReferenceEquals(this.RTFEquipmentField, value) != true)) {
                    this.RTFEquipmentField = value;
                    this.RaisePropertyChanged("RTFEquipment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RVSM {
            get {
                return this.RVSMField;
            }
            set {
                if ((this.RVSMField.Equals(value) != true)) {
                    this.RVSMField = value;
                    this.RaisePropertyChanged("RVSM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool StandardEquipment {
            get {
                return this.StandardEquipmentField;
            }
            set {
                if ((this.StandardEquipmentField.Equals(value) != true)) {
                    this.StandardEquipmentField = value;
                    this.RaisePropertyChanged("StandardEquipment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool TACAN {
            get {
                return this.TACANField;
            }
            set {
                if ((this.TACANField.Equals(value) != true)) {
                    this.TACANField = value;
                    this.RaisePropertyChanged("TACAN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool UHF {
            get {
                return this.UHFField;
            }
            set {
                if ((this.UHFField.Equals(value) != true)) {
                    this.UHFField = value;
                    this.RaisePropertyChanged("UHF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool VHF {
            get {
                return this.VHFField;
            }
            set {
                if ((this.VHFField.Equals(value) != true)) {
                    this.VHFField = value;
                    this.RaisePropertyChanged("VHF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool VHF833Spacing {
            get {
                return this.VHF833SpacingField;
            }
            set {
                if ((this.VHF833SpacingField.Equals(value) != true)) {
                    this.VHF833SpacingField = value;
                    this.RaisePropertyChanged("VHF833Spacing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool VOR {
            get {
                return this.VORField;
            }
            set {
                if ((this.VORField.Equals(value) != true)) {
                    this.VORField = value;
                    this.RaisePropertyChanged("VOR");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ACARSEquipment", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    [System.SerializableAttribute()]
    public partial class ACARSEquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool DFISField;
        
        private bool FMCWPRACARSField;
        
        private bool PDCField;
        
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
        public bool DFIS {
            get {
                return this.DFISField;
            }
            set {
                if ((this.DFISField.Equals(value) != true)) {
                    this.DFISField = value;
                    this.RaisePropertyChanged("DFIS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool FMCWPRACARS {
            get {
                return this.FMCWPRACARSField;
            }
            set {
                if ((this.FMCWPRACARSField.Equals(value) != true)) {
                    this.FMCWPRACARSField = value;
                    this.RaisePropertyChanged("FMCWPRACARS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool PDC {
            get {
                return this.PDCField;
            }
            set {
                if ((this.PDCField.Equals(value) != true)) {
                    this.PDCField = value;
                    this.RaisePropertyChanged("PDC");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CPDLCEquipment", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    [System.SerializableAttribute()]
    public partial class CPDLCEquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool ATNVDLMode2Field;
        
        private bool FANS1AHFDLField;
        
        private bool FANS1ASATCOMINMARSATField;
        
        private bool FANS1ASATCOMIRDIUMField;
        
        private bool FANS1ASATCOMMTSATField;
        
        private bool FANS1AVDLMode2Field;
        
        private bool FANS1AVDLModeAField;
        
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
        public bool ATNVDLMode2 {
            get {
                return this.ATNVDLMode2Field;
            }
            set {
                if ((this.ATNVDLMode2Field.Equals(value) != true)) {
                    this.ATNVDLMode2Field = value;
                    this.RaisePropertyChanged("ATNVDLMode2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool FANS1AHFDL {
            get {
                return this.FANS1AHFDLField;
            }
            set {
                if ((this.FANS1AHFDLField.Equals(value) != true)) {
                    this.FANS1AHFDLField = value;
                    this.RaisePropertyChanged("FANS1AHFDL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool FANS1ASATCOMINMARSAT {
            get {
                return this.FANS1ASATCOMINMARSATField;
            }
            set {
                if ((this.FANS1ASATCOMINMARSATField.Equals(value) != true)) {
                    this.FANS1ASATCOMINMARSATField = value;
                    this.RaisePropertyChanged("FANS1ASATCOMINMARSAT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool FANS1ASATCOMIRDIUM {
            get {
                return this.FANS1ASATCOMIRDIUMField;
            }
            set {
                if ((this.FANS1ASATCOMIRDIUMField.Equals(value) != true)) {
                    this.FANS1ASATCOMIRDIUMField = value;
                    this.RaisePropertyChanged("FANS1ASATCOMIRDIUM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool FANS1ASATCOMMTSAT {
            get {
                return this.FANS1ASATCOMMTSATField;
            }
            set {
                if ((this.FANS1ASATCOMMTSATField.Equals(value) != true)) {
                    this.FANS1ASATCOMMTSATField = value;
                    this.RaisePropertyChanged("FANS1ASATCOMMTSAT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool FANS1AVDLMode2 {
            get {
                return this.FANS1AVDLMode2Field;
            }
            set {
                if ((this.FANS1AVDLMode2Field.Equals(value) != true)) {
                    this.FANS1AVDLMode2Field = value;
                    this.RaisePropertyChanged("FANS1AVDLMode2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool FANS1AVDLModeA {
            get {
                return this.FANS1AVDLModeAField;
            }
            set {
                if ((this.FANS1AVDLModeAField.Equals(value) != true)) {
                    this.FANS1AVDLModeAField = value;
                    this.RaisePropertyChanged("FANS1AVDLModeA");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RCPEquipment", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    [System.SerializableAttribute()]
    public partial class RCPEquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool RCP1Field;
        
        private bool RCP2Field;
        
        private bool RCP3Field;
        
        private bool RCP4Field;
        
        private bool RCP5Field;
        
        private bool RCP6Field;
        
        private bool RCP7Field;
        
        private bool RCP8Field;
        
        private bool RCP9Field;
        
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
        public bool RCP1 {
            get {
                return this.RCP1Field;
            }
            set {
                if ((this.RCP1Field.Equals(value) != true)) {
                    this.RCP1Field = value;
                    this.RaisePropertyChanged("RCP1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP2 {
            get {
                return this.RCP2Field;
            }
            set {
                if ((this.RCP2Field.Equals(value) != true)) {
                    this.RCP2Field = value;
                    this.RaisePropertyChanged("RCP2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP3 {
            get {
                return this.RCP3Field;
            }
            set {
                if ((this.RCP3Field.Equals(value) != true)) {
                    this.RCP3Field = value;
                    this.RaisePropertyChanged("RCP3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP4 {
            get {
                return this.RCP4Field;
            }
            set {
                if ((this.RCP4Field.Equals(value) != true)) {
                    this.RCP4Field = value;
                    this.RaisePropertyChanged("RCP4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP5 {
            get {
                return this.RCP5Field;
            }
            set {
                if ((this.RCP5Field.Equals(value) != true)) {
                    this.RCP5Field = value;
                    this.RaisePropertyChanged("RCP5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP6 {
            get {
                return this.RCP6Field;
            }
            set {
                if ((this.RCP6Field.Equals(value) != true)) {
                    this.RCP6Field = value;
                    this.RaisePropertyChanged("RCP6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP7 {
            get {
                return this.RCP7Field;
            }
            set {
                if ((this.RCP7Field.Equals(value) != true)) {
                    this.RCP7Field = value;
                    this.RaisePropertyChanged("RCP7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP8 {
            get {
                return this.RCP8Field;
            }
            set {
                if ((this.RCP8Field.Equals(value) != true)) {
                    this.RCP8Field = value;
                    this.RaisePropertyChanged("RCP8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RCP9 {
            get {
                return this.RCP9Field;
            }
            set {
                if ((this.RCP9Field.Equals(value) != true)) {
                    this.RCP9Field = value;
                    this.RaisePropertyChanged("RCP9");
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
