/*
 * Data contract enumeration named WindType that declares no values.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "WindType")]
    public enum EDTOWindType
    {
    }
}
