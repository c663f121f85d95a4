namespace SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ATCTypeOfFlight", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum ATCTypeOfFlight : int {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum AirportType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DepartureAirport = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DepartureAlternateAirport = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ArrivalAirport = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrimaryArrivalAlternateAirport = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ArrivalAlternateAirport = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ArrivalViaAlternateAirport = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnRouteAlternateAirport = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContingencySavingAirport = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContingencySavingEnRouteAlternateAirport = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrimaryContingencySavingAlternate = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContingencySavingAlternate = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ETOPSAdequateAirport = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ETOPSSuitableAirport = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EscapeAirport = 13,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AltitudeTypeUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum AltitudeTypeUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FeetBy100 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FeetBy1000 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Feet = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MetreBy100 = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MetreBy1000 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Metre = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilingStatus", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum FilingStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accepted = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FuelType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum FuelType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActualFuel = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TripFuel = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContingencyFuel = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TakeOffFuel = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxiFuel = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompanyFuel = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LandingFuel = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MinimumRequiredFuel = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaximumFuel = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AdditionalFuel = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrimaryAlternateFuel = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlternateFuel = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FuelUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum FuelUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kg = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tonnes = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HectoPound = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.registration.example/flightregistration/", ConfigurationName="FlightRegistrationServiceReference.IFlightRegistrationService")]
    public interface IFlightRegistrationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlights", ReplyAction="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlightsResponse")]
        RegisteredFlight[] GetRegisteredFlights(System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlights", ReplyAction="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlightsResponse")]
        System.Threading.Tasks.Task<RegisteredFlight[]> GetRegisteredFlightsAsync(System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlight", ReplyAction="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlightResponse")]
        RegisteredFlight GetRegisteredFlight(string ppsName, System.Guid gufi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlight", ReplyAction="http://www.registration.example/flightregistration/IFlightRegistrationService/GetRegisteredFlightResponse")]
        System.Threading.Tasks.Task<RegisteredFlight> GetRegisteredFlightAsync(string ppsName, System.Guid gufi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.registration.example/flightregistration/IFlightRegistrationService/GetSlimRegisteredFlights", ReplyAction="http://www.registration.example/flightregistration/IFlightRegistrationService/GetSlimRegisteredFlightsResponse")]
        FlightListItem[] GetSlimRegisteredFlights(System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.registration.example/flightregistration/IFlightRegistrationService/GetSlimRegisteredFlights", ReplyAction="http://www.registration.example/flightregistration/IFlightRegistrationService/GetSlimRegisteredFlightsResponse")]
        System.Threading.Tasks.Task<FlightListItem[]> GetSlimRegisteredFlightsAsync(System.DateTime from, System.DateTime to);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum LoadType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Crew = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CrewLuggage = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Catering = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cargo = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Passenger = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PassengerLuggage = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpecialEquipment = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VariableAndTrafficLoad = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum LoadUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kg = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MassType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum MassType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DryOperatingMass = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZeroFuelMass = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TakeOffMass = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RampMass = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MassUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum MassUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kg = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tonnes = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HectoPound = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PassengerType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public enum PassengerType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Child = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Infant = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Adult = 4,
    }
}
