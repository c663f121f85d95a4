/*
 * Describes one candidate airport for escape and drift-down routing: the airport, whether it is
 * preferred, its Applicability, and a list of DateTime pairs in TimeException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class EscapeAndDriftdownAirport {
        [DataMember]
        public Boolean Preferred { get; set; }

        [DataMember]
        public EDTOAirport Airport { get; set; }

        [DataMember]
        public Applicability Applicability { get; set; }

        [DataMember]
        public IList<Tuple<DateTime, DateTime>> TimeException { get; set; }
    }
}
