/*
 * Groups supplementary flight-plan text as the ATCFlightSupplementaryInfo data contract: persons
 * on board, pilot in command and remarks, all kept as free-form strings with no parsing here.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "ATCFlightSupplementaryInfo")]
    public class EDTOATCFlightSupplementaryInfo
    {
        /// <summary>
        /// /P/3C10/ULT/01/VIP/AJ06C010/R/PBN/A1B2C2D2D3O1O2O3O4Q1Q2Q3S2T1/NAV/ECS1
        /// </summary>
        [DataMember]
        public string PersonsOnBoard { get; set; }

        [DataMember]
        public string PilotInComand { get; set; }

        [DataMember]
        public string Remarks { get; set; }
    }
}
