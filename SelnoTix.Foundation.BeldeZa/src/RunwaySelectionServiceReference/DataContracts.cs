namespace SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InternalServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class InternalServiceFault {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class ValidationFault {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LandingRunwaySelectionRequest", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class LandingRunwaySelectionRequest {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Account { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AircraftIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AirportIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime EstimatedTimeOfArrival { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string TailNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Guid Gufi { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LandingRunwaySelectionResponse", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class LandingRunwaySelectionResponse {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LandingRunwaySelection SelectedRunway { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public RunwaySelectionReport RunwaySelectionReport { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TakeOffRunwaySelectionRequest", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class TakeOffRunwaySelectionRequest {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Account { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AircraftIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AirportIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime ScheduledTimeOfDeparture { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string TailNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Guid Gufi { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TakeOffRunwaySelectionResponse", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class TakeOffRunwaySelectionResponse {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TakeOffRunwaySelection SelectedRunway { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public RunwaySelectionReport RunwaySelectionReport { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunwaySelectionReport", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class RunwaySelectionReport {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Report { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveRunwaysRequest", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class RetrieveRunwaysRequest {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Account { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AircraftIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AirportIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string TailNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid Gufi { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveRunwaysForLandingResponse", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class RetrieveRunwaysForLandingResponse {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LandingRunwaySelection[] Runways { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LandingRunwaySelection", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class LandingRunwaySelection {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AirportIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Runway { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool Preferred { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public StarInfo[] Stars { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TakeOffRunwaySelection", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class TakeOffRunwaySelection {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AirportIcaoIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Runway { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool Preferred { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public SidInfo[] Sids { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SidInfo", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class SidInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Exit { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AdditionalInfo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool NoUse { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StarInfo", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public partial class StarInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Entry { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AdditionalInfo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool NoUse { get; set; }
    }
}
