/*
 * Data contract, serialized as Airport, that carries an airport's identifier, IATA code, name and
 * position as an EDTOSphericPoint.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Airport")]
    public class EDTOAirport
    {
        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string IATACode { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public EDTOSphericPoint Position { get; set; }
    }
}
