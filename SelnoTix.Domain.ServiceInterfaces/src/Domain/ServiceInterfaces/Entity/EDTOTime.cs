/*
 * Data contract named Time that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Time")]
    public class EDTOTime
    {
    }
}
