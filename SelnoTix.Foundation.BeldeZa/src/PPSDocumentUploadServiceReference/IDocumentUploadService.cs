#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.PPSDocumentUploadServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.docservice.example/documentupload", ConfigurationName="PPSDocumentUploadServiceReference.IDocumentUploadService")]
    public interface IDocumentUploadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="UploadDocumentToFlight", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/UploadDocumentT" +
            "oFlightResponse")]
        Document UploadDocumentToFlight(SingleFlightDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UploadDocumentToFlight", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/UploadDocumentT" +
            "oFlightResponse")]
        System.Threading.Tasks.Task<Document> UploadDocumentToFlightAsync(SingleFlightDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UploadSingleEngineOpsDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/UploadSingleEng" +
            "ineOpsDocumentResponse")]
        Document UploadSingleEngineOpsDocument(SingleFlightDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UploadSingleEngineOpsDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/UploadSingleEng" +
            "ineOpsDocumentResponse")]
        System.Threading.Tasks.Task<Document> UploadSingleEngineOpsDocumentAsync(SingleFlightDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UploadLoadSheetDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/UploadLoadShee" +
            "tDocumentResponse")]
        Document UploadLoadSheetDocument(SingleFlightDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UploadLoadSheetDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/UploadLoadShee" +
            "tDocumentResponse")]
        System.Threading.Tasks.Task<Document> UploadLoadSheetDocumentAsync(SingleFlightDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/GetDocumentResponse" +
            "")]
        Document GetDocument(System.Guid documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/GetDocumentResponse" +
            "")]
        System.Threading.Tasks.Task<Document> GetDocumentAsync(System.Guid documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="ListDocuments", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/ListDocumentsRes" +
            "ponse")]
        Document[] ListDocuments(System.Guid gufi);
        
        [System.ServiceModel.OperationContractAttribute(Action="ListDocuments", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/ListDocumentsRes" +
            "ponse")]
        System.Threading.Tasks.Task<Document[]> ListDocumentsAsync(System.Guid gufi);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllDocuments", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/GetAllDocuments" +
            "Response")]
        Document[] GetAllDocuments();
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllDocuments", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/GetAllDocuments" +
            "Response")]
        System.Threading.Tasks.Task<Document[]> GetAllDocumentsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/DeleteDocumentRe" +
            "sponse")]
        void DeleteDocument(System.Guid documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteDocument", ReplyAction="http://www.docservice.example/documentupload/IDocumentUploadService/DeleteDocumentRe" +
            "sponse")]
        System.Threading.Tasks.Task DeleteDocumentAsync(System.Guid documentId);
    }
}
#pragma warning restore 1591
