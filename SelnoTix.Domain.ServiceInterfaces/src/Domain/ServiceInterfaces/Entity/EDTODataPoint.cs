using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "EDTODataPoint")]
    public class EDTODataPoint
    {
        /// <summary>
        /// [0] is always the Flight Level Temp Data
        /// [1] is always the Surface Level Temp Data
        /// </summary>
        [DataMember]
        public List<EDTOMeteorologicalData> MetrologicalData { get; set; }

        /// <summary>
        /// Position data for this point.
        /// </summary>
        [DataMember]
        public EDTOWaypointData WaypointData { get; set; }

        [DataMember]
        public EDTOFlightData FlightData { get; set; }

        [DataMember]
        public EDTOFuelData FuelData { get; set; }
    }
}
