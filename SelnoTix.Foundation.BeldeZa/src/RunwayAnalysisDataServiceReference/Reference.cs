using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "IntegrationSettings", Namespace = "http://www.selnotix.dk/apg/data")]
    public class IntegrationSettings : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private AnalysisServiceType EffectiveServiceTypeField;

        [OptionalField]
        private UnitType EffectiveUnitTypeField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public AnalysisServiceType EffectiveServiceType
        {
            get => EffectiveServiceTypeField;
            set
            {
                if (!EffectiveServiceTypeField.Equals(value))
                {
                    EffectiveServiceTypeField = value;
                    RaisePropertyChanged(nameof(EffectiveServiceType));
                }
            }
        }

        [DataMember]
        public UnitType EffectiveUnitType
        {
            get => EffectiveUnitTypeField;
            set
            {
                if (!EffectiveUnitTypeField.Equals(value))
                {
                    EffectiveUnitTypeField = value;
                    RaisePropertyChanged(nameof(EffectiveUnitType));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Airport", Namespace = "http://www.selnotix.dk/apg/data")]
    public class Airport : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string CityField;

        [OptionalField]
        private string IATAField;

        [OptionalField]
        private string ICAOField;

        [OptionalField]
        private Runway[] RunwaysField;

        [OptionalField]
        private Weather WeatherField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public string City
        {
            get => CityField;
            set
            {
                if (!ReferenceEquals(CityField, value))
                {
                    CityField = value;
                    RaisePropertyChanged(nameof(City));
                }
            }
        }

        [DataMember]
        public string IATA
        {
            get => IATAField;
            set
            {
                if (!ReferenceEquals(IATAField, value))
                {
                    IATAField = value;
                    RaisePropertyChanged(nameof(IATA));
                }
            }
        }

        [DataMember]
        public string ICAO
        {
            get => ICAOField;
            set
            {
                if (!ReferenceEquals(ICAOField, value))
                {
                    ICAOField = value;
                    RaisePropertyChanged(nameof(ICAO));
                }
            }
        }

        [DataMember]
        public Runway[] Runways
        {
            get => RunwaysField;
            set
            {
                if (!ReferenceEquals(RunwaysField, value))
                {
                    RunwaysField = value;
                    RaisePropertyChanged(nameof(Runways));
                }
            }
        }

        [DataMember]
        public Weather Weather
        {
            get => WeatherField;
            set
            {
                if (!ReferenceEquals(WeatherField, value))
                {
                    WeatherField = value;
                    RaisePropertyChanged(nameof(Weather));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Weather", Namespace = "http://www.selnotix.dk/apg/data")]
    public class Weather : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private double AltimeterField;

        [OptionalField]
        private string METARWindField;

        [OptionalField]
        private int TemperatureField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public double Altimeter
        {
            get => AltimeterField;
            set
            {
                if (!AltimeterField.Equals(value))
                {
                    AltimeterField = value;
                    RaisePropertyChanged(nameof(Altimeter));
                }
            }
        }

        [DataMember]
        public string METARWind
        {
            get => METARWindField;
            set
            {
                if (!ReferenceEquals(METARWindField, value))
                {
                    METARWindField = value;
                    RaisePropertyChanged(nameof(METARWind));
                }
            }
        }

        [DataMember]
        public int Temperature
        {
            get => TemperatureField;
            set
            {
                if (!TemperatureField.Equals(value))
                {
                    TemperatureField = value;
                    RaisePropertyChanged(nameof(Temperature));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Runway", Namespace = "http://www.selnotix.dk/apg/data")]
    public class Runway : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string NameField;

        [OptionalField]
        private string NoteField;

        [OptionalField]
        private string RunwayTypeField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public string Name
        {
            get => NameField;
            set
            {
                if (!ReferenceEquals(NameField, value))
                {
                    NameField = value;
                    RaisePropertyChanged(nameof(Name));
                }
            }
        }

        [DataMember]
        public string Note
        {
            get => NoteField;
            set
            {
                if (!ReferenceEquals(NoteField, value))
                {
                    NoteField = value;
                    RaisePropertyChanged(nameof(Note));
                }
            }
        }

        [DataMember]
        public string RunwayType
        {
            get => RunwayTypeField;
            set
            {
                if (!ReferenceEquals(RunwayTypeField, value))
                {
                    RunwayTypeField = value;
                    RaisePropertyChanged(nameof(RunwayType));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Tail", Namespace = "http://www.selnotix.dk/apg/data")]
    public class Tail : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private TailConfiguration[] ConfigurationsField;

        [OptionalField]
        private string TailNumberField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public TailConfiguration[] Configurations
        {
            get => ConfigurationsField;
            set
            {
                if (!ReferenceEquals(ConfigurationsField, value))
                {
                    ConfigurationsField = value;
                    RaisePropertyChanged(nameof(Configurations));
                }
            }
        }

        [DataMember]
        public string TailNumber
        {
            get => TailNumberField;
            set
            {
                if (!ReferenceEquals(TailNumberField, value))
                {
                    TailNumberField = value;
                    RaisePropertyChanged(nameof(TailNumber));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TailConfiguration", Namespace = "http://www.selnotix.dk/apg/data")]
    public class TailConfiguration : TailConfigurationIdentification
    {
        [OptionalField]
        private Flap[] FlapsField;

        [OptionalField]
        private AircraftOption[] OptionsField;

        [DataMember]
        public Flap[] Flaps
        {
            get => FlapsField;
            set
            {
                if (!ReferenceEquals(FlapsField, value))
                {
                    FlapsField = value;
                    RaisePropertyChanged(nameof(Flaps));
                }
            }
        }

        [DataMember]
        public AircraftOption[] Options
        {
            get => OptionsField;
            set
            {
                if (!ReferenceEquals(OptionsField, value))
                {
                    OptionsField = value;
                    RaisePropertyChanged(nameof(Options));
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TailConfigurationIdentification", Namespace = "http://www.selnotix.dk/apg/data")]
    [KnownType(typeof(TailConfiguration))]
    public class TailConfigurationIdentification : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string AircraftField;

        [OptionalField]
        private string EngineField;

        [OptionalField]
        private string IdentifierField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public string Aircraft
        {
            get => AircraftField;
            set
            {
                if (!ReferenceEquals(AircraftField, value))
                {
                    AircraftField = value;
                    RaisePropertyChanged(nameof(Aircraft));
                }
            }
        }

        [DataMember]
        public string Engine
        {
            get => EngineField;
            set
            {
                if (!ReferenceEquals(EngineField, value))
                {
                    EngineField = value;
                    RaisePropertyChanged(nameof(Engine));
                }
            }
        }

        [DataMember]
        public string Identifier
        {
            get => IdentifierField;
            set
            {
                if (!ReferenceEquals(IdentifierField, value))
                {
                    IdentifierField = value;
                    RaisePropertyChanged(nameof(Identifier));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Flap", Namespace = "http://www.selnotix.dk/apg/data")]
    public class Flap : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool IsDefaultField;

        [OptionalField]
        private FlightPhaseType PhaseField;

        [OptionalField]
        private int SequenceField;

        [OptionalField]
        private string SettingField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public bool IsDefault
        {
            get => IsDefaultField;
            set
            {
                if (!IsDefaultField.Equals(value))
                {
                    IsDefaultField = value;
                    RaisePropertyChanged(nameof(IsDefault));
                }
            }
        }

        [DataMember]
        public FlightPhaseType Phase
        {
            get => PhaseField;
            set
            {
                if (!PhaseField.Equals(value))
                {
                    PhaseField = value;
                    RaisePropertyChanged(nameof(Phase));
                }
            }
        }

        [DataMember]
        public int Sequence
        {
            get => SequenceField;
            set
            {
                if (!SequenceField.Equals(value))
                {
                    SequenceField = value;
                    RaisePropertyChanged(nameof(Sequence));
                }
            }
        }

        [DataMember]
        public string Setting
        {
            get => SettingField;
            set
            {
                if (!ReferenceEquals(SettingField, value))
                {
                    SettingField = value;
                    RaisePropertyChanged(nameof(Setting));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AircraftOption", Namespace = "http://www.selnotix.dk/apg/data")]
    public class AircraftOption : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private int[] ConflictingOptionIdsField;

        [OptionalField]
        private bool DefaultSelectionField;

        [OptionalField]
        private string GroupField;

        private int IdField;

        private string NameField;

        private FlightPhaseType PhaseField;

        private AircraftOptionType TypeField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public int[] ConflictingOptionIds
        {
            get => ConflictingOptionIdsField;
            set
            {
                if (!ReferenceEquals(ConflictingOptionIdsField, value))
                {
                    ConflictingOptionIdsField = value;
                    RaisePropertyChanged(nameof(ConflictingOptionIds));
                }
            }
        }

        [DataMember]
        public bool DefaultSelection
        {
            get => DefaultSelectionField;
            set
            {
                if (!DefaultSelectionField.Equals(value))
                {
                    DefaultSelectionField = value;
                    RaisePropertyChanged(nameof(DefaultSelection));
                }
            }
        }

        [DataMember]
        public string Group
        {
            get => GroupField;
            set
            {
                if (!ReferenceEquals(GroupField, value))
                {
                    GroupField = value;
                    RaisePropertyChanged(nameof(Group));
                }
            }
        }

        [DataMember(IsRequired = true)]
        public int Id
        {
            get => IdField;
            set
            {
                if (!IdField.Equals(value))
                {
                    IdField = value;
                    RaisePropertyChanged(nameof(Id));
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string Name
        {
            get => NameField;
            set
            {
                if (!ReferenceEquals(NameField, value))
                {
                    NameField = value;
                    RaisePropertyChanged(nameof(Name));
                }
            }
        }

        [DataMember(IsRequired = true)]
        public FlightPhaseType Phase
        {
            get => PhaseField;
            set
            {
                if (!PhaseField.Equals(value))
                {
                    PhaseField = value;
                    RaisePropertyChanged(nameof(Phase));
                }
            }
        }

        [DataMember(IsRequired = true)]
        public AircraftOptionType Type
        {
            get => TypeField;
            set
            {
                if (!TypeField.Equals(value))
                {
                    TypeField = value;
                    RaisePropertyChanged(nameof(Type));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TailItem", Namespace = "http://www.selnotix.dk/apg/data")]
    public class TailItem : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private TailConfigurationIdentification[] ConfigurationsField;

        [OptionalField]
        private string TailNumberField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public TailConfigurationIdentification[] Configurations
        {
            get => ConfigurationsField;
            set
            {
                if (!ReferenceEquals(ConfigurationsField, value))
                {
                    ConfigurationsField = value;
                    RaisePropertyChanged(nameof(Configurations));
                }
            }
        }

        [DataMember]
        public string TailNumber
        {
            get => TailNumberField;
            set
            {
                if (!ReferenceEquals(TailNumberField, value))
                {
                    TailNumberField = value;
                    RaisePropertyChanged(nameof(TailNumber));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
