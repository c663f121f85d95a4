/*
 * Data contract enumeration named Applicability that declares no values.
 */
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts
{
    [DataContract(Name = "Applicability")]
    public enum Applicability
    {
    }
}
