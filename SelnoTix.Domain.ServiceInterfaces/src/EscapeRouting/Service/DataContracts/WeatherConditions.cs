/*
 * Weather at a waypoint: temperature in degrees C, wind direction as a whole number, and wind
 * speed as an EDTOSpeed object rather than a bare number.
 */
using System;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class WeatherConditions {
        #region Public Properties

        // temperature in degrees C
        [DataMember]
        public Double Temperature { get; set; }

        [DataMember]
        public Int32 WindDirection { get; set; }

        [DataMember]
        public EDTOSpeed WindSpeed { get; set; }

        #endregion
    }
}
