namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference
{
    using System.Diagnostics;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "EDTOAircraftFrequencyAvaliability", Namespace = "http://SelnoTix/TrayWS/NMService/201312")]
    public class EDTOAircraftFrequencyAvaliability : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool ELTField;

        private bool UHFField;

        private bool VHFField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool ELT
        {
            get
            {
                return this.ELTField;
            }
            set
            {
                if ((this.ELTField.Equals(value) != true))
                {
                    this.ELTField = value;
                    this.RaisePropertyChanged("ELT");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool UHF
        {
            get
            {
                return this.UHFField;
            }
            set
            {
                if ((this.UHFField.Equals(value) != true))
                {
                    this.UHFField = value;
                    this.RaisePropertyChanged("UHF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool VHF
        {
            get
            {
                return this.VHFField;
            }
            set
            {
                if ((this.VHFField.Equals(value) != true))
                {
                    this.VHFField = value;
                    this.RaisePropertyChanged("VHF");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "EDTOAircraftLifeJacketEquipment", Namespace = "http://SelnoTix/TrayWS/NMService/201312")]
    public class EDTOAircraftLifeJacketEquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool FluorescentField;

        private bool LightsField;

        private bool UHFField;

        private bool VHFField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool Fluorescent
        {
            get
            {
                return this.FluorescentField;
            }
            set
            {
                if ((this.FluorescentField.Equals(value) != true))
                {
                    this.FluorescentField = value;
                    this.RaisePropertyChanged("Fluorescent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool Lights
        {
            get
            {
                return this.LightsField;
            }
            set
            {
                if ((this.LightsField.Equals(value) != true))
                {
                    this.LightsField = value;
                    this.RaisePropertyChanged("Lights");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool UHF
        {
            get
            {
                return this.UHFField;
            }
            set
            {
                if ((this.UHFField.Equals(value) != true))
                {
                    this.UHFField = value;
                    this.RaisePropertyChanged("UHF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool VHF
        {
            get
            {
                return this.VHFField;
            }
            set
            {
                if ((this.VHFField.Equals(value) != true))
                {
                    this.VHFField = value;
                    this.RaisePropertyChanged("VHF");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "EDTOAircraftSurvivalEquipment", Namespace = "http://SelnoTix/TrayWS/NMService/201312")]
    public class EDTOAircraftSurvivalEquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool DesertField;

        private bool MaritimeField;

        private bool PolarField;

        private bool JungleField;

        private bool OtherField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool Desert
        {
            get
            {
                return this.DesertField;
            }
            set
            {
                if ((this.DesertField.Equals(value) != true))
                {
                    this.DesertField = value;
                    this.RaisePropertyChanged("Desert");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool Maritime
        {
            get
            {
                return this.MaritimeField;
            }
            set
            {
                if ((this.MaritimeField.Equals(value) != true))
                {
                    this.MaritimeField = value;
                    this.RaisePropertyChanged("Maritime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool Polar
        {
            get
            {
                return this.PolarField;
            }
            set
            {
                if ((this.PolarField.Equals(value) != true))
                {
                    this.PolarField = value;
                    this.RaisePropertyChanged("Polar");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public bool Jungle
        {
            get
            {
                return this.JungleField;
            }
            set
            {
                if ((this.JungleField.Equals(value) != true))
                {
                    this.JungleField = value;
                    this.RaisePropertyChanged("Jungle");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public bool Other
        {
            get
            {
                return this.OtherField;
            }
            set
            {
                if ((this.OtherField.Equals(value) != true))
                {
                    this.OtherField = value;
                    this.RaisePropertyChanged("Other");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "EDTORadioAndNavigationEquipment", Namespace = "http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTORadioAndNavigationEquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool GBASLandingSystemField;

        private bool LPVField;

        private bool LORANField;

        private bool DMEField;

        [System.Runtime.Serialization.OptionalField()]
        private EDTOACARSEquipment ACARSEquipmentField;

        private bool ADFField;

        private bool GNSSField;

        private bool HFRTFField;

        private bool INSField;

        [System.Runtime.Serialization.OptionalField()]
        private EDTOCPDLCEquipment CPDLCEquipmentField;

        private bool MLSField;

        private bool ILSField;

        private bool NoEquipmentField;

        [System.Runtime.Serialization.OptionalField()]
        private EDTORTFEquipment RTFEquipmentField;

        private bool VORField;

        private bool PBNField;

        private bool StandardEquipmentField;

        private bool UHFField;

        private bool VHFField;

        private bool MNPSField;

        private bool TACANField;

        private bool RVSMField;

        private bool VHF833SpacingField;

        private bool OtherField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool GBASLandingSystem
        {
            get
            {
                return this.GBASLandingSystemField;
            }
            set
            {
                if ((this.GBASLandingSystemField.Equals(value) != true))
                {
                    this.GBASLandingSystemField = value;
                    this.RaisePropertyChanged("GBASLandingSystem");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool LPV
        {
            get
            {
                return this.LPVField;
            }
            set
            {
                if ((this.LPVField.Equals(value) != true))
                {
                    this.LPVField = value;
                    this.RaisePropertyChanged("LPV");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public bool LORAN
        {
            get
            {
                return this.LORANField;
            }
            set
            {
                if ((this.LORANField.Equals(value) != true))
                {
                    this.LORANField = value;
                    this.RaisePropertyChanged("LORAN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public bool DME
        {
            get
            {
                return this.DMEField;
            }
            set
            {
                if ((this.DMEField.Equals(value) != true))
                {
                    this.DMEField = value;
                    this.RaisePropertyChanged("DME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 4)]
        public EDTOACARSEquipment ACARSEquipment
        {
            get
            {
                return this.ACARSEquipmentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ACARSEquipmentField, value) != true))
                {
                    this.ACARSEquipmentField = value;
                    this.RaisePropertyChanged("ACARSEquipment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 5)]
        public bool ADF
        {
            get
            {
                return this.ADFField;
            }
            set
            {
                if ((this.ADFField.Equals(value) != true))
                {
                    this.ADFField = value;
                    this.RaisePropertyChanged("ADF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        public bool GNSS
        {
            get
            {
                return this.GNSSField;
            }
            set
            {
                if ((this.GNSSField.Equals(value) != true))
                {
                    this.GNSSField = value;
                    this.RaisePropertyChanged("GNSS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 7)]
        public bool HFRTF
        {
            get
            {
                return this.HFRTFField;
            }
            set
            {
                if ((this.HFRTFField.Equals(value) != true))
                {
                    this.HFRTFField = value;
                    this.RaisePropertyChanged("HFRTF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 8)]
        public bool INS
        {
            get
            {
                return this.INSField;
            }
            set
            {
                if ((this.INSField.Equals(value) != true))
                {
                    this.INSField = value;
                    this.RaisePropertyChanged("INS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 9)]
        public EDTOCPDLCEquipment CPDLCEquipment
        {
            get
            {
                return this.CPDLCEquipmentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CPDLCEquipmentField, value) != true))
                {
                    this.CPDLCEquipmentField = value;
                    this.RaisePropertyChanged("CPDLCEquipment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 10)]
        public bool MLS
        {
            get
            {
                return this.MLSField;
            }
            set
            {
                if ((this.MLSField.Equals(value) != true))
                {
                    this.MLSField = value;
                    this.RaisePropertyChanged("MLS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 11)]
        public bool ILS
        {
            get
            {
                return this.ILSField;
            }
            set
            {
                if ((this.ILSField.Equals(value) != true))
                {
                    this.ILSField = value;
                    this.RaisePropertyChanged("ILS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 12)]
        public bool NoEquipment
        {
            get
            {
                return this.NoEquipmentField;
            }
            set
            {
                if ((this.NoEquipmentField.Equals(value) != true))
                {
                    this.NoEquipmentField = value;
                    this.RaisePropertyChanged("NoEquipment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 13)]
        public EDTORTFEquipment RTFEquipment
        {
            get
            {
                return this.RTFEquipmentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RTFEquipmentField, value) != true))
                {
                    this.RTFEquipmentField = value;
                    this.RaisePropertyChanged("RTFEquipment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 14)]
        public bool VOR
        {
            get
            {
                return this.VORField;
            }
            set
            {
                if ((this.VORField.Equals(value) != true))
                {
                    this.VORField = value;
                    this.RaisePropertyChanged("VOR");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 15)]
        public bool PBN
        {
            get
            {
                return this.PBNField;
            }
            set
            {
                if ((this.PBNField.Equals(value) != true))
                {
                    this.PBNField = value;
                    this.RaisePropertyChanged("PBN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 16)]
        public bool StandardEquipment
        {
            get
            {
                return this.StandardEquipmentField;
            }
            set
            {
                if ((this.StandardEquipmentField.Equals(value) != true))
                {
                    this.StandardEquipmentField = value;
                    this.RaisePropertyChanged("StandardEquipment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 17)]
        public bool UHF
        {
            get
            {
                return this.UHFField;
            }
            set
            {
                if ((this.UHFField.Equals(value) != true))
                {
                    this.UHFField = value;
                    this.RaisePropertyChanged("UHF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 18)]
        public bool VHF
        {
            get
            {
                return this.VHFField;
            }
            set
            {
                if ((this.VHFField.Equals(value) != true))
                {
                    this.VHFField = value;
                    this.RaisePropertyChanged("VHF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 19)]
        public bool MNPS
        {
            get
            {
                return this.MNPSField;
            }
            set
            {
                if ((this.MNPSField.Equals(value) != true))
                {
                    this.MNPSField = value;
                    this.RaisePropertyChanged("MNPS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 20)]
        public bool TACAN
        {
            get
            {
                return this.TACANField;
            }
            set
            {
                if ((this.TACANField.Equals(value) != true))
                {
                    this.TACANField = value;
                    this.RaisePropertyChanged("TACAN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 21)]
        public bool RVSM
        {
            get
            {
                return this.RVSMField;
            }
            set
            {
                if ((this.RVSMField.Equals(value) != true))
                {
                    this.RVSMField = value;
                    this.RaisePropertyChanged("RVSM");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 22)]
        public bool VHF833Spacing
        {
            get
            {
                return this.VHF833SpacingField;
            }
            set
            {
                if ((this.VHF833SpacingField.Equals(value) != true))
                {
                    this.VHF833SpacingField = value;
                    this.RaisePropertyChanged("VHF833Spacing");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 23)]
        public bool Other
        {
            get
            {
                return this.OtherField;
            }
            set
            {
                if ((this.OtherField.Equals(value) != true))
                {
                    this.OtherField = value;
                    this.RaisePropertyChanged("Other");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "EDTOSSREquipment", Namespace = "http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOSSREquipment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool NoEquipmentField;

        private bool ModeAField;

        private bool ModeACField;

        [System.Runtime.Serialization.OptionalField()]
        private EDTOModeSCapabilities ModeSField;

        [System.Runtime.Serialization.OptionalField()]
        private EDTOADSCapabilities ADSCapabilitiesField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool NoEquipment
        {
            get
            {
                return this.NoEquipmentField;
            }
            set
            {
                if ((this.NoEquipmentField.Equals(value) != true))
                {
                    this.NoEquipmentField = value;
                    this.RaisePropertyChanged("NoEquipment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public bool ModeA
        {
            get
            {
                return this.ModeAField;
            }
            set
            {
                if ((this.ModeAField.Equals(value) != true))
                {
                    this.ModeAField = value;
                    this.RaisePropertyChanged("ModeA");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public bool ModeAC
        {
            get
            {
                return this.ModeACField;
            }
            set
            {
                if ((this.ModeACField.Equals(value) != true))
                {
                    this.ModeACField = value;
                    this.RaisePropertyChanged("ModeAC");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 3)]
        public EDTOModeSCapabilities ModeS
        {
            get
            {
                return this.ModeSField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ModeSField, value) != true))
                {
                    this.ModeSField = value;
                    this.RaisePropertyChanged("ModeS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 4)]
        public EDTOADSCapabilities ADSCapabilities
        {
            get
            {
                return this.ADSCapabilitiesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ADSCapabilitiesField, value) != true))
                {
                    this.ADSCapabilitiesField = value;
                    this.RaisePropertyChanged("ADSCapabilities");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "EDTOPerformanceBasedNavigationCapabilities", Namespace = "http://SelnoTix/TrayWS/NMService/201312")]
    public class EDTOPerformanceBasedNavigationCapabilities : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool RNAV10Field;

        private bool RNAV5AllField;

        private bool RNAV5GNSSField;

        private bool RNAV5DMEField;

        private bool RNAV5VORDMEField;

        private bool RNAV5INSOrIRSField;

        private bool RNAV5LoranCField;

        private bool RNAV2AllField;

        private bool RNAV2GNSSField;

        private bool RNAV2DMEDMEField;

        private bool RNAV2DMEDMEIRUField;

        private bool RNAV1AllField;

        private bool RNAV1GNSSField;

        private bool RNAV1DMEDMEField;

        private bool RNAV1DMEDMEIRUField;

        private bool RNP4Field;

        private bool RNP1AllField;

        private bool RNP1GNSSField;

        private bool RNP1DMEField;

        private bool RNP1DMEIRUField;

        private bool RNPApproachField;

        private bool RNPApproachBAROVNAVField;

        private bool RNPARApproachWithRFField;

        private bool RNPARApproachWithoutRFField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool RNAV10
        {
            get
            {
                return this.RNAV10Field;
            }
            set
            {
                if ((this.RNAV10Field.Equals(value) != true))
                {
                    this.RNAV10Field = value;
                    this.RaisePropertyChanged("RNAV10");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool RNAV5All
        {
            get
            {
                return this.RNAV5AllField;
            }
            set
            {
                if ((this.RNAV5AllField.Equals(value) != true))
                {
                    this.RNAV5AllField = value;
                    this.RaisePropertyChanged("RNAV5All");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool RNAV5GNSS
        {
            get
            {
                return this.RNAV5GNSSField;
            }
            set
            {
                if ((this.RNAV5GNSSField.Equals(value) != true))
                {
                    this.RNAV5GNSSField = value;
                    this.RaisePropertyChanged("RNAV5GNSS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public bool RNAV5DME
        {
            get
            {
                return this.RNAV5DMEField;
            }
            set
            {
                if ((this.RNAV5DMEField.Equals(value) != true))
                {
                    this.RNAV5DMEField = value;
                    this.RaisePropertyChanged("RNAV5DME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public bool RNAV5VORDME
        {
            get
            {
                return this.RNAV5VORDMEField;
            }
            set
            {
                if ((this.RNAV5VORDMEField.Equals(value) != true))
                {
                    this.RNAV5VORDMEField = value;
                    this.RaisePropertyChanged("RNAV5VORDME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 5)]
        public bool RNAV5INSOrIRS
        {
            get
            {
                return this.RNAV5INSOrIRSField;
            }
            set
            {
                if ((this.RNAV5INSOrIRSField.Equals(value) != true))
                {
                    this.RNAV5INSOrIRSField = value;
                    this.RaisePropertyChanged("RNAV5INSOrIRS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        public bool RNAV5LoranC
        {
            get
            {
                return this.RNAV5LoranCField;
            }
            set
            {
                if ((this.RNAV5LoranCField.Equals(value) != true))
                {
                    this.RNAV5LoranCField = value;
                    this.RaisePropertyChanged("RNAV5LoranC");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 7)]
        public bool RNAV2All
        {
            get
            {
                return this.RNAV2AllField;
            }
            set
            {
                if ((this.RNAV2AllField.Equals(value) != true))
                {
                    this.RNAV2AllField = value;
                    this.RaisePropertyChanged("RNAV2All");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 8)]
        public bool RNAV2GNSS
        {
            get
            {
                return this.RNAV2GNSSField;
            }
            set
            {
                if ((this.RNAV2GNSSField.Equals(value) != true))
                {
                    this.RNAV2GNSSField = value;
                    this.RaisePropertyChanged("RNAV2GNSS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 9)]
        public bool RNAV2DMEDME
        {
            get
            {
                return this.RNAV2DMEDMEField;
            }
            set
            {
                if ((this.RNAV2DMEDMEField.Equals(value) != true))
                {
                    this.RNAV2DMEDMEField = value;
                    this.RaisePropertyChanged("RNAV2DMEDME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 10)]
        public bool RNAV2DMEDMEIRU
        {
            get
            {
                return this.RNAV2DMEDMEIRUField;
            }
            set
            {
                if ((this.RNAV2DMEDMEIRUField.Equals(value) != true))
                {
                    this.RNAV2DMEDMEIRUField = value;
                    this.RaisePropertyChanged("RNAV2DMEDMEIRU");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 11)]
        public bool RNAV1All
        {
            get
            {
                return this.RNAV1AllField;
            }
            set
            {
                if ((this.RNAV1AllField.Equals(value) != true))
                {
                    this.RNAV1AllField = value;
                    this.RaisePropertyChanged("RNAV1All");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 12)]
        public bool RNAV1GNSS
        {
            get
            {
                return this.RNAV1GNSSField;
            }
            set
            {
                if ((this.RNAV1GNSSField.Equals(value) != true))
                {
                    this.RNAV1GNSSField = value;
                    this.RaisePropertyChanged("RNAV1GNSS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 13)]
        public bool RNAV1DMEDME
        {
            get
            {
                return this.RNAV1DMEDMEField;
            }
            set
            {
                if ((this.RNAV1DMEDMEField.Equals(value) != true))
                {
                    this.RNAV1DMEDMEField = value;
                    this.RaisePropertyChanged("RNAV1DMEDME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 14)]
        public bool RNAV1DMEDMEIRU
        {
            get
            {
                return this.RNAV1DMEDMEIRUField;
            }
            set
            {
                if ((this.RNAV1DMEDMEIRUField.Equals(value) != true))
                {
                    this.RNAV1DMEDMEIRUField = value;
                    this.RaisePropertyChanged("RNAV1DMEDMEIRU");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 15)]
        public bool RNP4
        {
            get
            {
                return this.RNP4Field;
            }
            set
            {
                if ((this.RNP4Field.Equals(value) != true))
                {
                    this.RNP4Field = value;
                    this.RaisePropertyChanged("RNP4");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 16)]
        public bool RNP1All
        {
            get
            {
                return this.RNP1AllField;
            }
            set
            {
                if ((this.RNP1AllField.Equals(value) != true))
                {
                    this.RNP1AllField = value;
                    this.RaisePropertyChanged("RNP1All");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 17)]
        public bool RNP1GNSS
        {
            get
            {
                return this.RNP1GNSSField;
            }
            set
            {
                if ((this.RNP1GNSSField.Equals(value) != true))
                {
                    this.RNP1GNSSField = value;
                    this.RaisePropertyChanged("RNP1GNSS");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 18)]
        public bool RNP1DME
        {
            get
            {
                return this.RNP1DMEField;
            }
            set
            {
                if ((this.RNP1DMEField.Equals(value) != true))
                {
                    this.RNP1DMEField = value;
                    this.RaisePropertyChanged("RNP1DME");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 19)]
        public bool RNP1DMEIRU
        {
            get
            {
                return this.RNP1DMEIRUField;
            }
            set
            {
                if ((this.RNP1DMEIRUField.Equals(value) != true))
                {
                    this.RNP1DMEIRUField = value;
                    this.RaisePropertyChanged("RNP1DMEIRU");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 20)]
        public bool RNPApproach
        {
            get
            {
                return this.RNPApproachField;
            }
            set
            {
                if ((this.RNPApproachField.Equals(value) != true))
                {
                    this.RNPApproachField = value;
                    this.RaisePropertyChanged("RNPApproach");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 21)]
        public bool RNPApproachBAROVNAV
        {
            get
            {
                return this.RNPApproachBAROVNAVField;
            }
            set
            {
                if ((this.RNPApproachBAROVNAVField.Equals(value) != true))
                {
                    this.RNPApproachBAROVNAVField = value;
                    this.RaisePropertyChanged("RNPApproachBAROVNAV");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 22)]
        public bool RNPARApproachWithRF
        {
            get
            {
                return this.RNPARApproachWithRFField;
            }
            set
            {
                if ((this.RNPARApproachWithRFField.Equals(value) != true))
                {
                    this.RNPARApproachWithRFField = value;
                    this.RaisePropertyChanged("RNPARApproachWithRF");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 23)]
        public bool RNPARApproachWithoutRF
        {
            get
            {
                return this.RNPARApproachWithoutRFField;
            }
            set
            {
                if ((this.RNPARApproachWithoutRFField.Equals(value) != true))
                {
                    this.RNPARApproachWithoutRFField = value;
                    this.RaisePropertyChanged("RNPARApproachWithoutRF");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
