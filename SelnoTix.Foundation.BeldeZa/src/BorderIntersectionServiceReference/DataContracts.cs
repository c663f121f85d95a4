namespace SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BorderIntersectionResponse", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business")]
    public partial class BorderIntersectionResponse {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool Success { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public IntersectionPoint[] IntersectionPoints { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightCalculationOptions", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business")]
    public partial class FlightCalculationOptions {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public FlightCalculationSIDSTAROptions SIDSTAROptions { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightCalculationSIDSTAROptions", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business")]
    public partial class FlightCalculationSIDSTAROptions {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UseShortestSIDSTAR { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool ForceUseOfProceduresIfAvailable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool FullSIDSTARCalculation { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int SIDDistance { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int STARDistance { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IgnoreExplicitSIDSTARsInATCString { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool UseLongestSIDSTAR { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool UseStaticSIDSTARDistance { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvalidRequestFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business")]
    public partial class InvalidRequestFault {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IntersectionPoint", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business")]
    public partial class IntersectionPoint {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsCountryIntersection { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool IsFIRIntersection { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double Latitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double Longitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double AccumulatedDistance { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CountryISO { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CountryName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string FIRICAOCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string FIRName { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightRoutePoint", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business")]
    public partial class FlightRoutePoint {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FlightRoutePointType PointType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double Latitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double Longitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ConnectionToNext { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double AccumulatedDistance { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightRoutePointType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business")]
    public enum FlightRoutePointType {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MidRoute,
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BorderIntersectionServiceClient : System.ServiceModel.ClientBase<IBorderIntersectionService>, IBorderIntersectionService {
        public BorderIntersectionServiceClient() { }
        public BorderIntersectionServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public BorderIntersectionServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public BorderIntersectionServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public BorderIntersectionServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public int RetrieveBorderIntersectionTimeoutInSeconds() { return base.Channel.RetrieveBorderIntersectionTimeoutInSeconds(); }
        public System.Threading.Tasks.Task<int> RetrieveBorderIntersectionTimeoutInSecondsAsync() { return base.Channel.RetrieveBorderIntersectionTimeoutInSecondsAsync(); }
        public SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionResponse CalculateBorderIntersection(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionRequest request) { return base.Channel.CalculateBorderIntersection(request); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionResponse> CalculateBorderIntersectionAsync(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionRequest request) { return base.Channel.CalculateBorderIntersectionAsync(request); }
    }
}
