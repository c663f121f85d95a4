/*
 * Serializable waypoint for escape routing. It holds an ID and WPType, latitude and longitude,
 * elevation and altitude, speed, an ETO time, an FOB value and the weather at that point.
 */
using System;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;


namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class Waypoint {
        #region Public Properties
        [DataMember]
        public String ID { get; set; }

        [DataMember]
        public WPType Type { get; set; }

        [DataMember]
        public Double Longitude { get; set; }

        [DataMember]
        public Double Latitude { get; set; }

        [DataMember]
        public Double Elevation { get; set; }

        [DataMember]
        public Double Altitude { get; set; }

        [DataMember]
        public Double Speed { get; set; }

        [DataMember]
        public DateTime ETO { get; set; }

        /// <summary>
        /// FOB is an Int32, so fractional values cannot be carried and must be rounded by the
        /// sender.
        /// </summary>
        [DataMember]
        public Int32 FOB { get; set; }

        [DataMember]
        public WeatherConditions Weather { get; set; }

        #endregion
    }
}
