/*
 * Data contract named FlightData that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "FlightData")]
    public class EDTOFlightData
    {
    }
}
