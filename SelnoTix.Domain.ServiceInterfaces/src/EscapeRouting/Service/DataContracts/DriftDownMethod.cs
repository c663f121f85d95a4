/*
 * Data contract enumeration named DriftDownMethod that declares no values.
 */
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts
{
    [DataContract(Name = "DriftDownMethod")]
    public enum DriftDownMethod
    {
    }
}
