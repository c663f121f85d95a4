/*
 * Data contract enumeration of flight level units; each member is serialized by its own name under
 * the contract name FlightLevelUnit.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "FlightLevelUnit")]
    public enum EDTOFlightLevelUnit
    {
        [EnumMember]
        FlightLevel,

        [EnumMember]
        VisualFlightRules,

        [EnumMember]
        PlainAltitude,

        [EnumMember]
        StandardMetricLevel,

        [EnumMember]
        PlaintAltitude_M,
    }
}
