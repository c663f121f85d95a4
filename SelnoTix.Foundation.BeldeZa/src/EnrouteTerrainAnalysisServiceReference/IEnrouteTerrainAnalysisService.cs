namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="SelnoTix.EnrouteTerrainAnalysis.Contract", ConfigurationName="EnrouteTerrainAnalysisServiceReference.IEnrouteTerrainAnalysisService")]
    public interface IEnrouteTerrainAnalysisService {
        
        [System.ServiceModel.OperationContractAttribute(Action="SelnoTix.EnrouteTerrainAnalysis.Contract/IEnrouteTerrainAnalysisService/Calculate" +
            "EnrouteTerrainAnalysis", ReplyAction="SelnoTix.EnrouteTerrainAnalysis.Contract/IEnrouteTerrainAnalysisService/Calculate" +
            "EnrouteTerrainAnalysisResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.ValidationFault), Action="SelnoTix.EnrouteTerrainAnalysis.Contract/IEnrouteTerrainAnalysisService/Calculate" +
            "EnrouteTerrainAnalysisValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract.Ex" +
            "ceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.AeroDataFault), Action="SelnoTix.EnrouteTerrainAnalysis.Contract/IEnrouteTerrainAnalysisService/Calculate" +
            "EnrouteTerrainAnalysisAeroDataFaultFault", Name="AeroDataFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract.Ex" +
            "ceptions")]
        SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.TerrainAnalysisResponse CalculateEnrouteTerrainAnalysis(SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.CalculateEnrouteTerrainAnalysisRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SelnoTix.EnrouteTerrainAnalysis.Contract/IEnrouteTerrainAnalysisService/Calculate" +
            "EnrouteTerrainAnalysis", ReplyAction="SelnoTix.EnrouteTerrainAnalysis.Contract/IEnrouteTerrainAnalysisService/Calculate" +
            "EnrouteTerrainAnalysisResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.TerrainAnalysisResponse> CalculateEnrouteTerrainAnalysisAsync(SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.CalculateEnrouteTerrainAnalysisRequest request);
    }
}
