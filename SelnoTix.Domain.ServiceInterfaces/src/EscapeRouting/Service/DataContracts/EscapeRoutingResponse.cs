/*
 * Result of an escape-routing call: a validity flag with error and message text, a maximum
 * take-off weight, and two text reports, PilotReport and PlanningReport.
 */
using System;
using System.Runtime.Serialization;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class EscapeRoutingResponse {
        [DataMember]
        public Boolean IsValid { get; set; }

        [DataMember]
        public String Error { get; set; }

        [DataMember]
        public String Message { get; set; }

        [DataMember]
        public EDTOWeight MaxTakeOffWeight { get; set; }

        [DataMember]
        public String PilotReport { get; set; }

        [DataMember]
        public String PlanningReport { get; set; }
    }
}
