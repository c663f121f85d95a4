/*
 * Data contract enumeration of the units an EDTOSpeed value can carry: TAS or Mach.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "SpeedUnit")]
    public enum SpeedUnit
    {
        [EnumMember]
        TAS,

        [EnumMember]
        Mach,
    }
}
