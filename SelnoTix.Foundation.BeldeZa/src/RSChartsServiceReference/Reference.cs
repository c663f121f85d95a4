#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.RSChartsServiceReference {
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eChartType {
        
        /// <remarks/>
        WindChart_LowerFL,
        
        /// <remarks/>
        WindChart_DefaultFL,
        
        /// <remarks/>
        WindChart_HigherFL,
        
        /// <remarks/>
        CrossSection,
        
        /// <remarks/>
        SwxChart,
        
        /// <remarks/>
        EtopsChart,
        
        /// <remarks/>
        PaxInfoChart,
        
        /// <remarks/>
        DriftdownChart,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RSChartsSoap")]
    public interface RSChartsSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSelectedChartItemList_PPS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        OutputItem[] GetSelectedChartItemList_PPS(string username, string password, eChartType[] requestList, string recalcRouteXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSelectedChartItemList_PPS", ReplyAction="*")]
        System.Threading.Tasks.Task<OutputItem[]> GetSelectedChartItemList_PPSAsync(string username, string password, eChartType[] requestList, string recalcRouteXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMetadataForAvailableCharts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        ProductMetadata[] GetMetadataForAvailableCharts(string username, string password, string recalcRouteXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMetadataForAvailableCharts", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductMetadata[]> GetMetadataForAvailableChartsAsync(string username, string password, string recalcRouteXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDefaultChartSet_PPS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] GetDefaultChartSet_PPS(string username, string password, eChartType[] requestList, string recalcRouteXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDefaultChartSet_PPS", ReplyAction="*")]
        System.Threading.Tasks.Task<object[]> GetDefaultChartSet_PPSAsync(string username, string password, eChartType[] requestList, string recalcRouteXML);
    }
}

#pragma warning restore 1591
