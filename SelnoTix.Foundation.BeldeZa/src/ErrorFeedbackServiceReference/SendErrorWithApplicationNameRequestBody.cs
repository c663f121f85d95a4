namespace SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://errorsvc.example/ErrorFeedback")]
    public partial class SendErrorWithApplicationNameRequestBody {
        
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
        
        public SendErrorWithApplicationNameRequestBody() {
        }
        
        public SendErrorWithApplicationNameRequestBody(string username, string ppsname, string MachineName, string ErrorSubject, string ErrorText, string ApplicationName) {
            this.username = username;
            this.ppsname = ppsname;
            this.MachineName = MachineName;
            this.ErrorSubject = ErrorSubject;
            this.ErrorText = ErrorText;
            this.ApplicationName = ApplicationName;
        }
    }
}
