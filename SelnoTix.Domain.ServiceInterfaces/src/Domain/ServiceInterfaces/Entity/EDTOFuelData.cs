/*
 * Data contract named FuelData that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "FuelData")]
    public class EDTOFuelData
    {
    }
}
