namespace SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference
{
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetErrorIdRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetErrorId", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public GetErrorIdRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetErrorIdResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetErrorIdResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public GetErrorIdResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class GetErrorIdRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ppsname;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string MachineName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ErrorSubject;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ErrorText;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ApplicationName;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class GetErrorIdResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long GetErrorIdResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveErrorFileToDatabaseRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveErrorFileToDatabase", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SaveErrorFileToDatabaseRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveErrorFileToDatabaseResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveErrorFileToDatabaseResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SaveErrorFileToDatabaseResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SaveErrorFileToDatabaseRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long errorId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string fileName;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SaveErrorFileToDatabaseResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SaveErrorFileToDatabaseResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendError", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ppsname;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string MachineName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ErrorSubject;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ErrorText;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendErrorResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorDBRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorDB", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorDBRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorDBResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorDBResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorDBResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ppsname;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string MachineName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ErrorSubject;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ErrorText;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendErrorDBResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorDBWithApplicationNameRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorDBWithApplicationName", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorDBWithApplicationNameRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorDBWithApplicationNameResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorDBWithApplicationNameResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorDBWithApplicationNameResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBWithApplicationNameRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ppsname;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string MachineName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ErrorSubject;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ErrorText;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ApplicationName;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorDBWithApplicationNameResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendErrorDBWithApplicationNameResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorFileRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorFile", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorFileRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorFileResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorFileResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorFileResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorFileRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long errorId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Chunk;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorFileResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendErrorFileResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorMailRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorMail", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorMailRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorMailResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorMailResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorMailResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorMailRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Subject;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorMailResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SendErrorMailResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorWithApplicationNameRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorWithApplicationName", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorWithApplicationNameRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendErrorWithApplicationNameResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendErrorWithApplicationNameResponse", Namespace="http://feedback.example/ErrorFeedback", Order=0)]
        public SendErrorWithApplicationNameResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://feedback.example/ErrorFeedback")]
    public partial class SendErrorWithApplicationNameResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendErrorWithApplicationNameResult;
    }
}
