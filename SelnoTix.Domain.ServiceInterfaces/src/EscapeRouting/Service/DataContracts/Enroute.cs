/*
 * Holds the en-route waypoint list passed to the escape-routing service as a data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class Enroute {
        [DataMember]
        public List<Waypoint> Waypoints { get; set; }
    }
}
