/*
 * Data contract enumeration named DepressMandatory that declares no values.
 */
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts
{
    [DataContract(Name = "DepressMandatory")]
    public enum DepressMandatory
    {
    }
}
