/*
 * Data contract named FlightATCData that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "FlightATCData")]
    public class EDTOFlightATCData
    {
    }
}
