namespace SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference
{
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IOWriteBufferRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IOWriteBuffer", Namespace="http://www.selnotix.example/Doc2CB/", Order=0)]
        public IOWriteBufferRequestBody Body;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IOWriteBufferResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IOWriteBufferResponse", Namespace="http://www.selnotix.example/Doc2CB/", Order=0)]
        public IOWriteBufferResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.selnotix.example/Doc2CB/")]
    public partial class IOWriteBufferResponseBody {
    }
}
