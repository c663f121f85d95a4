namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisAeroDataServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvancedInitResponse", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class AdvancedInitResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvancedResultRequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class AdvancedResultRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvancedResultResponse", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class AdvancedResultResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LandingRWARequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class LandingRWARequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TakeOffRWARequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class TakeOffRWARequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RWACalculationResult", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class RWACalculationResult {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RWARequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class RWARequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RWAResponse", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class RWAResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RWARunwaysRequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class RWARunwaysRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RWARunwaysResponse", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class RWARunwaysResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportRWARequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class ReportRWARequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusRequest", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class StatusRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusResponse", Namespace="http://selnotix.rwaservices.datacontract/2014/08")]
    public partial class StatusResponse {
    }
}
