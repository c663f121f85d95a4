/*
 * Data contract enumeration named CalcType that declares no values.
 */
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts
{
    [DataContract(Name = "CalcType")]
    public enum CalcType
    {
    }
}
