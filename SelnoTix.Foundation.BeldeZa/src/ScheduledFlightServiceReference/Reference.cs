namespace SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ATCFlightType", Namespace="http://www.selnotix.dk/scheduledflight")]
    public enum ATCFlightType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScheduledAirTransportFlight = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonScheduledAirTransportFlight = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeneralAviation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Military = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 5,
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportType", Namespace="http://www.selnotix.dk/scheduledflight")]
    public enum AirportType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Departure = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Arrival = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrimaryArrivalAlternate = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ArrivalAlternate = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DepartureAlternate = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilingStatus", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.ScheduledFlight.Contract")]
    public enum FilingStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Acknowledged = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SlotAllocation = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SlotRevision = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlightSuspension = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlightDesuspension = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SlotRequirementCancellation = 12,
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadType", Namespace="http://www.selnotix.dk/scheduledflight")]
    public enum LoadType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZeroFuelMass = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cargo = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadUnit", Namespace="http://www.selnotix.dk/scheduledflight")]
    public enum LoadUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kilo = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pound = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaxType", Namespace="http://www.selnotix.dk/scheduledflight")]
    public enum PaxType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Adult = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Child = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Infant = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.dk/scheduledflight", ConfigurationName="ScheduledFlightServiceReference.IUploadScheduledFlightsService")]
    public interface IUploadScheduledFlightsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/UploadSche" +
            "duledFlights", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/UploadSche" +
            "duledFlightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightValidationFault), Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/UploadSche" +
            "duledFlightsFlightValidationFaultFault", Name="FlightValidationFault")]
        SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightChanges UploadScheduledFlights(SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.Flight[] Flights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/UploadSche" +
            "duledFlights", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/UploadSche" +
            "duledFlightsResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightChanges> UploadScheduledFlightsAsync(SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.Flight[] Flights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetSchedul" +
            "edFlights", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetSchedul" +
            "edFlightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightValidationFault), Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetSchedul" +
            "edFlightsFlightValidationFaultFault", Name="FlightValidationFault")]
        SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightCollection GetScheduledFlights(System.DateTime From, System.DateTime To);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetSchedul" +
            "edFlights", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetSchedul" +
            "edFlightsResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightCollection> GetScheduledFlightsAsync(System.DateTime From, System.DateTime To);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetFiling" +
            "InformationForFlights", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetFiling" +
            "InformationForFlightsResponse")]
        SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightFilingInformation[] GetFilingInformationForFlights(System.Guid[] FlightIdentifications);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetFiling" +
            "InformationForFlights", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetFiling" +
            "InformationForFlightsResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.FlightFilingInformation[]> GetFilingInformationForFlightsAsync(System.Guid[] FlightIdentifications);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetBasicFl" +
            "ightInfo", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetBasicFl" +
            "ightInfoResponse")]
        SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.BasicFlightInfo[] GetBasicFlightInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetBasicFl" +
            "ightInfo", ReplyAction="http://www.selnotix.dk/scheduledflight/IUploadScheduledFlightsService/GetBasicFl" +
            "ightInfoResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference.BasicFlightInfo[]> GetBasicFlightInfoAsync();
    }
}
