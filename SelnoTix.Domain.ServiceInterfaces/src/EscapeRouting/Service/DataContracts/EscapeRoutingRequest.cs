/*
 * Escape-routing request that carries a string RequestID instead of override parameters, alongside
 * the flight log, decompression profile and candidate escape airports.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;


namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class EscapeRoutingRequest {
        [DataMember]
        public EDTOFlightLog FlightLog { get; set; }

        [DataMember]
        public String RequestID { get; set; }

        [DataMember]
        public DecompressionProfile DecompressionProfile { get; set; }

        [DataMember]
        public IList<EscapeAndDriftdownAirport> EscapeAirports { get; set; }
    }
}
