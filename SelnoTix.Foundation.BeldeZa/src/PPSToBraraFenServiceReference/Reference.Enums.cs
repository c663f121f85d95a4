#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum CBUploadType {
        
        Add,
        
        Commit,
        
        CommitUnique,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum CBUploadResult {
        
        Undetermined,
        
        Success,
        
        Failure,
    }
}
#pragma warning restore 1591
