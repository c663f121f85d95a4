/*
 * Describes one ETOPS circle around an airport given by ICAO code. Distance, time and circle type
 * are held as strings, and two flags control display via ShowOnCB and ShowOnMap.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "ETOPSCircle")]
    public class EDTOETOPSCircle
    {
        [DataMember]
        public string AirportICAOCode { get; set; }

        [DataMember]
        public string FlightDistance { get; set; }

        [DataMember]
        public string FlightTime { get; set; }

        [DataMember]
        public string TypeOfCircle { get; set; }

        [DataMember]
        public bool ShowOnCB { get; set; }

        [DataMember]
        public bool ShowOnMap { get; set; }
    }
}
