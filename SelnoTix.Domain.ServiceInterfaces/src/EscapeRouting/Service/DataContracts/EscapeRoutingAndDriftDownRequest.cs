/*
 * Request for an escape-routing and drift-down calculation. It combines the flight log, CalcParms
 * that override the calculation settings, a decompression profile and the candidate escape
 * airports.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class EscapeRoutingAndDriftDownRequest {
        [DataMember]
        public EDTOFlightLog FlightLog { get; set; }

        [DataMember]
        public CalcParms OverrideParameters { get; set; }

        [DataMember]
        public DecompressionProfile DecompressionProfile { get; set; }

        [DataMember]
        public IList<EscapeAndDriftdownAirport> EscapeAirports { get; set; }
    }
}
