/*
 * Data contract named Route that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Route")]
    public class EDTORoute
    {
    }
}
