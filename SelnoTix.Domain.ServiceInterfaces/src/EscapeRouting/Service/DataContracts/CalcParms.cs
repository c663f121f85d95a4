/*
 * Override settings for an escape-routing calculation: the CalcType, the drift-down method, the
 * DepressMandatory setting, and two maximum distances in nautical miles.
 */
using System;
using System.Runtime.Serialization;

namespace SelnoTix.EscapeRouting.Service.DataContracts {
    [DataContract(Namespace = "SelnoTix.EscapeRouting.Service.DataContracts")]
    public class CalcParms {
        [DataMember]
        public CalcType Type { get; set; }

        [DataMember]
        public DriftDownMethod Method { get; set; }

        [DataMember]
        public DepressMandatory IsDepressMandatory { get; set; }

        [DataMember]
        public Int32 MaxAltDistEngineInop { get; set; } // nm

        [DataMember]
        public Int32 MaxAltDistDepress { get; set; } // nm
    }
}
