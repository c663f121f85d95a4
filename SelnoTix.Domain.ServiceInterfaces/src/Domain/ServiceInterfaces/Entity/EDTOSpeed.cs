/*
 * Data contract that pairs a numeric speed with its SpeedUnit, so Value only has meaning together
 * with Unit.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Speed")]
    public class EDTOSpeed
    {
        [DataMember]
        public double Value { get; set; }

        [DataMember]
        public SpeedUnit Unit { get; set; }
    }
}
