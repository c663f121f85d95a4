/*
 * Data contract enumeration of the states a draft flight can be in, each serialized by member
 * name.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "DraftFlightStatus")]
    public enum DraftFlightStatus
    {
        [EnumMember]
        Ready,

        [EnumMember]
        InProgress,

        [EnumMember]
        Waiting,

        [EnumMember]
        NotReady,

        [EnumMember]
        PermitMissing,
    }
}
