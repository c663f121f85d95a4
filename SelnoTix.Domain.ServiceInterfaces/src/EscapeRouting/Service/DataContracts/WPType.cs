/*
 * Data contract enumeration named WPType that declares no values.
 */
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts
{
    [DataContract(Name = "WPType")]
    public enum WPType
    {
    }
}
