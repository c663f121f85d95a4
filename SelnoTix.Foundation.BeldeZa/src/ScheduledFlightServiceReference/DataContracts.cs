namespace SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Flight", Namespace="http://www.selnotix.dk/scheduledflight")]
    public partial class Flight {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Airport[] Airports { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AircraftRegistration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.DateTime ScheduledTimeOfDeparture { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime ScheduledTimeOfArrival { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string CommercialFlightNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public Crew[] Crew { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool AutomaticProcessing { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Airport", Namespace="http://www.selnotix.dk/scheduledflight")]
    public partial class Airport {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public AirportType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Icao { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Crew", Namespace="http://www.selnotix.dk/scheduledflight")]
    public partial class Crew {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Code { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightChanges", Namespace="http://www.selnotix.dk/scheduledflight")]
    public partial class FlightChanges {
    }
}
