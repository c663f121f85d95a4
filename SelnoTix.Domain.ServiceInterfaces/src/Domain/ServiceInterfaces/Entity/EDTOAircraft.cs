/*
 * Data contract, serialized as Aircraft, that carries only the true airspeed as an EDTOSpeed.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Aircraft")]
    public class EDTOAircraft
    {
        [DataMember]
        public EDTOSpeed TrueAirSpeed { get; set; }
    }
}
