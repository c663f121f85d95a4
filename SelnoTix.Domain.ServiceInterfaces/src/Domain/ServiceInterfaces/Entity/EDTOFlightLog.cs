/*
 * Data contract named FlightLog that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "FlightLog")]
    public class EDTOFlightLog
    {
    }
}
