/*
 * Identifies an account by its ICAO code and name as the Account data contract.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Account")]
    public class EDTOAccount
    {
        [DataMember]
        public string AccountICAO { get; set; }

        [DataMember]
        public string AccountName { get; set; }
    }
}
