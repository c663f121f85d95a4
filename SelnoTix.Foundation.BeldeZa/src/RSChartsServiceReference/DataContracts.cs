namespace SelnoTix.Foundation.BeldeZa.RSChartsServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class OutputItem {
        public eChartType ChartType { get; set; }
        public byte[] PDF { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ProductMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RSChartsSoapClient : System.ServiceModel.ClientBase<RSChartsSoap>, RSChartsSoap {
        public RSChartsSoapClient() { }
        public RSChartsSoapClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public RSChartsSoapClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RSChartsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RSChartsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public OutputItem[] GetSelectedChartItemList_PPS(string username, string password, eChartType[] requestList, string recalcRouteXML) { return base.Channel.GetSelectedChartItemList_PPS(username, password, requestList, recalcRouteXML); }
        public System.Threading.Tasks.Task<OutputItem[]> GetSelectedChartItemList_PPSAsync(string username, string password, eChartType[] requestList, string recalcRouteXML) { return base.Channel.GetSelectedChartItemList_PPSAsync(username, password, requestList, recalcRouteXML); }
        public ProductMetadata[] GetMetadataForAvailableCharts(string username, string password, string recalcRouteXML) { return base.Channel.GetMetadataForAvailableCharts(username, password, recalcRouteXML); }
        public System.Threading.Tasks.Task<ProductMetadata[]> GetMetadataForAvailableChartsAsync(string username, string password, string recalcRouteXML) { return base.Channel.GetMetadataForAvailableChartsAsync(username, password, recalcRouteXML); }
        public object[] GetDefaultChartSet_PPS(string username, string password, eChartType[] requestList, string recalcRouteXML) { return base.Channel.GetDefaultChartSet_PPS(username, password, requestList, recalcRouteXML); }
        public System.Threading.Tasks.Task<object[]> GetDefaultChartSet_PPSAsync(string username, string password, eChartType[] requestList, string recalcRouteXML) { return base.Channel.GetDefaultChartSet_PPSAsync(username, password, requestList, recalcRouteXML); }
    }
}
