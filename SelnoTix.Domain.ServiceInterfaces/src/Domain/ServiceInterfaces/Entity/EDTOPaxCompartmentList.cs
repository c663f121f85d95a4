/*
 * Data contract named PaxCompartmentList that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "PaxCompartmentList")]
    public class EDTOPaxCompartmentList
    {
    }
}
