/*
 * Data contract named Fuel that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Fuel")]
    public class EDTOFuel
    {
    }
}
