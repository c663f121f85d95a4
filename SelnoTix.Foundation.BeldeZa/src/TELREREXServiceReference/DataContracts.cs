namespace SelnoTix.Foundation.BeldeZa.TELREREXServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FPLMessage", Namespace="http://tempuri.org/")]
    public partial class FPLMessage {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string OrigType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Addr { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool Incoming { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime MsgDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FPLListItem", Namespace="http://tempuri.org/")]
    public partial class FPLListItem {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ATCId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ATCDep { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ATCDest { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ATCTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime ATCDOF { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string SchTimeDep { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string FLTNumber { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TELREREXSettings", Namespace="http://tempuri.org/")]
    public partial class TELREREXSettings {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PPSName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool SMSActive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool EmailActive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string EmailAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool CheckForCBFlightlogsNotFiled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public ArrayOfString SMSMessageTypes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public ArrayOfString EmailMessageTypes { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadFPLResult", Namespace="http://tempuri.org/")]
    public partial class UploadFPLResult {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TELREREXStoredRoute", Namespace="http://tempuri.org/")]
    public partial class TELREREXStoredRoute {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CBFlightLog", Namespace="http://tempuri.org/")]
    public partial class CBFlightLog {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AFTNAddressGroup", Namespace="http://tempuri.org/")]
    public partial class AFTNAddressGroup {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public ArrayOfString Addresses { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TELREREXDataEventSubscribeResponse", Namespace="http://tempuri.org/")]
    public partial class TELREREXDataEventSubscribeResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TELREREXDataEventUnsubscribeResponse", Namespace="http://tempuri.org/")]
    public partial class TELREREXDataEventUnsubscribeResponse {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://tempuri.org/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfInt", Namespace="http://tempuri.org/", ItemName="int")]
    public class ArrayOfInt : System.Collections.Generic.List<int> {
    }
}
