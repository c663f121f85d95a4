#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference {
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftOptionType", Namespace="http://www.selnotix.example/apg/data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AircraftOptionType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contaminant = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MEL = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MISC = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BLEDS = 4,
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportType", Namespace="http://www.selnotix.example/apg/data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AirportType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Departure = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Destination = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alternate = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TakeoffAlternate = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmergencyReturn = 5,
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="AnalysisStatusType", Namespace="http://www.selnotix.example/apg")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AnalysisStatusType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Queued = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout = 5,
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightPhaseType", Namespace="http://www.selnotix.example/apg")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum FlightPhaseType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Takeoff = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Landing = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmergencyReturn = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.example/apg/config", ConfigurationName="RunwayAnalysisDataServiceReference.IAPGConfigurationService")]
    public interface IAPGConfigurationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetCustomerSettings", ReplyAction="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetCustomerSettin" +
            "gsResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.CustomerSettings GetCustomerSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetCustomerSettings", ReplyAction="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetCustomerSettin" +
            "gsResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.CustomerSettings> GetCustomerSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetTailSettings", ReplyAction="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetTailSetting" +
            "sResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.CustomerSettings GetTailSettings(string tailnumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetTailSettings", ReplyAction="http://www.selnotix.example/apg/config/IAPGConfigurationService/GetTailSetting" +
            "sResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.CustomerSettings> GetTailSettingsAsync(string tailnumber);
    }
}

#pragma warning restore 1591
