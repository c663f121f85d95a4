using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    /// <summary>
    /// Used for tests
    /// </summary>
    [DataContract(Name = "FlightIdentifyer")]
    public class FlightIdentifyer {
        #region Public Properties

        // the id of the flight record in the database
        [DataMember]
        public int FlightID { get; set; }

        #endregion
    }
}
