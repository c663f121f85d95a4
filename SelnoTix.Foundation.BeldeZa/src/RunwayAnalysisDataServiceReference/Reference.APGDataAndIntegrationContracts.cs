namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitType", Namespace="http://www.selnotix.dk/apg")]
    public enum UnitType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pounds = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Feet = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PoundsFeet = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KilogramsMeters = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.dk/apg", ConfigurationName="RunwayAnalysisDataServiceReference.IAPGDataService")]
    public interface IAPGDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGDataService/GetReport", ReplyAction="http://www.selnotix.dk/apg/IAPGDataService/GetReportResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AnalysisReportInfo GetReport(System.Guid reportId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGDataService/GetReport", ReplyAction="http://www.selnotix.dk/apg/IAPGDataService/GetReportResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AnalysisReportInfo> GetReportAsync(System.Guid reportId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGDataService/GetFlightReports", ReplyAction="http://www.selnotix.dk/apg/IAPGDataService/GetFlightReportsResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.FlightAssociatedReportsInfo GetFlightReports(System.Guid gufi, bool includeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGDataService/GetFlightReports", ReplyAction="http://www.selnotix.dk/apg/IAPGDataService/GetFlightReportsResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.FlightAssociatedReportsInfo> GetFlightReportsAsync(System.Guid gufi, bool includeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGDataService/HasActiveIntegration", ReplyAction="http://www.selnotix.dk/apg/IAPGDataService/HasActiveIntegrationResponse")]
        bool HasActiveIntegration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGDataService/HasActiveIntegration", ReplyAction="http://www.selnotix.dk/apg/IAPGDataService/HasActiveIntegrationResponse")]
        System.Threading.Tasks.Task<bool> HasActiveIntegrationAsync();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.dk/apg", ConfigurationName="RunwayAnalysisDataServiceReference.IAPGIntegrationService")]
    public interface IAPGIntegrationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/GetAirportInformation", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/GetAirportInformationResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.Airport GetAirportInformation(string icao, SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.IntegrationSettings integrationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/GetAirportInformation", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/GetAirportInformationResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.Airport> GetAirportInformationAsync(string icao, SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.IntegrationSettings integrationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/GetTailInformation", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/GetTailInformationResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.Tail GetTailInformation(string tailNumber, SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.IntegrationSettings integrationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/GetTailInformation", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/GetTailInformationResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.Tail> GetTailInformationAsync(string tailNumber, SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.IntegrationSettings integrationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/GetCustomerTails", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/GetCustomerTailsResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.TailItem[] GetCustomerTails(SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.IntegrationSettings integrationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/GetCustomerTails", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/GetCustomerTailsResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.TailItem[]> GetCustomerTailsAsync(SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.IntegrationSettings integrationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/RunAnalysis", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/RunAnalysisResponse")]
        SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AnalysisExecutionResultInfo RunAnalysis(SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.RunAnalysisRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/RunAnalysis", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/RunAnalysisResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AnalysisExecutionResultInfo> RunAnalysisAsync(SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.RunAnalysisRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/RemoveAssociation", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/RemoveAssociationResponse")]
        void RemoveAssociation(System.Guid gufi, SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AirportTypeInfo airport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/apg/IAPGIntegrationService/RemoveAssociation", ReplyAction="http://www.selnotix.dk/apg/IAPGIntegrationService/RemoveAssociationResponse")]
        System.Threading.Tasks.Task RemoveAssociationAsync(System.Guid gufi, SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AirportTypeInfo airport);
    }
}
