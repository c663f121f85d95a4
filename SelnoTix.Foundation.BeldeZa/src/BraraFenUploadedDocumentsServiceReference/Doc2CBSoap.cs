namespace SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference {
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.example/Doc2CB/", ConfigurationName="BraraFenUploadedDocumentsServiceReference.Doc2CBSoap")]
    public interface Doc2CBSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetStandardDocumentList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetStandardDocumentList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetStandardDocumentList", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetStandardDocumentListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetTails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTails(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetTails", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetTailsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetAcftTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAcftTypes(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetAcftTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAcftTypesAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetAirports", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAirports(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetAirports", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAirportsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetMissions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMissions(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetMissions", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetMissionsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetSpecificFlights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSpecificFlights(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetSpecificFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSpecificFlightsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetGenericFlights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetGenericFlights(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetGenericFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetGenericFlightsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetUploadedDocumentsCustomerInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.UploadedDocumentsCustomerInfo GetUploadedDocumentsCustomerInfo(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetUploadedDocumentsCustomerInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.UploadedDocumentsCustomerInfo> GetUploadedDocumentsCustomerInfoAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/UploadDocumentPart", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UploadDocumentPart(string ID, string Chunk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/UploadDocumentPart", ReplyAction="*")]
        System.Threading.Tasks.Task UploadDocumentPartAsync(string ID, string Chunk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/UploadStandardDocument2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UploadStandardDocument2(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.UploadInfo DocumentInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/UploadStandardDocument2", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UploadStandardDocument2Async(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.UploadInfo DocumentInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/AssembleUploadedDocument2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AssembleUploadedDocument2(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.UploadInfo DocumentInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/AssembleUploadedDocument2", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> AssembleUploadedDocument2Async(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.UploadInfo DocumentInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/AssembleUploadedDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AssembleUploadedDocument(string ID, string PPSName, int MissionID, string FlightLogID, string STD, string Description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/AssembleUploadedDocument", ReplyAction="*")]
        System.Threading.Tasks.Task AssembleUploadedDocumentAsync(string ID, string PPSName, int MissionID, string FlightLogID, string STD, string Description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/IOWriteBuffer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferResponse IOWriteBuffer(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/IOWriteBuffer", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferResponse> IOWriteBufferAsync(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/DeleteDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteDocument(string username, string password, string DocumentGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/DeleteDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteDocumentAsync(string username, string password, string DocumentGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetDocuments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDocuments(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetDocuments", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetDocumentsAsync(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetGeneralDocuments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetGeneralDocuments(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetGeneralDocuments", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetGeneralDocumentsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetValidFlights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetValidFlights(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetValidFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetValidFlightsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetFlights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetFlights(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/GetFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetFlightsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/ValidatePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ValidatePassword(string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Doc2CB/ValidatePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ValidatePasswordAsync(string Username, string Password);
    }
}
