namespace SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://feedback.example/ErrorFeedback", ConfigurationName="ErrorFeedbackServiceReference.ErrorFeedbackSoap")]
    public interface ErrorFeedbackSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendError", ReplyAction="*")]
        SendErrorResponse SendError(SendErrorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendError", ReplyAction="*")]
        System.Threading.Tasks.Task<SendErrorResponse> SendErrorAsync(SendErrorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorWithApplicationName", ReplyAction="*")]
        SendErrorWithApplicationNameResponse SendErrorWithApplicationName(SendErrorWithApplicationNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorWithApplicationName", ReplyAction="*")]
        System.Threading.Tasks.Task<SendErrorWithApplicationNameResponse> SendErrorWithApplicationNameAsync(SendErrorWithApplicationNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorDB", ReplyAction="*")]
        SendErrorDBResponse SendErrorDB(SendErrorDBRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorDB", ReplyAction="*")]
        System.Threading.Tasks.Task<SendErrorDBResponse> SendErrorDBAsync(SendErrorDBRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorDBWithApplicationName", ReplyAction="*")]
        SendErrorDBWithApplicationNameResponse SendErrorDBWithApplicationName(SendErrorDBWithApplicationNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorDBWithApplicationName", ReplyAction="*")]
        System.Threading.Tasks.Task<SendErrorDBWithApplicationNameResponse> SendErrorDBWithApplicationNameAsync(SendErrorDBWithApplicationNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorMail", ReplyAction="*")]
        SendErrorMailResponse SendErrorMail(SendErrorMailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorMail", ReplyAction="*")]
        System.Threading.Tasks.Task<SendErrorMailResponse> SendErrorMailAsync(SendErrorMailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/GetErrorId", ReplyAction="*")]
        GetErrorIdResponse GetErrorId(GetErrorIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/GetErrorId", ReplyAction="*")]
        System.Threading.Tasks.Task<GetErrorIdResponse> GetErrorIdAsync(GetErrorIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorFile", ReplyAction="*")]
        SendErrorFileResponse SendErrorFile(SendErrorFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SendErrorFile", ReplyAction="*")]
        System.Threading.Tasks.Task<SendErrorFileResponse> SendErrorFileAsync(SendErrorFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SaveErrorFileToDatabase", ReplyAction="*")]
        SaveErrorFileToDatabaseResponse SaveErrorFileToDatabase(SaveErrorFileToDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://feedback.example/ErrorFeedback/SaveErrorFileToDatabase", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveErrorFileToDatabaseResponse> SaveErrorFileToDatabaseAsync(SaveErrorFileToDatabaseRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://feedback.example/ErrorFeedback", IsNullable=false)]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationSettings", Namespace="http://feedback.example/ErrorFeedback")]
    public partial class NotificationSettings : object {
        
        private string commentField;
        
        private bool enabledField;
        
        private string environmentField;
        
        private string senderField;
        
        private string[] toAddressesField;
        
        private string useragentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Environment {
            get {
                return this.environmentField;
            }
            set {
                this.environmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sender {
            get {
                return this.senderField;
            }
            set {
                this.senderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ToAddress", Namespace="http://ErrorFeedbackServices/Settings/201501", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string[] ToAddresses {
            get {
                return this.toAddressesField;
            }
            set {
                this.toAddressesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Useragent {
            get {
                return this.useragentField;
            }
            set {
                this.useragentField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://feedback.example/ErrorFeedback", IsNullable=false)]
    public partial class SendErrorRequest {
        
        private string userGuidField;
        
        private string userLanguageField;
        
        private string userIATAField;
        
        private string errorTypeField;
        
        private string errorMessageField;
        
        private string infoField;
        
        private string nbErrorsField;
        
        private string osInfoField;
        
        private string buildInfoField;
        
        private string xmlFdField;
        
        private string xmlMsField;
        
        private string extraField;
        
        /// <remarks/>
        public string userGuid {
            get {
                return this.userGuidField;
            }
            set {
                this.userGuidField = value;
            }
        }
        
        /// <remarks/>
        public string userLanguage {
            get {
                return this.userLanguageField;
            }
            set {
                this.userLanguageField = value;
            }
        }
        
        /// <remarks/>
        public string userIATA {
            get {
                return this.userIATAField;
            }
            set {
                this.userIATAField = value;
            }
        }
        
        /// <remarks/>
        public string errorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public string info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        /// <remarks/>
        public string nbErrors {
            get {
                return this.nbErrorsField;
            }
            set {
                this.nbErrorsField = value;
            }
        }
        
        /// <remarks/>
        public string osInfo {
            get {
                return this.osInfoField;
            }
            set {
                this.osInfoField = value;
            }
        }
        
        /// <remarks/>
        public string buildInfo {
            get {
                return this.buildInfoField;
            }
            set {
                this.buildInfoField = value;
            }
        }
        
        /// <remarks/>
        public string xmlFd {
            get {
                return this.xmlFdField;
            }
            set {
                this.xmlFdField = value;
            }
        }
        
        /// <remarks/>
        public string xmlMs {
            get {
                return this.xmlMsField;
            }
            set {
                this.xmlMsField = value;
            }
        }
        
        /// <remarks/>
        public string extra {
            get {
                return this.extraField;
            }
            set {
                this.extraField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorResponse {
        
        private string send_ErrorResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Send_ErrorResult {
            get {
                return this.send_ErrorResultField;
            }
            set {
                this.send_ErrorResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorWithApplicationNameRequest {
        
        private string userGuidField;
        
        private string userLanguageField;
        
        private string userIATAField;
        
        private string errorTypeField;
        
        private string errorMessageField;
        
        private string infoField;
        
        private string flightDateField;
        
        private string nbErrorsField;
        
        private string osInfoField;
        
        private string buildInfoField;
        
        private string xmlFdField;
        
        private string xmlMsField;
        
        private string extraField;
        
        private string applicationNameField;
        
        /// <remarks/>
        public string userGuid {
            get {
                return this.userGuidField;
            }
            set {
                this.userGuidField = value;
            }
        }
        
        /// <remarks/>
        public string userLanguage {
            get {
                return this.userLanguageField;
            }
            set {
                this.userLanguageField = value;
            }
        }
        
        /// <remarks/>
        public string userIATA {
            get {
                return this.userIATAField;
            }
            set {
                this.userIATAField = value;
            }
        }
        
        /// <remarks/>
        public string errorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public string info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        /// <remarks/>
        public string flightDate {
            get {
                return this.flightDateField;
            }
            set {
                this.flightDateField = value;
            }
        }
        
        /// <remarks/>
        public string nbErrors {
            get {
                return this.nbErrorsField;
            }
            set {
                this.nbErrorsField = value;
            }
        }
        
        /// <remarks/>
        public string osInfo {
            get {
                return this.osInfoField;
            }
            set {
                this.osInfoField = value;
            }
        }
        
        /// <remarks/>
        public string buildInfo {
            get {
                return this.buildInfoField;
            }
            set {
                this.buildInfoField = value;
            }
        }
        
        /// <remarks/>
        public string xmlFd {
            get {
                return this.xmlFdField;
            }
            set {
                this.xmlFdField = value;
            }
        }
        
        /// <remarks/>
        public string xmlMs {
            get {
                return this.xmlMsField;
            }
            set {
                this.xmlMsField = value;
            }
        }
        
        /// <remarks/>
        public string extra {
            get {
                return this.extraField;
            }
            set {
                this.extraField = value;
            }
        }
        
        /// <remarks/>
        public string applicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorWithApplicationNameResponse {
        
        private string send_ErrorWithApplicationNameResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Send_ErrorWithApplicationNameResult {
            get {
                return this.send_ErrorWithApplicationNameResultField;
            }
            set {
                this.send_ErrorWithApplicationNameResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBRequest {
        
        private string userGuidField;
        
        private string userLanguageField;
        
        private string userIATAField;
        
        private string errorTypeField;
        
        private string errorMessageField;
        
        private string infoField;
        
        private string flightDateField;
        
        private string nbErrorsField;
        
        private string osInfoField;
        
        private string buildInfoField;
        
        private string xmlFdField;
        
        private string xmlMsField;
        
        private string extraField;
        
        /// <remarks/>
        public string userGuid {
            get {
                return this.userGuidField;
            }
            set {
                this.userGuidField = value;
            }
        }
        
        /// <remarks/>
        public string userLanguage {
            get {
                return this.userLanguageField;
            }
            set {
                this.userLanguageField = value;
            }
        }
        
        /// <remarks/>
        public string userIATA {
            get {
                return this.userIATAField;
            }
            set {
                this.userIATAField = value;
            }
        }
        
        /// <remarks/>
        public string errorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public string info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        /// <remarks/>
        public string flightDate {
            get {
                return this.flightDateField;
            }
            set {
                this.flightDateField = value;
            }
        }
        
        /// <remarks/>
        public string nbErrors {
            get {
                return this.nbErrorsField;
            }
            set {
                this.nbErrorsField = value;
            }
        }
        
        /// <remarks/>
        public string osInfo {
            get {
                return this.osInfoField;
            }
            set {
                this.osInfoField = value;
            }
        }
        
        /// <remarks/>
        public string buildInfo {
            get {
                return this.buildInfoField;
            }
            set {
                this.buildInfoField = value;
            }
        }
        
        /// <remarks/>
        public string xmlFd {
            get {
                return this.xmlFdField;
            }
            set {
                this.xmlFdField = value;
            }
        }
        
        /// <remarks/>
        public string xmlMs {
            get {
                return this.xmlMsField;
            }
            set {
                this.xmlMsField = value;
            }
        }
        
        /// <remarks/>
        public string extra {
            get {
                return this.extraField;
            }
            set {
                this.extraField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBResponse {
        
        private string send_ErrorDBResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Send_ErrorDBResult {
            get {
                return this.send_ErrorDBResultField;
            }
            set {
                this.send_ErrorDBResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBWithApplicationNameRequest {
        
        private string userGuidField;
        
        private string userLanguageField;
        
        private string userIATAField;
        
        private string errorTypeField;
        
        private string errorMessageField;
        
        private string infoField;
        
        private string flightDateField;
        
        private string nbErrorsField;
        
        private string osInfoField;
        
        private string buildInfoField;
        
        private string xmlFdField;
        
        private string xmlMsField;
        
        private string extraField;
        
        private string applicationNameField;
        
        /// <remarks/>
        public string userGuid {
            get {
                return this.userGuidField;
            }
            set {
                this.userGuidField = value;
            }
        }
        
        /// <remarks/>
        public string userLanguage {
            get {
                return this.userLanguageField;
            }
            set {
                this.userLanguageField = value;
            }
        }
        
        /// <remarks/>
        public string userIATA {
            get {
                return this.userIATAField;
            }
            set {
                this.userIATAField = value;
            }
        }
        
        /// <remarks/>
        public string errorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public string info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        /// <remarks/>
        public string flightDate {
            get {
                return this.flightDateField;
            }
            set {
                this.flightDateField = value;
            }
        }
        
        /// <remarks/>
        public string nbErrors {
            get {
                return this.nbErrorsField;
            }
            set {
                this.nbErrorsField = value;
            }
        }
        
        /// <remarks/>
        public string osInfo {
            get {
                return this.osInfoField;
            }
            set {
                this.osInfoField = value;
            }
        }
        
        /// <remarks/>
        public string buildInfo {
            get {
                return this.buildInfoField;
            }
            set {
                this.buildInfoField = value;
            }
        }
        
        /// <remarks/>
        public string xmlFd {
            get {
                return this.xmlFdField;
            }
            set {
                this.xmlFdField = value;
            }
        }
        
        /// <remarks/>
        public string xmlMs {
            get {
                return this.xmlMsField;
            }
            set {
                this.xmlMsField = value;
            }
        }
        
        /// <remarks/>
        public string extra {
            get {
                return this.extraField;
            }
            set {
                this.extraField = value;
            }
        }
        
        /// <remarks/>
        public string applicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBWithApplicationNameResponse {
        
        private string send_ErrorDBWithApplicationNameResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Send_ErrorDBWithApplicationNameResult {
            get {
                return this.send_ErrorDBWithApplicationNameResultField;
            }
            set {
                this.send_ErrorDBWithApplicationNameResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://feedback.example/ErrorFeedback", IsNullable=false)]
    public partial class SendErrorMailRequest {
        
        private string userGuidField;
        
        private string userLanguageField;
        
        private string userIATAField;
        
        private string errorTypeField;
        
        private string errorMessageField;
        
        private string infoField;
        
        private string nbErrorsField;
        
        private string osInfoField;
        
        private string buildInfoField;
        
        private string xmlFdField;
        
        private string xmlMsField;
        
        private string extraField;
        
        private NotificationSettings notificationSettingsField;
        
        /// <remarks/>
        public string userGuid {
            get {
                return this.userGuidField;
            }
            set {
                this.userGuidField = value;
            }
        }
        
        /// <remarks/>
        public string userLanguage {
            get {
                return this.userLanguageField;
            }
            set {
                this.userLanguageField = value;
            }
        }
        
        /// <remarks/>
        public string userIATA {
            get {
                return this.userIATAField;
            }
            set {
                this.userIATAField = value;
            }
        }
        
        /// <remarks/>
        public string errorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public string info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        /// <remarks/>
        public string nbErrors {
            get {
                return this.nbErrorsField;
            }
            set {
                this.nbErrorsField = value;
            }
        }
        
        /// <remarks/>
        public string osInfo {
            get {
                return this.osInfoField;
            }
            set {
                this.osInfoField = value;
            }
        }
        
        /// <remarks/>
        public string buildInfo {
            get {
                return this.buildInfoField;
            }
            set {
                this.buildInfoField = value;
            }
        }
        
        /// <remarks/>
        public string xmlFd {
            get {
                return this.xmlFdField;
            }
            set {
                this.xmlFdField = value;
            }
        }
        
        /// <remarks/>
        public string xmlMs {
            get {
                return this.xmlMsField;
            }
            set {
                this.xmlMsField = value;
            }
        }
        
        /// <remarks/>
        public string extra {
            get {
                return this.extraField;
            }
            set {
                this.extraField = value;
            }
        }
        
        /// <remarks/>
        public NotificationSettings NotificationSettings {
            get {
                return this.notificationSettingsField;
            }
            set {
                this.notificationSettingsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorMailResponse {
        
        private string send_ErrorMailResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Send_ErrorMailResult {
            get {
                return this.send_ErrorMailResultField;
            }
            set {
                this.send_ErrorMailResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class GetErrorIdRequest {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class GetErrorIdResponse {
        
        private string getError_IdResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetError_IdResult {
            get {
                return this.getError_IdResultField;
            }
            set {
                this.getError_IdResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorFileRequest {
        
        private string fileNameField;
        
        private string fileContentField;
        
        private string fileTypeField;
        
        private string errorIdField;
        
        private string userGuidField;
        
        /// <remarks/>
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public string fileContent {
            get {
                return this.fileContentField;
            }
            set {
                this.fileContentField = value;
            }
        }
        
        /// <remarks/>
        public string fileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        /// <remarks/>
        public string errorId {
            get {
                return this.errorIdField;
            }
            set {
                this.errorIdField = value;
            }
        }
        
        /// <remarks/>
        public string userGuid {
            get {
                return this.userGuidField;
            }
            set {
                this.userGuidField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorFileResponse {
        
        private string sendErrorFileResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SendErrorFileResult {
            get {
                return this.sendErrorFileResultField;
            }
            set {
                this.sendErrorFileResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://feedback.example/ErrorFeedback", IsNullable=false)]
    public partial class SaveErrorFileToDatabaseRequest {
        
        private string fileNameField;
        
        private string fileContentField;
        
        private string fileTypeField;
        
        private string errorIdField;
        
        private string userGuidField;
        
        /// <remarks/>
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public string fileContent {
            get {
                return this.fileContentField;
            }
            set {
                this.fileContentField = value;
            }
        }
        
        /// <remarks/>
        public string fileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        /// <remarks/>
        public string errorId {
            get {
                return this.errorIdField;
            }
            set {
                this.errorIdField = value;
            }
        }
        
        /// <remarks/>
        public string userGuid {
            get {
                return this.userGuidField;
            }
            set {
                this.userGuidField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SaveErrorFileToDatabaseResponse {
        
        private string saveErrorFileToDatabaseResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SaveErrorFileToDatabaseResult {
            get {
                return this.saveErrorFileToDatabaseResultField;
            }
            set {
                this.saveErrorFileToDatabaseResultField = value;
            }
        }
    }
}
