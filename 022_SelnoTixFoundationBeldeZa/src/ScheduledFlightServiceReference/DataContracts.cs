namespace SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Flight", Namespace="http://www.selnotix.dk/scheduledflight")]
    public partial class Flight {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightChanges", Namespace="http://www.selnotix.dk/scheduledflight")]
    public partial class FlightChanges {
    }
}
