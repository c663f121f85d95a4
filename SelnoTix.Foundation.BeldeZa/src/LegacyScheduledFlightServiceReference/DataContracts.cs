namespace SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="clsUploadFlight", Namespace="http://www.brarafen.com/")]
    public partial class clsUploadFlight {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string DEP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string DEST { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ACFT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime STD { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime STA { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string FLT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string PPSNAME { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string CMD { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="clsResponse", Namespace="http://www.brarafen.com/")]
    public partial class clsResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="clsATC", Namespace="http://www.brarafen.com/")]
    public partial class clsATC {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfClsUploadFlight", Namespace="http://www.brarafen.com/", ItemName="clsUploadFlight")]
    public class ArrayOfClsUploadFlight : System.Collections.Generic.List<clsUploadFlight> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfClsFlightInfoPPS", Namespace="http://www.brarafen.com/", ItemName="clsFlightInfoPPS")]
    public class ArrayOfClsFlightInfoPPS : System.Collections.Generic.List<clsFlightInfoPPS> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://www.brarafen.com/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
}
