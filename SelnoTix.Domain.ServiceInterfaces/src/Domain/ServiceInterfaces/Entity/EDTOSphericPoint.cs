/*
 * Data contract for a point given by latitude, longitude and elevation, used by EDTOAirport for an
 * airport's position.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "SphericPoint")]
    public class EDTOSphericPoint
    {
        [DataMember]
        public double Latitude { get; set; }

        [DataMember]
        public double Longitude { get; set; }

        [DataMember]
        public double Elevation { get; set; }
    }
}
