/*
 * Data contract named CargoCompartmentList that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "CargoCompartmentList")]
    public class EDTOCargoCompartmentList
    {
    }
}
