namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ASServiceGroup", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum ASServiceGroup : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NOT_SPECIFIED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AIRSPACE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        COMMON = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FLIGHT = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FLOW = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CruiseProfileType", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum CruiseProfileType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachIndexedProfile = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CostIndexedProfile = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonIndexedProfile = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InterpolatedMachProfile = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InterpolatedIndexProfile = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DraftFlightStatus", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum DraftFlightStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ready = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Waiting = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotReady = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PermitMissing = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOATCFlightRules", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum EDTOATCFlightRules : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IFR = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VFR = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IFR_THEN_VFR = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VFR_THEN_IFR = 3,
        // names used by the route tester (059)
        InstrumentFlightRules = IFR, VFRFlight = VFR, GeneralAviation = IFR_THEN_VFR, ModifiedInstrumentFlightRules = VFR_THEN_IFR,
        // names used by ICAO FPL lite (040)
        ChangingIFRtoVFR = IFR_THEN_VFR, ChangingVFRtoIFR = VFR_THEN_IFR, EDTOATCFlightRules_Instrumental = IFR, EDTOATCFlightRules_Visual = VFR, EDTOATCFlightRules_Y = IFR_THEN_VFR, EDTOATCFlightRules_Z = VFR_THEN_IFR,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOATCFlightType", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum EDTOATCFlightType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scheduled = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonScheduled = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        General = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Military = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 4,
        // names used by the route tester (059)
        ScheduledAirTransport = Scheduled, NonScheduledAirTransport = NonScheduled,
        // names used by ICAO FPL lite (040)
        NotScheduledCommercialAirTransport = NonScheduled, NotScheduledAircraft = Other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOATCSpecialHandlingReason", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum EDTOATCSpecialHandlingReason : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ALTRV = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ATFMX = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FFR = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FLTCK = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HAZMAT = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HEAD = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HOSP = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HUM = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MARSA = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MEDEVAC = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONRVSM = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SAR = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STATE = 13,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAircraftWakeTurbulenceCategory", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum EDTOAircraftWakeTurbulenceCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Light = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Medium = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Heavy = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Super = 3,
        // names used by the route tester (059)
        SuperHeavy = Super,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOFlightLevelUnit", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum EDTOFlightLevelUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlightLevel = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VisualFlightRules = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlainAltitude = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StandardMetricLevel = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlaintAltitude_M = 4,
        // names used by ICAO FPL lite (040)
        Flight_Level = FlightLevel, VFR = VisualFlightRules, Altitude = PlainAltitude, Standard_Metric_Level = StandardMetricLevel, Meters = PlaintAltitude_M, EDTOFlightLevelUnitTensMetres = PlaintAltitude_M,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312", ConfigurationName="FlightPlanValidationAndRouteAssistanceServiceReference.NMServiceSoap")]
    public interface NMServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/GetActiveVersion", ReplyAction="*")]
        int GetActiveVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/GetActiveVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetActiveVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/FPLValidation", ReplyAction="*")]
        FPLValidationResponse FPLValidation(FPLValidationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/FPLValidation", ReplyAction="*")]
        System.Threading.Tasks.Task<FPLValidationResponse> FPLValidationAsync(FPLValidationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/RouteAssistance", ReplyAction="*")]
        RouteAssistanceResponse RouteAssistance(RouteAssistanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/RouteAssistance", ReplyAction="*")]
        System.Threading.Tasks.Task<RouteAssistanceResponse> RouteAssistanceAsync(RouteAssistanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/RegisterRouteRequest", ReplyAction="*")]
        RegisterRouteRequestResponse RegisterRouteRequest(RegisterRouteRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://SelnoTix/TrayWS/NMService/201312/RegisterRouteRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<RegisterRouteRequestResponse> RegisterRouteRequestAsync(RegisterRouteRequestRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpeedUnit", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum SpeedUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Knots = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mach = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KilometersHour = 2,
        // names used by the route tester (059)
        KM_H = KilometersHour,
        // names used by ICAO FPL lite (040)
        MachNumber = Mach, KilometersPerHour = KilometersHour,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeUnit", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum TimeUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Seconds = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Minutes = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hours = 2,
        // names used by the route tester (059)
        Second = Seconds, Minute = Minutes, Hour = Hours,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WeightUnit", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum WeightUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kilogram = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tonnes = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    [System.Xml.Serialization.XmlRootAttribute("RegisterRouteRequest", Namespace="nmserviceOpenApi_201312.xsd", IsNullable=false)]
    public partial class RegisterRouteRequestRequest {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class RegisterRouteRequestResponse {
        
        private ASEDTOMessages2Choice messagesField;
        
        /// <remarks/>
        public ASEDTOMessages2Choice Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    [System.Xml.Serialization.XmlRootAttribute("RouteAssistance", Namespace="nmserviceOpenApi_201312.xsd", IsNullable=false)]
    public partial class RouteAssistanceRequest {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class RouteAssistanceResponse {
        
        private ASEDTOMessages2Choice messagesField;
        
        private ASEDTORouteParameters[] routesField;
        
        /// <remarks/>
        public ASEDTOMessages2Choice Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Route", IsNullable=false)]
        public ASEDTORouteParameters[] Routes {
            get {
                return this.routesField;
            }
            set {
                this.routesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    [System.Xml.Serialization.XmlRootAttribute("FPLValidation", Namespace="nmserviceOpenApi_201312.xsd", IsNullable=false)]
    public partial class FPLValidationRequest {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class FPLValidationResponse {
        
        private ASEDTOMessagesChoice messages1Field;
        
        /// <remarks/>
        public ASEDTOMessagesChoice Messages1 {
            get {
                return this.messages1Field;
            }
            set {
                this.messages1Field = value;
            }
        }
    }
}
