/*
 * Upload modes of the CB web service, serialized to XML under the service namespace.
 */
namespace SelnoTix.Legacy.PPS2CBService {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum CBUploadType {
        
        Add,
        
        Commit,
        
        CommitUnique,
    }
}
