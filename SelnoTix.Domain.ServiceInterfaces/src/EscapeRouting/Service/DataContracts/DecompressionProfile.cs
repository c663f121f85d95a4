/*
 * Describes a decompression profile: a total passenger oxygen time and a list of Step entries,
 * each pairing an elapsed EDTOTime with an altitude.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class DecompressionProfile {
        [DataMember]
        public EDTOTime PaxOxygenSystemTotalMinutes { get; set; }
        [DataMember]
        public List<Step> Steps { get; set; }
    }

    [DataContract(Name = "Step")]
    public class Step {
        [DataMember]
        public EDTOTime ElapsedTime { get; set; }
        [DataMember]
        public Double Altitude { get; set; }
    }
}
