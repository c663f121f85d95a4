/*
 * Set-parameters request that pairs a flight specification with CalcParms overrides and tags it
 * with a RequestID string.
 */
using System;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class EscapeRoutingSetParmsRequest {
        [DataMember]
        public EDTOFlightSpecification FlightSpecification { get; set; }

        [DataMember]
        public CalcParms OverrideParameters { get; set; }

        [DataMember]
        public String RequestID { get; set; }
    }
}
