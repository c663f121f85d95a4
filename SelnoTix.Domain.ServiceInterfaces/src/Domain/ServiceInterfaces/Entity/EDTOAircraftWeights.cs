/*
 * Carries an aircraft's maximum take-off and landing weights as EDTOWeight objects under the
 * EDTOAircraftWeights contract name.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "EDTOAircraftWeights")]
    public class EDTOAircraftWeights
    {
        [DataMember]
        public EDTOWeight MaxTakeOffWeight { get; set; }

        [DataMember]
        public EDTOWeight MaxLandingWeight { get; set; }
    }
}
