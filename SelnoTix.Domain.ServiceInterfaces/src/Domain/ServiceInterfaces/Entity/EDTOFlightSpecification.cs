/*
 * Data contract named FlightSpecification that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "FlightSpecification")]
    public class EDTOFlightSpecification
    {
    }
}
