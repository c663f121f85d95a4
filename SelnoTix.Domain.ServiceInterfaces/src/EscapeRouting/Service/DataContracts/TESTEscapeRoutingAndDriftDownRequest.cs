/*
 * Test request that names a stored flight through FlightIdentifyer and supplies CalcParms in the
 * lower-case parameters member, which also becomes its serialized name.
 */
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    /// <summary>
    /// Used for tests
    /// </summary>
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class TESTEscapeRoutingAndDriftDownRequest {
        #region Public Properties

        [DataMember]
        public FlightIdentifyer FlightIdentifyer { get; set; }

        [DataMember]
        public CalcParms parameters { get; set; }

        #endregion
    }
}
