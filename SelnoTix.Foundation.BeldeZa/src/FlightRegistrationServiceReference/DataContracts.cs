namespace SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Airport", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class Airport {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Crew", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class Crew {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightIdentification", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class FlightIdentification {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightListItem", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class FlightListItem {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightPlanSummary", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class FlightPlanSummary {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FuelInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class FuelInformation {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Load", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class Load {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Mass", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class Mass {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PassThroughData", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class PassThroughData {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PassengerInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class PassengerInformation {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecalculationInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class RecalculationInformation {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class RouteInformation {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduleFlightInformation", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.FlightRegistration.Contract.DataContracts")]
    public partial class ScheduleFlightInformation {
    }
}
