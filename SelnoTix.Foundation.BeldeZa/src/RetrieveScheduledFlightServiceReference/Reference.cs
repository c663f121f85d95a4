#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference {
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="ATCFlightType", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ATCFlightType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScheduledAirTransportFlight = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonScheduledAirTransportFlight = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeneralAviation = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Military = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 5,
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportType", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AirportType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Departure = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Arrival = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrimaryArrivalAlternate = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ArrivalAlternate = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DepartureAlternate = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.example/scheduledflight/internal", ConfigurationName="RetrieveScheduledFlightServiceReference.IScheduledFlightInternal")]
    public interface IScheduledFlightInternal {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/scheduledflight/internal/IScheduledFlightInternal/GetSchedule" +
            "dFlights", ReplyAction="http://www.selnotix.example/scheduledflight/internal/IScheduledFlightInternal/GetSchedule" +
            "dFlightsResponse")]
        ScheduledFlightCollection GetScheduledFlights(System.DateTime From, System.DateTime To);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/scheduledflight/internal/IScheduledFlightInternal/GetSchedule" +
            "dFlights", ReplyAction="http://www.selnotix.example/scheduledflight/internal/IScheduledFlightInternal/GetSchedule" +
            "dFlightsResponse")]
        System.Threading.Tasks.Task<ScheduledFlightCollection> GetScheduledFlightsAsync(System.DateTime From, System.DateTime To);
    }
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="PaxType", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PaxType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Adult = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Child = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Infant = 4,
    }
}

#pragma warning restore 1591
