#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ErrorFeedbackSoapClient : System.ServiceModel.ClientBase<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap>, SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap {
        
        public ErrorFeedbackSoapClient() {
        }
        
        public ErrorFeedbackSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ErrorFeedbackSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ErrorFeedbackSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ErrorFeedbackSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendError(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequest request) {
            return base.Channel.SendError(request);
        }
        
        public bool SendError(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendError(inValue);
            return retVal.Body.SendErrorResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequest request) {
            return base.Channel.SendErrorAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorResponse> SendErrorAsync(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorWithApplicationName(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequest request) {
            return base.Channel.SendErrorWithApplicationName(request);
        }
        
        public bool SendErrorWithApplicationName(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText, string ApplicationName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            inValue.Body.ApplicationName = ApplicationName;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorWithApplicationName(inValue);
            return retVal.Body.SendErrorWithApplicationNameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorWithApplicationNameAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequest request) {
            return base.Channel.SendErrorWithApplicationNameAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameResponse> SendErrorWithApplicationNameAsync(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText, string ApplicationName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorWithApplicationNameRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            inValue.Body.ApplicationName = ApplicationName;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorWithApplicationNameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorDB(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequest request) {
            return base.Channel.SendErrorDB(request);
        }
        
        public bool SendErrorDB(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorDB(inValue);
            return retVal.Body.SendErrorDBResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorDBAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequest request) {
            return base.Channel.SendErrorDBAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBResponse> SendErrorDBAsync(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorDBAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorDBWithApplicationName(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequest request) {
            return base.Channel.SendErrorDBWithApplicationName(request);
        }
        
        public bool SendErrorDBWithApplicationName(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText, string ApplicationName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            inValue.Body.ApplicationName = ApplicationName;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorDBWithApplicationName(inValue);
            return retVal.Body.SendErrorDBWithApplicationNameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorDBWithApplicationNameAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequest request) {
            return base.Channel.SendErrorDBWithApplicationNameAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameResponse> SendErrorDBWithApplicationNameAsync(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText, string ApplicationName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorDBWithApplicationNameRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            inValue.Body.ApplicationName = ApplicationName;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorDBWithApplicationNameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorMail(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequest request) {
            return base.Channel.SendErrorMail(request);
        }
        
        public string SendErrorMail(string Subject, string Body) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequestBody();
            inValue.Body.Subject = Subject;
            inValue.Body.Body = Body;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorMail(inValue);
            return retVal.Body.SendErrorMailResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorMailAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequest request) {
            return base.Channel.SendErrorMailAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailResponse> SendErrorMailAsync(string Subject, string Body) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorMailRequestBody();
            inValue.Body.Subject = Subject;
            inValue.Body.Body = Body;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorMailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.GetErrorId(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequest request) {
            return base.Channel.GetErrorId(request);
        }
        
        public long GetErrorId(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText, string ApplicationName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            inValue.Body.ApplicationName = ApplicationName;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).GetErrorId(inValue);
            return retVal.Body.GetErrorIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.GetErrorIdAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequest request) {
            return base.Channel.GetErrorIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdResponse> GetErrorIdAsync(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText, string ApplicationName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.GetErrorIdRequestBody();
            inValue.Body.username = username;
            inValue.Body.ppsname = ppsname;
            inValue.Body.MachineName = MachineName;
            inValue.Body.ErrorSubject = ErrorSubject;
            inValue.Body.ErrorText = ErrorText;
            inValue.Body.ApplicationName = ApplicationName;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).GetErrorIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorFile(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequest request) {
            return base.Channel.SendErrorFile(request);
        }
        
        public bool SendErrorFile(long errorId, string Chunk) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequestBody();
            inValue.Body.errorId = errorId;
            inValue.Body.Chunk = Chunk;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorFile(inValue);
            return retVal.Body.SendErrorFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SendErrorFileAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequest request) {
            return base.Channel.SendErrorFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileResponse> SendErrorFileAsync(long errorId, string Chunk) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SendErrorFileRequestBody();
            inValue.Body.errorId = errorId;
            inValue.Body.Chunk = Chunk;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SendErrorFileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseResponse SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SaveErrorFileToDatabase(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequest request) {
            return base.Channel.SaveErrorFileToDatabase(request);
        }
        
        public bool SaveErrorFileToDatabase(long errorId, string fileName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequestBody();
            inValue.Body.errorId = errorId;
            inValue.Body.fileName = fileName;
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseResponse retVal = ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SaveErrorFileToDatabase(inValue);
            return retVal.Body.SaveErrorFileToDatabaseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseResponse> SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap.SaveErrorFileToDatabaseAsync(SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequest request) {
            return base.Channel.SaveErrorFileToDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseResponse> SaveErrorFileToDatabaseAsync(long errorId, string fileName) {
            SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequest inValue = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequest();
            inValue.Body = new SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.SaveErrorFileToDatabaseRequestBody();
            inValue.Body.errorId = errorId;
            inValue.Body.fileName = fileName;
            return ((SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference.ErrorFeedbackSoap)(this)).SaveErrorFileToDatabaseAsync(inValue);
        }
    }
}
#pragma warning restore 1591
