/*
 * Data contract named CrewCompartmentList that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "CrewCompartmentList")]
    public class EDTOCrewCompartmentList
    {
    }
}
