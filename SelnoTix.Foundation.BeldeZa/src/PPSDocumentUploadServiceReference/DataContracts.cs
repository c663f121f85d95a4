namespace SelnoTix.Foundation.BeldeZa.PPSDocumentUploadServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Document", Namespace="http://www.docservice.example/documentupload")]
    public partial class Document {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.DateTime ValidTo { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SingleFlightDocumentRequest", Namespace="http://www.docservice.example/documentupload")]
    public partial class SingleFlightDocumentRequest {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.DateTime ValidTo { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DocumentUploadServiceClient : System.ServiceModel.ClientBase<IDocumentUploadService>, IDocumentUploadService {
        public DocumentUploadServiceClient() { }
        public DocumentUploadServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public DocumentUploadServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public DocumentUploadServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public DocumentUploadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public Document UploadDocumentToFlight(SingleFlightDocumentRequest request) { return base.Channel.UploadDocumentToFlight(request); }
        public System.Threading.Tasks.Task<Document> UploadDocumentToFlightAsync(SingleFlightDocumentRequest request) { return base.Channel.UploadDocumentToFlightAsync(request); }
        public Document UploadSingleEngineOpsDocument(SingleFlightDocumentRequest request) { return base.Channel.UploadSingleEngineOpsDocument(request); }
        public System.Threading.Tasks.Task<Document> UploadSingleEngineOpsDocumentAsync(SingleFlightDocumentRequest request) { return base.Channel.UploadSingleEngineOpsDocumentAsync(request); }
        public Document UploadLoadSheetDocument(SingleFlightDocumentRequest request) { return base.Channel.UploadLoadSheetDocument(request); }
        public System.Threading.Tasks.Task<Document> UploadLoadSheetDocumentAsync(SingleFlightDocumentRequest request) { return base.Channel.UploadLoadSheetDocumentAsync(request); }
        public Document GetDocument(System.Guid documentId) { return base.Channel.GetDocument(documentId); }
        public System.Threading.Tasks.Task<Document> GetDocumentAsync(System.Guid documentId) { return base.Channel.GetDocumentAsync(documentId); }
        public Document[] ListDocuments(System.Guid gufi) { return base.Channel.ListDocuments(gufi); }
        public System.Threading.Tasks.Task<Document[]> ListDocumentsAsync(System.Guid gufi) { return base.Channel.ListDocumentsAsync(gufi); }
        public Document[] GetAllDocuments() { return base.Channel.GetAllDocuments(); }
        public System.Threading.Tasks.Task<Document[]> GetAllDocumentsAsync() { return base.Channel.GetAllDocumentsAsync(); }
        public void DeleteDocument(System.Guid documentId) { base.Channel.DeleteDocument(documentId); }
        public System.Threading.Tasks.Task DeleteDocumentAsync(System.Guid documentId) { return base.Channel.DeleteDocumentAsync(documentId); }
    }
}
