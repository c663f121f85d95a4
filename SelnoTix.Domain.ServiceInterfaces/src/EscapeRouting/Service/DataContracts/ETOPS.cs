/*
 * Carries a single Waypoint, CrossingPoint, as the ETOPS data contract.
 */
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts {

    [DataContract(Name = "ETOPS")]
    public class ETOPS {

        #region Public Properties

        [DataMember]
        public Waypoint CrossingPoint { get; set; }

        #endregion
    }
}
